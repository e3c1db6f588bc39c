/*
 * Holds one database table: its name, which ToString returns for display, its fields in column
 * order, and a link to the DataBase that holds it, set when DataBase.Add receives the table.
 */
namespace Selrevik.DataDom
{
    using System.Collections.Generic;

    /// <summary>
    /// One table of a database with its fields in column order.
    /// </summary>
    public class Table
    {
        private string _tableName;
        private List<Field> _items = new List<Field>();
        private DataBase _ownerDataBase;

        public Table()
        {
        }

        public string TableName
        {
            get => 
                this._tableName;
            set => 
                this._tableName = value;
        }

        /// <summary>
        /// There is no setter, but this returns the table's own list, so callers add fields to it
        /// directly.
        /// </summary>
        public List<Field> Items
        {
            get => 
                this._items;
        }

        /// <summary>
        /// Set by DataBase.Add.
        /// </summary>
        public DataBase OwnerDataBase
        {
            get => 
                this._ownerDataBase;
            set => 
                this._ownerDataBase = value;
        }

        public override string ToString()
        {
            return this._tableName;
        }
    }
}
