namespace ValraVia.Activities.Support
{
    /// <summary>
    /// defines an activity that builds the raw bytes of an Ingenico terminal command
    /// </summary>
    public interface IIngenicoCommandBuilderActivity : IResultActivity<byte[]>
    {
    }
}
