namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Marks an activity that a POS hook runs; the base of IHookActivity.
    /// </summary>
    public interface IHookContainerActivity
    {
    }
}
