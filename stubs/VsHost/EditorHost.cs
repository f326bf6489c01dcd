// Stand-in for Visual Studio, the host that loads this extension set: it composes the editor
// part's MEF exports as Visual Studio does, keeps the content types and classification types they
// define, and hands the part's classifier and completion providers a text buffer of a file.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace VsHost
{
    public sealed class EditorHost : IClassificationTypeRegistryService
    {
        sealed class Named : IContentType, IClassificationType
        {
            public Named(string name, IEnumerable<Named> bases) { TypeName = name; BaseTypes = bases.ToList(); }
            public string TypeName { get; }
            public string DisplayName => TypeName;
            public string Classification => TypeName;
            public List<Named> BaseTypes { get; }
            IEnumerable<IContentType> IContentType.BaseTypes => BaseTypes;
            IEnumerable<IClassificationType> IClassificationType.BaseTypes => BaseTypes;
            public bool IsOfType(string type) => string.Equals(type, TypeName, StringComparison.OrdinalIgnoreCase) || BaseTypes.Any(b => b.IsOfType(type));
            public override string ToString() => TypeName;
        }

        private readonly CompositionContainer _container;
        private readonly Dictionary<string, Named> _contentTypes = new Dictionary<string, Named>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Named> _classificationTypes = new Dictionary<string, Named>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _fileExtensions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Loads the extension's assembly: its content types, file extensions, classification types and parts.</summary>
        public EditorHost(Assembly extension)
        {
            Type[] types;
            try
            {
                types = extension.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            // Parts that derive from WPF classes (the colour formats) do not load under Mono.
            types = types.Where(Loads).ToArray();
            var definitions = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                .Where(f => f.IsDefined(typeof(ExportAttribute), false)).ToList();
            foreach (var field in definitions.Where(f => f.FieldType == typeof(ContentTypeDefinition)))
                Define(_contentTypes, field);
            foreach (var field in definitions.Where(f => f.FieldType == typeof(ClassificationTypeDefinition)))
                Define(_classificationTypes, field);
            foreach (var field in definitions.Where(f => f.FieldType == typeof(FileExtensionToContentTypeDefinition)))
                _fileExtensions[field.GetCustomAttribute<FileExtensionAttribute>().FileExtension] = field.GetCustomAttribute<ContentTypeAttribute>().ContentTypes;

            _container = new CompositionContainer(new TypeCatalog(types.Where(t => !t.IsAbstract && t.IsDefined(typeof(ExportAttribute), false))));
            var batch = new CompositionBatch();
            batch.AddExportedValue<IClassificationTypeRegistryService>(this);
            _container.Compose(batch);
        }

        private static bool Loads(Type type)
        {
            try
            {
                type.GetMembers();
                return true;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static Named Define(Dictionary<string, Named> types, FieldInfo field)
        {
            string name = field.GetCustomAttribute<NameAttribute>().Name;
            if (!types.TryGetValue(name, out var type))
                types[name] = type = new Named(name, Enumerable.Empty<Named>());
            foreach (var baseName in field.GetCustomAttributes<BaseDefinitionAttribute>().Select(b => b.BaseDefinition))
            {
                if (!types.TryGetValue(baseName, out var baseType))
                    types[baseName] = baseType = new Named(baseName, Enumerable.Empty<Named>());
                type.BaseTypes.Add(baseType);
            }
            return type;
        }

        /// <summary>The content type that the file's extension maps to; null for an extension no part claims.</summary>
        public IContentType ContentTypeOf(string path)
        {
            return _fileExtensions.TryGetValue(Path.GetExtension(path), out var name) && _contentTypes.TryGetValue(name, out var type) ? type : null;
        }

        private IEnumerable<T> ProvidersFor<T>(IContentType contentType)
        {
            return _container.GetExports<T, IDictionary<string, object>>()
                .Where(e => e.Metadata.TryGetValue("ContentTypes", out var names) && Names(names).Any(contentType.IsOfType))
                .Select(e => e.Value);
        }

        private static IEnumerable<string> Names(object metadata) => metadata is string one ? new[] { one } : (IEnumerable<string>)metadata;

        public IEnumerable<IClassifier> Classifiers(ITextBuffer buffer)
        {
            return ProvidersFor<IClassifierProvider>(buffer.ContentType).Select(p => p.GetClassifier(buffer)).Where(c => c != null);
        }

        /// <summary>The completions that the content type's completion sources offer at a position.</summary>
        public IEnumerable<string> Completions(ITextBuffer buffer, int position)
        {
            // The session answers only GetTriggerPoint, giving the given position on whatever
            // snapshot is passed; TextView, Properties and its other members give null, unlike a
            // Visual Studio completion session, which carries its view and a property bag.
            var session = PlainText.Stand.Of<ICompletionSession>((name, args) =>
                name == "GetTriggerPoint" && args[0] is ITextSnapshot snapshot ? new SnapshotPoint(snapshot, position) : (object)null);
            var sets = new List<CompletionSet>();
            foreach (var provider in ProvidersFor<ICompletionSourceProvider>(buffer.ContentType))
                provider.TryCreateCompletionSource(buffer)?.AugmentCompletionSession(session, sets);
            return sets.SelectMany(s => s.Completions).Select(c => c.DisplayText);
        }

        public IClassificationType GetClassificationType(string type) => _classificationTypes.TryGetValue(type, out var found) ? found : null;

        /// <summary>
        /// Asking for a layered classification type throws in this stub, unlike the Visual Studio
        /// registry, which looks the type up.
        /// </summary>
        public ILayeredClassificationType GetClassificationType(ClassificationLayer layer, string type) => throw new NotSupportedException();

        /// <summary>
        /// Each Create method throws here, unlike the Visual Studio registry, which makes the type
        /// and adds it, so only types declared by exported definition fields exist.
        /// </summary>
        public IClassificationType CreateClassificationType(string type, IEnumerable<IClassificationType> baseTypes) => throw new NotSupportedException();
        public ILayeredClassificationType CreateClassificationType(ClassificationLayer layer, string type, IEnumerable<IClassificationType> baseTypes) => throw new NotSupportedException();
        public IClassificationType CreateTransientClassificationType(IEnumerable<IClassificationType> baseTypes) => throw new NotSupportedException();
        public IClassificationType CreateTransientClassificationType(params IClassificationType[] baseTypes) => throw new NotSupportedException();
    }
}
