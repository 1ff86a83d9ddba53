/*
 * Renders a datum callout and hit-tests it. Draw works out one appearance color (also kept as HLS
 * for notes) and one effective line weight, then draws the plain note children. It then gathers
 * the line segments of every datum callout note, plus the callout's own circles and lines, into
 * one polyline list that is drawn in a single annotation-line call. That call runs under swapped
 * depth and blend states, and the old states are put back before the leaders are drawn. Selection
 * tests only the note box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The attribute binds these draw methods to objects of type IDatumCallout, which is how the
    /// draw-methods manager finds them.
    /// </summary>
    [Extension(typeof(IDatumCallout))]
    internal class DatumCalloutDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var datum = (IDatumCallout)data.Master;
            var settings = DetailSettingsHelper.GetSettings(datum);

            //let's calculate the color
            bool lineWeightEnabled = data.Scene.IsLineWeightEnabled;
            double size;
            double? alpha;
            double weight;
            var visualOverride = data.Scene.VisualOverrides;
            // The effective thin line weight comes from the callout and the scene's visual
            // overrides; size is what later sets the drawn line thickness.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, datum, visualOverride, null, false, out size, out alpha, out weight);
            // Notes take an HLS color while lines and the dot take a plain Color, so the same
            // appearance color is read twice and dimmed the same way both times.
            ColorHls color = (ColorHls)AppearanceHelper.GetColor(datum, visualOverride);
            if (data.IsDimmed)
                color = (ColorHls)LineStyle.TryAdjustColor(color.Color);

            //Draw the notes.
            using (data.Scene.GraphicsTextSetup)
            {
                foreach (var note in datum.GetChildren<INote>())
                {
                    data.Scene.DrawNote(note, data.SelectionStyle, color);
                }
            }

            Color imageColor = AppearanceHelper.GetColor(datum, visualOverride);
            if (data.IsDimmed)
                imageColor = LineStyle.TryAdjustColor(imageColor);

            // When the scene has line weights off or the override weight is effectively zero, size
            // is forced to 0 and the flag is cleared. DrawAnnotationLines then gets a consistent
            // no-weight pair.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(size))
            {
                size = 0;
                lineWeightEnabled = false;
            }
            // One list gathers note segments, callout circles and callout lines, so all of them
            // share a single style, color and weight in one draw call.
            var polylines = new List<Point3D[]>();
            foreach (var note in datum.GetChildren<IDatumCalloutNote>())
            {
                IList<LineSegment> localLines;
                // A note whose lines cannot be resolved adds no segments but is still drawn below.
                if (note.TryGetLines(out localLines))
                    foreach (var local in localLines)
                    {
                        polylines.Add(local.GetPolyline(PolylineAccuracy.Default));
                    }

                if (note.EffectivePosition == DatumCalloutTextPosition.Outside)
                {
                    // The dot needs ImplicitEvalIndex.First equal to 0 and Second set, and both
                    // the upper text midpoint and the circle must resolve. If any lookup fails,
                    // the dot is skipped silently.
                    if (note.ImplicitEvalIndex.First == 0)
                    {
                        Point3D positionInUcs;
                        ICircle circleInUcs;
                        if (note.ImplicitEvalIndex.Second && note.TryGetUpperTextMidPoint(out positionInUcs) && note.TryGetCircle(out circleInUcs))
                        {
                            // A zero LeaderCircleSize falls back to a sixth of the circle radius;
                            // for example, a radius of 3 gives a dot size of 0.5.
                            double pointSize = settings.LeaderCircleSize;
                            if (Accuracy.LengthIsZero(pointSize))
                                pointSize = circleInUcs.Radius / 6;
                            data.Scene.DrawFilledCircle(imageColor, pointSize, positionInUcs, note.Frame.DirZ);
                        }
                    }
                }

                data.Scene.DrawNote(note, data.SelectionStyle, color);
            }

            IList<ICircle> drawnLocalCircles;
            if (datum.TryGetCircles(out drawnLocalCircles))
                foreach (var c in drawnLocalCircles)
                {
                    polylines.Add(c.GetPolyline(Circle.CircleParameterization.Range));
                }
            IList<LineSegment> drawnLocalLines;
            if (datum.TryGetLines(out drawnLocalLines))
                foreach (var l in drawnLocalLines)
                {
                    polylines.Add(l.GetPolyline(PolylineAccuracy.Default));
                }

            LineStyleId leaderStyle;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out leaderStyle);
            // The depth state follows HideAnnotationsBehindModel, and blending is switched on.
            // Both previous states are kept so they can be restored right after the line draw.
            var oldDepth = Gx.Device.SetDepthState(Gx.DepthState(data.Scene.HideAnnotationsBehindModel, false));
            var oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // All gathered polylines go in as a single group.
            data.Scene.DrawAnnotationLines(leaderStyle, new[] { polylines.ToArray() }, false, lineWeightEnabled, size, null, imageColor, data.SelectionStyle);

            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);

            //Draw the leaders
            foreach (var leader in datum.GetChildren<ILeader>())
            {
                // Leaders are drawn after the device states are restored and always with
                // SelectionStyle.None, whatever the callout's selection.
                AnnotationLeaderDrawMethods.DrawLeader(leader, data.Scene, SelectionStyle.None, color);
            }
        }

        /// <summary>
        /// Deleted callouts are never hit. Otherwise only the note box is tested, with a zero extra
        /// tolerance, and the hit carries its parameter along the cursor ray.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            if (subject.IsDeleted)
                return null;
            var item = (IDatumCallout)subject;

            Point3D hitPt;
            if (NoteDrawMethods.TrySelectNoteBox(item, cursorRay, 0, out hitPt))
            {
                var param = cursorRay.Ray.ProjectPoint(hitPt).Param;
                return new SelectionHit(item, hitPt, param);
            }
            return null;
        }

        /// <summary>
        /// Children are always tested individually.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped { get { return false; } }
    }
}
