// Stand-in for WPF's PresentationFramework at run time under Mono: type names only, no behaviour.
namespace System.Windows
{
    public class FrameworkElement { }

    public struct Thickness { }

    public enum ResourceDictionaryLocation { None, SourceAssembly, ExternalAssembly }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ThemeInfoAttribute : Attribute
    {
        public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation) { }
    }
}
