/*
 * Represents one entry of a method drop-down: a name, an include flag, an extra information string
 * and a selected state, all fixed by the constructor and readable only through getters.
 */
namespace Selrevik.IGenerate
{
    /// <summary>
    /// 程序集类或DAL类的方法（下拉项）
    /// </summary>
    public class MethodItem
    {
        private string _methodname;
        /// <summary>
        /// 方法名（不含后缀）中文名
        /// </summary>
        public string MethodName
        {
            get { return _methodname; }
        }

        private bool _list;
        /// <summary>
        /// 是否需要添加到生成的方法
        /// </summary>
        public bool MethodList
        {
            get { return _list; }
        }

        private string _judge;
        /// <summary>
        /// 其它得到方法的信息字符串（方法后缀），如：“*|准备后缀”
        /// </summary>
        public string MethodJudge
        {
            get { return _judge; }
        }

        private bool _issel;
        /// <summary>
        /// 判断单个方法在下拉菜单是否被选中（会受下拉菜单选项的影响）
        /// </summary>
        public bool IsSelected
        {
            get { return _issel; }
        }

        /// <summary>
        /// Arguments map in order to MethodName, MethodList, MethodJudge and IsSelected; none is
        /// checked, so null strings are kept as given.
        /// </summary>
        public MethodItem(string name, bool list, string judge, bool isSelected)
        {
            _methodname = name;
            _list = list;
            _judge = judge;
            _issel = isSelected;
        }

        /// <summary>
        /// Any text display of an item shows only its name.
        /// </summary>
        public override string ToString()
        {
            return _methodname;
        }
    }
}
