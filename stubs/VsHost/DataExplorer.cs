using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.VisualStudio.Data.Core;
using Microsoft.VisualStudio.Data.Framework;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using Microsoft.VisualStudio.Shell;
using Sap.Data.Hana;

// Stand-in for Visual Studio's Server Explorer, part of the host: a connection of a data provider.
// It creates the provider's objects through the factory service that the provider's package offers,
// lays out the tree that the provider's view support describes, selects each node's objects through
// the selector that the object support names, and runs the commands the view support binds to a node.
// It reads the support XML that the provider's support objects open, in DDEX's schemas
// (DataObjectSupport.xsd, DataViewSupport.xsd): only the elements this provider uses.
namespace VsHost
{
    public sealed class DataExplorer : IVsDataExplorerConnection, IVsDataConnection, IVsDataViewHierarchy
    {
        private readonly DataProviderObjectFactory _factory;
        private readonly IVsDataConnectionSupport _support;
        private static readonly XNamespace O = "http://schemas.microsoft.com/VisualStudio/2007/07/Data/DataObjectSupport";
        private static readonly XNamespace V = "http://schemas.microsoft.com/VisualStudio/2007/07/Data/DataViewSupport";
        private readonly XElement _objects, _view;
        private readonly List<Node> _nodes = new List<Node>();

        public DataExplorer(Type package, string connectionString)
        {
            Type service = package.GetCustomAttributes(typeof(ProvideServiceAttribute), false).Cast<ProvideServiceAttribute>().Single().Service;
            _factory = (DataProviderObjectFactory)Activator.CreateInstance(service, true);
            _factory.Site = this;
            _support = (IVsDataConnectionSupport)_factory.CreateObject(typeof(IVsDataConnectionSupport));
            // The provider's registered ADO.NET client (InvariantName Sap.Data.Hana).
            _support.Initialize(new HanaConnection());
            _support.ConnectionString = connectionString;
            _objects = Load(_factory.CreateObject(typeof(IVsDataObjectSupport)));
            _view = Load(_factory.CreateObject(typeof(IVsDataViewSupport)));
            XElement connectionNode = _view.Descendants(V + "ConnectionNode").First();
            Dictionary<string, object> root = Select(_objects.Element(O + "Types").Element(O + "RootType"), null).Single();
            Root = NewNode(null, Regex.Replace((string)connectionNode.Element(V + "InitialDisplayName"), @"\{Root\.(\w+)\}", m => root[m.Groups[1].Value].ToString()), null, connectionNode, root);
        }

        private static XElement Load(object support)
        {
            using (Stream stream = ((IVsDataSupport)support).OpenSupportStream())
                return XElement.Load(stream);
        }

        public T CreateObject<T>() => (T)_factory.CreateObject(typeof(T));

        public Node Root { get; }

        public Guid Provider => new Guid("4E22A574-D973-4A04-966E-0485A122B409");

        public IVsDataConnection Connection => this;

        public IVsDataExplorerConnection ExplorerConnection => this;

        public DataConnectionState State => ((DbConnection)_support.ProviderObject).State == ConnectionState.Open ? DataConnectionState.Open : DataConnectionState.Closed;

        public void Open() => _support.Open(false);

        public object GetLockedProviderObject() => _support.ProviderObject;

        public void UnlockProviderObject()
        {
        }

        public IVsDataExplorerNode FindNode(int itemId) => _nodes[itemId];

        private Node NewNode(Node parent, string caption, string type, XElement definition, Dictionary<string, object> row)
        {
            var node = new Node(this, _nodes.Count, parent, caption, type, definition, row);
            _nodes.Add(node);
            return node;
        }

        /// <summary>
        /// The node's children: its static nodes, and a selection node for each object its selections
        /// select, with the object's identifier parts read from the selected row.
        /// </summary>
        public IEnumerable<Node> Children(Node node)
        {
            foreach (XElement child in node.Definition.Elements(V + "Children").Elements())
            {
                if (child.Name == V + "StaticNode")
                {
                    yield return NewNode(node, (string)child.Element(V + "DisplayName"), null, child, null);
                    continue;
                }
                string type = (string)child.Attribute("type");
                XElement objectType = _objects.Descendants(O + "Type").Single(t => (string)t.Attribute("name") == type);
                object[] restrictions = ((string)child.Attribute("restrictions"))?.Split(',').Select(r => Restriction(node, r)).ToArray();
                XElement selectionNode = child.Element(V + "SelectionNode");
                foreach (var row in Select(objectType, restrictions))
                    yield return NewNode(node, Regex.Replace((string)selectionNode.Element(V + "DisplayName"), @"\{(\w+)\}", m => row[m.Groups[1].Value].ToString()), type, selectionNode, row);
            }
        }

