/*
 * Supplies Server Explorer objects for HANA connections. Collection names in the supported list go
 * to the ADO.NET base selector. Every other type name is mapped to a hand-written catalog query,
 * which runs on the site's locked provider connection and comes back as a table reader. Each call
 * first pushes the current connection string to the shared toolbar provider.
 */
using System;

using System.Data;
using System.Data.Common;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Data.Framework.AdoDotNet;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using Microsoft.VisualStudio.Data.Framework;
using hdbEditorToolbar;

namespace HXEToolBox.DDEXSupport
{
    public class HANAObjectSelector : AdoDotNetObjectSelector
    {
        /// <summary>
        /// Collection names handled by the base selector. They are compared case-sensitively
        /// against parameters[0].
        /// </summary>
        private static string[] hanaSupportedCollections = new string[]{
			"Columns",
			"DataSourceInformation",
			"DataTypes",
			"ForeignKeys",
			"IndexColumns",
			"Indexes",
			"MetaDataCollections",
			"ReservedWords",
			"Restrictions",
			"Tables",
			"Users",
			"Views"
		};

		public HANAObjectSelector() : base()
		{
		}

		public HANAObjectSelector(IVsDataConnection connection) : base(connection)
		{
		}

		/// <summary>
		/// Requires parameters[0] to be a string collection name, because it is cast and indexed
		/// before any other check. The restrictions act as positional filters: index 0 is the
		/// schema, index 1 is the object name.
		/// </summary>
		protected override IVsDataReader SelectObjects(string typeName, object[] restrictions, string[] properties, 
			object[] parameters)
        {
            // Runs before the null check on typeName, so the toolbar's connection string is
            // updated even when the call then throws.
            refreshConnectionString();
			if (typeName == null)
				throw new ArgumentNullException("typeName");

			IVsDataReader reader = null;
			if (isHanaSupportedCollection((string)parameters[0]))
			{
				reader = base.SelectObjects(typeName, restrictions, properties, parameters);
			}
			else
			{
				//Get the objects based in some collection
				String dbms_query = "";

				switch (typeName)
				{
					case "DataType":
						dbms_query = "SELECT TYPE_ID, TYPE_NAME, COLUMN_SIZE, LITERAL_PREFIX, " +
						"LITERAL_SUFFIX, CREATE_PARAMS, NULLABLE, CASE_SENSITIVE, SEARCHABLE, " +
						"UNSIGNED_ATTRIBUTE, FIXED_PREC_SCALE, AUTO_UNIQUE_VALUE, LOCAL_TYPE_NAME, " +
						"MINIMUM_SCALE, MAXIMUM_SCALE, SQL_DATA_TYPE, SQL_DATETIME_SUB, NUM_PREC_RADIX, " +
						"INTERVAL_PRECISION FROM DATA_TYPES";
						break;

					case "SynonymSchema":
						dbms_query = "SELECT DISTINCT SYNONYMS.SCHEMA_NAME, SCHEMAS.SCHEMA_OWNER, " +
						"SCHEMAS.HAS_PRIVILEGES, SCHEMAS.CREATE_TIME " +
						"FROM SCHEMAS RIGHT JOIN SYNONYMS ON SCHEMAS.SCHEMA_NAME = SYNONYMS.SCHEMA_NAME";
						break;

					case "SequenceSchema":
						dbms_query = "SELECT DISTINCT SEQUENCES.SCHEMA_NAME, SCHEMAS.SCHEMA_OWNER, " +
						"SCHEMAS.HAS_PRIVILEGES, SCHEMAS.CREATE_TIME " +
						"FROM SCHEMAS RIGHT JOIN SEQUENCES ON SCHEMAS.SCHEMA_NAME = SEQUENCES.SCHEMA_NAME";
						break;

					case "Sequence":
						dbms_query = "SELECT SCHEMA_NAME, SEQUENCE_NAME, SEQUENCE_OID, START_NUMBER, MIN_VALUE, MAX_VALUE, " +
						"INCREMENT_BY, IS_CYCLED, RESET_BY_QUERY, CACHE_SIZE, CREATE_TIME " +
						"FROM SEQUENCES";
						// A null restrictions array means no filter, so sequences from every
						// schema are returned. Only restrictions[0] is used here.
						if (restrictions != null)
						{
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}'", escapeLiteral(restrictions[0]));
						}
						break;

					case "Synonym":
						dbms_query = "SELECT SCHEMA_NAME, SYNONYM_NAME, SYNONYM_OID, OBJECT_DATABASE, OBJECT_SCHEMA, " +
						"OBJECT_NAME, OBJECT_TYPE, IS_COLUMN_OBJECT, IS_VALID, CREATE_TIME " +
						"from SYNONYMS";
						if (restrictions != null)
						{
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}'", escapeLiteral(restrictions[0]));
						}
						break;

					case "Function":
						dbms_query = "SELECT SCHEMA_NAME, FUNCTION_NAME, FUNCTION_TYPE, FUNCTION_USAGE_TYPE, IS_VALID " +
						"FROM FUNCTIONS";
						if (restrictions != null)
						{
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}'", escapeLiteral(restrictions[0]));
						}
						break;

					case "Schema":
						dbms_query = "SELECT SCHEMA_NAME, SCHEMA_OWNER, HAS_PRIVILEGES, CREATE_TIME " +
						"FROM SCHEMAS";
						if (restrictions != null)
						{
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}'", escapeLiteral(restrictions[0]));
						}
						break;

