// Stand-in for Visual Studio's data designer framework (DDEX), part of the host: the base classes
// a provider derives from, plain, with only the members the parts call.
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.Data.Core;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Data.Services.SupportEntities;

namespace Microsoft.VisualStudio.Data.Framework
{
    /// <summary>Creates the provider's support objects; the host sites it on the connection.</summary>
    public abstract class DataProviderObjectFactory
    {
        public object Site { get; set; }

        public abstract object CreateObject(Type objType);
    }

    /// <summary>The provider's Add Connection panel, bound to the connection properties it edits.</summary>
    public class DataConnectionUIControl : UserControl, IVsDataConnectionUIControl
    {
        public new IVsDataConnectionUIProperties Site { get; private set; }

        public void Initialize(IVsDataConnectionUIProperties site) => Site = site;

        public virtual void LoadProperties()
        {
        }
    }

    public abstract class DataConnectionEquivalencyComparer : IVsDataConnectionEquivalencyComparer
    {
        public bool Equals(IVsDataConnectionProperties connectionProperties1, IVsDataConnectionProperties connectionProperties2)
            => AreEquivalent(connectionProperties1, connectionProperties2);

        protected abstract bool AreEquivalent(IVsDataConnectionProperties connectionProperties1, IVsDataConnectionProperties connectionProperties2);
    }

    /// <summary>The provider's support XML: the managed resource of that name in the provider's assembly.</summary>
    public abstract class DataSupport : IVsDataSupport
    {
        private readonly string _resourceName;
        private readonly Assembly _assembly;

        protected DataSupport(string resourceName, Assembly assembly)
        {
            _resourceName = resourceName;
            _assembly = assembly;
        }

        public virtual Stream OpenSupportStream()
            => _assembly.GetManifestResourceStream(_resourceName) ?? throw new ArgumentException("no resource " + _resourceName, "resourceName");
    }

    public class DataObjectSupport : DataSupport, IVsDataObjectSupport
    {
        public DataObjectSupport(string resourceName, Assembly assembly) : base(resourceName, assembly)
        {
        }
    }

    public class DataViewSupport : DataSupport, IVsDataViewSupport
    {
        public DataViewSupport(string resourceName, Assembly assembly) : base(resourceName, assembly)
        {
        }
    }

    /// <summary>The tree that a command runs on.</summary>
    public interface IVsDataViewHierarchy
    {
        IVsDataExplorerConnection ExplorerConnection { get; }
    }

    /// <summary>Makes the menu commands that the view support binds to this provider.</summary>
    public abstract class DataViewCommandProvider
    {
        public IVsDataViewHierarchy Site { get; set; }

        public MenuCommand GetCommand(int itemId, CommandID commandId, object[] parameters) => CreateCommand(itemId, commandId, parameters);

        protected abstract MenuCommand CreateCommand(int itemId, CommandID commandId, object[] parameters);
    }

    public class DataViewMenuCommand : MenuCommand
    {
        public DataViewMenuCommand(int itemId, CommandID commandId, EventHandler handler) : base(handler, commandId)
        {
        }
    }
}

namespace Microsoft.VisualStudio.Data.Framework.AdoDotNet
{
    /// <summary>Holds the provider's ADO.NET connection, created by the host from the registered client.</summary>
    public class AdoDotNetConnectionSupport : IVsDataConnectionSupport
    {
        public object ProviderObject { get; private set; }

        DbConnection Connection => (DbConnection)ProviderObject;

        public string ConnectionString
        {
            get => Connection.ConnectionString;
            set => Connection.ConnectionString = value;
        }

        public void Initialize(object providerObject) => ProviderObject = providerObject;

        /// <summary>
        /// This stub ignores doPromptCheck and returns true whenever Connection.Open does not
        /// throw. In Visual Studio's framework, Open can return false to ask the host to prompt for
        /// missing connection details.
        /// </summary>
        public bool Open(bool doPromptCheck)
        {
            Connection.Open();
            return true;
        }
    }

    /// <summary>Connection string properties by keyword; an absent keyword reads as null.</summary>
    public class AdoDotNetConnectionProperties : IVsDataConnectionUIProperties
    {
        public DbConnectionStringBuilder ConnectionStringBuilder { get; } = new DbConnectionStringBuilder();

        public object this[string key]
        {
            get => ConnectionStringBuilder.TryGetValue(key, out object value) ? value : null;
            set => ConnectionStringBuilder[key] = value;
        }

        public virtual bool IsComplete => true;

        public void Parse(string connectionString) => ConnectionStringBuilder.ConnectionString = connectionString;

        public void Reset(string key) => ConnectionStringBuilder.Remove(key);

        public override string ToString() => ConnectionStringBuilder.ConnectionString;
    }

    /// <summary>Answers the ADO.NET collection that parameters[0] names from the connection's GetSchema.</summary>
    public class AdoDotNetObjectSelector : IVsDataObjectSelector
    {
        public AdoDotNetObjectSelector()
        {
        }

        public AdoDotNetObjectSelector(IVsDataConnection connection) => Site = connection;

        public IVsDataConnection Site { get; set; }

        IVsDataReader IVsDataObjectSelector.SelectObjects(string typeName, object[] restrictions, string[] properties, object[] parameters)
            => SelectObjects(typeName, restrictions, properties, parameters);

        protected virtual IVsDataReader SelectObjects(string typeName, object[] restrictions, string[] properties, object[] parameters)
        {
            if (Site.State != DataConnectionState.Open)
                Site.Open();
            try
            {
                var connection = (DbConnection)Site.GetLockedProviderObject();
                string[] values = restrictions == null ? null : Array.ConvertAll(restrictions, r => r?.ToString());
                return new AdoDotNetTableReader(connection.GetSchema((string)parameters[0], values));
            }
            finally
            {
                Site.UnlockProviderObject();
            }
        }
    }

    /// <summary>Selects the root object: one row of the ADO.NET connection's DataSource.</summary>
    public class AdoDotNetRootObjectSelector : IVsDataObjectSelector
    {
        public AdoDotNetRootObjectSelector(IVsDataConnection connection) => Site = connection;

        public IVsDataConnection Site { get; set; }

        public IVsDataReader SelectObjects(string typeName, object[] restrictions, string[] properties, object[] parameters)
        {
            try
            {
                var table = new DataTable();
                table.Columns.Add("DataSource");
                table.Rows.Add(((DbConnection)Site.GetLockedProviderObject()).DataSource);
                return new AdoDotNetTableReader(table);
            }
            finally
            {
                Site.UnlockProviderObject();
            }
        }
    }

    public class AdoDotNetTableReader : IVsDataReader
    {
        private readonly DataTable _table;
        private int _row = -1;

        public AdoDotNetTableReader(DataTable table) => _table = table;

        public bool Read() => ++_row < _table.Rows.Count;

        public int ItemCount => _table.Columns.Count;

        public string GetName(int index) => _table.Columns[index].ColumnName;

        public object GetItem(string itemName) => _table.Rows[_row][itemName];

        public void Dispose() => _table.Dispose();
    }

    /// <summary>What the data source tells of itself (quoting, separators, product), by property name.</summary>
    public class AdoDotNetSourceInformation : IVsDataSourceInformation
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties = new System.Collections.Generic.Dictionary<string, object>();

        public AdoDotNetSourceInformation(IVsDataConnection connection) => Connection = connection;

        protected IVsDataConnection Connection { get; }

        public object this[string propertyName] => _properties.TryGetValue(propertyName, out object value) ? value : null;

        protected void AddProperty(string propertyName, object value) => _properties[propertyName] = value;
    }
}
