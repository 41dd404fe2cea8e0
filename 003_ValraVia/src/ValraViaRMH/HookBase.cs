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
    /// Derived hooks call this to run an activity; the bool, the activity's own result, reports
    /// whether the hook should proceed.
    /// </summary>
    protected bool InvokeHookActivity(IHookActivity hookActivity)
    {
        return hookActivity.Execute();
    }
  }
}
