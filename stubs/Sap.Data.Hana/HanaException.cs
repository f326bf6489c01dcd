// Stand-in for the HANA client library (Sap.Data.Hana): a server error with HANA's error code and
// a message ending in HANA's "line N col M (at pos P)" where the server gives a position.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Sap.Data.Hana
{
    [Serializable]
    public sealed class HanaException : DbException
    {
        public int NativeError { get; }

        public HanaException(int nativeError, string message, Exception inner = null) : base(message, inner)
        {
            NativeError = nativeError;
        }

        /// <summary>
        /// HANA's error for a PostgreSQL one: HANA's code, and HANA's wording of what is wrong
        /// with names folded as HANA keeps them; schema is the one an unqualified name is sought in.
        /// </summary>
        internal static HanaException From(Exception e, string sql, string schema = null)
        {
            if (e is HanaException hana)
                return hana;
            if (!(e is PostgresException pg))
                return new HanaException(-10709, "Connection failed (RTE:[89006] " + e.Message + ")", e);
            int code;
            string text, detail = pg.MessageText;
            Match name = Regex.Match(detail, "\"([^\"]*)\"");
            string folded = name.Success ? Fold(name.Groups[1].Value) : detail;
            switch (pg.SqlState)
            {
                case "42601":
                    code = 257; text = "sql syntax error";
                    detail = name.Success ? "incorrect syntax near \"" + name.Groups[1].Value + "\"" : "incorrect syntax near \";\"";
                    break;
                case "42P01":
                    code = 259; text = "invalid table name";
                    int dot = folded.LastIndexOf('.');
                    detail = " Could not find table/view " + folded.Substring(dot + 1) + " in schema " + (dot > 0 ? folded.Substring(0, dot) : schema);
                    break;
                case "42703":
                    code = 260; text = "invalid column name";
                    detail = name.Success ? folded : Fold(Regex.Match(detail, "column (\\S+) does not exist").Groups[1].Value);
                    break;
                case "42P07": case "42710": case "42P06": code = 288; text = "cannot use duplicate table name"; detail = folded; break;
                case "42883": code = 328; text = "invalid name of function or procedure"; break;
                case "3F000": code = 362; text = "invalid schema name"; detail = folded; break;
                case "42501": code = 258; text = "insufficient privilege"; break;
                case "23505": code = 301; text = "unique constraint violated"; break;
                case "28P01": code = 10; text = "authentication failed"; break;
                default: code = 2; text = "general error"; break;
            }
            string message = text + ": " + detail;
            // Where the server gives no position, the name it reports is looked for in the statement.
            int at = pg.Position > 0 ? pg.Position - 1 : name.Success && sql != null ? sql.IndexOf(name.Groups[1].Value, StringComparison.OrdinalIgnoreCase) : -1;
            if (at >= 0 && sql != null)
            {
                int pos = Math.Min(at, sql.Length), line = 1, lineStart = 0;
                for (int i = 0; i < pos; i++)
                    if (sql[i] == '\n') { line++; lineStart = i + 1; }
                message += $": line {line} col {pos - lineStart + 1} (at pos {pos + 1})";
            }
            return new HanaException(code, message, e);
        }

        /// <summary>A name as HANA keeps it: one PostgreSQL stores in lower case comes back in upper case.</summary>
        internal static string Fold(string name) => name == name.ToLowerInvariant() ? name.ToUpperInvariant() : name;
    }
}
