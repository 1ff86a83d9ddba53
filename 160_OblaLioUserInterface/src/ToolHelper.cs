/*
 * Static helpers for interactive modelling tools. They work out drag-handle colours and draw ghost
 * previews of faces and edges moved by a matrix, and they decide whether previews are shown at
 * all. They also read the primary or secondary selection, falling back to the preselection, and
 * derive planes, frames, revolve axes and snap steps from it. The upselect handlers rewrite a
 * preselection hit list in place. No state is kept between calls apart from two constants; the
 * methods read the active window, user settings and graphics scene context each time they run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public static partial class ToolHelper
    {
        #region Handle Design methods

        /// <summary>
        /// Cap used by the face-collection RenderPreview overload. The counter is tested after each
        /// face is drawn, so with a value of 4 the fifth face is the last one drawn.
        /// </summary>
        private const int maxPreviewFaces = 4;
        /// <summary>
        /// Same cap for the edge-collection RenderPreview overload, which uses the same
        /// draw-then-test counting, so up to five edges are drawn.
        /// </summary>
        private const int maxPreviewEdges = 4;

        /// <summary>
        /// Gets the drag handle color for the given enabled, highlight and dragging state
        /// </summary>
        public static Color GetHandleColor(Color color, bool dragging, bool highlight, bool enabled)
        {
            // Only the hue of the input colour survives; saturation and value are replaced by
            // fixed pairs for each state. Highlight is tested before dragging, so a handle that is
            // both highlighted and dragged uses the highlight pair, and a disabled handle ignores
            // both flags.
            ColorHsv hsvColor;
            if (enabled)
            {
                if (highlight)
                {
                    hsvColor = new ColorHsv(color.GetHue(), 0.85f, 0.9f);
                }
                else if (dragging)
                {
                    hsvColor = new ColorHsv(color.GetHue(), 0.75f, 0.85f);
                }
                else
                {
                    hsvColor = new ColorHsv(color.GetHue(), 0.7f, 0.7f);
                }
            }
            else
            {
                hsvColor = new ColorHsv(color.GetHue(), 0.2f, 0.7f);
            }

            return hsvColor.Color;
        }

        /// <summary>
        /// Overload for handles that are always enabled; it forwards with enabled set to true.
        /// </summary>
        public static Color GetHandleColor(Color color, bool dragging, bool highlight)
        {
            return GetHandleColor(color, dragging, highlight, true);
        }
        #endregion

        #region Preview Design methods

        #region Render 
        /// <summary>
        /// Draws a selection of preview faces
        /// </summary>
        public static void RenderPreview(IGraphics view, ICollection<INominalFace> nomFaces, Matrix transformation)
        {
            // Counts faces drawn so the loop can stop once the cap is passed; faces after that
            // point are never drawn.
            int i = 0;
            foreach (INominalFace nomFace in nomFaces)
            {
                RenderPreview(view, nomFace, transformation);
                if (++i > maxPreviewFaces)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Draws a preview of a nominal face on an interaction context
        /// </summary>
        public static void RenderPreview(IGraphics view, INominalFace nomFace, Matrix transformation)
        {
            // An identity transformation means nothing has moved, so there is no ghost to draw.
            // Deleted faces are skipped through the IDeleteStateProvider cast, which this method
            // needs the face to support.
            if (nomFace == null || ((IDeleteStateProvider)nomFace).IsDeleted || transformation.IsIdentity)
            {
                return;
            }

            INominalBody nomBody = nomFace.Parent;

            List<Point3D[]> faceLineChain;
            List<Point3D[]> transformedFaceLineChain;

            // Produces two index-aligned lists: the tessellated edge chains of the face and the
            // same chains moved by the transformation.
            GetPreviewFacePolyline(nomFace, transformation, out faceLineChain, out transformedFaceLineChain);

            List<Point3D[]> connectingLines = new List<Point3D[]>();

            // For each edge chain, two straight connectors are added: one from its first point to
            // the moved first point, and one from its last point to the moved last point. A face
            // with four edges therefore gives eight connectors.
            for (int i = 0; i < faceLineChain.Count; ++i)
            {
                Point3D[] chain1 = faceLineChain[i];
                Point3D[] transformedChain1 = transformedFaceLineChain[i];
                // Chains shorter than two points are already dropped by GetPreviewFacePolyline, so
                // this guard only protects the first and last indexing below.
                if (chain1.Length < 2 || transformedChain1.Length < 2)
                {
                    continue;
                }
                //first point
                connectingLines.Add(new Point3D[] { chain1[0], transformedChain1[0] });

                //last point
                connectingLines.Add(new Point3D[] { chain1[chain1.Length - 1], transformedChain1[transformedChain1.Length - 1] });
            }
            // The body's appearance colour is used with its alpha forced to 255, so the preview is
            // opaque whatever transparency the body has.
            Color color = Color.FromArgb(255, AppearanceHelper.GetColor(nomBody));
            DrawPreviewLines(view, connectingLines, transformedFaceLineChain, color);
        }

        /// <summary>
        /// Rotation variant of the face preview: instead of straight connectors, each chain end is
        /// joined to its rotated position by an arc around the given axis, so the ghost shows the
        /// path of the rotation.
        /// </summary>
        public static void RenderRotatePreview(IGraphics view, INominalFace nomFace, Matrix transformation, ILine axis)
        {
            if (nomFace == null || ((IDeleteStateProvider)nomFace).IsDeleted || transformation.IsIdentity)
            {
                return;
            }

            INominalBody nomBody = nomFace.Parent;

            List<Point3D[]> faceLineChain;
            List<Point3D[]> transformedFaceLineChain;

            // Relies on GetPreviewFacePolyline having dropped chains with fewer than two points,
            // because the loop below indexes the first and last points without checking length.
            GetPreviewFacePolyline(nomFace, transformation, out faceLineChain, out transformedFaceLineChain);

            List<Point3D[]> connectingLines = new List<Point3D[]>();

            for (int i = 0; i < faceLineChain.Count; ++i)
            {
                Point3D[] chain1 = faceLineChain[i];
                Point3D[] transformedChain1 = transformedFaceLineChain[i];

                // Arcs are built only when both the first and the last point of a chain have
                // moved. A chain with an end lying on the axis, which stays put under the
                // rotation, gets no arcs at all.
                if(chain1[0] != transformedChain1[0] && chain1[chain1.Length - 1] != transformedChain1[transformedChain1.Length - 1])
                {
                    // Each arc is centred on the projection of the original point onto the axis,
                    // runs from the original to the rotated point, and turns about the reversed
                    // axis direction.
                    Arc arc1 = new Arc(axis.ProjectPoint(chain1[0]).Point, chain1[0], transformedChain1[0], -axis.Direction);
                    // The arc is tessellated with the same quality as the edges, so connectors and
                    // face outline have comparable density.
                    connectingLines.Add(arc1.GetPolyline(GraphicsSceneContext.TessellationQuality));

                    Arc arc2 = new Arc(axis.ProjectPoint(chain1[chain1.Length - 1]).Point, chain1[chain1.Length - 1], transformedChain1[transformedChain1.Length - 1], -axis.Direction);
                    connectingLines.Add(arc2.GetPolyline(GraphicsSceneContext.TessellationQuality));
                }
            }
            Color color = Color.FromArgb(255, AppearanceHelper.GetColor(nomBody));
            DrawPreviewLines(view, connectingLines, transformedFaceLineChain, color);
        }

        /// <summary>
        /// Both output lists gain an entry only after the length check passes, which keeps index i
        /// in one list matching index i in the other. The callers depend on that pairing.
        /// </summary>
        private static void GetPreviewFacePolyline(INominalFace nomFace, Matrix transformation,
            out List<Point3D[]> faceLineChain, out List<Point3D[]> transformedFaceLineChain)
        {
            faceLineChain = new List<Point3D[]>();
            transformedFaceLineChain = new List<Point3D[]>();
            foreach (INominalEdge edge in nomFace.Edges)
            {
                // Tessellation follows the current scene quality, so preview density changes with
                // the display setting.
                Point3D[] chain = edge.ModelerEdge.GetPolyline(GraphicsSceneContext.TessellationQuality);

                if (chain.Length < 2)
                {
                    continue;
                }

                faceLineChain.Add(chain);

                // The transformed chain is a separate array filled in place, so the original chain
                // in faceLineChain keeps the untransformed points used for the connector start
                // points.
                Point3D[] transformedChain = new Point3D[chain.Length];
                chain.CopyTo(transformedChain, 0);
                for (int i = 0; i < transformedChain.Length; ++i)
                {
                    transformedChain[i] = transformation * transformedChain[i];
                }

                transformedFaceLineChain.Add(transformedChain);
            }
        }

        /// <summary>
        /// Connectors are drawn thin with a line style argument, and the moved outline is drawn
        /// three times as wide, so the moved geometry stands out from the guide lines.
        /// </summary>
        private static void DrawPreviewLines(IGraphics view, ICollection<Point3D[]> connectingLines, ICollection<Point3D[]> lineChain, Color color)
        {
            view.DrawLines(connectingLines, 1.0f, -858993460, 1.0f, color); //50% look
            view.DrawLines(lineChain, 3.0f, color);
        }

        /// <summary>
        /// Overload for a single chain: it wraps the points as one polyline and forwards to the
        /// list version.
        /// </summary>
        private static void DrawPreviewLines(IGraphics view, ICollection<Point3D[]> connectingLines, ICollection<Point3D> lineChain, Color color)
        {
            DrawPreviewLines(view, connectingLines, new List<Point3D[]> { lineChain.ToArray() }, color);
        }
        #endregion

        #region Preview or not
        /// <summary>
        /// A legacy-behaviour check is evaluated first and forces previews off, overriding the
        /// user's preview mode.
        /// </summary>
        public static bool IsPreview()
        {
            if (LegacyBehavior.IsLegacy(1.09))
            {
                return false;
            }

            var previewMode = UserSettings.Default.PreviewMode;
            switch (previewMode)
            {
                case PreviewMode.Off:
                    return false;
                case PreviewMode.On:
                    return true;
                // Auto mode turns the preview on only for a heavy body: the first selected or
                // preselected object must belong to a nominal body that is not a subdivision body,
                // no special results may be active, and the body's facet count must exceed a
                // threshold.
                case PreviewMode.Auto:
                    {
                        // Without an active window and view there is no selection to inspect, so
                        // Auto falls back to no preview.
                        if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.ActiveView == null)
                        {
                            return false;
                        }

                        ICollection<IEvaluation> selOrPre = GetSelectedOrPreselectedObjects(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.RootContext);
                        if (selOrPre == null || selOrPre.Count == 0)
                        {
                            return false;
                        }
                        // Only the first member decides, so a mixed selection is judged by
                        // whichever object comes first.
                        INominalBody nomBody = selOrPre.GetFirstMember().GetParent<INominalBody>();
                        if (nomBody == null)
                        {
                            return false;
                        }
                        if (nomBody.GetMaster().Form.Body is ISubDivBody)
                        {
                            return false;
                        }
                        if (GraphicsSceneContext.SpecialResultsActive)
                        {
                            return false;
                        }

                        //Adjust the facet count auto threshold to account for current tesselation quality
                        double qualityFactor = (double)GraphicsSceneContext.TessellationQuality / TessellationInfo.DefaultTessellationQuality;
                        // The threshold grows with the square of the quality ratio, because facet
                        // count scales roughly with the square of tessellation density. For
                        // example, quality at twice the default gives a factor of 2, and a user
                        // threshold of 10000 becomes 40000.
                        double threshold = UserSettings.Default.PreviewAutoThreshold * Math.Pow(qualityFactor, 2);

                        return GraphicsSceneContext.GetFacetCount(nomBody) > threshold;
                    }
            }

            // Reached only for a preview mode value that matches none of the cases above.
            return false;
        }
        #endregion

        #region Math checker
        /// <summary>
        /// Deleted or null faces are never reported as planar; the planarity test itself is
        /// delegated to FaceGeometry.
        /// </summary>
        public static bool IsPlane(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }
            return FaceGeometry.IsPlanar(nomFace.ModelerFace);
        }

        /// <summary>
        /// Fillet faces are excluded even when their surface is a cylinder, so tools treat them as
        /// fillets rather than as plain cylinders. The torus and cone tests below apply the same
        /// exclusion; the plane and sphere tests do not.
        /// </summary>
        public static bool IsCylinder(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted || Fillet3DHelper.IsFilletFace(nomFace))
            {
                return false;
            }
            return nomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder;
        }

        public static bool IsTorus(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted || Fillet3DHelper.IsFilletFace(nomFace))
            {
                return false;
            }
            return nomFace.ModelerFace.SurfaceType == SurfaceType.Torus;
        }

        public static bool IsSphere(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }
            return nomFace.ModelerFace.SurfaceType == SurfaceType.Sphere;
        }

        public static bool IsCone(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted || Fillet3DHelper.IsFilletFace(nomFace))
            {
                return false;
            }
            return nomFace.ModelerFace.SurfaceType == SurfaceType.Cone;
        }

        /// <summary>
        /// Returns true at the first point where the curve meets the face and the curve's tangent
        /// is parallel to the face normal there. A curve that never intersects the face gives
        /// false.
        /// </summary>
        public static bool IsFaceNormalToEdge(INominalFace selectedNomFace, ITrimmedCurve trimmedCurve)
        {
            foreach (ISurfaceCurveIntPoint intPoint in selectedNomFace.ModelerFace.IntersectCurve(trimmedCurve))
            {
                // The intersection point is projected back onto the face to get a surface
                // evaluation with a normal. A failed projection (null) simply skips that point.
                ISurfaceEvaluation evaluation = selectedNomFace.ModelerFace.ProjectPointToSurface(intPoint.Point);

                if (evaluation != null && trimmedCurve.ProjectPoint(intPoint.Point).Tangent.IsParallelTo(evaluation.Normal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans nominal faces in selection order and returns the first one recognised as a fillet
        /// face, or null if none is.
        /// </summary>
        public static INominalFace GetFirstFilletFace(ICollection<IEvaluation> items)
        {
            IEnumerable<INominalFace> faces = items.Filter<INominalFace>();

            foreach (INominalFace face in faces)
            {
                if (Fillet3DHelper.IsFilletFace(face))
                {
                    return face;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first item of type T in selection order. If none exists it returns default,
        /// which is null for reference types.
        /// </summary>
        public static T GetFirstObject<T>(ICollection<IEvaluation> items) where T : IEvaluation
        {
            IEnumerable<T> objects = items.Filter<T>();

            foreach (T value in objects)
            {
                return value;
            }

            return default;
        }

        /// <summary>
        /// Same scan as GetFirstFilletFace, but for chamfer faces.
        /// </summary>
        public static INominalFace GetFirstChamferFace(ICollection<IEvaluation> items)
        {
            IEnumerable<INominalFace> faces = items.Filter<INominalFace>();

            foreach (INominalFace face in faces)
            {
                if (Chamfer3DHelper.IsChamferFace(face))
                {
                    return face;
                }
            }

            return null;
        }
        #endregion

        #region Math getter
        /// <summary>
        /// Curves come from the selected sketch curves and nominal edges only; other selected items
        /// contribute nothing.
        /// </summary>
        public static IList<ITrimmedCurve> GetSelectedTrimmedCurves(ICollection<IEvaluation> selection)
        {
            ICollection<ISketchCurve> sketches = GetSelectedSketches(selection);
            ICollection<INominalEdge> edges = GetSelectedEdges(selection);

            return PullHelper.GetCurvesFromSelection(sketches, edges);
        }

        /// <summary>
        /// Gathers curves from sketches and edges, appends the curves of any transient trimmed
        /// curves in the selection, and asks the composite-curve helper to join them into one
        /// trimmed curve.
        /// </summary>
        public static ITrimmedCurve CreateSingleCompositeCurve(ICollection<IEvaluation> selection)
        {
            ICollection<ISketchCurve> sketches = GetSelectedSketches(selection);
            ICollection<INominalEdge> edges = GetSelectedEdges(selection);

            IList<ITrimmedCurve> trimmedCurves = PullHelper.GetCurvesFromSelection(sketches, edges);
            foreach (IEvaluation ev in selection)
            {
                if (ev is TransientTrimmedCurve tempCurve)
                {
                    // Transient curves are added after the sketch and edge curves, so they come
                    // last in the list handed to the join.
                    trimmedCurves.Add(tempCurve.TrimmedCurve);
                }
            }

            return BaseCompositeCurveHelper<CompositeCurve>.CreateSingleTrimmedCurve(trimmedCurves, true);
        }

        /// <summary>
        /// A non-empty selection always wins. Otherwise the preselection is used only when the next
        /// click would go to the primary selection (NextSelectionAlt is false). The secondary
        /// variants below use the opposite test, so one preselected item is never reported as both
        /// primary and secondary.
        /// </summary>
        public static ICollection<IEvaluation> GetSelectedOrPreselectedObjects(IInteractionWindow window, IInteractionContext context)
        {
            ICollection<IEvaluation> selection = context.Selection;
            if (selection.Count > 0)
            {
                return selection;
            }

            if (context.Preselection != null && !window.NextSelectionAlt)
            {
                // A single preselected item is wrapped in a one-element collection so callers can
                // treat both cases alike.
                return CollectionHelper.Create(context.Preselection);
            }

            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Point counterpart of GetSelectedOrPreselectedObjects. It checks that a preselected
        /// object exists but returns the preselection point.
        /// </summary>
        public static ICollection<SelectionPoint> GetSelectedOrPreselectedPoints(IInteractionWindow window, IInteractionContext context)
        {
            ICollection<SelectionPoint> selectionPoints = context.SelectionPoints;
            if (selectionPoints.Count > 0)
            {
                return selectionPoints;
            }

            if (context.Preselection != null && !window.NextSelectionAlt)
            {
                return CollectionHelper.Create(context.PreselectionPoint);
            }

            return EmptyCollection<SelectionPoint>.Default;
        }

        /// <summary>
        /// Uses the preselection only when the next selection goes to the secondary set, mirroring
        /// the primary version.
        /// </summary>
        public static ICollection<IEvaluation> GetSecondarySelectedOrPreselectedObjects(IInteractionWindow window, IInteractionContext context)
        {
            ICollection<IEvaluation> selection = context.SecondarySelection;
            if (selection.Count > 0)
            {
                return selection;
            }

            if (context.Preselection != null && window.NextSelectionAlt)
            {
                return CollectionHelper.Create(context.Preselection);
            }

            return EmptyCollection<IEvaluation>.Default;
        }

        public static ICollection<SelectionPoint> GetSecondarySelectedOrPreselectedPoints(IInteractionWindow window, IInteractionContext context)
        {
            ICollection<SelectionPoint> selectionPoints = context.SecondarySelectionPoints;
            if (selectionPoints.Count > 0)
            {
                return selectionPoints;
            }

            if (context.Preselection != null && window.NextSelectionAlt)
            {
                return CollectionHelper.Create(context.PreselectionPoint);
            }

            return EmptyCollection<SelectionPoint>.Default;
        }

        /// <summary>
        /// Returns the first nominal face among the selected or preselected objects, or whatever
        /// GetFirstNominalFace gives when there is none.
        /// </summary>
        public static INominalFace GetSelectedFace(IInteractionWindow window, IInteractionContext context)
        {
            return GetSelectedOrPreselectedObjects(window, context).GetFirstNominalFace();
        }

        /// <summary>
        /// Plane lookup in priority order: a face in the secondary selection, then the selected or
        /// preselected face, then the context's sketching plane.
        /// </summary>
        public static IPlane GetSelectedPlane(IInteractionWindow window, IInteractionContext context)
        {
            if (context.SecondarySelection.Count > 0)
            {
                INominalFace selectedFace = context.SecondarySelection.GetFirstNominalFace();
                if (selectedFace != null)
                {
                    return selectedFace.ModelerFace.GetSurface<IPlane>();
                }
            }

            INominalFace secondaryFace = GetSelectedFace(window, context);
            if (secondaryFace != null)
            {
                return secondaryFace.ModelerFace.GetSurface<IPlane>();
            }

            return context.SketchingPlane;
        }

        public static ITrimmedCurve TryGetSweepEdge(ICollection<IEvaluation> selection)
        {
            return CommandHelper.GetTrimmedCurve(selection);
        }

        /// <summary>
        /// Builds two segments that meet at location, starting at location minus xOffset plus
        /// zOffset and at location plus xOffset plus zOffset. For location at the origin, xOffset
        /// (1,0,0) and zOffset (0,0,-2), they start at (-1,0,-2) and (1,0,-2) and both end at the
        /// origin.
        /// </summary>
        public static Point3D[][] CreateArrowHead(Point3D location, Vector xOffset, Vector zOffset)
        {
            Point3D[][] arrowHead = new Point3D[2][];

            //first arrow line
            Point3D origin = location;
            Point3D startPoint = origin - xOffset + zOffset;
            arrowHead[0] = new Point3D[] { startPoint, origin };

            //second arrow line
            startPoint = origin + xOffset + zOffset;
            arrowHead[1] = new Point3D[] { startPoint, origin };

            return arrowHead;
        }
        #endregion

        #region Getter
        #region Live Interaction
        /// <summary>
        /// Only Length and Angle values are snapped; any other value type, or a zero step,
        /// returns the value unchanged. For example, 23.4 with a step of 5 gives Math.Round(4.68) *
        /// 5 = 25.
        /// </summary>
        public static double Snap(IInteractionContext context, double value, DimensionValueType valueType)
        {
            double increment;
            if (valueType == DimensionValueType.Length)
            {
                // Length steps are tested with the length tolerance and angle steps with the
                // angular tolerance, because each unit has its own notion of zero.
                increment = GetLinearStepSize(context);

                if (Accuracy.LengthIsZero(increment))
                {
                    return value;
                }
            }
            else
            {
                if (valueType != DimensionValueType.Angle)
                {
                    return value;
                }

                increment = GetAngularStepSize(context);

                if (Accuracy.AngleIsZero(increment))
                {
                    return value;
                }
            }
            return Math.Round(value / increment) * increment;
        }



        /// <summary>
        /// Returns the angle snap step in radians, or 0 when snapping is off. Snap treats 0 as
        /// "leave the value unchanged".
        /// </summary>
        public static double GetAngularStepSize(IInteractionContext context)
        {
            if (LegacyBehavior.IsLegacy(1.086))
            {
                // In legacy behaviour, angular snapping is active only while Shift is held, and
                // then always uses 15 degrees.
                return LegacyIsSnapGridEnabled ? Angle.ToRadians(15) : 0;
            }

            if (!context.SnapManager.IsSnapAngularEnabled)
            {
                return 0.0;
            }

            return Angle.ToRadians(context.SnapManager.SnapSettings.SnapSolidsAngleIncrement);
        }

        /// <summary>
        /// Reads the live keyboard state, so the legacy snap steps depend on whether Shift is down
        /// at the moment of the call.
        /// </summary>
        private static bool LegacyIsSnapGridEnabled => ModifierKeyHelper.IsPressed(Keys.Shift);

        /// <summary>
        /// Returns the linear snap step in model units, or 0 when linear snapping is off.
        /// </summary>
        public static double GetLinearStepSize(IInteractionContext context)
        {
            if (LegacyBehavior.IsLegacy(1.086))
            {
                // In legacy behaviour with Shift held, the step is the active window's minor grid
                // size. This needs the active window to implement IHasSectionSiteReadOnly.
                return LegacyIsSnapGridEnabled ? ((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).MinorGridSizeInUserUnits : 0;
            }

            if (!context.SnapManager.IsSnapLinearEnabled)
            {
                return 0.0;
            }

            if (LegacyBehavior.IsCurrent(1.182))
            {
                // We needed to resolve user unit conflicts for the existing preference
                return context.SnapManager.SnapSettings.GetEffectiveSnapSolidsLinearIncrement(context.Units);
            }

            // Otherwise the stored increment is read as a value in the default units and
            // converted.
            return Length.ConvertFrom(context.SnapManager.SnapSettings.SnapSolidsLinearIncrement, Units.Default);
        }

        /// <summary>
        /// Composes the secondary selection's occurrence transform with the inverse of the primary
        /// face occurrence's transform, carrying geometry from the primary occurrence through
        /// master space into the secondary occurrence. Whichever side is missing contributes the
        /// identity, so with no occurrences the result is the identity.
        /// </summary>
        public static Matrix GetTransformMatrix(IInteractionContext context)
        {
            Matrix tmm = Matrix.Identity;
            if (context.SecondarySelection.Count > 0)
            {
                // The secondary member may be any transformed occurrence, while the primary member
                // must be a nominal face occurrence specifically.
                if (context.SecondarySelection.GetFirstMember() is ITransformOcc occSel)
                {
                    tmm = occSel.TransformFromMaster;
                }
            }

            Matrix tom = Matrix.Identity;
            if (context.Selection.Count > 0)
            {
                if (context.Selection.GetFirstMember() is NominalFaceOcc occOrig)
                {
                    tom = occOrig.TransformFromMaster;
                }
            }

            return tmm * tom.Inverse;
        }

        /// <summary>
        /// Dead objects are removed first, so deleted items do not count toward the object-count
        /// checks.
        /// </summary>
        public static ITrimmedCurve GetRevolveAxis(IInteractionContext context, ICollection<IEvaluation> objects)
        {
            objects = NominalHelper.GetAliveObjects(objects);
            if (context == null || objects.Count == 0)
            {
                return null;
            }

            // On a sketching plane, a single edge that yields an axis and has a cross-section
            // point becomes an axis through that point along the plane's normal. If the plane path
            // does not produce an axis, the general line search below is tried.
            IPlane plane = context.SketchingPlane;
            if (plane != null)
            {
                // All objects must be the same and it must be a single

                if (objects.Count != 1)
                {
                    return null;
                }

                if (objects.GetFirstMember() is INominalEdge sketchEdge && LineFactory.GetAxisFromObject((IEvaluation)sketchEdge) != null && TryGetCrossSectionPoint(context, sketchEdge, out var point))
                {
                    return TrimmedCurve.Create(new Line(point, plane.DirZ));
                }
            }

            // The segments that contributed to the common line are returned through
            // selectedSegments. Every object must have contributed one, otherwise the axis is
            // rejected.
            ILine line = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects(objects, out var selectedSegments, true);

            if (line == null || selectedSegments.Count != objects.Count)
            {
                return null;
            }

            foreach (ISegment segment in selectedSegments.Filter<ISegment>())
            {
                ICurve curve = segment.GetGeometry<ICurve>();
                // Non-line curves that still carry an axis are rejected here, and so are segments
                // without curve geometry.
                if (curve == null || !(curve is ILine) && curve is IHasAxis)
                {
                    return null;
                }
            }

            // Do we have a bounding box at all?
            Box encompassedBox = Box.Empty;
            foreach (IBounded segment in selectedSegments.Filter<IBounded>())
            {
                // The bounding boxes of all contributing segments are merged so the axis can be
                // clipped to the extent of the selection.
                encompassedBox += segment.GetBoundingBox(Matrix.Identity);
            }

            // With no box, or a box the line misses, the line is returned untrimmed. Otherwise it
            // is trimmed to the parameter interval where it crosses the box.
            if (encompassedBox.IsEmpty || !encompassedBox.Intersect(line, out double tmin, out double tmax))
            {
                return TrimmedCurve.Create(line);
            }

            return TrimmedCurve.Create(line, Interval.CreatePositive(tmin, tmax));
        }

        public static ICollection<INominalEdge> GetSelectedEdges(ICollection<IEvaluation> selection)
        {
            return CollectionHelper.Filter<IEvaluation, INominalEdge>(selection);
        }

        public static ICollection<IEdgePoint> GetSelectedEdgePoints(ICollection<IEvaluation> items)
        {
            return CollectionHelper.Filter<IEvaluation, IEdgePoint>(items);
        }

        public static ICollection<IFacePoint> GetSelectedFacePoints(ICollection<IEvaluation> items)
        {
            return CollectionHelper.Filter<IEvaluation, IFacePoint>(items);
        }

        public static ICollection<ISketchCurve> GetSelectedSketches(ICollection<IEvaluation> selection)
        {
            return CollectionHelper.Filter<IEvaluation, ISketchCurve>(selection);
        }

        /// <summary>
        /// A set is used so several items from the same part yield that part once; items without a
        /// part parent are skipped.
        /// </summary>
        public static ICollection<IPart> GetSelectedParts(ICollection<IEvaluation> selection)
        {
            Set<IPart> parts = new Set<IPart>();

            foreach (IEvaluation ev in selection)
            {
                IPart parent = ev.GetParent<IPart>();
                if (parent != null)
                {
                    parts.Add(parent);
                }
            }
            return parts;
        }

        public static ICollection<INominalFace> GetSelectedFaces(ICollection<IEvaluation> selection)
        {
            return CollectionHelper.Filter<IEvaluation, INominalFace>(selection);
        }

        /// <summary>
        /// Returns all non-deleted faces. The body output is the parent of the first such face,
        /// even if later faces belong to other bodies, and stays null when no live face is found.
        /// </summary>
        public static ICollection<INominalFace> GetSelectedFaces(ICollection<IEvaluation> selection, out INominalBody body)
        {
            body = null;
            ICollection<INominalFace> result = new List<INominalFace>();
            foreach (IEvaluation ev in selection)
            {
                INominalFace nomFace = ev as INominalFace;
                if ((nomFace != null) && (!nomFace.IsDeleted))
                {
                    INominalBody tempBody = nomFace.Parent;
                    if (body == null)
                    {
                        body = tempBody;
                    }
                    result.Add(nomFace);
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps only the selected faces that the fillet helper recognises.
        /// </summary>
        public static ICollection<INominalFace> GetFilletFaces(ICollection<IEvaluation> selection)
        {
            return GetSelectedFaces(selection).Filter(Fillet3DHelper.IsFilletFace);
        }

        /// <summary>
        /// Keeps only the selected faces that the chamfer helper recognises.
        /// </summary>
        public static ICollection<INominalFace> GetChamferFaces(ICollection<IEvaluation> selection)
        {
            return GetSelectedFaces(selection).Filter(Chamfer3DHelper.IsChamferFace);
        }

        /// <summary>
        /// Compares each edge only with the edges after it, by removing it from a working copy
        /// before the inner loop. That gives n(n-1)/2 comparisons. An edge listed twice is compared
        /// with its own second copy and so counts as sharing a parent.
        /// </summary>
        public static bool AreSomeEdgesSameParent(ICollection<INominalEdge> edges)
        {
            List<INominalEdge> list = new List<INominalEdge>(edges);

            foreach (INominalEdge nomEdge in edges)
            {
                list.Remove(nomEdge);
                INominalBody parent = nomEdge.Parent;
                foreach (INominalEdge edge in list)
                {
                    if (parent == edge.Parent)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the common parent of type T only when every item has one and they are all the
        /// same object. An empty sequence, a null sequence, any item without such a parent, or two
        /// different parents all give null.
        /// </summary>
        public static T GetSameParent<T>(IEnumerable<IEvaluation> evaluations) where T : class, IEvaluation
        {
            if (evaluations == null)
            {
                return null;
            }

            T sameParent = null;

            foreach (IEvaluation ev in evaluations)
            {
                T parent = ev.GetParent<T>();

                if (parent == null)
                {
                    sameParent = null;
                    break;
                }

                if (sameParent == null)
                {
                    sameParent = parent;
                }
                else if (sameParent != parent)
                {
                    sameParent = null;
                    break;
                }
            }

            return sameParent;
        }

        /// <summary>
        /// Pairwise test, in the same remove-then-compare pattern as AreSomeEdgesSameParent:
        /// returns true as soon as one face's surface coincides in form with a later face.
        /// </summary>
        public static bool AreSomeFacesCoincident(ICollection<INominalFace> nomFaces)
        {
            List<INominalFace> list = new List<INominalFace>(nomFaces);

            foreach (INominalFace nomFace in nomFaces)
            {
                list.Remove(nomFace);

                // A face whose master is a subdivision face is not used as the reference surface.
                // Faces earlier in the order still compare against it before it is removed.
                if (nomFace.GetMaster().ModelerFace is ISubDivFace)
                {
                    continue;
                }

                ISurface nomFaceSurface = nomFace.ModelerFace.Surface;
                foreach (INominalFace face in list)
                {
                    if (GeometryComparisonHelper.CoincidentForms(nomFaceSurface, face.ModelerFace))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Tests to see if the <see cref="ICollection{T}"/> of <see cref="IEvaluation"/> evals is planar
        /// </summary>
        /// <param name="evals">The evaluations to test for planarity</param>
        /// <param name="testPlane">The <see cref="IPlane"/> to compare to</param>
        /// <returns><c>True</c> if the <see cref="ICollection{T}"/> of <see cref="IEvaluation"/> evals is planar</returns>
        public static bool IsPlanarSet(ICollection<IEvaluation> evals, IPlane testPlane)
        {
            // Succeeds only when the set lies in a plane and that plane has the same form as
            // testPlane.
            IPlane setPlane;
            if (!IsPlanarSet(evals, out setPlane))
            {
                return false;
            }

            return Plane.EqualForms(setPlane, testPlane);
        }

        /// <summary>
        /// Tests to see if the <see cref="ICollection{T}"/> of <see cref="IEvaluation"/> evals is planar
        /// Unlike <see cref="TrimmedCurve.IsPlanarSet(IEnumerable{ITrimmedCurve}, out IPlane)"/> the normal direction is NOT aligned with
        /// the sketch plane.
        /// </summary>
        /// <param name="evals">The evaluations to test for planarity</param>
        /// <param name="plane">Out value indicating the plane the <see cref="IEvaluation"/>s are in</param>
        /// <returns><c>True</c> if the <see cref="ICollection{T}"/> of <see cref="IEvaluation"/> evals is planar</returns>
        public static bool IsPlanarSet(ICollection<IEvaluation> evals, out IPlane plane)
        {
            // PlaneXY is only a placeholder for the out value; it is left there on every failing
            // path.
            plane = Plane.PlaneXY;

            int countEvals = 0;
            if (evals == null || evals.Count <= 0)
            {
                return false;
            }

            List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
            List<INominalFace> nomFaces = new List<INominalFace>();

            // Only nominal edges and faces are counted. If anything else is in the collection, the
            // count check below fails and the set is not planar.
            foreach (INominalEdge nomEdge in evals.Filter<INominalEdge>())
            {
                trimmedCurves.Add(nomEdge.TrimmedCurve);
                ++countEvals;
            }

            foreach (INominalFace nomFace in evals.Filter<INominalFace>())
            {
                nomFaces.Add(nomFace);
                ++countEvals;
            }

            if (countEvals != evals.Count)
            {
                return false;
            }

            IPlane planeEdge = null;
            // Edges and faces are tested separately, each with its own planarity helper; a failure
            // in either group ends the test.
            if (trimmedCurves.Count > 0 && !TrimmedCurve.IsPlanarSet(trimmedCurves, out planeEdge))
            {
                return false;
            }

            IPlane planeFace = null;

            if (nomFaces.Count > 0 && !NominalFaceHelper.IsPlanarSet(nomFaces, out planeFace))
            {
                return false;
            }

            // Four outcomes: both groups present and on equal planes gives the face plane; only
            // faces gives the face plane; only edges gives the edge plane; both present on
            // different planes gives false.
            if (planeEdge != null && planeFace != null && Plane.EqualForms(planeEdge, planeFace))
            {
                plane = planeFace;
                return true;
            }
            else if (planeEdge == null)
            {
                if (planeFace == null)
                {
                    return false;
                }
                plane = planeFace;
                return true;
            }
            else if (planeFace == null)
            {
                plane = planeEdge;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculates a frame from <see cref="ICollection{T}"/> of <see cref="ILine"/> or a <see cref="ICollection{T}"/> of <see cref="IPlane"/>
        /// </summary>
        /// <param name="selection">The selection</param>
        /// <returns>An instance of a <see cref="IFrame"/> implementing inheritor.</returns>
        public static IFrame GetFrameFromSelection(ICollection<IEvaluation> selection)
        {
            // Each item contributes a line when one can be derived from it; only otherwise is a
            // plane tried. An item therefore never counts as both.
            List<ILine> lines = new List<ILine>();
            List<IPlane> planes = new List<IPlane>();

            foreach (IEvaluation eval in selection)
            {
                ILine line = LineFactory.GetLineFromObject(eval);
                if (line != null)
                {
                    lines.Add(line);
                }
                else
                {
                    IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
                    if (plane != null)
                    {
                        planes.Add(plane);
                    }
                }
            }

            // Exactly two lines take priority over any planes. Then exactly two planes, then
            // exactly three. Any other mix, such as one line with two planes still used as planes,
            // only when the line count is not two, follows the plane counts, and all remaining
            // counts give null.
            if (lines.Count == 2)
            {
                return CalculateFrameFromIntersectingLines(lines[0], lines[1]);
            }
            else if (planes.Count == 2)
            {
                return CalculateFrameFromIntersectingPlanes(planes[0], planes[1]);
            }
            else if (planes.Count == 3)
            {
                return CalculateFrameFromIntersectingPlanes(planes[0], planes[1], planes[2]);
            }

            return null;
        }

        /// <summary>
        /// The frame sits at the centre of the oriented box around the root selection and takes the
        /// box's X and Y directions; an empty box gives null.
        /// </summary>
        public static IFrame GetFrameFromOrientedBox(IInteractionWindow window)
        {
            OrientedBox box = OrientedBox.GetSelectionBox(window.RootContext, window.RootContext.Selection, null, false);

            if (!box.IsEmpty)
            {
                return new Frame(box.Center, box.Frame.DirX, box.Frame.DirY);
            }

            return null;
        }

        //target plane 1, should have dirY
        private static IFrame CalculateFrameFromIntersectingPlanes(IPlane plane1, IPlane plane2)
        {
            // Parallel planes have no intersection line and give no frame.
            ILine intersectionLine = plane1.Intersect(plane2);

            if (intersectionLine == null)
            {
                return null;
            }

            // The origin is the point on the intersection line closest to plane1's origin.
            Point3D origin = intersectionLine.ProjectPoint(plane1.Origin).Point;
            // lineDir lies in plane1 at right angles to the intersection line. The next cross
            // product comes out opposite plane1's normal, and the one after that opposite the line
            // direction. The frame's X and Y therefore both lie in plane1, and its Z follows
            // plane1's normal.
            Direction lineDir = Vector.Cross(plane1.Direction, intersectionLine.Direction).Direction;
            Direction vecY = Vector.Cross(lineDir, intersectionLine.Direction).Direction;
            Direction dirZ = Vector.Cross(lineDir, vecY).Direction;

            return new Frame(origin, lineDir, dirZ);
        }

        private static IFrame CalculateFrameFromIntersectingPlanes(IPlane plane1, IPlane plane2, IPlane plane3)
        {
            // The first two planes fix a line; the third plane must cut that line in exactly one
            // point, which becomes the origin. A third plane parallel to the line gives no frame.
            ILine intersectionLine = plane1.Intersect(plane2);
            if (intersectionLine == null)
            {
                return null;
            }
            ICollection<ISurfaceCurveIntPoint> intersectionPoints = plane3.IntersectLineOrCircle(intersectionLine);
            if (intersectionPoints.Count != 1)
            {
                return null;
            }

            Point3D origin = intersectionPoints.GetFirstMember().Point;
            // The axes are built as in the two-plane version, so the third plane only moves the
            // origin along the line.
            Direction lineDir = Vector.Cross(plane1.Direction, intersectionLine.Direction).Direction;
            Direction vecY = Vector.Cross(lineDir, intersectionLine.Direction).Direction;
            Direction dirZ = Vector.Cross(lineDir, vecY).Direction;

            return new Frame(origin, lineDir, dirZ);
        }

        // Find normal from 2 intersecting lines
        // Choose X-axis to be line1 direction, Y-axis direction so line2 can line with x-axis
        private static IFrame CalculateFrameFromIntersectingLines(ILine line1, ILine line2)
        {
            ILine dirLine = line1;
            ILine vecLine = line2;

            // No intersection, can not find
            if (CurvesHelper.TryIntersectLines(dirLine, vecLine, out Point3D point) != LineIntersection.OK)
            {
                return null;
            }

            // dirStart is normal to both lines. Crossing line1's direction with it gives a vector
            // in the plane of the two lines, perpendicular to line1 and pointing away from line2's
            // side. The frame's X runs along line1, with its origin at the intersection point.
            Vector dirStart = Vector.Cross(dirLine.Direction, vecLine.Direction);
            Vector vecStart = Vector.Cross(dirLine.Direction, dirStart);

            return new Frame(point, dirLine.Direction, vecStart.Direction);
        }

        public static bool CanSelectSectionSketchObject(IEvaluation obj, SectionMode sectionMode)
        {
            if (obj == null)
            {
                return false;
            }

            // The object itself or its nearest sketch-curve ancestor is used. Failing that, when
            // curve groups are enabled, the first curve of its group stands in for the group.
            var curve = obj.GetParentOrSelf<ISketchCurve>();

            if (curve == null)
            {
                if (!IncubatorOptions.CurveGroups)
                {
                    return false;
                }
                var group = obj.GetParentOrSelf<ISketchCurveGroup>();
                if (group == null)
                {
                    return false;
                }
                curve = group.SketchCurves.FirstOrDefault();
                if (curve == null)
                {
                    return false;
                }
            }

            switch (sectionMode)
            {
                case SectionMode.Canvas:
                    return !curve.IsGeneratedCurve;

                case SectionMode.Source:
                    // In source mode, generated curves are always selectable; other curves are
                    // selectable unless legacy behaviour applies.
                    return !LegacyBehavior.IsLegacy(1.177) || curve.IsGeneratedCurve;

                case SectionMode.SectionPlane:
                    // Section-plane mode looks up the sketch curve from the object again, so a
                    // group that was resolved through its first curve above does not qualify here.
                    // The curve must sit in a sketch-curve container and must not be a
                    // construction line.
                    return obj.GetParentOrSelf<ISketchCurve>()?.Parent is IDCMSketchCurveContainer && !IsConstructionLine(obj);
            }

            return false;
        }

        /// <summary>
        /// True only for construction sketch curves whose geometry is a line.
        /// </summary>
        public static bool IsConstructionLine(IEvaluation obj)
        {
            var curve = obj.GetParentOrSelf<ISketchCurve>();
            // construction lines or axis lines
            return curve != null && curve.IsConstruction && curve.GetGeometry<ILine>() != null;
        }

        public static bool TryGetCrossSectionPoint(IInteractionContext context, INominalEdge nomEdge, out Point3D crossSectionPoint)
        {
            return TryGetCrossSectionPoint(context, nomEdge, null, out crossSectionPoint);
        }

        public static bool TryGetCrossSectionPoint(
            IInteractionContext context,
            INominalEdge segment,
            Point3D? hintPoint,
            out Point3D point)
        {
            // Only the cross-section results that are point curves count. Their start point is the
            // point returned.
            var points = SelectionHelper.GetCrossSectionCurves(context, segment).Filter(t => t.IsGeometry<IPointCurve>());
            if (points.Count == 0)
            {
                return TryGetHelper.Failed(out point);
            }

            // A single point, or no hint, gives the first point.
            if (points.Count == 1 || !hintPoint.HasValue)
            {
                point = points.GetFirstMember().StartPoint;
                return true;
            }

            point = Point3D.Origin;
            // With a hint, the point nearest the hint wins. Squared distances are compared to
            // avoid a square root, and ties keep the earlier point because the test is strict.
            double d = double.MaxValue;
            foreach (var h in points)
            {
                double dd = (h.StartPoint - hintPoint.Value).MagnitudeSquared;
                if (dd < d)
                {
                    d = dd;
                    point = h.StartPoint;
                }
            }
            return true;
        }

        public static bool TryGetCrossSectionCurve(IInteractionContext context, INominalFace nomFace, out ITrimmedCurve trimmedCurve)
        {
            return TryGetCrossSectionCurve(context, nomFace, null, out trimmedCurve, out _);
        }

        public static bool TryGetCrossSectionCurve(IInteractionContext context, INominalFace nomFace, Point3D? hintPoint, out ITrimmedCurve trimmedCurve)
        {
            return TryGetCrossSectionCurve(context, nomFace, hintPoint, out trimmedCurve, out _);
        }

        public static bool TryGetCrossSectionCurve(
            IInteractionContext context,
            INominalFace nomFace,
            Point3D? hintPoint,
            out ITrimmedCurve trimmedCurve,
            out IPlane sectionPlane)
        {
            // sectionPlane is set to the sketching plane at the start and is only kept when a
            // curve is found.
            var curves = SelectionHelper.GetCrossSectionCurves(context, nomFace);
            sectionPlane = context.SketchingPlane;

            if (curves.Count == 0)
            {
                return TryGetHelper.Failed(out trimmedCurve, out sectionPlane);
            }

            trimmedCurve = curves.GetFirstMember();

            // Without a hint the first cross-section curve is used.
            if (curves.Count == 1 || !hintPoint.HasValue)
            {
                return true;
            }

            double d = double.MaxValue;
            foreach (var h in curves)
            {
                // Curves are ranked by the squared distance from the hint to its projection onto
                // each curve, so the curve passing closest to the hint is chosen.
                double dd = (h.ProjectPoint(hintPoint.Value).Point - hintPoint.Value).MagnitudeSquared;
                if (dd < d)
                {
                    d = dd;
                    trimmedCurve = h;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies only to drawing windows; for any other window type the call does nothing.
        /// </summary>
        public static void SetDrawingSectionOntoCrossSection(IInteractionWindow window)
        {
            // Set section plane onto x-sec base view if there is one.
            var dw = window as OblaLio.Drawing.DrawingWindow;
            if (dw != null)
            {
                dw.TrySetSectionPlaneOntoXsecViewSelection(window.RootContext.SingleSelection);
            }
        }

        public static void RenderPreview(IGraphics view, ICollection<INominalEdge> nomEdges, Matrix transformation)
        {
            // The counter is tested after each draw, as in the face-collection overload.
            int i = 0;
            foreach (INominalEdge nomEdge in nomEdges)
            {
                RenderPreview(view, nomEdge, transformation);
                if (++i > maxPreviewEdges)
                {
                    return;
                }
            }
        }

        public static void RenderPreview(IGraphics view, INominalEdge nomEdge, Matrix transformation)
        {
            // Null, deleted or unmoved edges produce no preview.
            if (nomEdge == null || nomEdge.IsDeleted || transformation.IsIdentity)
            {
                return;
            }

            INominalBody nomBody = nomEdge.Parent;

            Point3D[] edgeLineChain = nomEdge.ModelerEdge.GetPolyline(GraphicsSceneContext.TessellationQuality);

            if (edgeLineChain.Length < 2)
            {
                return;
            }

            // The moved chain is a separate array, so edgeLineChain keeps the original points for
            // the connector starts.
            Point3D[] transformedEdgeChain = new Point3D[edgeLineChain.Length];
            edgeLineChain.CopyTo(transformedEdgeChain, 0);
            for (int i = 0; i < transformedEdgeChain.Length; ++i)
            {
                transformedEdgeChain[i] = transformation * transformedEdgeChain[i];
            }
            // Two straight connectors join the edge's start and end points to their moved
            // positions.
            List<Point3D[]> connectingLines = new List<Point3D[]>();
            //first point
            connectingLines.Add(new Point3D[] { edgeLineChain[0], transformedEdgeChain[0] });

            //last point
            connectingLines.Add(new Point3D[] { edgeLineChain[edgeLineChain.Length - 1], transformedEdgeChain[transformedEdgeChain.Length - 1] });

            Color color = Color.FromArgb(255, AppearanceHelper.GetColor(nomBody));
            // The moved chain is wrapped as a single-item collection so the single-chain
            // DrawPreviewLines overload draws it as one polyline.
            DrawPreviewLines(view, connectingLines, CollectionHelper.Create(transformedEdgeChain), color);
        }

        /// <summary>
        /// Bodies are gathered from a component's source occurrence or from the body itself. The
        /// first face, in body and face order, whose modeler face contains the point is returned;
        /// otherwise null.
        /// </summary>
        public static INominalFace TryFindFaceFromComponentOrSolid(IEvaluation eval, Point3D point)
        {
            List<INominalBody> nomBodies = new List<INominalBody>();

            if (eval is IComponent comp)
            {
                nomBodies.AddRange(comp.SourceOccurrence.Bodies);
            }

            if (eval is INominalBody body)
            {
                nomBodies.Add(body);
            }

            foreach (INominalBody node in nomBodies)
            {
                foreach (INominalFace nomFace in node.Faces)
                {
                    if (nomFace.ModelerFace.ContainsPoint(point))
                    {
                        return nomFace;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a revolve axis through a secondary-selected edge point. The primary selection
        /// must hold one linear edge, optionally with one more edge point on it, and all faces
        /// adjoining that edge must be planar.
        /// </summary>
        public static ITrimmedCurve TryGetRevolveAxisEdgePoint(ICollection<IEvaluation> selectionOrPreselection, ICollection<IEvaluation> secondarySelectionOrPreselection)
        {
            if (selectionOrPreselection.Count != 1 && selectionOrPreselection.Count != 2)
            {
                return null;
            }

            if (secondarySelectionOrPreselection.Count != 1)
            {
                return null;
            }

            // 1. Edge (second selected!)
            IEdgePoint edgePoint = secondarySelectionOrPreselection.GetSingleMember() as IEdgePoint;
            if (edgePoint == null)
            {
                return null;
            }
            // The point is mapped to its master so it can be compared with the master edge's
            // geometry below.
            edgePoint = edgePoint.GetMaster<IEdgePoint>();

            // 2. Axis (if two items exists!)
            INominalEdge edge = null;
            IEdgePoint axisEdgePoint = null;
            // Items that are neither edges nor edge points are ignored. Two edges, or two edge
            // points, make the choice ambiguous and end the search.
            foreach (IEvaluation evaluation in selectionOrPreselection)
            {
                if (evaluation is INominalEdge)
                {
                    if (edge == null)
                    {
                        edge = (INominalEdge)evaluation;
                    }
                    else
                    {
                        return null; //two edges, no idea which one to use
                    }
                }
                else if (evaluation is IEdgePoint)
                {
                    if (axisEdgePoint == null)
                    {
                        axisEdgePoint = (IEdgePoint)evaluation;
                    }
                    else
                    {
                        return null; //two edge points, no idea which one to use
                    }
                }
            }

            if (edge == null)
            {
                return null;
            }

            // The part is read before the edge is replaced by its master, because the final axis
            // is moved from master space back into this part's occurrence.
            IPart comp = edge.GetParent<IPart>();
            edge = edge.GetMaster<INominalEdge>();

            ILine line = edge.GetGeometry<ILine>();
            if (line == null)
            {
                return null;
            }

            // Both the secondary point and the optional primary edge point must lie on the edge.
            if (!edge.ModelerEdge.ContainsPoint(edgePoint.Point))
            {
                return null;
            }

            if (axisEdgePoint != null && !edge.ModelerEdge.ContainsPoint(axisEdgePoint.Point))
            {
                return null;
            }

            // Any non-planar adjoining face rejects the edge.
            foreach (INominalFace nomFace in edge.Faces)
            {
                if (nomFace.ModelerFace.SurfaceType != SurfaceType.Plane)
                {
                    return null;
                }
            }

            INominalFace planeFace = edge.Faces.GetFirstMember();
            INominalFace planeFace2 = edge.Faces.GetLastMember();

            // With one adjoining face, or two faces with parallel normals, the axis runs along
            // that normal. Otherwise the normals are summed and crossed with the edge direction,
            // giving a direction perpendicular to both the edge and the averaged normal.
            Direction dir = FaceGeometry.Normal(planeFace.ModelerFace);
            Direction dir2 = FaceGeometry.Normal(planeFace2.ModelerFace);
            if (!dir.IsParallelTo(dir2))
            {
                dir = (dir + dir2).Direction;
                dir = Direction.Cross(dir, line.Direction);
            }
            ILine axis = new Line(edgePoint.Point, dir);

            ICollection<IEdge> iEdges = null;
            IVertex iStart = edge.ModelerEdge.Start;
            IVertex iEnd = edge.ModelerEdge.End;
            // Exact position equality is used to detect that the point sits on one of the edge's
            // vertices; only then are the edges at that vertex considered.
            if (iStart.Position == edgePoint.Point)
            {
                iEdges = iStart.Edges;
            }
            else if (iEnd.Position == edgePoint.Point)
            {
                iEdges = iEnd.Edges;
            }

            // The half-length is the longest of this edge and the edges at the matching vertex.
            // For example, an edge of length 10 with a neighbour of length 25 gives the interval
            // from -25 to 25.
            double maxLen = edge.ModelerEdge.Length;
            if (iEdges != null)
            {
                foreach (IEdge tempEdge in iEdges)
                {
                    double len = tempEdge.Length;
                    if (maxLen < len)
                    {
                        maxLen = len;
                    }
                }
            }

            return TrimmedCurve.Create(TrimmedCurve.Create(axis, new Interval(-maxLen, maxLen)), TransformOcc.GetTransformFromMaster(comp));
        }

        public static void UpselectMeshEdgesToBoundaryLoops(PreselectionHitListEventArgs e)
        {
            // An empty hit list is left as it is.
            if (e.Hitlist.Count == 0)
            {
                return;
            }

            SelectionHitList meshForBoundaryFunctionHitList = new SelectionHitList();

            // Only mesh-point hits feed the boundary-loop search. If no loop is found, the hit
            // list ends up empty, because it is cleared below in any case.
            if (MeshBodyHelper.GetBoundaryLoopFromSelection(e.Hitlist.Select(h => h.TargetEvaluation).Where(t => t is IMeshPoint).Cast<IMeshPoint>().ToList(), out ICollection<IMeshPoint> boundaryPoints))
            {
                // Boundary points become hits with a zero approximate point and zero distance
                // along, so any position data from the original hits is lost.
                meshForBoundaryFunctionHitList.AddRange(boundaryPoints.Select(mp => new SelectionHit(mp, new Point3D(), 0)).ToList());
            }

            e.Hitlist.Clear();
            e.Hitlist.AddRange(meshForBoundaryFunctionHitList);
        }

        public static void UpselectFacesToBodies(PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
            {
                return;
            }

            SelectionHitList facesToParentBodiesList = new SelectionHitList();

            // Face and mesh-point hits are replaced by their parent, keeping position and
            // distance. Other hits pass through unchanged, and the order of the list is preserved.
            foreach (SelectionHit hit in e.Hitlist)
            {
                IEvaluation eval = hit.TargetEvaluation;
                if (eval is INominalFace || eval is IMeshPoint)
                {
                    facesToParentBodiesList.Add(new SelectionHit(eval.Parent, hit.ApproximatePoint, hit.DistanceAlong));
                }
                else
                {
                    facesToParentBodiesList.Add(hit);
                }
            }

            e.Hitlist.Clear();
            e.Hitlist.AddRange(facesToParentBodiesList);
        }

        public static void UpselectSingleFaceBodiesToBodies(PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
            {
                return;
            }

            // Replaces entries in place, and only for faces whose body has exactly one face; every
            // other hit keeps its target.
            for (int i = 0; i < e.Hitlist.Count; i++)
            {
                var hit = e.Hitlist[i];
                if (hit.TargetEvaluation is INominalFace nomFace)
                {
                    if (nomFace.Parent.Faces.Count == 1)
                    {
                        e.Hitlist[i] = new SelectionHit(nomFace.Parent, hit.ApproximatePoint, hit.DistanceAlong);
                    }
                }
            }
        }

        public static void UpselectToComponents(PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
            {
                return;
            }

            SelectionHitList upselectList = new SelectionHitList();

            // Each hit is replaced by its nearest component when one exists; otherwise it is kept
            // unchanged.
            foreach (SelectionHit hit in e.Hitlist)
            {
                IEvaluation upselectedComponent = GetUpselectedComponent(hit.TargetEvaluation);
                if (upselectedComponent != null)
                {
                    upselectList.Add(new SelectionHit(upselectedComponent, hit.ApproximatePoint, hit.DistanceAlong));
                }
                else
                {
                    upselectList.Add(hit);
                }
            }

            e.Hitlist.Clear();
            e.Hitlist.AddRange(upselectList);
        }

        public static void UpselectComponentsToRoot(PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
            {
                return;
            }

            SelectionHitList upselectList = new SelectionHitList();

            // We are currently way too loose here with preselection, which means we never actually get to the root
            foreach (SelectionHit hit in e.Hitlist)
            {
                // Hits whose target is no longer alive are dropped. A live hit can expand into
                // several hits, one for each object yielded by GetUpselectedComponents.
                if (hit.TargetEvaluation.IsAlive())
                {
                    foreach (IEvaluation upselectedComponent in GetUpselectedComponents(hit.TargetEvaluation))
                    {
                        upselectList.Add(new SelectionHit(upselectedComponent, hit.ApproximatePoint, hit.DistanceAlong));
                    }
                }
            }

            e.Hitlist.Clear();
            e.Hitlist.AddRange(upselectList);
        }

        /// <summary>
        /// The nearest component above the object: the component whose occurrence holds it; null
        /// when no part occurrence above it comes from a component.
        /// </summary>
        private static IEvaluation GetUpselectedComponent(IEvaluation eval)
        {
            IEvaluation parent = eval.Parent;
            while (parent != null)
            {
                if (parent is IPart && parent is IOccurrence occ && occ.ImmediateInstance is IComponent component)
                {
                    return component;
                }
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// Walks up from the object's parent to the first part. If that part is not an occurrence,
        /// it is yielded and the walk ends. If it is an occurrence of a part component, that
        /// component is yielded and the walk continues from the component's parent. Any other
        /// occurrence is yielded and ends the walk.
        /// </summary>
        private static IEnumerable<IEvaluation> GetUpselectedComponents(IEvaluation eval)
        {
            IEvaluation parent = eval.Parent;
            while (parent != null)
            {
                if (parent is IPart part)
                {
                    if (!(parent is IOccurrence occ))
                    {
                        // we have ended up on the part, as opposed to on an occurrence of it...
                        yield return parent;
                        break;
                    }

                    var component = occ.ImmediateInstance as IComponent;

                    if (component is IPartComponent)
                    {
                        yield return component;
                        // Continuing here skips the parent step at the end of the loop, so the
                        // component's parent itself is the next object examined.
                        parent = component.Parent;
                        continue;
                    }

                    yield return parent;
                    break;
                }
                parent = parent.Parent;
            }
        }

        public static bool AreTwoPlanarSolidFacesAlmostInSameDirection(ICollection<INominalFace> faces)
        {
            // Exactly two faces are required; GetFirstMember and GetLastMember then pick the two
            // distinct entries.
            if (faces == null || faces.Count != 2)
            {
                return false;
            }

            INominalFace firstNomFace = faces.GetFirstMember();
            INominalFace secondNomFace = faces.GetLastMember();

            if (firstNomFace.IsDeleted || secondNomFace.IsDeleted)
            {
                return false;
            }

            // Closedness and planarity are checked on the master faces, while the normal lines
            // come from the faces as given, so the direction test compares the faces as they
            // appear in their occurrences.
            IFace firstFace = ((INominalFace)firstNomFace.GetMaster()).ModelerFace;
            IFace secondFace = ((INominalFace)secondNomFace.GetMaster()).ModelerFace;

            // Both bodies must be closed, so faces of open sheets never qualify.
            if (!((IBodyWithFacesInternal)firstFace.Body).IsClosedBody || !((IBodyWithFacesInternal)secondFace.Body).IsClosedBody)
            {
                return false;
            }

            ILine firstLine = FaceGeometry.NormalLine(firstNomFace.ModelerFace);
            ILine secondLine = FaceGeometry.NormalLine(secondNomFace.ModelerFace);

            if (firstFace.GetSurface<IPlane>() == null || secondFace.GetSurface<IPlane>() == null)
            {
                return false;
            }

            Direction firstDir = firstLine.Direction;
            Direction secondDir = secondLine.Direction;


            // The two normals must point the same way within the UI angular threshold; opposite
            // normals do not count as the same direction.
            return firstDir.IsSameAs(secondDir, UIAccuracy.AngularThreshold);
        }

        #endregion
        #endregion
    }
}
