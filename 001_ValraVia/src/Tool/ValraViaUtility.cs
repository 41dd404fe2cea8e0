/*
 * Static helpers: GetRegisterNumber returns an Int32, and EncodeBytes takes a byte array and a
 * data-bit count and returns a byte array.
 */
using System;
using System.Windows.Forms;
using ValraVia.Activities.Support;
using Timer = System.Timers.Timer;

namespace ValraVia.Tool
{
    public class ValraViaUtility
    {
        public static Int32 GetRegisterNumber()
        {
            return 0;
        }

        public static Byte[] EncodeBytes(Byte[] inputBytes, Int32 DataBits)
        {
            return null;
        }
    }
}
