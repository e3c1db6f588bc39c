/*
 * Describes one database column for a code generator: fixed schema facts such as name, type,
 * length, nullability and key flags, plus editable generation options such as the web control,
 * validation, messages and spare flags. Attributes on each property set how a property grid
 * groups, hides, locks or edits it. Stored values are never checked or derived here. Clone gives a
 * shallow copy, and Dispose releases the one owned Component. The WebControlConverter below fills
 * the Control drop-down from rows in a config file that it reads again on each request.
 */
namespace Selrevik.DataDom
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;
    using global::CheckTypeConfig;
    using global::Editors;
    using global::WebControls;

    /// <summary>
    /// Holds values only; nothing here fills the schema properties, so code that reads a table's
    /// schema must set them before the object means anything.
    /// </summary>
    public class Field : ICloneable, IDisposable
    {
        private string _fieldName;
        private string _sqlType;
        private bool _primaryKey;
        private string _comment;
        private bool _identifier;
        private string _errMsg;
        private string _tipMsg;
        private string _affiliation;
        private int _displayLength;
        private bool _isNull;
        private int _fieldLength;
        private string _checkType;
        private bool _isManage;
        private string _controlBindString;
        private string _control;
        /// <summary>
        /// Backs IsExists, a flag with no logic in this class; Server.RemoveNoExists prunes by a
        /// flag of the same name on its items.
        /// </summary>
        private bool _isExists;
        private bool _judge;
        private bool _judgeOne;
        private bool _judgeTwo;
        private bool _judgeThree;
        private bool _judgeFour;
        private bool _judgeFive;
        private bool _judgeSix;
        private bool _judgeSeven;
        private bool _judgeEight;
        private string _sqlDbType;
        private string _csharpType;
        private bool _isString;
        private bool _isForbidden;
        private Table _ownerTable;
        /// <summary>
        /// Guards Dispose(bool) so the component is disposed at most once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Owned only so Dispose has something to release; no other member here touches it, and a
        /// clone made by Clone shares this same instance.
        /// </summary>
        private Component component = new Component();

        public Field()
        {
        }

        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid; code still reads and writes
        /// it freely.
        /// </summary>
        [Browsable(false)]
        public bool IsExists
        {
            get => 
                this._isExists;
            set => 
                this._isExists = value;
        }

        [Browsable(false)]
        public bool IsString
        {
            get => 
                this._isString;
            set => 
                this._isString = value;
        }

        [Browsable(false)]
        public bool IsForbidden
        {
            get => 
                this._isForbidden;
            set => 
                this._isForbidden = value;
        }

        /// <summary>
        /// DefaultValue only guides the grid's reset and bold display; it does not assign the
        /// field, so Control stays null until set. The converter offers the configured control
        /// names but is not exclusive, so typed-in names are kept too.
        /// </summary>
        [Category("生成选项"), Browsable(true), Bindable(true), DefaultValue("TextBox"), Description("使用的WEB控件"), TypeConverter(typeof(WebControlConverter))]
        public string Control
        {
            get => 
                this._control;
            set => 
                this._control = value;
        }

        /// <summary>
        /// False by default in the grid; this class only stores the flag.
        /// </summary>
        [DefaultValue(false), Bindable(true), Category("生成选项"), Description("在管理页中是否显示"), Browsable(true)]
        public bool IsManage
        {
            get => 
                this._isManage;
            set => 
                this._isManage = value;
        }

        /// <summary>
        /// Per the description, the expected text looks like "display column,value column|table";
        /// SelectionEditor supplies the custom grid editor, and nothing here parses or checks that
        /// format.
        /// </summary>
        [Category("生成选项"), Bindable(true), Description("绑定到控件的SQL语句,如绑定到DropDownList,形式为'显示字段名称,值字段名称|表名'"), Editor(typeof(SelectionEditor), typeof(UITypeEditor)), Browsable(true)]
        public string ControlBindString
        {
            get => 
                this._controlBindString;
            set => 
                this._controlBindString = value;
        }

        /// <summary>
        /// Plain text, not a System.Data.SqlDbType value, so any string is accepted.
        /// </summary>
        [Browsable(true), Bindable(true), Category("生成选项"), Description("字段的SqlDbType数据类型")]
        public string SqlDbType
        {
            get => 
                this._sqlDbType;
            set => 
                this._sqlDbType = value;
        }

        [Category("生成选项"), Description("字段的C#数据类型"), Bindable(true), Browsable(true)]
        public string CsharpType
        {
            get => 
                this._csharpType;
            set => 
                this._csharpType = value;
        }

        /// <summary>
        /// Judge and JudgeOne to JudgeEight are nine spare flags with the same attributes and no
        /// behaviour here; their meaning comes only from whatever reads them.
        /// </summary>
        [Category("生成选项"), Bindable(true), Browsable(true), DefaultValue(false), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表")]
        public bool Judge
        {
            get => 
                this._judge;
            set => 
                this._judge = value;
        }

        [Bindable(true), DefaultValue(false), Browsable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), Category("生成选项")]
        public bool JudgeOne
        {
            get => 
                this._judgeOne;
            set => 
                this._judgeOne = value;
        }

        [Category("生成选项"), DefaultValue(false), Browsable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), Bindable(true)]
        public bool JudgeTwo
        {
            get => 
                this._judgeTwo;
            set => 
                this._judgeTwo = value;
        }

        [Bindable(true), DefaultValue(false), Browsable(true), Category("生成选项"), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表")]
        public bool JudgeThree
        {
            get => 
                this._judgeThree;
            set => 
                this._judgeThree = value;
        }

        [Browsable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), Category("生成选项"), Bindable(true), DefaultValue(false)]
        public bool JudgeFour
        {
            get => 
                this._judgeFour;
            set => 
                this._judgeFour = value;
        }

        [Bindable(true), Browsable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), Category("生成选项"), DefaultValue(false)]
        public bool JudgeFive
        {
            get => 
                this._judgeFive;
            set => 
                this._judgeFive = value;
        }

        [Category("生成选项"), Browsable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), DefaultValue(false), Bindable(true)]
        public bool JudgeEight
        {
            get => 
                this._judgeEight;
            set => 
                this._judgeEight = value;
        }

        [Category("生成选项"), Browsable(true), Bindable(true), Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), DefaultValue(false)]
        public bool JudgeSeven
        {
            get => 
                this._judgeSeven;
            set => 
                this._judgeSeven = value;
        }

        [Description("[备用]：判断列表使用,可以用于存储过程及方法判断，在Table中可获取此判断列表"), Bindable(true), DefaultValue(false), Browsable(true), Category("生成选项")]
        public bool JudgeSix
        {
            get => 
                this._judgeSix;
            set => 
                this._judgeSix = value;
        }

        /// <summary>
        /// ReadOnly(true) locks the value only in the property grid; the public setter still lets
        /// schema-loading code write it.
        /// </summary>
        [ReadOnly(true), Description("字段允许最大长度"), Category("字段信息"), Bindable(false), Browsable(true)]
        public int FieldLength
        {
            get => 
                this._fieldLength;
            set => 
                this._fieldLength = value;
        }

        [Browsable(true), Category("字段信息"), ReadOnly(true), Bindable(false), Description("字段是否允许为空")]
        public bool IsNull
        {
            get => 
                this._isNull;
            set => 
                this._isNull = value;
        }

        /// <summary>
        /// Zero means no display limit, per the description; the value is stored as given, and
        /// negatives are not rejected.
        /// </summary>
        [Browsable(true), Category("生成选项"), Bindable(true), Description("字段在显示时,最大显示长度,为0时不限制"), DefaultValue(0)]
        public int DisplayLength
        {
            get => 
                this._displayLength;
            set => 
                this._displayLength = value;
        }

        /// <summary>
        /// Table name kept as a plain string, separate from OwnerTable, so the two can disagree if
        /// only one is set.
        /// </summary>
        [Category("字段信息"), Description("字段所属表的名称"), ReadOnly(true), Bindable(false), Browsable(true)]
        public string Affiliation
        {
            get => 
                this._affiliation;
            set => 
                this._affiliation = value;
        }

        [Bindable(true), Category("生成选项"), Description("填写表单时的提示信息!如:密码长度为6-20"), Browsable(true)]
        public string TipMsg
        {
            get => 
                this._tipMsg;
            set => 
                this._tipMsg = value;
        }

        [Browsable(true), Description("当填写表单时,验证未通过的提示信息!"), Bindable(true), Category("生成选项")]
        public string ErrMsg
        {
            get => 
                this._errMsg;
            set => 
                this._errMsg = value;
        }

        [Category("字段信息"), ReadOnly(true), Browsable(true), Bindable(false), Description("是否为字段标识")]
        public bool Identifier
        {
            get => 
                this._identifier;
            set => 
                this._identifier = value;
        }

        [Category("生成选项"), Bindable(true), Browsable(true), Description("字段说明信息,可以理解为表单项目标签!如:姓名")]
        public string Comment
        {
            get => 
                this._comment;
            set => 
                this._comment = value;
        }

        [Category("字段信息"), Browsable(true), Bindable(false), Description("是否为主键字段"), ReadOnly(true)]
        public bool PrimaryKey
        {
            get => 
                this._primaryKey;
            set => 
                this._primaryKey = value;
        }

        /// <summary>
        /// Choices come from CheckTypeConverter; as with Control, the default text is not assigned
        /// to the field at construction.
        /// </summary>
        [TypeConverter(typeof(CheckTypeConverter)), Bindable(true), Browsable(true), DefaultValue("默认验证"), Category("生成选项"), Description("提交数据时的验证方式")]
        public string CheckType
        {
            get => 
                this._checkType;
            set => 
                this._checkType = value;
        }

        [Description("字段名称"), Category("字段信息"), Browsable(true), Bindable(false), ReadOnly(true)]
        public string FieldName
        {
            get => 
                this._fieldName;
            set => 
                this._fieldName = value;
        }

        [Category("字段信息"), ReadOnly(true), Description("字段数据类型"), Bindable(false), Browsable(true)]
        public string SqlType
        {
            get => 
                this._sqlType;
            set => 
                this._sqlType = value;
        }

        /// <summary>
        /// Hidden back-reference to the owning table; a Clone keeps pointing at the same Table
        /// object.
        /// </summary>
        [Browsable(false)]
        public Table OwnerTable
        {
            get => 
                this._ownerTable;
            set => 
                this._ownerTable = value;
        }

        /// <summary>
        /// Returns the field name so grids and lists show the column name; gives null if FieldName
        /// was never set.
        /// </summary>
        public override string ToString()
        {
            return this._fieldName;
        }

        /// <summary>
        /// MemberwiseClone copies value fields and references only, so OwnerTable and the component
        /// are shared; disposing either copy disposes that shared component.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Marks the object disposed even when disposing is false, so a later Dispose(true) will
        /// not release the component.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.component.Dispose();
            }
            this.disposed = true;
        }

        /// <summary>
        /// Public entry point; disposes the managed component through Dispose(true) and skips
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace WebControls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Makes Control show a drop-down of control names in the property grid while still allowing
    /// free text.
    /// </summary>
    internal class WebControlConverter : StringConverter
    {
        /// <summary>
        /// Resolved once when the type loads: the config folder is a sibling of the executable's
        /// folder, so an executable in App\bin maps to App\Config\WebControl.Config.
        /// </summary>
        private static string webControl = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\Config\\WebControl.Config");

        /// <summary>
        /// Collects one name per row of the first table, in file order; a missing or unreadable
        /// file gives an empty list.
        /// </summary>
        private List<string> GetStandardValuesManage()
        {
            List<string> _strList = new List<string>();
            DataSet ds = LoadDataSet();
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Reads a fixed column from each row; if the first table lacks that
                        // column, the DataRow indexer throws and nothing here catches it.
                        _strList.Add(dr[ProtectionHelper.DecodeBase64Unicode("YwB0AGwATgBhAG0AZQA=")].ToString());
                    }
                }
            }
            // Safe to call unguarded because LoadDataSet always returns an instance.
            ds.Dispose();
            return _strList;
        }

        /// <summary>
        /// Returns an empty named DataSet when the file is absent or ReadXml throws, so callers get
        /// no I/O errors, only an empty result.
        /// </summary>
        private System.Data.DataSet LoadDataSet()
        {
            System.Data.DataSet ds = new System.Data.DataSet(ProtectionHelper.DecodeBase64Unicode("VwBlAGIAQwBvAG4AdAByAG8AbAA="));
            try
            {
                if (File.Exists(webControl))
                {
                    ds.ReadXml(webControl);
                }
                return ds;
            }
            catch
            {
                return ds;
            }
        }

        /// <summary>
        /// Reads the file again on every call, so edits to the config show up the next time the
        /// drop-down opens.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            string[] values = this.GetStandardValuesManage().ToArray();
            if (values == null)
            {
                values = new string[] { "" };
            }
            return new StandardValuesCollection(values);
        }

        /// <summary>
        /// False lets the grid keep values not in the list, such as a control name typed in by
        /// hand.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// True tells the property grid to show a drop-down for this property.
        /// </summary>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
