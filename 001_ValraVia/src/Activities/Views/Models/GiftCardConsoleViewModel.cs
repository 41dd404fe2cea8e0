namespace ValraVia.Activities.Views.Models
{
    /// <summary>
    /// View model of the gift card console the gift card hook shows.
    /// </summary>
    public class GiftCardConsoleViewModel
    {
    }
}
