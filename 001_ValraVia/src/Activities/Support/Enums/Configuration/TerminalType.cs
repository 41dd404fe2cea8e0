/*
 * Payment terminal models a configuration can select, with Unknown at zero and None at one.
 */
namespace ValraVia.Activities.Support.Enums.Configuration
{
    public enum TerminalType
    {
        Unknown=0,
        None=1,
        Verifone_VX805=2,
        Ingenico_ISC250=3,
        Quest_MiniSmart=4,
        Mx915=5,
        Eft105=6,
        Eft107=7,
        Eft205=8,
        SureSwipe=9,
        SureSwipePro=10
    }
}
