namespace Selrevik.DataDom
{
    using System.Collections;

    /// <summary>
    /// Typed list of the Table entries of one database, built on CollectionBase like Server.
    /// </summary>
    public class DataBase : CollectionBase
    {
        private string _dbName;
        private bool _isExists;

        public DataBase()
        {
        }

        public string DbName
        {
            get => 
                this._dbName;
            set => 
                this._dbName = value;
        }

        /// <summary>
        /// Cleared by Server.UpdateNoExists; Server.RemoveNoExists drops the entries still false.
        /// </summary>
        public bool IsExists
        {
            get => 
                this._isExists;
            set => 
                this._isExists = value;
        }

        /// <summary>
        /// Links the table back to this database, so a field reaches it through OwnerTable.
        /// </summary>
        public void Add(Table table)
        {
            table.OwnerDataBase = this;
            base.List.Add(table);
        }

        public override string ToString()
        {
            return this._dbName;
        }
    }
}
