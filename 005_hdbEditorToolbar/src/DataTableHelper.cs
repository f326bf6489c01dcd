/*
 * Turns database reader results into strings and tables for display. ReadFromReader collects
 * column names (with each underscore doubled) and string rows, capped at a row limit, and
 * ToDataTable builds a DataTable from that header and those rows. The other two readers take every
 * row of the current result set, either as string arrays or as a set of comma-joined rows. HANA
 * provider errors are written to the console, and only ReadFromReaderToStringList passes them on
 * to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.TextFormatting;

namespace hdbEditorToolbar
{
    public static class DataTableHelper
    {
        internal static DataTable ToDataTable(List<string> header, List<string[]> rows)
        {
            DataTable dataTable = new DataTable();
            foreach (string c in header)
            {
                // A name met again, e.g. the ids of both tables of a join, gets a number.
                string name = c;
                // For example, a header id, name, id becomes columns id, name, id2.
                for (int n = 2; dataTable.Columns.Contains(name); n++)
                    name = c + n;
                dataTable.Columns.Add(name);
            }

            // With no rows, one row of empty strings is added, so the table always shows at least
            // one row.
            if (rows.Count() == 0)
            {
                string[] emptyRow = new string[header.Count];
                for (int i = 0; i < header.Count; i++) emptyRow[i] = "";
                dataTable.Rows.Add(emptyRow);
            }
            else
            {
                foreach (string[] row in rows)
                {
                    // Each row is passed as the value array for Rows.Add, so it must not hold more
                    // values than the table has columns.
                    dataTable.Rows.Add(row);
                }
            }
            return dataTable;
        }

        internal static bool ReadFromReader(IDataReader reader, out List<string> header, out List<string[]> rows, int limit = 1000)
        {
            rows = new List<string[]>();
            header = new List<string>();
            // Both out lists are created first, so callers get empty lists rather than null on
            // false.
            if (reader == null || reader.IsClosed)
            {
                return false;
            }

            try
            {
                int count = 0;
                int fieldCount = reader.FieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    // For example, ORDER_ID appears in the header as ORDER__ID.
                    header.Add(reader.GetName(i).Replace("_", "__"));
                }

                // When the current result set is exhausted, NextResult moves to the next set and
                // its first record is read from there, as long as that set has as many columns.
                // At most limit rows are read, 1000 by default.
                while (count < limit && (reader.Read() || (reader.NextResult() && reader.FieldCount == fieldCount && reader.Read())))
                {
                    count++;
                    string[] row = new string[fieldCount];
                    for (int i = 0; i < fieldCount; i++)
                    {
                        string value;
                        try
                        {
                            // A provider error on a single cell gives the same "NULL" text as a
                            // database NULL, and reading goes on with the next cell.
                            value = reader.IsDBNull(i) ? "NULL" : reader.GetString(i);
                        }
                        catch (Sap.Data.Hana.HanaException)
                        {
                            value = "NULL";
                        }
                        row[i] = value;
                    }
                    rows.Add(row);

                    if (reader == null) break;
                }
            }
            catch (Sap.Data.Hana.HanaException e)
            {
                // A provider error ends reading, and the rows gathered so far are not given as a
                // whole result.
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        public static ICollection<string[]> ReadFromReaderToStringMatrix(IDataReader reader)
        {
            List<string[]> result = new List<string[]>();
            try
            {
                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    var rowdata = new Object[fieldCount];
                    reader.GetValues(rowdata);

                    // Convert.ToString gives an empty string for DBNull, unlike the "NULL" text of
                    // ReadFromReader, and there is no row limit here.
                    result.Add(rowdata.Select(e => Convert.ToString(e)).ToArray());

                    if (reader == null) break;
                }


            }
            catch (Sap.Data.Hana.HanaException e) // NOTE: this is Hana specific error
            {
                // Rows read before the error are still returned.
                Console.WriteLine(e.Message);
            }

            return result;
        }

        public static ICollection<string> ReadFromReaderToStringList(IDataReader reader)
        {
            // A set keeps each distinct row only once and does not promise the order of reading.
            HashSet<string> result = new HashSet<string>();
            try
            {
                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    var rowdata = new Object[fieldCount];
                    reader.GetValues(rowdata);
                    var stringsplit = rowdata.Select(e => Convert.ToString(e)).ToArray();
                    // A single column is stored as is, while several are joined, so values a and b
                    // become "a, b".
                    if (fieldCount == 1)
                        result.Add(stringsplit[0]);
                    else
                        result.Add(string.Join(", ", stringsplit));

                    if (reader == null) break;
                }


            }
            catch (Sap.Data.Hana.HanaException e) // NOTE: this is Hana specific error
            {
                // Unlike the other readers, the error is logged and then passed on to the caller.
                Console.WriteLine(e.Message);
                throw e;
            }

            return result;
        }
    }
}
