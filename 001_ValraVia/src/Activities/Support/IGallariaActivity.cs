namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Root contract of the Gallaria processor activities.
    /// </summary>
    public interface IGallariaActivity
    {
    }
}
