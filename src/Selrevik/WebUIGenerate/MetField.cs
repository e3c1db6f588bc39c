/*
 * Holds a field's name, value, null flag, maximum length and bind flag as plain public fields,
 * with no logic.
 */
using Selrevik.DataDom;
using System.Windows.Forms;
namespace Selrevik.WebUIGenerate
{
    internal class MetField
    {
        public string FieldName;
        public string FieldValue;
        public bool IsNull;
        public int MaxLength;
        public bool IsBind;
    }
}
