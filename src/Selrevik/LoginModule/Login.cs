/*
 * Acts as a plugin: the host fills the write-only database, namespace and save-path properties,
 * then calls ShowForm, which passes all three to a modal LoginModule dialog.
 */
using Selrevik.DataDom;
using Selrevik.IGenerate;

namespace Selrevik.LoginModule
{
	[PlugInfo("Login", "1.0.0.0", "李明", "http://www.vendor.example", "Web网站用户登录模块，用于生成用户登录代码")]
	public class Login : IModuleGenerate
	{
	
		private Selrevik.DataDom.DataBase m_dbase;
		private string m_nameSpace;
		private	string m_savePath;
		public Login()
		{
		}

		#region IModuleGenerate 成员

		public Selrevik.DataDom.DataBase Dbase
		{
			set
			{
				m_dbase = value;
			}
		}

		public string NameSpc
		{
			set
			{
				m_nameSpace=value;
			}
		}

		public string SavePath
		{
			set
			{
				m_savePath=value;
			}
		}

		public void ShowForm()
		{
			// Any property not set before this call is passed as null.
			LoginModule frmLogin=new LoginModule(m_dbase,m_nameSpace,m_savePath);
			frmLogin.ShowDialog();
		}

		#endregion
	}
}
