/*
 * Registers a Visual Studio package whose Initialize only runs the base setup. The Guid attribute
 * reads PackageGuidString, so that constant is the package's registered identity.
 */
namespace HXEToolBox.SQLScriptDebugger
{
    using Microsoft.VisualStudio.Shell;
    using System;
    using System.Runtime.InteropServices;

    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)]
    [Guid(HANADebuggerVSPackage.PackageGuidString)]
    public sealed class HANADebuggerVSPackage : Package
    {
        public const string PackageGuidString = "241dc5aa-123f-4454-951e-5bc52af6600b";
        public  HANADebuggerVSPackage()
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
        }
    }
}
