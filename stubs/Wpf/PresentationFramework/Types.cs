// Stand-in for WPF's PresentationFramework at run time under Mono: type names only, no behaviour;
// MessageBox.Show, which a running method calls on its error path, throws, since no window shows here.
namespace System.Windows
{
    public class FrameworkElement { }

    public struct Thickness { }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
            => throw new NotSupportedException("WPF message box: " + messageBoxText);
    }

    public enum MessageBoxResult { }

    public enum MessageBoxButton { }

    public enum MessageBoxImage { }

    public enum ResourceDictionaryLocation { None, SourceAssembly, ExternalAssembly }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ThemeInfoAttribute : Attribute
    {
        public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation) { }
    }
}
