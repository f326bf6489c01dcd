// Stand-in for Visual Studio's data designer framework (DDEX), part of the host: the Server
// Explorer connection services, with only the members the parts call.
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Data.Core;
using Microsoft.VisualStudio.Data.Services.SupportEntities;

namespace Microsoft.VisualStudio.Data.Services
{
    public enum DataConnectionState
    {
        Closed,
        Open
    }

    /// <summary>A data connection; its provider object is the ADO.NET connection it wraps.</summary>
    public interface IVsDataConnection
    {
        DataConnectionState State { get; }

        void Open();

        object GetLockedProviderObject();

        void UnlockProviderObject();
    }

    /// <summary>A connection shown in Server Explorer.</summary>
    public interface IVsDataExplorerConnection
    {
        Guid Provider { get; }

        IVsDataConnection Connection { get; }

        IVsDataExplorerNode FindNode(int itemId);
    }

    /// <summary>The Server Explorer connections, by name.</summary>
    public interface IVsDataExplorerConnectionManager
    {
        IDictionary<string, IVsDataExplorerConnection> Connections { get; }
    }

    /// <summary>A node of a connection's tree: a folder (no object) or an object of the provider.</summary>
    public interface IVsDataExplorerNode
    {
        string Caption { get; }

        IVsDataExplorerNode Parent { get; }

        IVsDataObject Object { get; }

        IVsDataExplorerConnection ExplorerConnection { get; }
    }

    public interface IVsDataObject
    {
        IVsDataObjectType Type { get; }
    }

    public interface IVsDataObjectType
    {
        string Name { get; }
    }
}

namespace Microsoft.VisualStudio.Data.Core
{
    /// <summary>Supplies a stream of support XML.</summary>
    public interface IVsDataSupport
    {
        System.IO.Stream OpenSupportStream();
    }
}

namespace Microsoft.VisualStudio.Data.Services.SupportEntities
{
    /// <summary>Opens and holds the provider's ADO.NET connection.</summary>
    public interface IVsDataConnectionSupport
    {
        string ConnectionString { get; set; }

        object ProviderObject { get; }

        void Initialize(object providerObject);

        bool Open(bool doPromptCheck);
    }

    /// <summary>The properties of a connection string, by keyword.</summary>
    public interface IVsDataConnectionProperties
    {
        object this[string key] { get; set; }

        bool IsComplete { get; }

        void Parse(string connectionString);

        void Reset(string key);
    }

    public interface IVsDataConnectionUIProperties : IVsDataConnectionProperties
    {
    }

    /// <summary>The provider's panel in the Add Connection dialog.</summary>
    public interface IVsDataConnectionUIControl
    {
        void Initialize(IVsDataConnectionUIProperties site);

        void LoadProperties();
    }

    public interface IVsDataConnectionEquivalencyComparer
    {
        bool Equals(IVsDataConnectionProperties connectionProperties1, IVsDataConnectionProperties connectionProperties2);
    }

    public interface IVsDataSourceInformation
    {
        object this[string propertyName] { get; }
    }

    /// <summary>The XML that names the provider's object types (DataObjectSupport.xsd).</summary>
    public interface IVsDataObjectSupport : IVsDataSupport
    {
    }

    /// <summary>The XML that lays out the provider's tree and binds its commands (DataViewSupport.xsd).</summary>
    public interface IVsDataViewSupport : IVsDataSupport
    {
    }

    public interface IVsDataObjectSelector
    {
        IVsDataReader SelectObjects(string typeName, object[] restrictions, string[] properties, object[] parameters);
    }

    /// <summary>Rows of selected objects, read one at a time.</summary>
    public interface IVsDataReader : IDisposable
    {
        bool Read();

        int ItemCount { get; }

        string GetName(int index);

        object GetItem(string itemName);
    }
}
