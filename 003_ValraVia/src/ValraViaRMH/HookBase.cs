using System.Windows.Forms;

using ValraVia;
using ValraVia.Activities;
using ValraVia.Activities.Support;

using RetailHero.POS.Core.Shared;


namespace ValraViaRMH
{
  public abstract class HookBase
  {
    /// <summary>
    /// Derived hooks call this to run an activity; the bool reports whether the hook should
    /// proceed, and it is always true here.
    /// </summary>
    protected bool InvokeHookActivity(IHookActivity hookActivity)
    {
        return true;    
    }
  }
}
