/*
 * Connection properties for HANA that resolve their key names through HanaConnectionStringBuilder
 * and treat a connection as complete once the server, user name and password are set.
 */
using Microsoft.VisualStudio.Data.Framework.AdoDotNet;
using Sap.Data.Hana;

namespace HXEToolBox.DDEXSupport
{
    class HANAsqlConnectionProperties : AdoDotNetConnectionProperties
    {
        /// <summary>
        /// Also turns off BrowsableConnectionString each time it is read. That is a side effect of
        /// a getter, so callers reading IsComplete change the builder.
        /// </summary>
        public override bool IsComplete
        {
            get
            {
                // Do not let the browser add a connection string property 
                ConnectionStringBuilder.BrowsableConnectionString = false;

                // Any one of server, user ID or password being null or empty makes the properties
                // incomplete. The database name is not required.
                return !(string.IsNullOrEmpty((string)this[ServerNameKey]) || string.IsNullOrEmpty((string)this[UserIDKey]) || string.IsNullOrEmpty((string)this[PasswordKey]));
            }
        }

        /// <summary>
        /// Creates a new HanaConnectionStringBuilder on each call and returns its keyword for the
        /// given property name. Every key property below goes through this method.
        /// </summary>
        public static string GetKeyword(string propName)
        {
            return new HanaConnectionStringBuilder().GetKeyword(propName);
        }

        public static string DataSourceNameKey
        {
            get
            {
                return GetKeyword("DataSourceName");
            }
        }

        public static string ServerNameKey
        {
            get
            {
                return GetKeyword("Server");
            }
        }

        public static string DatabaseNameKey
        {
            get
            {
                return GetKeyword("Database");
            }
        }

        public static string IntegratedKey
        {
            get
            {
                return GetKeyword("Integrated");
            }
        }

        public static string UserIDKey
        {
            get
            {
                return GetKeyword("UserName");
            }
        }

        public static string PasswordKey
        {
            get
            {
                return GetKeyword("Password");
            }
        }
    }
}
