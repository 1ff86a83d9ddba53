/*
 * Draws and hit-tests tracelines, and while a traceline is primary-selected also draws its
 * reference faces and child handles. Outside a tracelines tool, a traceline is shown only if it
 * belongs to the active configuration, is visible and has both references alive on visible
 * parents. Inside the tool, lines outside the active configuration are still drawn, but faded.
 * Segments are clipped against the root instance's box in master coordinates. If any segment
 * leaves that box, no lines are drawn at all.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using OblaLio.Geometry;

    [Extension(typeof(ITraceline))]
    class TracelineDrawMethods: IDrawMethods
    {
        /// <summary>
        /// Any early return in the first block leaves the whole method, so references and handles
        /// are drawn only when the traceline itself passed its checks.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            {
                IEvaluation master = data.Master;
                ITraceline traceline = master as ITraceline;
                if (!NominalHelper.IsAlive(traceline))
                    return;

                IEvaluation subject = data.Occurrence;
                GraphicsScene scene = data.Scene;
                SelectionStyle selectionStyle = data.SelectionStyle;

                // An empty clip box means no clipping. It stays empty unless the occurrence is a
                // transform occurrence whose root instance is bounded; that box is taken through
                // the inverse of TransformFromMaster so it matches the master segment coordinates.
                Box clipBox = Box.Empty;
                ITransformOcc transformOcc = data.Occurrence as ITransformOcc;
                if (transformOcc != null)
                {
                    IBounded bounded = transformOcc.RootInstance as IBounded;
                    if (bounded != null)
                        clipBox = bounded.GetBoundingBox(transformOcc.TransformFromMaster.Inverse);
                }

                IConfigurable config = traceline.Parent.ConfigurableRoot;
                bool usesTraceTool = scene.HostWindow.ActiveTool is ITracelinesTool;
                bool affiliated = IsAffiliatedWithCurrentConfiguration(traceline, config);

                // With a tracelines tool active, the affiliation, visibility and reference checks
                // are all bypassed so the tool can show every traceline.
                if (!usesTraceTool)
                {
                    if (!affiliated)
                        return;
                    IHasVisibility hasVisibilitySubject = (subject ?? traceline) as IHasVisibility;
                    if (hasVisibilitySubject != null && !AppearanceHelper.IsVisible(hasVisibilitySubject, scene.VisualOverrides))
                        return;
                    if (!NominalHelper.IsAlive(traceline.FirstReference) ||
                        !NominalHelper.IsAlive(traceline.SecondReference) ||
                        !AppearanceHelper.IsVisible(traceline.FirstReference.Parent, scene.VisualOverrides) ||
                        !AppearanceHelper.IsVisible(traceline.SecondReference.Parent, scene.VisualOverrides))
                        return;
                }

                List<Point3D[]> polylines = new List<Point3D[]>();
                List<LineSegment> segments = new List<LineSegment>(traceline.Segments(config, scene.HostWindow.ActiveTool is ITracelinesTool));
                bool outOfBox = false;
                // One endpoint outside the box stops the loop and empties the list, so a partly
                // clipped traceline disappears entirely rather than showing some of its segments.
                foreach (LineSegment segment in segments)
                {
                    if (outOfBox)
                        break;

                    Point3D start = segment.StartPoint;
                    Point3D end = segment.EndPoint;
                    if (!clipBox.IsEmpty)
                    {
                        if (!clipBox.Contains(start) || !clipBox.Contains(end))
                        {
                            outOfBox = true;
                            continue;
                        }
                    }

                    polylines.Add(new Point3D[] { start, end });
                }
                if (outOfBox)
                    polylines.Clear();

                // draw preselection and selection highlight
                if (selectionStyle.IsPrimary || selectionStyle.IsHighlight)
                {
                    LineStyleId primaryLineStyle;
                    LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(traceline), UserDetailSettings.CenterLinesType, out primaryLineStyle);

                    double thickness;
                    double? geoThickness;
                    double screenThickness;
                    LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, traceline, scene.VisualOverrides, null, false, out thickness, out geoThickness, out screenThickness);
                    bool lineWeightEnabled = scene.IsLineWeightEnabled;
                    if (!lineWeightEnabled || Accuracy.LengthIsZero(thickness))
                    {
                        thickness = 0.0;
                        lineWeightEnabled = false;
                    }

                    scene.DrawAnnotationLines(primaryLineStyle, new[] { polylines }, false, lineWeightEnabled, thickness, null, System.Drawing.Color.FromArgb(0, 0, 0, 0), selectionStyle);
                }

                // draw regular lines
                LineAppearance appearance = new LineAppearance(LineAppearance.DatumLine);
                appearance.Color = AppearanceHelper.GetColor(traceline, scene.VisualOverrides);
                // Integer division quarters the alpha; for example 255 becomes 63, so lines
                // outside the active configuration appear faint inside the tool.
                if (usesTraceTool && !affiliated)
                {
                    var origColor = appearance.Color;
                    appearance.Color = System.Drawing.Color.FromArgb(origColor.A / 4, origColor.R, origColor.G, origColor.B);
                }

                scene.DrawLines(polylines, appearance);
            }

            if (data.Master is ITraceline && data.SelectionStyle.IsPrimary)
            {
                ITraceline traceline = (ITraceline)data.Master;
                // draw references
                foreach (INominalFace nomFace in traceline.References)
                {
                    data.Scene.DrawObject(nomFace, data.SelectionStyle);
                }
                // draw trace handles
                foreach (IEvaluation traceEval in data.Master.GetChildren<IEvaluation>())
                {
                    IDrawMethods traceDrawMethods = DrawMethods.Manager.GetExtension(traceEval);
                    if (traceDrawMethods != null)
                    {
                        // A child gets an equivalent occurrence only when this traceline is drawn
                        // through a transform occurrence; otherwise its occurrence is null.
                        // Command-highlight membership is looked up per child.
                        DrawMethodsParams traceParams = new DrawMethodsParams(Occurrence.GetMaster(traceEval), !(data.Occurrence is ITransformOcc) ?
                            null : Occurrence.GetEquivalentOccurrence(data.Occurrence, traceEval), data.Scene, data.SelectionStyle, null, data.Scene.ApplyCommandHighlightList.Contains(traceEval));
                        traceDrawMethods.Draw(traceParams);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same affiliation rule as Draw but not its visibility or clip-box checks. It
        /// tests every segment against the cursor ray, and the hit parameter is the hit point's
        /// projection onto the ray.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            {
                ITraceline traceline = (ITraceline)subject;
                if (!NominalHelper.IsAlive(traceline))
                    return null;

                GraphicsScene scene = ((CursorRay)cursorRay).View;
                double radius = cursorRay.HitRadius;

                List<Point3D[]> polylines = new List<Point3D[]>();

                IConfigurable config = traceline.Parent.ConfigurableRoot;
                bool usesTraceTool = scene.HostWindow.ActiveTool is ITracelinesTool;
                if (!usesTraceTool && !IsAffiliatedWithCurrentConfiguration(traceline, config))
                    return null;

                foreach (LineSegment segment in traceline.Segments(config, usesTraceTool))
                {
                    polylines.Add(new Point3D[] { segment.StartPoint, segment.EndPoint });
                }

                bool isExact; Point3D pnt;
                if (CursorRay.IsSelectPolyline(cursorRay, polylines, out isExact, out pnt))
                {
                    double paramValue = cursorRay.Ray.ProjectPoint(pnt).Param;
                    return new SelectionHit(traceline, pnt, paramValue);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Never rejects early, so children such as handles are always hit-tested.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped { get { return false; } }

        /// <summary>
        /// With no active configuration, every traceline counts as affiliated. With one, the
        /// traceline must list a configuration of exactly that name; an empty AffiliatedWith list
        /// then gives false.
        /// </summary>
        internal static bool IsAffiliatedWithCurrentConfiguration(ITraceline traceline, IConfigurable configurable)
        {
            string activeConfiguration;
            if (!configurable.TryGetActiveConfiguration(out activeConfiguration))
                activeConfiguration = null;
            if (activeConfiguration != null)
            {
                foreach (IAssemblyConfiguration traceConfig in traceline.AffiliatedWith)
                {
                    if (traceConfig.Name == activeConfiguration)
                        return true;
                }
                return false;
            }
            return true;
        }
    }
}
