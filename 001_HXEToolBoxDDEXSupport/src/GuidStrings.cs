/*
 * Three GUID strings kept as const fields, so attribute arguments and other constant expressions
 * can use them.
 */
namespace HXEToolBox.DDEXSupport
{
	static class GuidStrings
	{
		public const string PACKAGE = "da4de2d0-6092-49ac-b4ac-5f3318d32d28";

		public const string PROVIDER = "4E22A574-D973-4A04-966E-0485A122B409";

		public const string CMD_SET = "E099EA13-CDF2-4C2C-A5E4-88348BFCE413";
	}
}
