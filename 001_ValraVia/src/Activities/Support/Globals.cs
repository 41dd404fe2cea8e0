using System.Drawing;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Shared image helpers.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Returns a new bitmap of the given size holding the image scaled to fit it.
        /// </summary>
        public static Bitmap ResizeImage(Bitmap image, int width, int height)
        {
            var resized = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(resized))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }
            return resized;
        }
    }
}
