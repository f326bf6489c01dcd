// Stand-in for the HANA client library (Sap.Data.Hana): a statement handed on to PostgreSQL.
// HANA's "?" parameters become Npgsql parameters (an output parameter becomes the NULL that
// PostgreSQL's CALL takes for it, and is read back from the row CALL returns), and a quoted
// all-upper-case name becomes the lower-case name that PostgreSQL stores unquoted names under,
// and CURRENT_SCHEMA is read back folded to upper case, as HANA gives it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaCommand : DbCommand
    {
        private readonly HanaParameterCollection _parameters = new HanaParameterCollection();

        public HanaCommand(string commandText, HanaConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        /// <summary>
        /// CommandType is stored but never read, so CommandText is always sent as SQL text. With
        /// StoredProcedure, an ADO.NET provider instead calls the procedure that CommandText names.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new HanaConnection Connection { get; set; }
        public new HanaParameterCollection Parameters => _parameters;

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (HanaConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;
        /// <summary>
        /// The transaction set here is kept but never passed to the Npgsql command, so statements
        /// run outside it. An ADO.NET command runs in the transaction assigned to it.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        public new HanaParameter CreateParameter() => new HanaParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        /// <summary>
        /// Cancel does nothing in this stub. An ADO.NET provider's Cancel tries to stop the
        /// statement running on the command's connection.
        /// </summary>
        public override void Cancel() { }

        /// <summary>
        /// Checks the statement as the server compiles it, names included: PostgreSQL checks some
        /// statements (DDL) only when it runs them, so the statement runs in a transaction that is
        /// rolled back.
        /// </summary>
        public override void Prepare() => Run(c =>
        {
            using (var transaction = Connection.Inner.BeginTransaction())
            {
                c.Transaction = transaction;
                c.ExecuteNonQuery();
                transaction.Rollback();
            }
            return 0;
        });

        public override int ExecuteNonQuery() => DebugServer.TryExecute(this, Execute, out int result) ? result : Execute();

        private int Execute() => Run(c =>
        {
            if (!_parameters.Cast<HanaParameter>().Any(p => p.Direction != ParameterDirection.Input))
                return c.ExecuteNonQuery();
            using (var reader = c.ExecuteReader())
            {
                if (reader.Read())
                {
                    var outputs = _parameters.Cast<HanaParameter>().Where(p => p.Direction != ParameterDirection.Input).ToList();
                    for (int i = 0; i < outputs.Count && i < reader.FieldCount; i++)
                        outputs[i].Value = reader.GetValue(i);
                }
                return reader.RecordsAffected;
            }
        });

        public override object ExecuteScalar() => Run(c => c.ExecuteScalar());

        public new HanaDataReader ExecuteReader() => (HanaDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(c => new HanaDataReader(c.ExecuteReader(behavior)));

        private T Run<T>(Func<NpgsqlCommand, T> action)
        {
            if (Connection?.Inner == null)
                throw new InvalidOperationException("The connection is not open.");
            string sql = Translate(CommandText ?? "", out var arguments);
            var command = new NpgsqlCommand(sql, Connection.Inner) { CommandTimeout = CommandTimeout };
            command.Parameters.AddRange(arguments.ToArray());
            try
            {
                return action(command);
            }
            catch (Exception e) when (e is NpgsqlException || e is PostgresException)
            {
                throw HanaException.From(e, sql, new HanaConnectionStringBuilder(Connection.ConnectionString).UserName.ToUpperInvariant());
            }
        }

        private string Translate(string text, out List<NpgsqlParameter> arguments)
        {
            arguments = new List<NpgsqlParameter>();
            var sql = new StringBuilder(text.Length + 8);
            int next = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                int end;
                if (c == '\'' || c == '"')
                {
                    end = i + 1;
                    while (end < text.Length && (text[end] != c || (end + 1 < text.Length && text[end + 1] == c && ++end > 0)))
                        end++;
                    string quoted = text.Substring(i, Math.Min(end + 1, text.Length) - i);
                    sql.Append(c == '"' && quoted.Length > 2 && quoted == quoted.ToUpperInvariant() ? quoted.ToLowerInvariant() : quoted);
                    i = end;
                }
                else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
                {
                    end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length - 1 : end;
                    sql.Append(text, i, end - i + 1);
                    i = end;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? text.Length - 1 : end + 1;
                    sql.Append(text, i, end - i + 1);
                    i = end;
                }
                else if (c == '?')
                {
                    if (next >= _parameters.Count)
                        throw new HanaException(-10705, "Invalid parameter: not enough parameters for the statement");
                    var parameter = _parameters[next++];
                    if (parameter.Direction == ParameterDirection.Output)
                    {
                        sql.Append("NULL");
                        continue;
                    }
                    string name = "p" + next;
                    sql.Append('@').Append(name);
                    arguments.Add(parameter.ToNpgsql(name));
                }
                else if (char.IsLetter(c) && (i == 0 || !(char.IsLetterOrDigit(text[i - 1]) || text[i - 1] == '_' || text[i - 1] == '.')))
                {
                    end = i;
                    while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
                        end++;
                    string word = text.Substring(i, end - i);
                    sql.Append(word.Equals("CURRENT_SCHEMA", StringComparison.OrdinalIgnoreCase) ? "sys.hana_name(current_schema)" : word);
                    i = end - 1;
                }
                else
                {
                    sql.Append(c);
                }
            }
            return sql.ToString();
        }
    }
}
