using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Traces a reference image into sketch curves. A pixel is ink when the mean of its chosen
    /// colour channels (all three when none is chosen), on the 0 to 255 scale, is below the
    /// threshold. Border traces the outlines of the ink; Midline thins the ink to lines one pixel
    /// wide and traces those. The traced pixel paths are placed on the image (texture U along the
    /// image's width, V up its height, then the occurrence transform) and fitted with lines and
    /// splines within (1 + smoothing) pixels. UpdatePreview traces without changing the model
    /// (PreviewRough shows the ink, PreviewCurves the curves); Apply makes the sketch curves.
    /// </summary>
    public class VectorizeImageCommand : WindowCommand, ICommand, IDisposable
    {
        public enum TraceMethod
        {
            Border,
            Midline,
        }

        private readonly IRefImage image;
        private readonly double threshold;
        private readonly double smoothing;
        private readonly bool includeRed;
        private readonly bool includeGreen;
        private readonly bool includeBlue;
        private readonly TraceMethod method;
        private readonly Matrix occTransform;

        private ICollection<ITrimmedCurve> previewCurves = new List<ITrimmedCurve>();
        private ICollection<IEvaluation> resultSketchCurves = new List<IEvaluation>();

        public VectorizeImageCommand(IInteractionWindow window, IRefImage image, double threshold, double smoothing,
            bool includeRed, bool includeGreen, bool includeBlue, TraceMethod method, Matrix occTransform)
            : base(window)
        {
            Argument.IsNotNull("image", image);
            this.image = image;
            this.threshold = threshold;
            this.smoothing = smoothing;
            this.includeRed = includeRed;
            this.includeGreen = includeGreen;
            this.includeBlue = includeBlue;
            this.method = method;
            this.occTransform = occTransform;
        }

        /// <summary>Raised when UpdatePreview has made a new preview.</summary>
        public event EventHandler PreviewUpdated;

        /// <summary>The curves traced by the last preview.</summary>
        public ICollection<ITrimmedCurve> PreviewCurves
        {
            get { return previewCurves; }
        }

        /// <summary>The ink of the last preview (black on clear, the image's size); the caller owns it.</summary>
        public Bitmap PreviewRough { get; private set; }

        /// <summary>Whether the trace gives curves to make.</summary>
        public bool Completable
        {
            get { return previewCurves.Count > 0; }
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<IEvaluation> ResultSketchCurves
        {
            get { return resultSketchCurves; }
        }

        public string Name
        {
            get { return "Vectorize Image"; }
        }

        public void UpdatePreview()
        {
            bool[,] ink;
            PreviewRough = null;
            previewCurves = new List<ITrimmedCurve>();
            if (TryGetInk(out ink))
            {
                PreviewRough = CreateRough(ink);
                previewCurves = Trace(ink);
            }
            EventHandler handler = PreviewUpdated;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Prepare()
        {
            if (image.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            bool[,] ink;
            if (!TryGetInk(out ink))
                throw CommandException.Create(Name);
            ICollection<ITrimmedCurve> curves = Trace(ink);
            IInteractionContext context = Window.GetActiveContext<IInteractionContext>();
            if (curves.Count == 0 || context == null)
                throw CommandException.Create(Name);
            var created = SketchCurveModificationCommand.CreateOrCopyCurves(curves, null, false, context, null);
            resultSketchCurves = created.Values.Cast<IEvaluation>().ToList();
            if (resultSketchCurves.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Dispose()
        {
            PreviewUpdated = null;
        }

        /// <summary>The ink of the image, indexed [x, y] with y down the rows; false when the image can't be read.</summary>
        private bool TryGetInk(out bool[,] ink)
        {
            ink = null;
            byte[] data = image.IsDeleted ? null : image.Image;
            if (data == null || data.Length == 0)
                return false;
            try
            {
                using (var stream = new MemoryStream(data))
                using (var bitmap = new Bitmap(stream))
                {
                    bool all = !includeRed && !includeGreen && !includeBlue;
                    int channels = all ? 3 : (includeRed ? 1 : 0) + (includeGreen ? 1 : 0) + (includeBlue ? 1 : 0);
                    ink = new bool[bitmap.Width, bitmap.Height];
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        for (int x = 0; x < bitmap.Width; x++)
                        {
                            Color color = bitmap.GetPixel(x, y);
                            int sum = (all || includeRed ? color.R : 0) + (all || includeGreen ? color.G : 0) + (all || includeBlue ? color.B : 0);
                            ink[x, y] = color.A > 0 && (double)sum / channels < threshold;
                        }
                    }
                }
                return true;
            }
            catch (ArgumentException)
            {
                // Not an image format the program reads.
                return false;
            }
        }

        private static Bitmap CreateRough(bool[,] ink)
        {
            var rough = new Bitmap(ink.GetLength(0), ink.GetLength(1), PixelFormat.Format32bppArgb);
            for (int y = 0; y < rough.Height; y++)
                for (int x = 0; x < rough.Width; x++)
                    rough.SetPixel(x, y, ink[x, y] ? Color.Black : Color.Transparent);
            return rough;
        }

        private ICollection<ITrimmedCurve> Trace(bool[,] ink)
        {
            int width = ink.GetLength(0), height = ink.GetLength(1);
            List<List<PointF>> paths = method == TraceMethod.Border ? TraceBorders(ink) : TraceMidlines(Thin(ink));

            Point3DTextured[] corners = image.Points;
            var result = new List<ITrimmedCurve>();
            if (corners == null || corners.Length < 3 || width == 0 || height == 0)
                return result;
            // The image's corners in the texture: the origin at the least U and V, and its U and V edges.
            Point3D origin = corners.OrderBy(c => c.U + c.V).First().Point;
            Point3D uEnd = corners.OrderBy(c => c.V - c.U).First().Point;
            Point3D vEnd = corners.OrderBy(c => c.U - c.V).First().Point;
            Matrix toWorld = occTransform * Matrix.CreateTransformFromFrameToFrame(Frame.World, image.Frame);
            Vector uEdge = uEnd - origin, vEdge = vEnd - origin;
            double pixel = Math.Min(uEdge.Magnitude / width, vEdge.Magnitude / height);
            double tolerance = (1 + Math.Max(0, smoothing)) * pixel;
            if (!Accuracy.LengthIsPositive(tolerance))
                return result;

            foreach (List<PointF> path in paths)
            {
                if (path.Count < 2)
                    continue;
                var points = path.Select(p => toWorld * (origin + (p.X / width) * uEdge + (1 - p.Y / height) * vEdge)).ToList();
                IList<ITrimmedCurve> fitted = FitCurveHelper.FitPolyline(points, tolerance, FitCurveHelper.FitMethod.LinesAndSplines);
                if (fitted != null)
                    result.AddRange(fitted.Where(c => c != null));
            }
            return result;
        }

        private static bool At(bool[,] ink, int x, int y)
        {
            return x >= 0 && y >= 0 && x < ink.GetLength(0) && y < ink.GetLength(1) && ink[x, y];
        }

        /// <summary>
        /// The outlines of the ink along the pixel edges, each a closed path of pixel corners with
        /// the ink on its left.
        /// </summary>
        private static List<List<PointF>> TraceBorders(bool[,] ink)
        {
            int width = ink.GetLength(0), height = ink.GetLength(1);
            // Each boundary edge of an ink pixel, from its start corner to its end corner.
            var next = new Dictionary<long, Queue<long>>();
            Func<int, int, long> key = (x, y) => (long)y * (width + 1) + x;
            Action<int, int, int, int> add = (x0, y0, x1, y1) =>
            {
                Queue<long> ends;
                if (!next.TryGetValue(key(x0, y0), out ends))
                    next[key(x0, y0)] = ends = new Queue<long>();
                ends.Enqueue(key(x1, y1));
            };
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (!ink[x, y])
                        continue;
                    if (!At(ink, x, y - 1)) add(x + 1, y, x, y);
                    if (!At(ink, x - 1, y)) add(x, y, x, y + 1);
                    if (!At(ink, x, y + 1)) add(x, y + 1, x + 1, y + 1);
                    if (!At(ink, x + 1, y)) add(x + 1, y + 1, x + 1, y);
                }
            }

            var paths = new List<List<PointF>>();
            foreach (long start in next.Keys.ToList())
            {
                Queue<long> ends;
                while (next.TryGetValue(start, out ends) && ends.Count > 0)
                {
                    var path = new List<PointF>();
                    long corner = start;
                    path.Add(new PointF(corner % (width + 1), corner / (width + 1)));
                    while (next.TryGetValue(corner, out ends) && ends.Count > 0)
                    {
                        corner = ends.Dequeue();
                        path.Add(new PointF(corner % (width + 1), corner / (width + 1)));
                        if (corner == start)
                            break;
                    }
                    paths.Add(path);
                }
            }
            return paths;
        }

        /// <summary>Thins the ink to lines one pixel wide (Zhang and Suen).</summary>
        private static bool[,] Thin(bool[,] ink)
        {
            var result = (bool[,])ink.Clone();
            int width = ink.GetLength(0), height = ink.GetLength(1);
            bool changed = true;
            var remove = new List<Point>();
            while (changed)
            {
                changed = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    remove.Clear();
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            if (!result[x, y])
                                continue;
                            // Neighbours clockwise from the one above.
                            bool p2 = At(result, x, y - 1), p3 = At(result, x + 1, y - 1), p4 = At(result, x + 1, y), p5 = At(result, x + 1, y + 1);
                            bool p6 = At(result, x, y + 1), p7 = At(result, x - 1, y + 1), p8 = At(result, x - 1, y), p9 = At(result, x - 1, y - 1);
                            bool[] ring = { p2, p3, p4, p5, p6, p7, p8, p9, p2 };
                            int count = ring.Take(8).Count(b => b);
                            int transitions = 0;
                            for (int i = 0; i < 8; i++)
                                if (!ring[i] && ring[i + 1])
                                    transitions++;
                            if (count < 2 || count > 6 || transitions != 1)
                                continue;
                            if (pass == 0 ? (p2 && p4 && p6) || (p4 && p6 && p8) : (p2 && p4 && p8) || (p2 && p6 && p8))
                                continue;
                            remove.Add(new Point(x, y));
                        }
                    }
                    foreach (Point p in remove)
                        result[p.X, p.Y] = false;
                    changed |= remove.Count > 0;
                }
            }
            return result;
        }

        /// <summary>
        /// The lines of thinned ink, through the pixel centres: from each end or branch pixel along
        /// pixels not yet walked, then whatever closed loops are left.
        /// </summary>
        private static List<List<PointF>> TraceMidlines(bool[,] lines)
        {
            int width = lines.GetLength(0), height = lines.GetLength(1);
            var walked = new bool[width, height];
            var paths = new List<List<PointF>>();
            Func<int, int, List<Point>> neighbours = (x, y) =>
            {
                var found = new List<Point>();
                for (int dy = -1; dy <= 1; dy++)
                    for (int dx = -1; dx <= 1; dx++)
                        if ((dx != 0 || dy != 0) && At(lines, x + dx, y + dy))
                            found.Add(new Point(x + dx, y + dy));
                return found;
            };
            Action<Point> walkFrom = startPixel =>
            {
                foreach (Point first in neighbours(startPixel.X, startPixel.Y))
                {
                    if (walked[first.X, first.Y] && walked[startPixel.X, startPixel.Y])
                        continue;
                    var path = new List<PointF> { new PointF(startPixel.X + 0.5f, startPixel.Y + 0.5f) };
                    walked[startPixel.X, startPixel.Y] = true;
                    Point current = first;
                    while (true)
                    {
                        path.Add(new PointF(current.X + 0.5f, current.Y + 0.5f));
                        bool wasWalked = walked[current.X, current.Y];
                        walked[current.X, current.Y] = true;
                        List<Point> onward = neighbours(current.X, current.Y).Where(p => !walked[p.X, p.Y]).ToList();
                        if (wasWalked || onward.Count == 0)
                            break;
                        current = onward[0];
                    }
                    if (path.Count > 1)
                        paths.Add(path);
                }
            };

            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    if (lines[x, y] && !walked[x, y] && neighbours(x, y).Count != 2)
                        walkFrom(new Point(x, y));
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    if (lines[x, y] && !walked[x, y])
                        walkFrom(new Point(x, y));
            return paths;
        }
    }
}
