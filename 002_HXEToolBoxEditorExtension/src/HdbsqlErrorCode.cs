namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// HANA error codes that have quick fixes; the value is the server's error code.
	/// </summary>
	public enum HdbsqlErrorCode
	{
		NO_257_ERR_SQL_PARSE = 257,
		NO_259_ERR_SQL_INV_TABLE = 259,
		NO_260_ERR_SQL_INV_COLUMN = 260,
		NO_288_ERR_SQL_EXST_TABLE = 288,
	}
}
