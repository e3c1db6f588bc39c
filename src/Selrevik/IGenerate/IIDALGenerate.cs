/*
 * Describes the generator of the DAL interface project. It is given the database model, Model
 * project info, method list, namespace, save path and a stored-procedure flag, and exposes the
 * resulting project through IDALInfo.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// DAL的接口程序集接口
    /// </summary>
    public interface IIDALGenerate
    {
        DataBase Dbase
        {
            set;
        }

        ProjectInfo ModelInfo
        {
            set;
        }

        ProjectInfo IDALInfo
        {
            get;
        }

        List<MethodItem> MethodList
        {
            set;
        }

        string nameSpace { set; } 

        string SavePath { set; } 

        bool IsProcedure
        {
            set ;
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        void GenerateIDAL();

        void AddIDAL(Table table);
    }
}
