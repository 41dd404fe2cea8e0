namespace ValraVia.Activities.Support
{
    /// <summary>
    /// interface which performs an action and has no return type
    /// </summary>
    public interface IPerformAction
    {
        void PerformAction();
    }
}
