// Stand-in for the HANA client library (Sap.Data.Hana): the connection string keywords.
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaConnectionStringBuilder : DbConnectionStringBuilder
    {
        public HanaConnectionStringBuilder() { }

        public HanaConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

        public string UserName => Get("UserName");

        public string Server => Get("Server");

        public string Database => Get("Database");

        /// <summary>The keyword that a property of this builder is written under.</summary>
        public string GetKeyword(string propertyName) => propertyName == "DataSourceName" ? "DSN" : propertyName;

        private string Get(string keyword) => TryGetValue(keyword, out var value) ? (string)value : "";
    }
}