					case "FunctionParameters":
						dbms_query = "SELECT SCHEMA_NAME, FUNCTION_NAME, FUNCTION_OID, POSITION, " +
						"PARAMETER_NAME, PARAMETER_TYPE, DATA_TYPE_ID, DATA_TYPE_NAME " +
						"FROM FUNCTION_PARAMETERS";
						if (restrictions != null)
						{
							// Needs at least two restrictions: the schema and the function name.
							// Both are quoted with escapeLiteral.
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}' AND FUNCTION_NAME = '{1}'", escapeLiteral(restrictions[0]), escapeLiteral(restrictions[1]));
						}
						break;

					case "Procedure":
						dbms_query = "SELECT SCHEMA_NAME, PROCEDURE_NAME, PROCEDURE_TYPE, " +
						"IS_VALID, CREATE_TIME " +
						"FROM PROCEDURES";
						break;

					case "ProcedureParameters":
						dbms_query = "SELECT SCHEMA_NAME, PROCEDURE_NAME, PARAMETER_NAME, POSITION, " +
						"DATA_TYPE_NAME " +
						"FROM PROCEDURE_PARAMETERS";
						break;

					case "ViewColumn":
						// The query is built only when restrictions are supplied; otherwise
						// dbms_query stays empty.
						if (restrictions != null)
						{
							dbms_query = string.Format("SELECT SCHEMA_NAME AS VIEW_SCHEMA, VIEW_NAME, COLUMN_NAME, DATA_TYPE_NAME, LENGTH, " +
							"IS_NULLABLE, COMMENTS FROM SYS.VIEW_COLUMNS WHERE SCHEMA_NAME='{0}' AND VIEW_NAME = '{1}'", escapeLiteral(restrictions[0]), escapeLiteral(restrictions[1]));
						}
						break;

					case "UniqueKey":
							dbms_query = "SELECT SCHEMA_NAME AS TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, CONSTRAINT_NAME, POSITION, " +
							"IS_PRIMARY_KEY, IS_UNIQUE_KEY, CHECK_CONDITION FROM CONSTRAINTS";
						if (restrictions != null)
						{
							dbms_query += string.Format(" WHERE SCHEMA_NAME='{0}' AND TABLE_NAME = '{1}'", escapeLiteral(restrictions[0]), escapeLiteral(restrictions[1]));
						}
							break;

					case "Trigger":
						dbms_query = "SELECT SCHEMA_NAME, TRIGGER_NAME, OWNER_NAME, SUBJECT_TABLE_SCHEMA, SUBJECT_TABLE_NAME, " +
						"TRIGGER_ACTION_TIME, TRIGGER_EVENT, TRIGGERED_ACTION_LEVEL, DEFINITION, IS_VALID, IS_ENABLED, CREATE_TIME " +
						"FROM SYS.TRIGGERS";
						if (restrictions != null)
						{
							// Filters on the table the trigger is attached to, not on the
							// trigger's own schema.
							dbms_query += string.Format(" WHERE SUBJECT_TABLE_SCHEMA='{0}' AND SUBJECT_TABLE_NAME = '{1}'", escapeLiteral(restrictions[0]), escapeLiteral(restrictions[1]));
						}
						break;

					case "Role":
						dbms_query = "SELECT ROLE_NAME, ROLE_SCHEMA_NAME, ROLE_MODE, CREATOR, CREATE_TIME " +
						"FROM ROLES";
						break;
				}

				try
				{
					// The provider connection is locked here and unlocked in the finally block, so
					// the lock is released even when the query fails.
					DbConnection connect = Site.GetLockedProviderObject() as DbConnection;
					if (connect != null)
					{
						DbCommand command = connect.CreateCommand();
						command.CommandText = dbms_query;
					
						// The site is opened on demand, because the locked connection may not be
						// open yet.
						if (Site.State != DataConnectionState.Open)
						{
							Site.Open();
						}
				        DbDataReader dataReader = command.ExecuteReader();
						DataTable metadataresult = new DataTable();
						// Loads every row into memory before wrapping it, so the reader returned
						// doesn't depend on the DbDataReader staying open.
						metadataresult.Load(dataReader);
						reader = new AdoDotNetTableReader(metadataresult);
				    }
				}
				catch (Exception e)
				{
					throw e;
                }
                finally
                {
					Site.UnlockProviderObject();
                }
			}

			return reader;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal, for example
        /// O'Brien becomes O''Brien. A null value becomes an empty string, which gives
        /// SCHEMA_NAME=''.
        /// </summary>
        private static string escapeLiteral(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Copies the site connection's string into the global toolbar provider. Unlocking happens
        /// only when the locked object is a DbConnection.
        /// </summary>
        private void refreshConnectionString()
        {
            DbConnection dbConn = Site.GetLockedProviderObject() as DbConnection;
            if (dbConn != null)
            {
                HdbToolbarCommandsProvider.GlobalProvider().CurrentConnectionString = dbConn.ConnectionString;
                Site.UnlockProviderObject();
            }
        }

        /// <summary>
        /// Exact, case-sensitive match, so "tables" is not treated as "Tables".
        /// </summary>
        private bool isHanaSupportedCollection(string typeName)
		{
			foreach (string s in hanaSupportedCollections)
			{
				if (typeName.Equals(s))
				{
					return true;
				}
			}
			return false;
		}
	}
}
