/*
 * Produces SQL script text from an OLE DB data source: a create-table script, a view definition,
 * and insert text whose lines are built by the source itself. BuildCreateTableScript gets the
 * auto-increment column and step from GetAutoIncrementColumn and the key column names from
 * GetKeyColumns. It then walks the rows of GetColumnTable and turns each row into one column line
 * through MapOleDbType, BuildDefaultClause and FormatNullability. GenerateInsertScript also starts
 * from GetColumnTable, builds one select statement from the columns it includes, and joins the
 * cells of its result into lines. Each public call opens its own connections from the given
 * connection string, so no call order is needed; the only shared state is the cached
 * LookupTables.TypeCodeIndexes.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using SchemaScripts;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.OracleClient;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
namespace SchemaScripts
{
    /// <summary>
    /// All members are static and the class keeps no fields of its own, so every call depends only
    /// on its arguments, the data source and the shared type-code cache.
    /// </summary>
    internal class ScriptGenerator
    {
        /// <summary>
        /// Returns the name of the first auto-increment column and passes its step back through the
        /// out parameter. The name comes from Caption, which for a column created by Fill equals
        /// its ColumnName, so BuildCreateTableScript can compare it with the names GetColumnTable
        /// reports.
        /// </summary>
        private static string GetAutoIncrementColumn(string tableName, out long step, string connectionString)
        {
            DataTable table;
            DataSet dataSet;
            // Reads only the column metadata of the table, with its key information so that the
            // auto-increment column is marked. Disposing the DataSet afterwards still leaves the
            // DataTable usable.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ProtectionHelper.DecodeBase64Unicode("cwBlAGwAZQBjAHQAIAAqACAAZgByAG8AbQAgAFsA") + tableName + ProtectionHelper.DecodeBase64Unicode("XQAgAHcAaABlAHIAZQAgADEAPQAwAA=="), connectionString))
            {
                dataSet = new DataSet();
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(dataSet, tableName);
                // The DataSet starts empty, so Tables[0] is the table that Fill has just created.
                table = dataSet.Tables[0];
                dataSet.Dispose();
            }
            string columnName = "";
            long columnStep = 0;
            // Only the first auto-increment column counts. If there is none, the method returns an
            // empty name and a step of 0, and callers test for the empty name.
            foreach (DataColumn column in table.Columns)
            {
                if (column.AutoIncrement)
                {
                    columnName = column.Caption;
                    columnStep = column.AutoIncrementStep;
                    break;
                }
            }
            step = columnStep;
            return columnName;
        }
        /// <summary>
        /// Collects, in schema row order, the names of the columns whose key flag in GetColumnTable
        /// is set. GetColumnTable opens one schema reader per column, so the cost of this call
        /// grows with the table's column count.
        /// </summary>
        private static List<string> GetKeyColumns(string tableName, string connectionString)
        {
            // A failing schema read in GetColumnTable throws its own exception up to the caller.
            DataTable columns = GetColumnTable(tableName, connectionString);
            List<string> keyColumns = new List<string>();
            foreach (DataRow row in columns.Rows)
            {
                // This reads position 4 of the GetColumnTable row. That position holds either an
                // empty string or the fixed marker, so any non-empty value means the column is a
                // key column.
                if (row[ProtectionHelper.DecodeBase64Unicode("aQBzAGkAZABlAG4AdABpAHQAeQA=")].ToString() != "")
                    keyColumns.Add(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString());
            }
            columns.Dispose(); return keyColumns;
        }
        /// <summary>
        /// Maps a type code, given as text, to a type name. A null code, or a code that isn't in
        /// the lookup, yields an empty string. Callers then write no type, and IsNumericType treats
        /// the column as non-numeric.
        /// </summary>
        private static string MapOleDbType(string typeCode, string maxLength)
        {
            string typeName = "";
            Dictionary<string, int> typeIndexes;
            int index;

            if (typeCode != null)
            {
                // The code-to-index lookup is built once and cached in the shared static
                // LookupTables.TypeCodeIndexes. Later calls reuse it. Adding a new type code means
                // changing both this table and the switch below, because the index numbers must
                // line up.
                if (LookupTables.TypeCodeIndexes == null)
                {
                    typeIndexes = new Dictionary<string, int>(12); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MQAzADAA"), 0); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MQA3AA=="), 1); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MgA="), 2); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MwA="), 3); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("NAA="), 4); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("NQA="), 5); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("NgA="), 6); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("NwA="), 7); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MQAxAA=="), 8); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("NwAyAA=="), 9); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MQAzADEA"), 10); typeIndexes.Add(ProtectionHelper.DecodeBase64Unicode("MQAyADgA"), 11); LookupTables.TypeCodeIndexes = typeIndexes; }
                {
                    // TryGetValue leaves typeName empty for a code that isn't in the lookup, so an
                    // unknown code is not an error.
                    if (LookupTables.TypeCodeIndexes.TryGetValue(typeCode, out index))
                    {
                        // Each index selects one fixed type name. The index numbers are the ones
                        // assigned when the lookup above was filled, so the two must be kept in
                        // step.
                        switch (index)
                        {
                            case 0:
                                {
                                    // Only entry 0 depends on maxLength. One fixed length value
                                    // selects a name without a length; any other value is placed
                                    // between a fixed prefix and suffix, so a maxLength of 50
                                    // gives prefix + "50" + suffix.
                                    if (maxLength == ProtectionHelper.DecodeBase64Unicode("MAA="))
                                        typeName = ProtectionHelper.DecodeBase64Unicode("VABlAHgAdAA=");
                                    else
                                        typeName = ProtectionHelper.DecodeBase64Unicode("YwBoAGEAcgAoAA==") + maxLength + ProtectionHelper.DecodeBase64Unicode("KQA=");
                                    break;
                                }

                            case 1:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("dABpAG4AeQBpAG4AdAA=");
                                    break;
                                }

                            case 2:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("UwBtAGEAbABsAGkAbgB0AA==");
                                    break;
                                }

                            case 3:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("aQBuAHQAZQBnAGUAcgA=");
                                    break;
                                }

                            case 4:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("cgBlAGEAbAA=");
                                    break;
                                }

                            case 5:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("ZgBsAG8AYQB0AA==");
                                    break;
                                }

                            case 6:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("bQBvAG4AZQB5AA==");
                                    break;
                                }

                            case 7:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("ZABhAHQAZQB0AGkAbQBlAA==");
                                    break;
                                }

                            case 8:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("YgBpAHQA");
                                    break;
                                }

                            case 9:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("VQBOAEkAUQBVAEUASQBEAEUATgBUAEkARgBJAEUAUgA=");
                                    break;
                                }

                            case 10:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("RABFAEMASQBNAEEATAA=");
                                    break;
                                }

                            case 11:
                                {
                                    typeName = ProtectionHelper.DecodeBase64Unicode("QgBJAE4AQQBSAFkA");
                                    break;
                                }
                        }
                    }
                }
            }

            // Falls through to this return with an empty name for a null or unknown code.
            return typeName;
        }
        /// <summary>
        /// Lowercases the name, then applies five fixed substring replacements in order, then
        /// removes one further fixed substring. Each replacement runs on the output of the ones
        /// before it, and the search strings only match lowercase text. A null typeName throws
        /// NullReferenceException.
        /// </summary>
        public static string NormalizeTypeName(string typeName)
        {
            return typeName.ToLower().Replace(ProtectionHelper.DecodeBase64Unicode("cwB0AHIAaQBuAGcA"), ProtectionHelper.DecodeBase64Unicode("dgBhAHIAYwBoAGEAcgA=")).Replace(ProtectionHelper.DecodeBase64Unicode("YgBvAG8AbABlAGEAbgA="), ProtectionHelper.DecodeBase64Unicode("YgBpAHQA")).Replace(ProtectionHelper.DecodeBase64Unicode("YgB5AHQAZQA="), ProtectionHelper.DecodeBase64Unicode("YgBpAG4AYQByAHkA")).Replace(ProtectionHelper.DecodeBase64Unicode("aQBuAHQAMQA2AA=="), ProtectionHelper.DecodeBase64Unicode("aQBuAHQA")).Replace(ProtectionHelper.DecodeBase64Unicode("aQBuAHQAMwAyAA=="), ProtectionHelper.DecodeBase64Unicode("aQBuAHQA")).Replace(ProtectionHelper.DecodeBase64Unicode("WwBdAA=="), "");
        }
        /// <summary>
        /// Builds the default-value clause for one column, or an empty string. A missing schema
        /// default reaches this method as an empty string, because DBNull.ToString() returns one,
        /// so it produces no clause.
        /// </summary>
        private static string BuildDefaultClause(string typeCode, string defaultValue)
        {
            string clause = "";
            if (defaultValue == "")
            {
                clause = "";
            }
            else
            {
                // For this one type code a clause is produced only when the default starts and
                // ends with the same delimiter, and it holds the text between the two. Any other
                // value of that type, a lone delimiter included, leaves the clause empty.
                if (typeCode == ProtectionHelper.DecodeBase64Unicode("MQAzADAA"))
                {
                    if (defaultValue.Length > 1 && defaultValue.Substring(0, 1) == ProtectionHelper.DecodeBase64Unicode("IgA=") && defaultValue.Substring(defaultValue.Length - 1, 1) == ProtectionHelper.DecodeBase64Unicode("IgA="))
                    {
                        clause = ProtectionHelper.DecodeBase64Unicode("IABEAGUAZgBhAHUAbAB0ACAA") + defaultValue.Substring(1, defaultValue.Length - 2);
                    }
                }
                else if (typeCode == ProtectionHelper.DecodeBase64Unicode("MQAyADgA"))
                {
                    // For the second special type code, the default is appended after a fixed
                    // prefix with no check of its form.
                    clause = ProtectionHelper.DecodeBase64Unicode("IABEAGUAZgBhAHUAbAB0ACAAMAB4AA==") + defaultValue;
                }
                else
                {
                    // Every other type appends the default as stored, including any delimiters it
                    // already carries.
                    clause = ProtectionHelper.DecodeBase64Unicode("IABEAGUAZgBhAHUAbAB0ACAA") + defaultValue;
                }
            }

            return clause;
        }
        /// <summary>
        /// Returns an empty string for a nullable column and a fixed clause otherwise. Callers pass
        /// true when position 7 of a GetColumnTable row equals the marker that GetColumnTable
        /// writes for a set flag.
        /// </summary>
        public static string FormatNullability(bool isNullable)
        {
            if (isNullable) return ""; else return ProtectionHelper.DecodeBase64Unicode("IABuAG8AdAAgAG4AdQBsAGwA");
        }
        /// <summary>
        /// Returns the script for one view: a header line with the view name, a second fixed line,
        /// the definition text from the schema, and a blank line.
        /// </summary>
        public static string GetViewDefinition(string viewName, string connectionString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                // The restriction array leaves catalog and schema open and filters on the view
                // name only.
                DataTable views = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Views, new object[] { null, null, viewName });
                // Rows[0] is the first matching view. When no view has this name the schema table
                // is empty, and indexing it throws IndexOutOfRangeException.
                return ProtectionHelper.DecodeBase64Unicode("QwByAGUAYQB0AGUAIABWAGkAZQB3ACAAWwA=") + viewName + ProtectionHelper.DecodeBase64Unicode("XQA=") + Environment.NewLine + ProtectionHelper.DecodeBase64Unicode("QQBTAA==") + Environment.NewLine + views.Rows[0][ProtectionHelper.DecodeBase64Unicode("VgBJAEUAVwBfAEQARQBGAEkATgBJAFQASQBPAE4A")].ToString() + Environment.NewLine + Environment.NewLine;
            }
        }
        /// <summary>
        /// Builds a create-table script: a header, one line per column in schema order, and a
        /// closing line. Together with the call inside GetKeyColumns it reads GetColumnTable twice,
        /// and it makes one more read through GetAutoIncrementColumn.
        /// </summary>
        public static string BuildCreateTableScript(string tableName, string connectionString)
        {
            string script = ProtectionHelper.DecodeBase64Unicode("QwByAGUAYQB0AGUAIABUAGEAYgBsAGUAIABbAA==") + tableName + ProtectionHelper.DecodeBase64Unicode("XQA=") + Environment.NewLine; script = script + ProtectionHelper.DecodeBase64Unicode("KAA=") + Environment.NewLine;
            long identityStep = 0;
            // An empty identityColumn means the table has no auto-increment column; identityStep
            // is then 0 and is not used.
            string identityColumn = GetAutoIncrementColumn(tableName, out identityStep, connectionString);
            List<string> keyColumns = GetKeyColumns(tableName, connectionString);
            string identityLine = ""; int index; DataTable columns;
            if (identityColumn != "")
            {
                if (keyColumns.Count > 0)
                {
                    // If key columns exist but the identity column is not among them, identityLine
                    // keeps the plain identity line, which the loop below places at that column.
                    identityLine = ProtectionHelper.DecodeBase64Unicode("IAAgACAAIAAgACAAIAAgAFsA") + identityColumn + ProtectionHelper.DecodeBase64Unicode("XQAgAEkAbgB0AGUAZwBlAHIAIABJAGQAZQBuAHQAaQB0AHkAKAAxACwA") + identityStep.ToString() + ProtectionHelper.DecodeBase64Unicode("KQAsAA==") + Environment.NewLine;
                    // Looks for the identity column among the key columns. On the first match,
                    // identityLine is replaced by a variant with a different indent and extra
                    // trailing text.
                    index = 0; for (; index < keyColumns.Count; index++) { if (identityColumn == keyColumns[index]) { identityLine = ProtectionHelper.DecodeBase64Unicode("IAAgACAAIAAgAFsA") + identityColumn + ProtectionHelper.DecodeBase64Unicode("XQAgAEkAbgB0AGUAZwBlAHIAIABJAGQAZQBuAHQAaQB0AHkAKAAxACwA") + identityStep.ToString() + ProtectionHelper.DecodeBase64Unicode("KQAgAFAAcgBpAG0AYQByAHkAIABLAGUAeQAsAA==") + Environment.NewLine; break; } }
                }
                else
                {
                    // With no key columns, the identity line is written at once, ahead of every
                    // other column, and identityLine stays empty. When the loop reaches that
                    // column it adds nothing, so in this case the identity column moves to the top
                    // of the script.
                    script = script + ProtectionHelper.DecodeBase64Unicode("IAAgACAAIAAgACAAIAAgAFsA") + identityColumn + ProtectionHelper.DecodeBase64Unicode("XQAgAEkAbgB0AGUAZwBlAHIAIABJAGQAZQBuAHQAaQB0AHkAKAAxACwA") + identityStep.ToString() + ProtectionHelper.DecodeBase64Unicode("KQAsAA==") + Environment.NewLine;
                }
            }
            // This read is separate from the one inside GetKeyColumns. Both must list the same
            // columns for the key tests below to agree.
            columns = GetColumnTable(tableName, connectionString);
            foreach (DataRow row in columns.Rows)
            {
                // Position 1 is the column name. With no identity column, a row takes this branch
                // only if its own name is empty; otherwise every row goes to the else branch.
                if (row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() == identityColumn)
                {
                    script += identityLine;
                }
                else
                {
                    // Both branches build indent, name, mapped type, default clause, nullability
                    // text, separator and newline. Key columns get one more fixed text between the
                    // default clause and the nullability text.
                    if (keyColumns.Contains(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString())) { script = script + ProtectionHelper.DecodeBase64Unicode("IAAgACAAIAAgACAAIAAgAFsA") + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("XQAgAA==") + MapOleDbType(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA=")].ToString(), row[ProtectionHelper.DecodeBase64Unicode("bQBhAHgAbABlAG4AZwB0AGgA")].ToString()) + BuildDefaultClause(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA=")].ToString(), row[ProtectionHelper.DecodeBase64Unicode("ZABlAGYAYQB1AGwAdAA=")].ToString()) + ProtectionHelper.DecodeBase64Unicode("IABQAHIAaQBtAGEAcgB5ACAASwBlAHkA") + FormatNullability(row[ProtectionHelper.DecodeBase64Unicode("aQBzAG4AdQBsAGwA")].ToString() == ProtectionHelper.DecodeBase64Unicode("GiI=")) + ProtectionHelper.DecodeBase64Unicode("LAA=") + Environment.NewLine; }
                    else { script = script + ProtectionHelper.DecodeBase64Unicode("IAAgACAAIAAgACAAIAAgAFsA") + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("XQAgAA==") + MapOleDbType(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA=")].ToString(), row[ProtectionHelper.DecodeBase64Unicode("bQBhAHgAbABlAG4AZwB0AGgA")].ToString()) + BuildDefaultClause(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA=")].ToString(), row[ProtectionHelper.DecodeBase64Unicode("ZABlAGYAYQB1AGwAdAA=")].ToString()) + FormatNullability(row[ProtectionHelper.DecodeBase64Unicode("aQBzAG4AdQBsAGwA")].ToString() == ProtectionHelper.DecodeBase64Unicode("GiI=")) + ProtectionHelper.DecodeBase64Unicode("LAA=") + Environment.NewLine; }
                }
            }
            // Drops the last three characters, meaning the two-character Windows newline and one
            // character before it, then adds the newline back. If the table has no columns, the
            // script is still long enough for this cut to succeed.
            script = script.Substring(0, script.Length - 3) + Environment.NewLine;
            // Closes the column list and adds a blank line, so that scripts for several tables can
            // be joined one after another.
            script = script + ProtectionHelper.DecodeBase64Unicode("KQA=") + Environment.NewLine + Environment.NewLine;
            return script;
        }
        /// <summary>
        /// Returns a ten-column table in a fixed order. Callers read the columns by name. The
        /// values array below must fill them in the same order. Any exception during the read
        /// reaches the caller.
        /// </summary>
        private static DataTable GetColumnTable(string tableName, string connectionString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                DataTable result = new DataTable();
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AeABoAA=="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AYgBzAA=="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("aQBzAGkAZABlAG4AdABpAHQAeQA="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("bQBhAHgAbABlAG4AZwB0AGgA"));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("bQBhAHgAYgB5AHQAZQA="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("aQBzAG4AdQBsAGwA"));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("ZABlAHMAYwByAGkAcAB0AGkAbwBuAA=="));
                result.Columns.Add(ProtectionHelper.DecodeBase64Unicode("ZABlAGYAYQB1AGwAdAA="));
                // The single values array is reused for every row. Setting ItemArray stores the
                // values in the new row, so overwriting the array for the next column leaves
                // earlier rows as they were. The restriction array filters on the table name only.
                object[] values = new object[10]; DataTable schemaColumns = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                // One output row is added per column, in the order the provider returns the schema
                // rows.
                foreach (DataRow schemaRow in schemaColumns.Rows)
                {
                    string keyFlag = "";
                    // A fresh TableDirect command reads only schema and key information for each
                    // column. A table with 8 columns therefore runs this reader 8 times on the
                    // same open connection.
                    using (OleDbCommand command = new OleDbCommand())
                    {
                        DataTable readerSchema = null;
                        command.Connection = connection;
                        command.CommandType = CommandType.TableDirect;
                        command.CommandText = tableName;
                        using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                        {
                            readerSchema = reader.GetSchemaTable();
                            foreach (DataRow readerRow in readerSchema.Rows)
                            {
                                // The reader schema row whose name equals the current column
                                // supplies the key flag. bool.Parse throws FormatException if that
                                // field is not boolean text. If no name matches, keyFlag stays
                                // empty.
                                if (readerRow[ProtectionHelper.DecodeBase64Unicode("QwBvAGwAdQBtAG4ATgBhAG0AZQA=")].ToString() == schemaRow[ProtectionHelper.DecodeBase64Unicode("QwBPAEwAVQBNAE4AXwBOAEEATQBFAA==")].ToString()) { keyFlag = bool.Parse(readerRow[ProtectionHelper.DecodeBase64Unicode("SQBzAEsAZQB5AA==")].ToString()) ? ProtectionHelper.DecodeBase64Unicode("GiI=") : ""; break; }
                            }
                            reader.Close();
                            readerSchema.Dispose();
                            readerSchema = null;
                        }
                    }
                    DataRow newRow = result.NewRow();
                    // Positions 3 and 4 both receive keyFlag, so the two flag columns always
                    // agree. Position 7 turns a boolean schema field into the same marker-or-empty
                    // form through bool.Parse. Position 9 keeps the raw default, which can be
                    // DBNull.
                    values[0] = schemaRow[ProtectionHelper.DecodeBase64Unicode("TwBSAEQASQBOAEEATABfAFAATwBTAEkAVABJAE8ATgA=")]; values[1] = schemaRow[ProtectionHelper.DecodeBase64Unicode("QwBPAEwAVQBNAE4AXwBOAEEATQBFAA==")]; values[2] = schemaRow[ProtectionHelper.DecodeBase64Unicode("RABhAHQAYQBfAFQAeQBwAGUA")]; values[3] = keyFlag; values[4] = keyFlag; values[5] = schemaRow[ProtectionHelper.DecodeBase64Unicode("QwBIAEEAUgBBAEMAVABFAFIAXwBNAEEAWABJAE0AVQBNAF8ATABFAE4ARwBUAEgA")]; values[6] = schemaRow[ProtectionHelper.DecodeBase64Unicode("QwBIAEEAUgBBAEMAVABFAFIAXwBPAEMAVABFAFQAXwBMAEUATgBHAFQASAA=")]; values[7] = bool.Parse(schemaRow[ProtectionHelper.DecodeBase64Unicode("SQBTAF8ATgBVAEwATABBAEIATABFAA==")].ToString()) ? ProtectionHelper.DecodeBase64Unicode("GiI=") : ""; values[8] = schemaRow[ProtectionHelper.DecodeBase64Unicode("RABFAFMAQwBSAEkAUABUAEkATwBOAA==")]; values[9] = schemaRow[ProtectionHelper.DecodeBase64Unicode("QwBPAEwAVQBNAE4AXwBEAEUARgBBAFUATABUAA==")]; newRow.ItemArray = values; result.Rows.Add(newRow);
                }
                schemaColumns.Dispose(); schemaColumns = null;
                // Close and Dispose repeat what the using block also does on exit; calling them
                // twice is allowed.
                connection.Close();
                connection.Dispose();
                return result;
            }
        }
        /// <summary>
        /// Builds one select statement whose single computed column is text making one insert line
        /// per data row, runs it against the source, and returns the joined cells. Columns whose
        /// key flag (position 3) is set are left out of both the column list and the value list.
        /// </summary>
        public static string GenerateInsertScript(string tableName, string connectionString)
        {
            // query is the start of that select. columnList and valueList gather the included
            // columns, which are spliced into it after the loop.
            string query = ProtectionHelper.DecodeBase64Unicode("UwBlAGwAZQBjAHQAIAAnAEkATgBTAEUAUgBUACAASQBOAFQATwAgAFsA") + tableName + ProtectionHelper.DecodeBase64Unicode("XQAoAA=="); string columnList = "";
            string valueList = "";
            DataTable columns = GetColumnTable(tableName, connectionString);
            int index = 0;
            DataRow row; DataTable data; string result; OleDbDataAdapter adapter; DataSet dataSet; int column;
            // The last column that is not skipped below; it gets no trailing separator.
            int last = columns.Rows.Count - 1; while (last > 0 && !columns.Rows[last][ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AYgBzAA==")].ToString().Equals("")) last--;
            while (index < columns.Rows.Count)
            {
                // Only rows with an empty key flag are included.
                row = columns.Rows[index]; if (row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AYgBzAA==")].ToString().Equals(""))
                {
                    columnList = columnList + ProtectionHelper.DecodeBase64Unicode("WwA=") + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("XQAsAA==");
                    // MapOleDbType returns an empty name for unknown codes, and IsNumericType
                    // returns false for that name, so such columns take the non-numeric branch.
                    if (IsNumericType(MapOleDbType(row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AdAB5AHAAZQA=")].ToString(), row[ProtectionHelper.DecodeBase64Unicode("bQBhAHgAbABlAG4AZwB0AGgA")].ToString())))
                    {
                        // The last included column gets no trailing separator in the value list,
                        // because the closing text is added right after it.
                        if (!(index == last))
                        {
                            // Numeric columns enter the value list by name, with fixed text and
                            // the row's index around them. index counts every schema row, so
                            // skipped key columns leave gaps in the numbering.
                            valueList = valueList + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("IABhAHMAIABjAA==") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAAnACwAJwAgAGEAcwAgAGEA") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA=");
                        }
                        else { valueList = valueList + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("IABhAHMAIABjAA==") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA="); }
                    }
                    else
                    {
                        if (!(index == last))
                        {
                            // Non-numeric columns get extra fixed text on both sides of the name,
                            // and each piece is again numbered by index.
                            valueList = valueList + ProtectionHelper.DecodeBase64Unicode("JwAnACcAJwAgAGEAcwAgAGYA") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA=") + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("LAAnACcAJwAnACAAYQBzACAAZAA=") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAAnACwAJwAgAGEAcwAgAGEA") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA=");
                        }
                        else { valueList = valueList + ProtectionHelper.DecodeBase64Unicode("JwAnACcAJwAgAGEAcwAgAGYA") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA=") + row[ProtectionHelper.DecodeBase64Unicode("YwBvAGwAdQBtAG4AbgBhAG0AZQA=")].ToString() + ProtectionHelper.DecodeBase64Unicode("LAAnACcAJwAnACAAYQBzACAAZAA=") + index.ToString() + ProtectionHelper.DecodeBase64Unicode("LAA="); }
                    }
                }
                index++;
            }
            columns.Dispose();
            // Removes the trailing separator after the last included column. If every column was
            // skipped, columnList is empty and Substring throws ArgumentOutOfRangeException.
            columnList = columnList.Substring(0, columnList.Length - 1);
            // Joins the fixed opening, the column list, the value list and the closing text, and
            // reads from the named table.
            query = query + columnList + ProtectionHelper.DecodeBase64Unicode("KQAgAFYAYQBsAHUAZQBzACgAJwAgAGEAcwAgAHQALAA=") + valueList + ProtectionHelper.DecodeBase64Unicode("JwApACcAIABhAHMAIABlAGQAcwAgAEYAcgBvAG0AIABbAA==") + tableName + ProtectionHelper.DecodeBase64Unicode("XQA=");
            data = null; result = "";
            using (adapter = new OleDbDataAdapter(query, connectionString))
            {
                dataSet = new DataSet();
                // Fill runs the built statement; any error in the generated text surfaces here as
                // an exception from the provider.
                adapter.Fill(dataSet, tableName);
                data = dataSet.Tables[0];
                index = 0;
                for (; index < data.Rows.Count; index++)
                {
                    column = 0;
                    // A cell equal to one fixed string is appended as it is. Every other cell has
                    // each occurrence of that string replaced by a second fixed string.
                    // Application.DoEvents processes pending window messages after each cell, so
                    // the form keeps responding during long loops.
                    for (; column < data.Columns.Count; column++) { if (data.Rows[index][column].ToString() != ProtectionHelper.DecodeBase64Unicode("JwA=")) result += data.Rows[index][column].ToString().Replace(ProtectionHelper.DecodeBase64Unicode("JwA="), ProtectionHelper.DecodeBase64Unicode("JwAnAA==")); else result += data.Rows[index][column].ToString(); Application.DoEvents(); }
                    // Each data row becomes one output line.
                    result += Environment.NewLine; Application.DoEvents();
                }
                data = null;
                dataSet.Dispose();
                adapter.Dispose();
                dataSet = null;
            }
            // Returns an empty string when the query yields no rows.
            return result;
        }
        /// <summary>
        /// A case-insensitive substring test against fixed fragments: a type name that merely
        /// contains one of them counts as numeric. An empty name matches none of them and returns
        /// false. A null name throws.
        /// </summary>
        private static bool IsNumericType(string typeName)
        {
            if (typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("aQBuAHQA")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("ZABvAHUAYgBsAGUA")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("ZABvAHUAYgBsAGUA")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("ZgBsAG8AYQB0AA==")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("bABvAG4AZwA=")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("ZABlAGMAaQBtAGEAbAA=")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("YgBvAG8AbAA=")) > -1 || typeName.ToLower().IndexOf(ProtectionHelper.DecodeBase64Unicode("YgB5AHQAZQA=")) > -1) return true; else return false;
        }
    }
}
