/*
 * Holds one HANA SQL error: the numeric code cast to the error enum, plus its name and
 * description.
 */
namespace HXEToolBox.EditorExtension
{
	public class HdbsqlError
	{
		public HdbsqlErrorCode ErrorCode { get; set; }
		public string ErrorName { get; set; }
		public string ErrorDescription { get; set; }

		internal HdbsqlError(int code, string name, string desc)
		{
			ErrorCode = (HdbsqlErrorCode)code;
			ErrorName = name;
			ErrorDescription = desc;
		}
	}
}
