/*
 * Integer command IDs, grouped by their high hex digit: 0x1xx holds the create commands, 0x2xx
 * drop, 0x3xx new file, and 0x4xx the remaining actions.
 */
namespace HXEToolBox.DDEXSupport
{
	static class PkgCmdIDList
	{
		/// <summary>
		/// The create values run in unbroken order from 0x100 to 0x10D, and every ID in the class
		/// must stay unique.
		/// </summary>
		public const int cmdidCreateTable = 0x100;
		public const int cmdidCreateView = 0x101;
		public const int cmdidCreateStoreProcedure = 0x102;
		public const int cmdidCreateFunction = 0x103;
		public const int cmdidCreateSynonym = 0x104;
		public const int cmdidCreateSequence = 0x105;
		public const int cmdidCreateColumn = 0x106;
		public const int cmdidCreateUniqueKey = 0x107;
		public const int cmdidCreateForeignKey = 0x108;
		public const int cmdidCreateIndex = 0x109;
		public const int cmdidCreateUser = 0x10A;
		public const int cmdidCreateRole = 0x10B;
		public const int cmdidCreateSchema = 0x10C;
		public const int cmdidCreateTrigger = 0x10D;

		/// <summary>
		/// Each later group starts on its own 0x100 boundary, apart from the create range.
		/// </summary>
		public const int cmdidDropObjects = 0x200;
		public const int cmdidGlobalNewHdbsqlFile = 0x300;
		public const int cmdidExportData = 0x400;
		public const int cmdidImportData = 0x401;

		public const int cmdidStartDebuggingStoreProcedure = 0x403;
		public const int cmdidViewCodeStoreProcedure = 0x404;
		public const int cmdidRename = 0x405;
	};
}