        /// <summary>
        /// The objects of a type (or the root) through the selector its object support names, each
        /// as its identifier parts and properties by name.
        /// </summary>
        private List<Dictionary<string, object>> Select(XElement objectType, object[] restrictions)
        {
            XElement service = objectType.Descendants(O + "Service").Single(s => (string)s.Attribute("type") == "IVsDataObjectSelector");
            string implementation = (string)service.Attribute("implementationType");
            Type selectorType = _factory.GetType().Assembly.GetType(implementation) ?? typeof(DataProviderObjectFactory).Assembly.GetType(implementation, true);
            var selector = (IVsDataObjectSelector)Activator.CreateInstance(selectorType, (IVsDataConnection)this);
            object[] parameters = service.Descendants(O + "Parameter").Select(p => (object)(string)p.Attribute("value")).ToArray();
            var items = objectType.Descendants().Where(e => e.Name == O + "Part" || e.Name == O + "Property").ToList();
            using (IVsDataReader reader = selector.SelectObjects((string)objectType.Attribute("name") ?? "", restrictions, null, parameters))
            {
                var rows = new List<Dictionary<string, object>>();
                while (reader.Read())
                    rows.Add(items.ToDictionary(p => (string)p.Attribute("name"), p => reader.GetItem((string)p.Attribute("itemName"))));
                return rows;
            }
        }

        // "null", a literal, or {Type.Part}: an identifier part of the nearest node of that type at or above this one.
        private static object Restriction(Node node, string restriction)
        {
            Match reference = Regex.Match(restriction, @"^\{(\w+)\.(\w+)\}$");
            if (restriction == "null")
                return null;
            if (!reference.Success)
                return restriction;
            for (; node != null; node = node.Parent)
                if (node.TypeName == reference.Groups[1].Value)
                    return node.Row[reference.Groups[2].Value];
            return null;
        }

        /// <summary>The node at a path of captions below the connection node, e.g. Tables/SYSTEM/ORDERS; "" is the connection node.</summary>
        public Node Find(string path)
        {
            Node node = Root;
            foreach (string caption in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                node = Children(node).FirstOrDefault(c => c.Caption == caption) ?? throw new ArgumentException("no node " + caption + " under " + node.Caption);
            return node;
        }

        /// <summary>Runs a command that the view support binds to the node, as its context menu does.</summary>
        public void Run(string command, Node node)
        {
            var bindings = node.Definition.Elements(V + "CommandBindings").Elements(V + "CommandBinding").ToList();
            XElement binding = bindings.FirstOrDefault(b => (string)b.Attribute("name") == command)
                ?? throw new ArgumentException(node.Caption + " offers " + string.Join(" ", bindings.Select(b => (string)b.Attribute("name"))));
            var provider = (DataViewCommandProvider)Activator.CreateInstance(_factory.GetType().Assembly.GetType((string)binding.Attribute("handler")), true);
            provider.Site = this;
            var id = new CommandID(new Guid((string)binding.Attribute("guid")), (int)binding.Attribute("cmdid"));
            object[] parameters = binding.Elements(V + "Parameter").Select(p => (object)(string)p.Attribute("value")).ToArray();
            provider.GetCommand(node.ItemId, id, parameters).Invoke();
        }

        /// <summary>
        /// Runs a command that writes a script and gives the file it wrote. Opening the file in an
        /// editor window needs Visual Studio's shell: why it did not open is kept in NotOpened.
        /// </summary>
        public string Script(string command, string path)
        {
            DateTime start = DateTime.Now.AddSeconds(-1);
            try
            {
                Run(command, Find(path));
            }
            catch (Exception e) when (!(e is ArgumentException))
            {
                NotOpened = e.GetBaseException().Message;
            }
            return Directory.GetFiles(System.IO.Path.GetTempPath(), "*.hdbsql").Where(f => File.GetLastWriteTime(f) >= start).OrderBy(File.GetLastWriteTime).LastOrDefault();
        }

        public string NotOpened { get; private set; }

        /// <summary>A node of the tree; an object node is its own object and object type.</summary>
        public sealed class Node : IVsDataExplorerNode, IVsDataObject, IVsDataObjectType
        {
            internal Node(DataExplorer explorer, int itemId, Node parent, string caption, string typeName, XElement definition, Dictionary<string, object> row)
            {
                ExplorerConnection = explorer;
                ItemId = itemId;
                Parent = parent;
                Caption = caption;
                TypeName = typeName;
                Definition = definition;
                Row = row;
            }

            public int ItemId { get; }
            public string Caption { get; }
            public string TypeName { get; }
            public XElement Definition { get; }
            public Dictionary<string, object> Row { get; }
            public Node Parent { get; }
            public IVsDataExplorerConnection ExplorerConnection { get; }
            IVsDataExplorerNode IVsDataExplorerNode.Parent => Parent;
            public IVsDataObject Object => TypeName == null ? null : this;
            public IVsDataObjectType Type => this;
            public string Name => TypeName;
        }
    }
}
