/*
 * Fetches the Data Explorer connection manager from the global service provider; the cast throws
 * if the service is of another type.
 */
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Shell;

namespace hdbEditorToolbar.Providers
{
    internal class VsServiceProvider
    {
        internal static IVsDataExplorerConnectionManager GetDataExplorerService()
        {
            return (IVsDataExplorerConnectionManager)Package.GetGlobalService(typeof(IVsDataExplorerConnectionManager));
        }
    }
}
