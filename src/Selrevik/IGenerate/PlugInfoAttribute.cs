/*
 * Defines an attribute that carries descriptive metadata for a code generation module. Assembly
 * name, version, author, web address and description are fixed by the positional constructor,
 * while Description and Tag can also be changed afterwards. With no AttributeUsage declaration it
 * takes the defaults: it may be placed on any target, only once per target, and it is inherited by
 * derived classes.
 */
using System;
namespace Selrevik.IGenerate
{
    /// <summary>
    /// 代码生成模块的元数据信息
    /// </summary>
    public class PlugInfoAttribute : Attribute
    {
        string _assemblyname;
        string _author;
        string _version;
        string _weburl;
        string _description;
        /// <summary>
        /// The constructor does not set this field, so Tag stays null until something assigns it.
        /// </summary>
        object _tag;

        /// <summary>
        /// 构造函数初始化生成代码组件的基本信息
        /// </summary>
        /// <param name="assemblyname">此生成模块的程序集名称 e.g. "Name.Space.dll"</param>
        /// <param name="version">版本</param>
        /// <param name="author">作者</param>
        /// <param name="weburl">个人网站 e.g. "http://www.sina.com.cn"</param>
        /// <param name="description">简介</param>
        public PlugInfoAttribute(string assemblyname
            , string version
            , string author
            , string weburl
            , string description
            )
        {
            // The positional order is assemblyname, version, author, weburl, description, which
            // differs from the field declaration order. Positional arguments must follow the
            // parameter order, not the field order.
            _assemblyname = assemblyname;
            _version = version;
            _author = author;
            _weburl = weburl;
            _description = description;
        }

        /// <summary>
        /// 内部保存生成项目用的数据信息
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// 个人网站(如："http://www.sina.com.cn/")
        /// </summary>
        public string WebUrl
        {
            get { return _weburl; }
        }

        /// <summary>
        /// 生成器版本(e.g:"1.0.0.0")
        /// </summary>
        public string Version
        {
            get { return _version; }
        }

        /// <summary>
        /// 作者名字
        /// </summary>
        public string Author
        {
            get { return _author; }
        }

        /// <summary>
        /// 生成器组件文件名(如："Name.Space.dll")
        /// </summary>
        public string AssemblyName
        {
            get { return _assemblyname; }
        }
    }
}
