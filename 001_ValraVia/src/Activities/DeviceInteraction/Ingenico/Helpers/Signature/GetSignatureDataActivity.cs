/*
 * Turns an ASCII list of comma-separated X,Y values into a BMP image of a signature. Strokes are
 * separated by the pen-up marker "255,0,255,0,255,0". Execute reads the string one stroke at a
 * time: GetSegment finds the next marker, ParseSegment reads the text before it as coordinate
 * pairs and reports where the next stroke starts, and non-empty strokes are kept in order.
 * CreateSignatureBinaryData then shifts all points so the smallest X and Y become zero, sizes a
 * bitmap to fit, and draws each stroke as black lines on white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Helpers.Signature
{
    class GetSignatureDataActivity : IResultActivity<byte[]>
    {
        /// <summary>
        /// Text range of one stroke: PenUpIndex is where the next marker begins, or the string
        /// length when no marker follows.
        /// </summary>
        private class Segment
        {
            public int SegmentStartIndex { get; set; }

            public int PenUpIndex { get; set; }

            public Segment() { }

            public Segment(int segmentStartIndex, int penUpIndex)
            {
                SegmentStartIndex = segmentStartIndex;
                PenUpIndex = penUpIndex;
            }
        }

        /// <summary>
        /// EndIndex is where parsing resumes: just past the marker, or the string length for the
        /// last stroke.
        /// </summary>
        private class SignatureSegment
        {
            public int EndIndex { get; private set; }

            public LinkedList<Point> SignaturePoints { get; private set; }

            public SignatureSegment(int endIndex, LinkedList<Point> signaturePoints)
            {
                EndIndex = endIndex;
                SignaturePoints = signaturePoints;
            }
        }

        /// <summary>
        /// Width and Height are the largest shifted X and Y plus one, so the farthest points land
        /// on the last pixel column and row.
        /// </summary>
        private class StandardizedSignatureData
        {
            public int Height { get; private set; }

            public int Width { get; private set; }

            public Point[][] AdjustedPenDownData { get; private set; }

            public StandardizedSignatureData(int width, int height, Point[][] adjustedPenDownData)
            {
                Width = width;
                Height = height;
                AdjustedPenDownData = adjustedPenDownData;
            }
        }

        /// <summary>
        /// Get/set the signature data
        /// </summary>
        public string SignatureDataAsASCII { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Execute()
        {
            if (string.IsNullOrEmpty(SignatureDataAsASCII))
                return null;

            var signatureData = new LinkedList<LinkedList<Point>>();

            var startIndex = 0;
            // Each pass resumes at EndIndex, which lies past the marker or at the string end, so
            // the loop always advances. Example: "1,2,3,4,255,0,255,0,255,0,5,6" gives (1,2) and
            // (3,4) from index 0, resumes at 25, then gives (5,6) and stops at length 29.
            while (startIndex < SignatureDataAsASCII.Length)
            {
                var segment = GetSegment(startIndex);
                var signatureSegment = ParseSegment(segment.SegmentStartIndex, segment.PenUpIndex);

                // Adjacent markers, or a marker at the start, yield an empty stroke, which is
                // dropped.
                if (signatureSegment.SignaturePoints.Count > 0)
                    signatureData.AddLast(signatureSegment.SignaturePoints);

                startIndex = signatureSegment.EndIndex;
            }

            // This also keeps TranslateData from calling Min and Max on an empty sequence, which
            // throws InvalidOperationException.
            if (signatureData.Count == 0)
                return null;

            return CreateSignatureBinaryData(signatureData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SignatureSegment ParseSegment(int startIndex, int penUpIndex)
        {
            // RemoveEmptyEntries skips the trailing comma before a marker; a non-numeric entry
            // makes Convert.ToInt32 throw FormatException out of Execute.
            var values = SignatureDataAsASCII
                .Substring(startIndex, penUpIndex - startIndex)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => Convert.ToInt32(part.Trim()))
                .ToArray();

            // Values pair up in order, and an odd count drops the last value: 1,2,3 gives only
            // (1,2).
            var points = Enumerable.Range(0, values.Length / 2)
                .Select(i => new Point(values[i * 2], values[i * 2 + 1]));

            // The marker's 17 characters are skipped only when a marker was found.
            var endIndex = penUpIndex < SignatureDataAsASCII.Length
                ? penUpIndex + "255,0,255,0,255,0".Length
                : penUpIndex;

            return new SignatureSegment(endIndex, new LinkedList<Point>(points));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Segment GetSegment(int startIndex)
        {
            var penUpIndex = PenUpIndex(startIndex);
            return new Segment(startIndex, penUpIndex == -1 ? SignatureDataAsASCII.Length : penUpIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LinkedList<Point> GetSegmentPoints(Segment segment)
        {
            return ParseSegment(segment.SegmentStartIndex, segment.PenUpIndex).SignaturePoints;
        }

        /// <summary>
        /// Re-parses the segment text; FirstOrDefault yields Point (0,0) for a stroke with no
        /// points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point PenDownMaxPoint(Segment segment)
        {
            return GetSegmentPoints(segment).OrderByDescending(p => p.Y).FirstOrDefault();
        }

        /// <summary>
        /// Each call re-reads the stroke starting at startIndex, located through GetSegment, and
        /// returns its lowest-Y point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point GetMinYValue(int startIndex)
        {
            return GetSegmentPoints(GetSegment(startIndex)).OrderBy(p => p.Y).FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point GetMinXValue(int startIndex)
        {
            return GetSegmentPoints(GetSegment(startIndex)).OrderBy(p => p.X).FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int PenUpIndex(int startIndex)
        {
            // Returns -1 when no pen-up marker follows startIndex.
            return SignatureDataAsASCII.IndexOf("255,0,255,0,255,0", startIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] CreateSignatureBinaryData(LinkedList<LinkedList<Point>> signatureData)
        {
            var standardizedData = TranslateData(signatureData);

            using (var bitmap = new Bitmap(standardizedData.Width, standardizedData.Height))
            using (var g = Graphics.FromImage(bitmap))
            using (var p = new Pen(Color.Black, 1f))
            using (var memStream = new MemoryStream())
            {
                // A new Bitmap starts transparent, so the background is painted white first.
                g.Clear(Color.White);

                // DrawLines needs at least two points, so single-point strokes are skipped and
                // leave no mark.
                foreach (var points in standardizedData.AdjustedPenDownData.Where(s => s.Length > 1))
                {
                    g.DrawLines(p, points);
                }

                bitmap.Save(memStream, ImageFormat.Bmp);
                return memStream.ToArray();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private StandardizedSignatureData TranslateData(LinkedList<LinkedList<Point>> strokes)
        {
            var minPoint = GetMinimumPoint(strokes);

            // Example: points (5,7) and (9,12) shift by (5,7) to (0,0) and (4,5), giving a 5 by 6
            // image.
            var result = strokes
                .Select(e => LinkedListToArray(e).Select(x => new Point(x.X - minPoint.X, x.Y - minPoint.Y)).ToArray())
                .ToArray();

            var allPoints = result.SelectMany(e => e).ToList();
            return new StandardizedSignatureData(allPoints.Max(x => x.X) + 1, allPoints.Max(x => x.Y) + 1, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point GetMinimumPoint(IEnumerable<IEnumerable<Point>> strokes)
        {
            // The X and Y minima are taken separately, so the returned point need not be one of
            // the sampled points.
            var allPoints = strokes.SelectMany(e => e).ToList();
            return new Point(allPoints.Min(x => x.X), allPoints.Min(x => x.Y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Point[] LinkedListToArray(LinkedList<Point> linkedList)
        {
            return linkedList.ToArray();
        }
    }
}
