// Stand-in for WPF's PresentationCore under Mono (tests only); not part of the product.
namespace System.Windows
{
    /// <summary>
    /// Whether an element is shown, hidden but laid out, or collapsed; values as in WPF.
    /// </summary>
    public enum Visibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2
    }
}
