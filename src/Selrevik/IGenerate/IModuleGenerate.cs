/*
 * Describes a code generation module that receives the database model, namespace (named NameSpc
 * here) and save path, and shows its own form through ShowForm.
 */
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// 代码生成模块接口
    /// </summary>
    public interface IModuleGenerate
    {
        DataBase Dbase
        {
            set;
        }

        string NameSpc
        {
            set;
        }

        string SavePath
        {
            set;
        }

        void ShowForm();
    }
}
