// Stand-in for WPF's PresentationCore under Mono (tests only); not part of the product.
namespace System.Windows.Media
{
    /// <summary>
    /// Paint of an element's area or text.
    /// </summary>
    public abstract class Brush
    {
    }
}
