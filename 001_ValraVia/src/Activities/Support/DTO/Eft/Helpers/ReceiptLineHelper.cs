using System;
using System.Linq;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Tidies receipt text.
    /// </summary>
    public static class ReceiptLineHelper
    {
        /// <summary>
        /// Trims every line, and drops the empty ones when asked to.
        /// </summary>
        public static string Trim(string text, bool removeEmptyLines)
        {
            var lines = (text ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Select(l => l.Trim());
            if (removeEmptyLines) lines = lines.Where(l => l.Length > 0);
            return string.Join(Environment.NewLine, lines);
        }
    }
}
