using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Helpers
{
    /// <summary>
    /// The signature capture activity.
    /// </summary>
    internal class SignatureCaptureActivity : IResultActivity<byte[]>
    {
        #region Properties

        /// <summary>Gets or sets the signature coordinates.
        /// Defines the component using the following format
        /// W,H:X,Y:X,Y,X,Y
        /// Width and Height are always first, followed by the x,y data.
        /// Strokes are separated by colons(:).Strokes are defined
        /// by 1 to many x and y coordinates.
        /// </summary>
        /// <value>The signature coordinates.</value>
        public string SignatureCoordinates { get; set; }

        #endregion

        #region IActivity Impl
        /// <summary>Executes this instance.</summary>
        /// <returns>The signature as png bytes.</returns>
        public byte[] Execute()
        {
            // Turn the string into an array of strokes.  Strokes are defined by <x>,<y> points in a 2d array

            var strokes = this.ParseSignatureData();

            var strokePoints = new LinkedList<LinkedList<Point>>();
            foreach (var stroke in strokes)
            {
                strokePoints.AddLast(this.ParseStroke(stroke));
            }

            // Turn the array of stroke points into a png
            return this.GetPngBytes(strokePoints);
        }
        #endregion

        /// <summary>Parses the signature data.</summary>
        /// <returns>The signature data as a list of strings.</returns>
        /// <exception cref="System.NullReferenceException">Thrown when SignatureCoordinates is null.</exception>
        private List<string> ParseSignatureData()
        {
            if (this.SignatureCoordinates == null) throw new NullReferenceException("SignatureCoordinates");

            // Each match is a run of digits and commas ended by a colon or the end of the string.
            // Because the pattern can match empty text, one extra empty match appears at the end;
            // for "100,50:1,2,3,4" the matches are "100,50:", "1,2,3,4" and "".
            Regex regex = new Regex(@"([0-9\,]*)(\:|$)");
            var matches = regex.Matches(this.SignatureCoordinates);

            var result = new List<string>();
            bool first = true;
            foreach (Match m in matches)
            {
                // The first segment becomes "0,0:W,H", so after parsing the first stroke holds the
                // point 0,0 and the frame size point W,H.
                var str = first ? "0,0:" + m.Value : m.Value;//add 0,0 to the front.
                first = false;
                result.Add(str);
            }
            // Drops the trailing empty match. An empty input still gives one match, so the list
            // never throws here.
            result.RemoveAt(result.Count - 1);//Remove last element, because regex picks up an extra :
            return result;
        }

        /// <summary>Parses one stroke into its points.</summary>
        /// <param name="stroke">The stroke data.</param>
        /// <returns>The points of the stroke.</returns>
        private LinkedList<Point> ParseStroke(string stroke)
        {
            // Colons are split out as well as commas, since each segment keeps its trailing colon.
            var values = stroke.Split(new[] { ',', ':' }, StringSplitOptions.RemoveEmptyEntries);

            var points = new LinkedList<Point>();
            // An odd trailing value has no partner and is dropped; a value that is not an integer
            // makes int.Parse throw.
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                points.AddLast(new Point(int.Parse(values[i]), int.Parse(values[i + 1])));
            }
            return points;
        }

        /// <summary>Turns the strokes into png bytes.</summary>
        /// <param name="strokes">The strokes.</param>
        /// <returns>The png bytes.</returns>
        private byte[] GetPngBytes(LinkedList<LinkedList<Point>> strokes)
        {
            // Both the origin and the size include the first stroke, so 0,0 and W,H set the image
            // bounds even though that stroke is never drawn.
            var penDownData = this.GetBoundedSignatureData(strokes);

            // The width and height are at least 1, so an input with no points still gives a valid
            // 1x1 bitmap.
            using (var bitmap = new Bitmap(Math.Max(penDownData.Width, 1), Math.Max(penDownData.Height, 1)))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black, 2))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);

                // The first stroke only holds the frame size
                foreach (var points in penDownData.AdjustedPenDownData.Skip(1))
                {
                    // DrawLines needs two or more points; strokes with a single point are left
                    // out.
                    if (points.Length > 1)
                    {
                        graphics.DrawLines(pen, points);
                    }
                }

                bitmap.Save(stream, ImageFormat.Png);
                // The stream is read before the using block disposes it.
                return stream.ToArray();
            }
        }

        /// <summary>Moves the strokes to the 0,0 coordinate and measures them.</summary>
        /// <param name="strokes">The strokes.</param>
        /// <returns>The bounded signature data.</returns>
        private BoundedSignatureData GetBoundedSignatureData(LinkedList<LinkedList<Point>> strokes)
        {
            var origin = this.GetOrigin(strokes);
            // The arrays are copied from the linked lists, so shifting them leaves the input
            // strokes unchanged.
            var penDownData = strokes.Select(stroke => stroke.ToArray()).ToArray();

            int width = 0;
            int height = 0;
            foreach (var points in penDownData)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new Point(points[i].X - origin.X, points[i].Y - origin.Y);
                    // The size is the largest shifted coordinate plus one, so it covers pixel
                    // indexes. For example, points 0..99 on X give a width of 100.
                    width = Math.Max(width, points[i].X + 1);
                    height = Math.Max(height, points[i].Y + 1);
                }
            }

            return new BoundedSignatureData(width, height, penDownData);
        }

        /// <summary>Gets the smallest x and y of all strokes.</summary>
        /// <param name="strokes">The strokes.</param>
        /// <returns>The origin of the signature.</returns>
        private Point GetOrigin(IEnumerable<IEnumerable<Point>> strokes)
        {
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            foreach (var stroke in strokes)
            {
                foreach (var point in stroke)
                {
                    minX = Math.Min(minX, point.X);
                    minY = Math.Min(minY, point.Y);
                }
            }

            // If there are no points, the origin is 0,0 and no offset is applied.
            return minX == int.MaxValue ? Point.Empty : new Point(minX, minY);
        }

        #region Classes
        /// <summary>
        /// No code shown here creates this class.
        /// </summary>
        private class PenData
        {
            /// <summary>Initializes a new instance of the PenData class.
            /// 
            /// </summary>
            /// <param name="endIndex">Index of the end.</param>
            /// <param name="signaturePoints">The signature points.</param>
            public PenData(int endIndex, LinkedList<Point> signaturePoints)
            {
                this.EndIndex = endIndex;
                this.SignaturePoints = signaturePoints;
            }

            /// <summary>
            /// Gets the index of the end.
            /// </summary>
            /// <value>
            /// The index of the end.
            /// </value>
            public int EndIndex { get; private set; }

            /// <summary>
            /// Gets the signature points.
            /// </summary>
            /// <value>
            /// The signature points.
            /// </value>
            public LinkedList<Point> SignaturePoints { get; private set; }
        }

        /// <summary>
        /// Width and Height are measured after shifting, so every point in AdjustedPenDownData lies
        /// inside them.
        /// </summary>
        private class BoundedSignatureData
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="BoundedSignatureData"/> class.
            /// </summary>
            /// <param name="width">The width.</param>
            /// <param name="height">The height.</param>
            /// <param name="penDownData">The pen down data.</param>
            public BoundedSignatureData(int width, int height, Point[][] penDownData)
            {
                this.Width = width;
                this.Height = height;
                this.AdjustedPenDownData = penDownData;
            }

            /// <summary>
            /// Gets the height.
            /// </summary>
            /// <value>
            /// The height.
            /// </value>
            public int Height { get; private set; }

            /// <summary>
            /// Gets the width.
            /// </summary>
            /// <value>
            /// The width.
            /// </value>
            public int Width { get; private set; }

            /// <summary>
            /// Gets the adjusted pen down data.
            /// </summary>
            /// <value>
            /// The adjusted pen down data.
            /// </value>
            public Point[][] AdjustedPenDownData { get; private set; }
        }
        #endregion

    }
}
