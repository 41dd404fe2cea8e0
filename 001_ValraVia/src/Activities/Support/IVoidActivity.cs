/*
 * Activity contract whose Execute runs only for its effect and returns nothing.
 */
namespace ValraVia.Activities.Support
{
    public interface IVoidActivity
    {
        void Execute();
    }
}
