// Stand-in for WPF's PresentationCore at run time under Mono: type names only, no behaviour.
namespace System.Windows.Media
{
    public abstract class Geometry { }

    public abstract class Brush { }

    public abstract class ImageSource { }
}
