using System.Text;
using System.Text.RegularExpressions;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Text with card numbers masked, for logs and stored reference data.
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Masks every run of 13 to 19 digits but its last four.
        /// </summary>
        public static string ToRedactedString(this StringBuilder builder)
        {
            return Regex.Replace(builder.ToString(), @"\d{13,19}", m => new string('X', m.Length - 4) + m.Value.Substring(m.Length - 4));
        }
    }
}
