/*
 * Tells the data tools how HANA names objects by setting source-information properties for a
 * connection.
 */
using Microsoft.VisualStudio.Data.Framework.AdoDotNet;
using Microsoft.VisualStudio.Data.Services;

namespace HXEToolBox.DDEXSupport
{
    /// <summary>
    /// How HANA names objects: schema.name, quoted with double quotes, no catalogs.
    /// </summary>
    class HANAsqlSourceInformation : AdoDotNetSourceInformation
    {
        /// <summary>
        /// The properties are set once in the constructor and hold for this connection. With
        /// catalogs off and schemas on, names take the form schema.object, and each part is quoted
        /// with double quotes.
        /// </summary>
        public HANAsqlSourceInformation(IVsDataConnection connection) : base(connection)
        {
            AddProperty("DataSourceProduct", "SAP HANA");
            AddProperty("CatalogSupported", false);
            AddProperty("SchemaSupported", true);
            AddProperty("SchemaSeparator", ".");
            AddProperty("IdentifierOpenQuote", "\"");
            AddProperty("IdentifierCloseQuote", "\"");
        }
    }
}
