namespace CheckTypeConfig
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Supplies the property grid's list of check types for Field.CheckType, read the way
    /// WebControlConverter reads its list: the Name column of the first table of
    /// Config\CheckType.Config.
    /// </summary>
    internal class CheckTypeConverter : StringConverter
    {
        private static string checkType = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\..\\Config\\CheckType.Config");

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> values = new List<string>();
            using (DataSet ds = new DataSet("CheckType"))
            {
                if (File.Exists(checkType))
                {
                    ds.ReadXml(checkType);
                }
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        values.Add(dr["Name"].ToString());
                    }
                }
            }
            return new StandardValuesCollection(values);
        }

        /// <summary>
        /// Returning false keeps a check type typed by hand.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
