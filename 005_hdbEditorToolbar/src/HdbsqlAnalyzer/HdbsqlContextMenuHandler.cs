using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    /// <summary>
    /// Command handler
    /// </summary>
    internal sealed class HdbsqlContextMenuHandler
    {
        /// <summary>
        /// Command ID.
        /// </summary>
        public const int IntelliCommandId = 0x1052;   // SAP HANA -> Intellisense
        /// <summary>
        /// IDs must match the command set GUID entries in the package's command table.
        /// </summary>
        public const int DebugCommandId = 0x1053;
        public const int ExecuteSingleCommandId = 0x1054;
        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("5fdceca2-e057-4e68-a23e-de9d9d140ac9");
        /// <summary>
        /// Package class is the base implementation of Package, here use HdbsqlEditor Class
        /// </summary>
        private readonly Package package;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdbsqlContextMenuHandler"/> class.
        /// Private constructor because of Singleton pattern.
        /// </summary>
        private HdbsqlContextMenuHandler(Package package)
        {
            if (package == null)
                throw new ArgumentNullException("package");

            this.package = package;

            // Commands are registered only when the menu command service is available; otherwise
            // the menu items stay inert.
            OleMenuCommandService commandService = ServiceProvider.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            if (commandService != null)
            {
                RegisterCommand(IntelliCommandId, IntellisenseMenuItemCallback, commandService);
                RegisterCommand(DebugCommandId, DebugMenuItemCallback, commandService);
                // bind with callback 
                RegisterCommand(ExecuteSingleCommandId, EditorMenu.Instance.ExecuteSingleMenuItemCallback, commandService);
            }
        }
        /// <summary>
        /// Gets the instance of the command.
        /// </summary>
        public static HdbsqlContextMenuHandler Instance { get; private set; }

        /// <summary>
        /// Get the service provider from the owner package.
        /// </summary>
        private IServiceProvider ServiceProvider => package;

        private MenuCommand RegisterCommand(int CommandId, EventHandler callback, OleMenuCommandService commandService )
        {
            CommandID commandIdIntel = new CommandID(CommandSet, CommandId);
            OleMenuCommand oleCommand = new OleMenuCommand(callback, commandIdIntel);
            // menu visiblility check
            HdbToolbarCommandsProvider.GlobalProvider().AddMenuItem(oleCommand, CommandId);

            commandService.AddCommand(oleCommand);
            return oleCommand;
        }

        /// <summary>
        /// Initializes the singleton instance of the command.
        /// </summary>
        public static void Initialize(Package package)
        {
            // Each call replaces Instance and registers the commands again.
            Instance = new HdbsqlContextMenuHandler(package);
        }

        private void DebugMenuItemCallback(object sender, EventArgs e)
        {
            DebugHandler dbHandler = new DebugHandler();
            dbHandler.Debug();
        }

        private void IntellisenseMenuItemCallback(object sender, EventArgs e)
        {
            IntelliSenseHandler intelliHandler = new IntelliSenseHandler();
            intelliHandler.Intelligent();
        }
    }
}
