using System.Collections.Generic;
namespace SchemaScripts
{
    /// <summary>
    /// Lookup caches that ScriptGenerator fills on first use and reads afterwards.
    /// </summary>
    internal static class LookupTables
    {
        /// <summary>
        /// Type code to switch index for ScriptGenerator.MapOleDbType; null until its first call.
        /// </summary>
        internal static Dictionary<string, int> TypeCodeIndexes;
    }
}
