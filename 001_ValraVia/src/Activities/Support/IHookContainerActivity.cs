namespace ValraVia.Activities.Support
{
    /// <summary>
    /// An activity that a POS hook runs; Execute answers whether the hook goes on. The base of
    /// IHookActivity.
    /// </summary>
    public interface IHookContainerActivity : IResultActivity<bool>
    {
    }
}
