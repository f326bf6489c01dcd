/*
 * Runs metadata queries on the worker connection that the toolbar provider supplies when the
 * singleton is first created: object definitions, column names and the session's current schema.
 * Each query closes its reader. Failures while reading a definition or column names turn into an
 * empty result instead of an exception.
 */
using Sap.Data.Hana;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace hdbEditorToolbar
{
    public class HdbsqlHelper
    {
        private static HdbsqlHelper _instance;
        private HanaConnection _conn;

        public static HdbsqlHelper GetInstance()
        {
            if (_instance == null)
                _instance = new HdbsqlHelper();
            return _instance;
        }

        /// <summary>
        /// Static, and filled on the first successful lookup, then reused without querying again.
        /// If the read yields no reader it stays null and the next call retries.
        /// </summary>
        private static string _currentSchema;

        private static readonly Regex plainIdentifier = new Regex(@"^[A-Za-z0-9_$#]+$");

        private HdbsqlHelper()
        {
            _conn = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
        }

        private static bool IsPlainIdentifier(string name)
        {
            return name != null && plainIdentifier.IsMatch(name);
        }

        public string GetDefinitionOfObject(string schema, string obj_name)
        {
            StringBuilder cmd = new StringBuilder("call get_object_definition('");
            // Single quotes are doubled so the names stay inside the string literals of the
            // procedure call.
            cmd.Append(schema?.Replace("'", "''")).Append("', '").Append(obj_name?.Replace("'", "''")).Append("');");
            var dr = HdbsqlExecutor.ExecuteRead(_conn, cmd.ToString(), true);
            
            string result = "";
            if (dr != null)
            {
                try
                {
                    dr.Read();
                    // The definition text is the fifth column of the first row; a missing row or
                    // column leaves the result empty.
                    result = dr.GetString(4);                    
                }
                catch { }
                finally
                {
                    dr.Close();
                }
            }
            return result;
        }

        public List<string> GetRowNamesOfObject(string schema, string obj_name)
        {
            List<string> result = new List<string>();
            // The names are joined straight into the statement text, so only letters, digits, _, $
            // and # are accepted. Anything else returns an empty list without running a query.
            if (!IsPlainIdentifier(schema) || !IsPlainIdentifier(obj_name))
                return result;

            string cmd = "select * from " + schema + "." + obj_name;
            var dr = HdbsqlExecutor.ExecuteRead(_conn, cmd, false);

            if (dr != null)
            {
                try
                {
                    // Column names come from the reader's field metadata, and no rows are fetched.
                    int i = dr.FieldCount;
                    for (int cc = 0; cc < i; cc++)
                    {
                        result.Add(dr.GetName(cc));
                    }
                }
                catch { }
                finally
                {
                    dr.Close();
                }
            }
            return result;

        }

        public string CurrentSchema()
        {
            if (_currentSchema == null)
            {
                var dr = HdbsqlExecutor.ExecuteRead(_conn, "SELECT CURRENT_SCHEMA from dummy;", false);

                if (dr != null)
                {
                    dr.Read();
                    var curSchem = dr.GetString(0);
                    dr.Close();
                    _currentSchema = curSchem;
                }
            }
            return _currentSchema;
        }
    }
}
