/*
 * Describes a generator for the BLL layer. It receives the database model, the selectable method
 * list, the namespace, the output path, feature flags and the project info of the Common, DAL,
 * Model, Factory and IDAL projects. GenerateBLL and AddBLL produce the output. Most inputs are
 * write-only, and BLLInfo is the project info read back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// BLL层程序集生成器的接口
    /// </summary>
    public interface IBLLGenerate
    {
        DataBase Dbase
        {
            set;
        }

        List<MethodItem> MethodList
        {
            set;
        }

        ProjectInfo CommonInfo
        {
            set;
        }

        ProjectInfo BLLInfo
        {
            get;
        }

        ProjectInfo DALInfo
        {
            set;
        }

        ProjectInfo ModelInfo
        {
            set;
        }

        ProjectInfo FactoryInfo
        {
            set;
        }

        ProjectInfo IDALInfo
        {
            set;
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
        /// IsFactory and IsWebService are the only flags here that can also be read back.
        /// </summary>
        bool IsFactory
        {
            set;
            get;
        }

        bool IsWebService
        {
            set;
            get;
        }

        /// <summary>
        /// 存储过程支持
        /// </summary>
        bool IsProcedure
        {
            set;
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        void GenerateBLL();

        void AddBLL(Table table);
    }
}
