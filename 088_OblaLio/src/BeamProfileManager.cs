/*
 * Draws and caches thumbnail images and UI commands for beam-profile parts in one interaction
 * window. A profile's cross-section is found through its beam-profile aspect. Its face loops are
 * moved into the XY plane, scaled to fit a square bitmap, and filled grey with a black outline.
 * TryGetCommand stores each profile's images and command in profileInfoMap, so later calls reuse
 * them. The static helpers find profile parts in a design and resolve a profile's section frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Matrix = OblaLio.Geometry.Matrix;
namespace OblaLio {
    public class BeamProfileManager {
        private readonly IInteractionWindow window;
        /// <summary>
        /// Returns null once the stored part is deleted, though the field keeps its reference, so
        /// callers never receive a deleted profile.
        /// </summary>
        public IPart CurrentProfile {
            get {
                if (currentProfile != null && currentProfile.IsDeleted) {
                    return null;
                }
                return currentProfile;
            }
            set {
                currentProfile = value;
            }
        }
        IPart currentProfile;
        private struct ProfileInfo {
            public Image Image;
            public Image LargeImage;
            public UICommand Command;
        }
        /// <summary>
        /// Keyed by part; an entry is added only by TryGetCommand after its command is created.
        /// </summary>
        private IDictionary<IPart, ProfileInfo> profileInfoMap = new Dictionary<IPart, ProfileInfo>();
        public BeamProfileManager(IInteractionWindow window) {
            this.window = window;
        }
        /// <summary>
        /// Fails for non-profile parts, and also when a command with the generated name is already
        /// registered. A cached part gets only its Text refreshed from its current name; Hint and
        /// images keep their first values.
        /// </summary>
        public bool TryGetCommand(IPart part, UICommandEventHandler executeHandler, EventHandler updateHandler, out UICommand command) {
            if (part.Type != PartType.BeamProfile) {
                return TryGetHelper.Failed(out command);
            }
            ProfileInfo info;
            if (!profileInfoMap.TryGetValue(part, out info)) {
                info = new ProfileInfo();
                info.Image = ExtractImageFromPart(part, 32, false);
                info.LargeImage = ExtractImageFromPart(part, 48, true);
                int id = window.Id;
                // The suffix is the map's size before this part is added, so names run _0, _1, …
                // per window. With window id 7 and two cached profiles, the name is
                // SelectBeamProfile_7_2.
                string commandName = string.Format("SelectBeamProfile_{0}_{1}", id, profileInfoMap.Count);
                UICommand uiCommand = UICommandManager.Instance.GetUICommand(commandName);
                if (uiCommand != null) {
                    return TryGetHelper.Failed(out command);
                }
                uiCommand = new UICommand();
                uiCommand.CommandName = commandName;
                uiCommand.Text = CaptionHelper.GetName(part, true);
                uiCommand.Hint = CaptionHelper.GetName(part, true);
                uiCommand.Image = info.Image;
                uiCommand.LargeImage = info.LargeImage;
                uiCommand.Tag = part;
                uiCommand.Execute += executeHandler;
                uiCommand.Update += updateHandler;
                info.Command = uiCommand;
                profileInfoMap.Add(part, info);
            } else {
                info.Command.Text = CaptionHelper.GetName(part, true);
            }
            command = info.Command;
            return true;
        }
        /// <summary>
        /// Renders images for uncached parts without adding them to the map, so each such call
        /// draws again. The large image here is 64 pixels, while TryGetCommand uses 48.
        /// </summary>
        public bool TryGetImages(IPart part, out Image image, out Image largeImage) {
            if (part.Type != PartType.BeamProfile) {
                return TryGetHelper.Failed(out image, out largeImage);
            }
            ProfileInfo info;
            if (!profileInfoMap.TryGetValue(part, out info)) {
                info = new ProfileInfo();
                info.Image = ExtractImageFromPart(part, 32, false);
                info.LargeImage = ExtractImageFromPart(part, 64, true);
            }
            image = info.Image;
            largeImage = info.LargeImage;
            return true;
        }
        /// <summary>
        /// Returns null with sectionNomFace null when the part has no beam-profile aspect. When
        /// TryGetSectionData fails, sectionNomFace keeps whatever that call assigned.
        /// </summary>
        public static IFrame TryGetFrameForProfile(IPart profilePart, out INominalFace sectionNomFace) {
            BeamProfileAspect aspect = BeamProfileAspect.GetBeamProfileAspect(profilePart);
            if (aspect == null) {
                sectionNomFace = null;
                return null;
            }
            ICoordinateSystem cs;
            IFrame frame;
            if (!aspect.TryGetSectionData(out sectionNomFace, out cs, out frame)) {
                return null;
            }
            return frame;
        }
        /// <summary>
        /// Lazily yields the part masters of the root part that are beam profiles and share the
        /// root part's context.
        /// </summary>
        public static IEnumerable<IPart> WalkBeamProfiles(IDesignContext context) {
            foreach (IPart designMaster in context.RootPart.WalkPartMasters) {
                if (designMaster.Type == PartType.BeamProfile && designMaster.Context == context.RootPart.Context) {
                    yield return designMaster;
                }
            }
        }
        /// <summary>
        /// With no section frame, this returns a blank bitmap instead of drawing.
        /// </summary>
        static Image ExtractImageFromPart(IPart profilePart, int size, bool whiteBackground) {
            INominalFace sectionNomFace;
            IFrame frame = TryGetFrameForProfile(profilePart, out sectionNomFace);
            if (frame == null) {
                return CreateEmptyBitmap(size, whiteBackground);
            }
            // Maps the section frame onto the world XY frame, so the profile can be drawn using
            // only its X and Y coordinates.
            Matrix profileTransform = Matrix.CreateTransformFromFrameToFrame(frame, new Frame(Point3D.Origin, Direction.DirX, Direction.DirY));
            Box box = new Box();
            List<List<ITrimmedCurve>> profileLoops = new List<List<ITrimmedCurve>>();
            foreach (ILoop profileLoop in sectionNomFace.ModelerFace.Loops) {
                List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
                foreach (IFin fin in profileLoop.Fins) {
                    IEdge edge = fin.Edge;
                    ITrimmedCurve curve = TrimmedCurve.Create(edge, profileTransform);
                    // Reverses the curve when the fin and edge orientation flags disagree, so each
                    // curve follows the direction its loop runs.
                    if (fin.IsReversed != edge.IsReversed) {
                        curve = TrimmedCurve.ReverseTrimmedCurve(curve);
                    }
                    trimmedCurves.Add(curve);
                    // The box accumulates every loop's curves, so the whole profile, not a single
                    // loop, sets the scale.
                    box += curve.GetBoundingBox(Matrix.Identity);
                }
                if (trimmedCurves.Count > 0) {
                    profileLoops.Add(trimmedCurves);
                }
            }
            // Fits the longest box edge to 90% of the image. For size 32 and a longest edge of 10,
            // the factor is 32/10*0.9 = 2.88. The scaled edge becomes 28.8, giving a margin of
            // (32-28.8)/2 = 1.6 on that axis.
            const double scale = 0.9;
            Matrix scaleMatrix = Matrix.CreateScale(size / box.MaxEdgeLength * scale);
            Box scaledBox = scaleMatrix * box;
            double offsetX = (size - scaledBox.Size.X) / 2;
            double offsetY = (size - scaledBox.Size.Y) / 2;
            Point3D scaledBoxMin = scaledBox.Min;
            // The scale is applied first, matching how scaledBox was computed. The translation
            // then moves the scaled minimum to the centring offset.
            Matrix matrix = Matrix.CreateTranslation(-scaledBoxMin.X + offsetX, -scaledBoxMin.Y + offsetY, 0) * scaleMatrix;
            Bitmap bitmap = new Bitmap(size, size);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            if (whiteBackground) {
                graphics.Clear(Color.White);
                // Only the white-background variant gets a one-pixel light grey border. Its size-1
                // extent keeps the right and bottom lines inside the bitmap.
                using (Pen pen = new Pen(Color.FromArgb(0xDC, 0xDC, 0xDC))) {
                    graphics.DrawRectangle(pen, 0, 0, size - 1, size - 1);
                }
            }
            GraphicsPath profileLoopsPath = new GraphicsPath();
            foreach (List<ITrimmedCurve> loopCurves in profileLoops) {
                foreach (ITrimmedCurve trimmedCurve in loopCurves) {
                    ITrimmedCurve curve = TrimmedCurve.Create(trimmedCurve, matrix);
                    // A full circle is added as an exact ellipse from its bounding box, which
                    // avoids tessellating it.
                    if (curve.IsGeometry<ICircle>() && curve.IsPeriodic()) {
                        Box curveBox = curve.GetBoundingBox(Matrix.Identity);
                        profileLoopsPath.AddEllipse((float)curveBox.Min.X, (float)curveBox.Min.Y, (float)curveBox.Size.X, (float)curveBox.Size.Y);
                        continue;
                    }
                    Point3D[] polyline = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                    for (int i = 1; i < polyline.Length; i++) {
                        // Coordinates are truncated to whole pixels before each polyline segment
                        // is added.
                        PointF pointF1 = new PointF((float)(int)polyline[i - 1].X, (float)(int)polyline[i - 1].Y);
                        PointF pointF2 = new PointF((float)(int)polyline[i].X, (float)(int)polyline[i].Y);
                        profileLoopsPath.AddLine(pointF1, pointF2);
                    }
                }
                // Each loop becomes its own closed figure, so FillPath can leave inner loops
                // unfilled under the path's default alternate fill mode.
                profileLoopsPath.CloseFigure();
            }
            using (Brush brush = new SolidBrush(Color.FromArgb(0xDC, 0xDC, 0xDC))) {
                graphics.FillPath(brush, profileLoopsPath);
            }
            using (Pen pen = new Pen(Color.Black)) {
                graphics.DrawPath(pen, profileLoopsPath);
            }
            profileLoopsPath.Dispose();
            graphics.Dispose();
            // Rotate180FlipX equals a vertical flip, turning the y-up model coordinates into the
            // y-down image layout.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            return bitmap;
        }
        /// <summary>
        /// Without a white background the new bitmap is left unfilled.
        /// </summary>
        public static Bitmap CreateEmptyBitmap(int size, bool whiteBackground) {
            Bitmap bitmap = new Bitmap(size, size);
            Graphics graphics = Graphics.FromImage(bitmap);
            if (whiteBackground) {
                graphics.Clear(Color.White);
            }
            graphics.Dispose();
            return bitmap;
        }
    }
}
