/*
 * Describes the Web layer generator, which takes the widest set of inputs. These are the database
 * model, method list, project info for every other layer including DbUtility, the factory, web
 * service and stored-procedure flags, the namespace, the save path and a template path.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Selrevik.DataDom;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// Web层程序集生成器接口
    /// </summary>
    public interface IWebGenerate
    {
        /// <summary>
        /// Unlike the other generator interfaces, every property here is write-only, so no project
        /// info is read back from the Web generator.
        /// </summary>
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
            set;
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

        ProjectInfo DbUtilityInfo
        {
            set;
        }

        bool IsFactory
        {
            set;
        }

        bool IsWebService
        {
            set;
        }

        bool IsProcedure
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

        string TempPath
        {
            set;
        }

        /// <summary>
        /// 生成文件
        /// </summary>
        void GenerateWeb();

        void AddWeb(Table table);
    }
}
