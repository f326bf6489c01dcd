// Stand-in for Visual Studio's data designer framework (DDEX), part of the host: the Server
// Explorer connection services, with only the members the parts call.
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Data.Services
{
    /// <summary>A data connection; its provider object is the ADO.NET connection it wraps.</summary>
    public interface IVsDataConnection
    {
        object GetLockedProviderObject();
    }

    /// <summary>A connection shown in Server Explorer.</summary>
    public interface IVsDataExplorerConnection
    {
        Guid Provider { get; }

        IVsDataConnection Connection { get; }
    }

    /// <summary>The Server Explorer connections, by name.</summary>
    public interface IVsDataExplorerConnectionManager
    {
        IDictionary<string, IVsDataExplorerConnection> Connections { get; }
    }
}
