/*
 * Holds HANA SQL keyword lists as public string[] fields of a single instance and finds them by
 * reflection, so adding a field adds a kind. The constructor collects those fields into
 * _keywordTypes. GetRawValue reads one field, GetRegExPattern turns its words into patterns, and
 * GetAllKeywords merges all fields without duplicates for completion.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// HANA SQL's own words, one field per kind. Each field's name is the kind: the classifier
	/// colours its words with the classification type "HDBSQL_" + field name, and the first kind,
	/// in field order, that holds a word decides the colour of that word alone.
	/// </summary>
	public class HdbsqlKeywords
	{
		/// <summary>
		/// Instance field initializers run before the constructor body, so every array is already
		/// filled when the constructor reflects over them.
		/// </summary>
		public static readonly HdbsqlKeywords _instance = new HdbsqlKeywords();

		/// <summary>The keyword fields, in declaration order.</summary>
		public readonly List<FieldInfo> _keywordTypes;

		/// <summary>
		/// Every public string[] field becomes a kind, and its name is used as it stands, so
		/// renaming a field changes the name of its classification type.
		/// </summary>
		public readonly string[] Datetime_types = { "DATE", "TIME", "SECONDDATE", "TIMESTAMP" };

		public readonly string[] Numeric_types = { "TINYINT", "SMALLINT", "INTEGER", "INT", "BIGINT", "SMALLDECIMAL", "DECIMAL", "DEC", "REAL", "DOUBLE", "FLOAT" };

		public readonly string[] Boolean_type = { "BOOLEAN" };

		public readonly string[] Character_string_types = { "VARCHAR", "NVARCHAR", "ALPHANUM", "SHORTTEXT", "CHAR", "NCHAR" };

		public readonly string[] Binary_types = { "VARBINARY", "BINARY" };

		public readonly string[] Large_Object_types = { "BLOB", "CLOB", "NCLOB", "TEXT", "BINTEXT" };

		public readonly string[] Multivalued_types = { "ARRAY" };

		public readonly string[] Spatial_types = { "ST_GEOMETRY", "ST_POINT" };

		/// <summary>
		/// SELECT and ALTER appear both here and in Statement. GetAllKeywords keeps one copy of
		/// each, and this field comes earlier in field order.
		/// </summary>
		public readonly string[] Reserved_Words =
		{
			"ALL", "ALTER", "AS", "BEFORE", "BEGIN", "BOTH", "CASE", "CONDITION", "CONNECT", "CROSS", "CUBE",
			"CURRENT_CONNECTION", "CURRENT_DATE", "CURRENT_SCHEMA", "CURRENT_TIME", "CURRENT_TIMESTAMP",
			"CURRENT_USER", "CURRENT_UTCDATE", "CURRENT_UTCTIME", "CURRENT_UTCTIMESTAMP", "CURRVAL", "CURSOR",
			"DECLARE", "DISTINCT", "ELSE", "ELSEIF", "END", "EXCEPT", "EXCEPTION", "EXEC", "FALSE", "FOR", "FROM",
			"FULL", "GROUP", "HAVING", "IF", "IN", "INNER", "INOUT", "INTERSECT", "INTO", "IS", "JOIN", "LATERAL",
			"LEADING", "LEFT", "LIMIT", "LOOP", "MINUS", "NATURAL", "NEXTVAL", "NULL", "ON", "ORDER", "OUT", "PRIOR",
			"RETURN", "RETURNS", "REVERSE", "RIGHT", "ROLLUP", "ROWID", "SELECT", "SESSION_USER", "SET", "SQL",
			"START", "SYSUUID", "TABLESAMPLE", "TOP", "TRAILING", "TRUE", "UNION", "UNKNOWN", "USING", "VALUES",
			"WHEN", "WHERE", "WHILE", "WITH",
		};

		/// <summary>
		/// Signs have no letters, so GetRegExPattern escapes them instead of wrapping them in word
		/// boundaries. AND, OR and NOT start with a letter and get \b on both sides.
		/// </summary>
		public readonly string[] Operator = { "||", "<>", "!=", "<=", ">=", "=", "<", ">", "+", "-", "*", "/", "AND", "OR", "NOT" };

		public readonly string[] Predicates = { "BETWEEN", "LIKE", "LIKE_REGEXPR", "EXISTS", "CONTAINS", "ESCAPE", "ANY", "SOME" };

		public readonly string[] Functions =
		{
			"ABS", "ADD_DAYS", "ADD_MONTHS", "ADD_SECONDS", "ADD_YEARS", "AVG", "CAST", "CEIL", "COALESCE", "CONCAT",
			"COUNT", "DAYS_BETWEEN", "FLOOR", "IFNULL", "LCASE", "LENGTH", "LOCATE", "LOWER", "LPAD", "LTRIM", "MAP",
			"MAX", "MIN", "MOD", "NOW", "NULLIF", "POWER", "RANK", "REPLACE", "ROUND", "ROW_NUMBER", "RPAD", "RTRIM",
			"SESSION_CONTEXT", "SIGN", "SQRT", "STRING_AGG", "SUBSTRING", "SUBSTR_AFTER", "SUBSTR_BEFORE", "SUM",
			"TO_DATE", "TO_DECIMAL", "TO_INTEGER", "TO_NVARCHAR", "TO_TIMESTAMP", "TO_VARCHAR", "TRIM", "UCASE", "UPPER",
		};

		public readonly string[] Statement =
		{
			"SELECT", "INSERT", "UPDATE", "DELETE", "UPSERT", "MERGE", "CREATE", "ALTER", "DROP", "RENAME", "TRUNCATE",
			"GRANT", "REVOKE", "CALL", "COMMIT", "ROLLBACK", "EXPLAIN", "LOCK", "LOAD", "UNLOAD", "IMPORT", "EXPORT", "DO",
		};

		/// <summary>
		/// This field is distinct from Reserved_Words above; its words classify under
		/// HDBSQL_ReservedWords.
		/// </summary>
		public readonly string[] ReservedWords =
		{
			"TABLE", "VIEW", "PROCEDURE", "FUNCTION", "SCHEMA", "INDEX", "SEQUENCE", "SYNONYM", "TRIGGER", "USER", "ROLE",
			"COLUMN", "PRIMARY", "KEY", "FOREIGN", "REFERENCES", "UNIQUE", "CONSTRAINT", "DEFAULT", "CHECK", "BY", "ASC",
			"DESC", "NULLS", "FIRST", "LAST", "OFFSET", "LANGUAGE", "SQLSCRIPT", "READS", "DATA", "SECURITY", "INVOKER",
			"DEFINER", "PUBLIC", "CASCADE", "RESTRICT", "ADD", "COMMENT",
		};

		private HdbsqlKeywords()
		{
			// Only public instance fields of type string[] count, so the list _keywordTypes itself
			// and the static _instance are left out.
			_keywordTypes = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(string[])).ToList();
		}

		public List<string> GetRawValue(FieldInfo keywordType)
		{
			// Returns a new list on each call, so callers can change it without touching the
			// field.
			return ((string[])keywordType.GetValue(this)).ToList();
		}

		/// <summary>
		/// One pattern per word: a whole word for words, the escaped text for operator signs.
		/// </summary>
		public List<string> GetRegExPattern(FieldInfo keywordType)
		{
			// Only the first character decides the form. SELECT becomes \bSELECT\b, so it does not
			// match inside SELECTED, and ST_POINT also gets boundaries. || becomes \|\| and +
			// becomes \+.
			return GetRawValue(keywordType).Select(w => char.IsLetter(w[0]) ? @"\b" + w + @"\b" : Regex.Escape(w)).ToList();
		}

		public static List<string> GetAllKeywords()
		{
			// Distinct compares case-sensitively and keeps the first occurrence, so a word found
			// in two kinds appears once, at the position of the earlier kind.
			return _instance._keywordTypes.SelectMany(f => _instance.GetRawValue(f)).Distinct().ToList();
		}
	}
}
