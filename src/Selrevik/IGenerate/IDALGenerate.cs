/*
 * Describes a DAL layer generator. It takes the database model, method list, namespace, save path,
 * factory flag and the DbUtility, Model and IDAL project info through write-only properties, and
 * reports its own project through DALInfo.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// DAL层程序集生成器接口
    /// </summary>
    public interface IDALGenerate
    {
        DataBase Dbase
        {
            set;
        }

        bool IsFactory
        {
            set;
        }

        List<MethodItem> MethodList
        {
            set;
        }
 
        ProjectInfo DALInfo
        {
            get;
        }

        ProjectInfo DbUtilityInfo
        {
            set;
        }

        ProjectInfo ModelInfo
        {
            set;
        }

        ProjectInfo IDALInfo
        {
            set;
        }

        string nameSpace { set; }

        string SavePath { set; }

        /// <summary>
        /// 生成文件
        /// </summary>
        void GenerateDAL();

        void AddDAL(Table table);
    }
}
