using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Selrevik.DataDom;
namespace Selrevik.DataObjects
{
    /// <summary>
    /// Contract every database back end implements. Settings and the statement lists are per
    /// instance, and Dispose releases whatever the back end holds open.
    /// </summary>
    public interface IDataObject:IDisposable
    {
        /// <summary>
        /// 系统数据库类型
        /// </summary>
        string DbType
        {
            get;
            set;
        }
        /// <summary>
        /// 数据连接字符串
        /// </summary>
        string ConnStr
        {
            get;
            set;
        }
        /// <summary>
        /// 系统主机
        /// </summary>
        string HostName
        {
            get;
            set;
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        string DbName
        {
            get;
            set;
        }
        /// <summary>
        /// 查询SQL
        /// </summary>
        List<string> SelectSQL { get; set; }
        /// <summary>
        /// 修改SQL
        /// </summary>
        List<string> UpdateSQL { get; set; }
        /// <summary>
        /// 插入SQL
        /// </summary>
        List<string> InsertSQL { get; set; }
        /// <summary>
        /// 删除SQL
        /// </summary>
        List<string> DeleteSQL { get; set; }
        /// <summary>
        /// 创建SQL
        /// </summary>
        List<string> CreateSQL { get; set; }
        /// <summary>
        /// 修改数据结构SQL
        /// </summary>
        List<string> AlterSQL { get; set; }
        /// <summary>
        /// 删除数据结构SQL
        /// </summary>
        List<string> DropSQL { get; set; }
        /// <summary>
        /// 打印表
        /// </summary>
        List<string> PrintSQL { get; set; }
        /// <summary>
        /// 存储过程执行
        /// </summary>
        List<string> EXECSQL { get; set; }
        /// <summary>
        /// 显示数据库
        /// </summary>
        List<string> ShowSQL { get; set; }
        /// <summary>
        /// Statement list kept next to ShowSQL for describe-style commands; like the other lists it
        /// has a setter, so a caller may replace it, and a null list is not ruled out here.
        /// </summary>
        List<string> DescSQL { get; set; }
        /// <summary>
        /// Statement list for session setting commands, kept apart from the other kinds so each
        /// kind can be run on its own.
        /// </summary>
        List<string> SetSQL { get; set; }
        /// <summary>
        /// 取得表或视图信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        DataTable GetField(xType type);
        /// <summary>
        /// 取得表结构
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataTable GetFieldInfo(string name);

        /// <summary>
        /// 连接状态
        /// </summary>
        /// <returns></returns>
        bool testConn();
        /// <summary>
        /// 显示配置窗口
        /// </summary>
        void ShowForm();
        /// <summary>
        /// 执行SQL语句返回集合
        /// </summary>
        /// <returns></returns>
        DataSet ExecuteForDataSet();
        /// <summary>
        /// 执行SQL语句返回字符串
        /// </summary>
        /// <returns></returns>
        List<string> ExecuteForString();
        /// <summary>
        /// 取得所有数据库信息
        /// </summary>
        /// <returns></returns>
        List<string> GetAllDbInfo();
        /// <summary>
        /// 导出文件脚本
        /// </summary>
        /// <returns></returns>
        string ExprotScript(string tb);
        /// <summary>
        /// 取得SELECT查询
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        string GetSelect(Table tb);
        /// <summary>
        /// 取得Update查询
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        string GetUpdate(Table tb);
        /// <summary>
        /// 取得Insert查询
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        string GetInsert(Table tb);
        /// <summary>
        /// 取得Delete查询
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        string GetDelete(Table tb);
        /// <summary>
        /// 取得创建语句
        /// </summary>
        /// <returns></returns>
        string GetScript(string name,xType type);
        /// <summary>
        /// Redeclares IDisposable.Dispose, so one implementation serves both calls through this
        /// interface and a using block.
        /// </summary>
        void Dispose();
    }//end interface

    //数据库查询类型
    public enum xType
    {
        /// <summary>
        /// Kind of object GetField lists and GetScript scripts; the order of the names fixes their
        /// underlying values, so adding a kind in the middle shifts any stored number.
        /// </summary>
        Table, View, Procedure
    }
}
