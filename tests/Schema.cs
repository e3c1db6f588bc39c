/*
 * Builds in-memory schema objects for tests: each named column gets a string type, a comment made
 * from its name and a link back to its table, and the tables are wrapped in one database named
 * Shop.
 */
using System.IO;
using Selrevik.DataDom;

/// <summary>
/// Builds databases the way the host fills them, and scratch folders.
/// </summary>
internal static class Schema
{
    public static Table Table(string name, params string[] fields)
    {
        Table table = new Table { TableName = name };
        foreach (string field in fields)
        {
            table.Items.Add(new Field { FieldName = field, CsharpType = "string", Comment = field + " comment", OwnerTable = table });
        }
        return table;
    }

    public static DataBase DataBase(params Table[] tables)
    {
        DataBase dataBase = new DataBase { DbName = "Shop" };
        foreach (Table table in tables)
        {
            dataBase.Add(table);
        }
        return dataBase;
    }

    public static string NewFolder()
    {
        // GetRandomFileName makes each call's folder name differ, so repeated calls get separate
        // directories.
        string folder = Path.Combine(Path.GetTempPath(), "selrevik-" + Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }
}
