/*
 * Form for a module plug-in that builds an ASP.NET login page from a chosen user table and its
 * user name and password fields. The constructor fills the table list, and choosing a table
 * refills both field lists. Generate checks that all three are chosen. It then replaces the $...$
 * placeholders in two text templates and writes Login.aspx and Login.aspx.cs into the save folder.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Selrevik.DataDom;
using Selrevik.Library;

namespace Selrevik.LoginModule
{
	/// <summary>
	/// 用户登录模块窗口：选择用户表及其用户名字段、密码字段，生成Web网站的登录页及其后台代码
	/// </summary>
	public class LoginModule : Form
	{
		/// <summary>
		/// $NameSpace$ here must be replaced with the same value as in CodeTemplate, so Inherits
		/// names the generated Login class.
		/// </summary>
		private const string PageTemplate =
@"<%@ Page Language=""C#"" AutoEventWireup=""true"" CodeFile=""Login.aspx.cs"" Inherits=""$NameSpace$.Login"" %>
<html>
<head runat=""server"">
    <title>用户登录</title>
</head>
<body>
    <form id=""form1"" runat=""server"">
        用户名：<asp:TextBox ID=""txtUserName"" runat=""server"" /><br />
        密　码：<asp:TextBox ID=""txtPassword"" runat=""server"" TextMode=""Password"" /><br />
        <asp:Button ID=""btnLogin"" runat=""server"" Text=""登录"" OnClick=""btnLogin_Click"" />
        <asp:Label ID=""lblMessage"" runat=""server"" ForeColor=""Red"" />
    </form>
</body>
</html>
";

		/// <summary>
		/// The table and field names go in as bracketed placeholders, while the entered user name
		/// and password are passed as SQL parameters. A count above zero means at least one
		/// matching row.
		/// </summary>
		private const string CodeTemplate =
@"using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.Security;

namespace $NameSpace$
{
    public partial class Login : System.Web.UI.Page
    {
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings[""ConnectionString""].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(""SELECT COUNT(*) FROM [$TableName$] WHERE [$UserField$]=@UserName AND [$PasswordField$]=@Password"", conn))
            {
                cmd.Parameters.AddWithValue(""@UserName"", txtUserName.Text);
                cmd.Parameters.AddWithValue(""@Password"", txtPassword.Text);
                conn.Open();
                if ((int)cmd.ExecuteScalar() > 0)
                {
                    FormsAuthentication.RedirectFromLoginPage(txtUserName.Text, false);
                }
                else
                {
                    lblMessage.Text = ""用户名或密码错误"";
                }
            }
        }
    }
}
";

		private Selrevik.DataDom.DataBase m_dbase;
		private string m_nameSpace;
		private string m_savePath;
		private ComboBox cboTable=new ComboBox();
		private ComboBox cboUserName=new ComboBox();
		private ComboBox cboPassword=new ComboBox();
		private Button btnGenerate=new Button();
		private Label lblMessage=new Label();

		/// <summary>
		/// A null dbase leaves the table list empty, so Generate can only show its prompt.
		/// </summary>
		public LoginModule(Selrevik.DataDom.DataBase dbase,string nameSpace,string savePath)
		{
			m_dbase=dbase;
			m_nameSpace=nameSpace;
			m_savePath=savePath;
			InitializeComponent();
			if(m_dbase!=null)
			{
				foreach(Table table in m_dbase)
				{
					cboTable.Items.Add(table);
				}
			}
		}

		private void InitializeComponent()
		{
			this.Text="用户登录模块";
			this.FormBorderStyle=FormBorderStyle.FixedDialog;
			this.MaximizeBox=false;
			this.StartPosition=FormStartPosition.CenterScreen;
			this.ClientSize=new System.Drawing.Size(320,170);
			AddRow("用户表",cboTable,"cboTable",12);
			AddRow("用户名字段",cboUserName,"cboUserName",42);
			AddRow("密码字段",cboPassword,"cboPassword",72);
			btnGenerate.Name="btnGenerate";
			btnGenerate.Text="生成";
			btnGenerate.SetBounds(233,104,75,25);
			lblMessage.Name="lblMessage";
			lblMessage.SetBounds(12,138,296,24);
			this.Controls.Add(btnGenerate);
			this.Controls.Add(lblMessage);
			cboTable.SelectedIndexChanged+=new EventHandler(cboTable_SelectedIndexChanged);
			btnGenerate.Click+=new EventHandler(btnGenerate_Click);
		}

		/// <summary>
		/// The control names set here are the ones tests look up, e.g. "cboTable".
		/// </summary>
		private void AddRow(string caption,ComboBox box,string name,int top)
		{
			Label label=new Label();
			label.Text=caption;
			label.SetBounds(12,top+3,90,20);
			box.Name=name;
			box.DropDownStyle=ComboBoxStyle.DropDownList;
			box.SetBounds(108,top,200,21);
			this.Controls.Add(label);
			this.Controls.Add(box);
		}

		private void cboTable_SelectedIndexChanged(object sender,EventArgs e)
		{
			// Clears the old table's fields so a field from another table cannot stay selected.
			cboUserName.Items.Clear();
			cboPassword.Items.Clear();
			foreach(Field field in ((Table)cboTable.SelectedItem).Items)
			{
				cboUserName.Items.Add(field);
				cboPassword.Items.Add(field);
			}
		}

		/// <summary>
		/// 生成Login.aspx和Login.aspx.cs到保存目录；未选择表或字段时只给出提示
		/// </summary>
		private void btnGenerate_Click(object sender,EventArgs e)
		{
			// With any choice missing, only the message is set and no file is written.
			if(cboTable.SelectedItem==null||cboUserName.SelectedItem==null||cboPassword.SelectedItem==null)
			{
				lblMessage.Text="请选择用户表、用户名字段和密码字段";
				return;
			}
			// Each combo's shown Text is used as the name. For example, table "Site Users" becomes
			// [Site Users] in the query.
			string code=CodeTemplate.Replace("$NameSpace$",m_nameSpace)
				.Replace("$TableName$",cboTable.Text)
				.Replace("$UserField$",cboUserName.Text)
				.Replace("$PasswordField$",cboPassword.Text);
			// FileOpeator.Write replaces existing Login files in the save folder.
			FileOpeator.Write(PageTemplate.Replace("$NameSpace$",m_nameSpace),Path.Combine(m_savePath,"Login.aspx"),Encoding.UTF8);
			FileOpeator.Write(code,Path.Combine(m_savePath,"Login.aspx.cs"),Encoding.UTF8);
			lblMessage.Text="已生成到 "+m_savePath;
		}
	}
}
