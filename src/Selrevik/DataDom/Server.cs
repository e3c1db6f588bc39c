/*
 * Keeps the databases of one server, by name, in an ordered CollectionBase list with typed add,
 * insert, remove and lookup members. Items can be found by position or by DbName. UpdateNoExists
 * clears every item's IsExists flag, and RemoveNoExists later drops those whose flag is still
 * false. That allows a mark-and-prune refresh in which a step in between sets the flag again on
 * databases still present. Dispose releases only an owned Component, not the databases it holds.
 */
namespace Selrevik.DataDom
{
    using System;
    using System.Collections;
    using System.ComponentModel;

    public class Server : CollectionBase, IDisposable
    {
        private string _serverName;
        private bool disposed = false;
        private Component component = new Component();

        public Server()
        {
        }

        public string ServerName
        {
            get => 
                this._serverName;
            set => 
                this._serverName = value;
        }

        public DataBase this[int index]
        {
            get => 
                ((DataBase) base.List[index]);
            set => 
                base.List[index] = value;
        }

        /// <summary>
        /// Linear scan that returns the first item whose DbName equals name (ordinal,
        /// case-sensitive), or null if none matches; any exception during the scan, such as a
        /// non-DataBase item failing the cast, also yields null.
        /// </summary>
        public DataBase this[string name]
        {
            get
            {
                try
                {
                    DataBase _DB = null;
                    IEnumerator _enumerator = base.List.GetEnumerator();
                    while (_enumerator.MoveNext())
                    {
                        DataBase Db = (DataBase) _enumerator.Current;
                        if (Db.DbName == name)
                        {
                            _DB = Db;
                            break;
                        }
                    }
                    return _DB;
                }
                catch
                {
                    return null;
                }
            }
            // Replaces only the first item with a matching DbName; if none matches, nothing is
            // added and no error is raised.
            set
            {
                for (int i = 0; i < base.List.Count; i++)
                {
                    if (((DataBase) base.List[i]).DbName == name)
                    {
                        base.List[i] = value;
                        break;
                    }
                }
            }
        }

        public void Add(DataBase db)
        {
            base.List.Add(db);
        }

        public void Remove(DataBase db)
        {
            base.List.Remove(db);
        }

        /// <summary>
        /// Valid indexes run from 0 to Count - 1; with Count 3, index 3 throws an Exception whose
        /// message embeds the upper bound 2. An empty list makes every index throw.
        /// </summary>
        public void RemoveAt(int index)
        {
            if ((index <= (this.Count - 1)) && (index >= 0))
            {
                base.List.RemoveAt(index);
            }
            else
            {
                throw new Exception(ProtectionHelper.DecodeBase64Unicode("In0VX6Ju+lEsACJ9FV8NTv2AJ1mOTg==") + Convert.ToString(this.Count - 1) + ProtectionHelper.DecodeBase64Unicode("LAANTv2AD1yOTjAA"));
            }
        }

        public void Insert(int index, DataBase db)
        {
            base.List.Insert(index, db);
        }

        public int IndexOf(DataBase db)
        {
            return base.List.IndexOf(db);
        }

        public bool Contains(DataBase db)
        {
            return base.List.Contains(db);
        }

        public void Clear()
        {
            base.List.Clear();
        }

        public void CopyTo(Array arr, int index)
        {
            base.List.CopyTo(arr, index);
        }

        /// <summary>
        /// Tests whether db is in the list, not whether two servers are equal; it does not override
        /// object.Equals.
        /// </summary>
        public bool Equals(DataBase db)
        {
            return base.List.Contains(db);
        }

        /// <summary>
        /// Walks backward so that removing item i does not shift the items still to be visited.
        /// </summary>
        public void RemoveNoExists()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (!((DataBase) base.List[i]).IsExists)
                {
                    base.List.Remove(base.List[i]);
                }
            }
        }

        /// <summary>
        /// Resets every item's flag to false; an empty list is left as it is.
        /// </summary>
        public void UpdateNoExists()
        {
            if (base.Count > 0)
            {
                DataBase _db;
                IEnumerator _enumerator = base.List.GetEnumerator();
                while (_enumerator.MoveNext())
                {
                    _db = (DataBase) _enumerator.Current;
                    _db.IsExists = false;
                }
            }
        }

        public override string ToString()
        {
            return this._serverName;
        }

        /// <summary>
        /// Sets disposed even when disposing is false, so after that the component is never
        /// released; the held databases are not disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.component.Dispose();
            }
            this.disposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
