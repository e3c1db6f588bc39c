// Example host: stands in for the program that loads the plug-ins, which is not part of this
// source. It reads a DataSet schema into DataBase/Table/Field, lists the plug-ins and runs one,
// or shows a field in a PropertyGrid.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Selrevik.DataDom;
using Selrevik.IGenerate;

/// <summary>
/// Example host entry point. The arguments are the schema file, the save folder, the namespace and
/// an optional plug-in name. Exit codes: 2 for usage, 1 for an unknown plug-in, 0 otherwise.
/// </summary>
internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: Example.exe <schema.xsd> <save folder> <namespace> [<plug-in name>]");
            return 2;
        }
        DataBase dataBase = ReadSchema(args[0]);
        // Plug-ins are searched only in the assembly that defines PlugInfoAttribute, and only
        // types carrying the attribute directly count, because inherit is false.
        Type[] plugIns = typeof(PlugInfoAttribute).Assembly.GetTypes()
            .Where(type => type.IsDefined(typeof(PlugInfoAttribute), false)).ToArray();
        foreach (Type type in plugIns)
        {
            // Index 0 cannot fail here, since the filter above kept only types that carry the
            // attribute.
            PlugInfoAttribute info = (PlugInfoAttribute) type.GetCustomAttributes(typeof(PlugInfoAttribute), false)[0];
            Console.WriteLine("{0} {1} {2}: {3}", info.AssemblyName, info.Version, info.Author, info.Description);
        }
        // With no plug-in name, the schema is only browsed in the field form.
        if (args.Length < 4)
        {
            Application.Run(new FieldForm(dataBase));
            return 0;
        }
        // Matches on AssemblyName; if two plug-ins share a name, the first found is used.
        Type chosen = plugIns.FirstOrDefault(type => ((PlugInfoAttribute) type.GetCustomAttributes(typeof(PlugInfoAttribute), false)[0]).AssemblyName == args[3]);
        // Activator.CreateInstance needs a public parameterless constructor on the plug-in type.
        object plugIn = chosen == null ? null : Activator.CreateInstance(chosen);
        // A type implementing both interfaces is run as a model plug-in, because this branch is
        // tested first.
        if (plugIn is IModelGenerate model)
        {
            model.Dbase = dataBase;
            model.nameSpace = args[2];
            model.SavePath = args[1];
            model.GenerateModel();
            // ModelInfo is read after GenerateModel, which fills it with the project's name, path
            // and guid.
            Console.WriteLine("{0} {1} {2}", model.ModelInfo.ProjectName, model.ModelInfo.ProjectPath, model.ModelInfo.ProjjectGuid);
        }
        else if (plugIn is IModuleGenerate module)
        {
            module.Dbase = dataBase;
            module.NameSpc = args[2];
            module.SavePath = args[1];
            // A module plug-in takes over through its own form instead of generating directly.
            module.ShowForm();
        }
        else
        {
            Console.Error.WriteLine("no plug-in named " + args[3]);
            return 1;
        }
        return 0;
    }

    private static DataBase ReadSchema(string path)
    {
        DataSet dataSet = new DataSet();
        // ReadXmlSchema loads only tables and columns, with no rows.
        dataSet.ReadXmlSchema(path);
        DataBase dataBase = new DataBase { DbName = dataSet.DataSetName };
        foreach (DataTable dataTable in dataSet.Tables)
        {
            Table table = new Table { TableName = dataTable.TableName };
            foreach (DataColumn column in dataTable.Columns)
            {
                // Each column becomes a Field. CsharpType is the CLR full name, e.g.
                // "System.String", and FieldLength is -1 when the column has no MaxLength.
                table.Items.Add(new Field
                {
                    FieldName = column.ColumnName,
                    CsharpType = column.DataType.FullName,
                    PrimaryKey = dataTable.PrimaryKey.Contains(column),
                    IsNull = column.AllowDBNull,
                    FieldLength = column.MaxLength,
                    Affiliation = dataTable.TableName,
                    OwnerTable = table,
                });
            }
            // DataBase.Add sets OwnerDataBase, and OwnerTable above sets the link back, so an
            // editor can reach all tables from any field.
            dataBase.Add(table);
        }
        return dataBase;
    }

    /// <summary>
    /// The schema's fields in a list; the one chosen is edited in the PropertyGrid.
    /// </summary>
    private class FieldForm : Form
    {
        public FieldForm(DataBase dataBase)
        {
            ListBox fields = new ListBox { Dock = DockStyle.Left, Width = 200 };
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
            foreach (Table table in dataBase)
            {
                // Fields of every table go into one list, so names repeated across tables appear
                // more than once.
                fields.Items.AddRange(table.Items.ToArray());
            }
            fields.SelectedIndexChanged += (sender, e) => grid.SelectedObject = fields.SelectedItem;
            Text = dataBase.DbName;
            ClientSize = new System.Drawing.Size(640, 480);
            // The Fill grid is added before the Left list so docking gives the list its 200 pixels
            // first and the grid takes the rest.
            Controls.Add(grid);
            Controls.Add(fields);
        }
    }
}
