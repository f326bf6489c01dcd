// Stand-in for the HANA client library (Sap.Data.Hana): a HANA connection handed on to PostgreSQL
// through Npgsql. "Server=host:port;UserName=...;Password=...;Database=..." opens PostgreSQL at that
// host and port as that user, in that database (SYSTEMDB when none is named).
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Sap.Data.Hana
{
    public sealed class HanaConnection : DbConnection
    {
        private string _connectionString = "";
        internal NpgsqlConnection Inner { get; private set; }

        public HanaConnection() { }

        public HanaConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => _connectionString;
            set => _connectionString = value ?? "";
        }

        public override string Database => new HanaConnectionStringBuilder(_connectionString).Database;
        public override string DataSource => new HanaConnectionStringBuilder(_connectionString).Server;
        public override string ServerVersion => Inner?.ServerVersion ?? "";
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            if (State == ConnectionState.Open)
                return;
            var hana = new HanaConnectionStringBuilder(_connectionString);
            var server = hana.Server.Split(':');
            var target = new NpgsqlConnectionStringBuilder
            {
                Host = server[0],
                Port = server.Length > 1 ? int.Parse(server[1]) : 30015,
                Username = hana.UserName,
                Password = hana.TryGetValue("Password", out var password) ? (string)password : null,
                Database = hana.Database == "" ? "SYSTEMDB" : hana.Database,
                Timeout = 5,
            };
            Inner = new NpgsqlConnection(target.ConnectionString);
            try
            {
                Inner.Open();
            }
            catch (Exception e)
            {
                Inner.Dispose();
                Inner = null;
                throw HanaException.From(e, null);
            }
        }

        public override void Close()
        {
            Inner?.Close();
            Inner?.Dispose();
            Inner = null;
        }

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        /// <summary>
        /// The transaction returned is Npgsql's own, not the HanaTransaction that the real HANA
        /// client hands back, so a caller that casts it to HanaTransaction fails here.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);

        public new HanaCommand CreateCommand() => new HanaCommand(null, this);

        protected override DbCommand CreateDbCommand() => CreateCommand();

        /// <summary>
        /// PostgreSQL's ADO.NET collections with names as HANA keeps them: an all-upper-case
        /// restriction is looked up folded to lower case, and lower-case names come back upper case.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            string[] restrictions = restrictionValues == null ? null
                : Array.ConvertAll(restrictionValues, r => r != null && r == r.ToUpperInvariant() ? r.ToLowerInvariant() : r);
            DataTable table = Inner.GetSchema(collectionName, restrictions);
            foreach (DataColumn column in table.Columns)
                column.ColumnName = column.ColumnName.ToUpperInvariant();
            foreach (DataRow row in table.Rows)
                foreach (DataColumn column in table.Columns)
                    if (row[column] is string name && (column.ColumnName.EndsWith("NAME") || column.ColumnName.EndsWith("SCHEMA")))
                        row[column] = HanaException.Fold(name);
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
