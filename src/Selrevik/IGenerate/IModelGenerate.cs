/*
 * Describes the Model layer generator, the narrowest of these contracts: only the database model,
 * namespace and save path go in, and ModelInfo is read back.
 */
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// ORM层程序集生成器接口
    /// </summary>
    public interface IModelGenerate
    {
        DataBase Dbase
        {
            set;
        }

        ProjectInfo ModelInfo
        {
            get;
        }

        string nameSpace
        {
            set;
        }

        string SavePath
        {
            set;
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        void GenerateModel();

        void AddModel(Table table);
    }
}
