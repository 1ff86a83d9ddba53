/*
 * Drives the sheet-metal split tool in two modes. In one-edge mode a single pick on an edge or
 * edge point makes a perpendicular cut. In two-edge mode a first split point is picked, then a
 * second one on a face, edge or edge point tied to the first splitter's faces. UpdatePreview turns
 * the preselection hit into CurrentSplitter and previews it, and IsValid filters picks against the
 * same state. ApplySplit runs a CutSheetMetalFaceCommand and then resets the state. The chosen
 * splitter type lives in a static field across handler instances, and two tool guide commands
 * switch it.
 */
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UICommands;
using System.Collections.Generic;
using System;
using OblaLio.SheetMetal;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Properties;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class SmtSplitHandler : SmtBaseSplitHandler
    {
        /// <summary>
        /// The values of CurrentState: the splitter slot being picked, the first split point (slot 0)
        /// or the second (slot 1).
        /// </summary>
        private static class State
        {
            public const int FirstSplit = 0;
            public const int SecondSplit = 1;
        }

        public SmtSplitHandler(SmtBaseSplitTool tool) : 
            base(tool)
        {
            // Only the first handler ever built falls back to OneEdge; later ones take the type
            // saved when the previous handler was disabled.
            if (!stickySplitterType.HasValue)
                stickySplitterType = OblaLio.Commands.SplitterType.OneEdge;
            SplitterType = stickySplitterType.Value;
        }

        /// <summary>
        /// Static, so all instances share it, and it keeps its value between uses of the tool.
        /// </summary>
        static SplitterType? stickySplitterType;

        public override string Hint
        {
            get
            {
                // In two-edge mode the hint follows the pick step. One-edge mode has a single
                // step, so it always asks for an edge.
                if (SplitterType == SplitterType.TwoEdges)
                {
                    if (CurrentState == State.SecondSplit)
                        return HintResources.SmtSplitSecondPoint;
                    return HintResources.SmtSplitFirstPoint;
                }
                return HintResources.SmtSplitSelectEdge;
            }
        }

        public override bool IsEnabled
        {
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                // The tool guide command handlers are attached while the handler is enabled and
                // detached when it is disabled.
                SetCommandHandlers(value);
                // Saving the type on disable makes the next handler's constructor restore the
                // user's last choice.
                if (!value)
                    stickySplitterType = SplitterType;
            }
        }

        #region SmtSplitFace

        protected override void CreateDimension()
        {
            if (this.CurrentSplitter == null)
            {
                return;
            }
            // The two-point length dimension needs both stored splitters to have points. Every
            // other case uses the base dimension.
            if ((this.SplitterType == SplitterType.TwoEdges) && (this.CurrentState == State.SecondSplit))
            {
                this.DimensionScheme.CreateDimensionForCurve(base.Window.RootUIObject, this.CurrentSplitter.TargetFace, this.Splitters[0].Point.Value, this.Splitters[1].Point.Value);
            }
            else
            {
                base.CreateDimension();
            }
        }


        /// <summary>
        /// Turns a typed length into the second split point. It takes the perpendicular curve
        /// through the first split point, offsets that point's curve parameter by the typed value,
        /// previews and tries to apply a point splitter there, then clears CurrentSplitter.
        /// </summary>
        protected override void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            if (sender == DimensionScheme.LengthDimension && CurrentState == State.SecondSplit)
            {
                SmtFaceSplitter splitter = Splitters[0];
                // Only the first perpendicular curve returned is used. If none comes back, the
                // typed value is ignored.
                ICollection<ITrimmedCurve> curves = SplitFaceCommandHelper.GetPreviewCurvesForOneEdgePerpendicular(splitter, CollectionHelper.Collection(splitter.TargetFace), false, false, false);
                if (curves.Count > 0)
                {
                    ITrimmedCurve trimmedCurve = CollectionHelper.GetFirstMember(curves);
                    INominalFace nomFace = splitter.TargetFace;
                    // Points are moved into the master face's space for the projection and moved
                    // back afterwards; an identity matrix skips both steps.
                    Matrix matrix = TransformOcc.GetTransformFromMaster(nomFace);

                    Point3D point = splitter.Point.Value;
                    if (!matrix.IsIdentity)
                        point = matrix.Inverse * point;
                    ICurve curve = trimmedCurve.Curve;

                    ICurveEvaluation curveEvaluation = curve.ProjectPoint(point);
                    // For example, a projected parameter of 2.0 and a typed value of 5 give 7.0,
                    // or -3.0 if the check below flips the direction.
                    double magicData = curveEvaluation.Param + e.NewValue;

                    INominalEdge edge = splitter.Target as INominalEdge;
                    if (edge != null)
                    {
                        Modeler.IFace face = nomFace.GetMaster().ModelerFace;
                        Modeler.IEdge edge2 = edge.GetMaster().ModelerEdge;
                        // When the edge's outward normal points the same way as the curve tangent,
                        // adding would move away from the face, so the value is subtracted
                        // instead.
                        if (Vector.Dot(EdgeHelper.OutwardNormal(face, edge2, point), curveEvaluation.Tangent) > 0.0)
                        {
                            magicData = curveEvaluation.Param - e.NewValue;
                        }
                    }
                    Point3D point2 = curve.Evaluate(magicData).Point;
                    if (!matrix.IsIdentity)
                        point2 = matrix * point2;
                    this.CurrentSplitter = SmtFaceSplitter.Instance(null, point2, splitter.TargetFace, FaceSplitter.RenderingStyle.Point);
                    PreviewSplit();
                    TryApplyEdgePointSplit();
                    CurrentSplitter = null;
                }
            }
        }

        protected override ICollection<ITrimmedCurve> CreatePreviewCurves(SplitterType splitterType, FaceSplitter currentSplitter, IList<FaceSplitter> storedSplitters, IPart targetPart, ICollection<INominalFace> targetNomFaces)
        {
            // Any splitter type other than the two handled here returns this empty list.
            ICollection<ITrimmedCurve> result = new List<ITrimmedCurve>();

            switch (splitterType)
            {
                case SplitterType.OneEdge:
                    result = SplitFaceCommandHelper.GetPreviewCurvesForOneEdgePerpendicular(currentSplitter, targetNomFaces, true, false, true);
                    break;
                case SplitterType.TwoEdges:
                    result = SplitFaceCommandHelper.GetPreviewCurvesForTwoEdges(currentSplitter, storedSplitters, targetPart, targetNomFaces, false);
                    break;
            }

            return result;
        }

        protected override void UpdatePreview()
        {
            // CurrentContext is cast to IHasSelection without a check, so the context is expected
            // to give a preselection hit.
            SelectionHit selectionHit = (CurrentContext as IHasSelection).PreselectionHit;

            // On the second pick, the cases are tried in order: a face of the first splitter, an
            // edge next to one of its faces, then an edge point. The first that matches sets the
            // preview and returns.
            if (CurrentState == State.SecondSplit)
            {
                SmtFaceSplitter splitter = Splitters[0];

                INominalFace face = selectionHit.TargetEvaluation as INominalFace;
                if (face != null && splitter.TargetFaces.Contains(face))
                {
                    // These curves are computed in master space, and the next step maps them onto
                    // this face instance before any distances are measured.
                    ICollection<ITrimmedCurve> curves = SplitFaceCommandHelper.GetPreviewCurvesForOneEdgePerpendicular(splitter, CollectionHelper.Collection(face), false, false, true);
                    Point3D point = selectionHit.RefinedPoint;

                    if (curves.Count > 0)
                    {
                        // Transform the trimmed curves from master to the instance.
                        curves = SplitFaceCommandHelper.TransfromTrimmedCurves(face, curves);

                        Point3D? target = null;
                        double dist = 0.0;
                        // Keeps the nearest projection. For example, squared distances of 4 and
                        // then 1 select the second curve's point, and on a tie the earlier curve
                        // wins.
                        foreach (ITrimmedCurve curve in curves)
                        {
                            Point3D projectedPoint = curve.ProjectPoint(point).Point;
                            double dist2 = (projectedPoint - point).MagnitudeSquared;
                            if (!target.HasValue)
                            {
                                target = projectedPoint;
                                dist = dist2;
                            }
                            else if (dist2 < dist)
                            {
                                target = projectedPoint;
                                dist = dist2;
                            }
                        }

                        if (!target.HasValue) return;

                        CurrentSplitter = SmtFaceSplitter.Instance(null, target.Value, face, FaceSplitter.RenderingStyle.Point);
                        PreviewSplit();
                        return;
                    }
                }

                INominalEdge edge = selectionHit.TargetEvaluation as INominalEdge;
                if (edge != null)
                {
                    // The edge must border one of the first splitter's target faces. The first
                    // split point is then projected onto the edge to get the closest point on it.
                    INominalFace adjacentFace = splitter.GetAdjacentTargetFace(edge);
                    if (adjacentFace != null && splitter.Point != null)
                    {
                        Point3D projPoint = ((IDesignEdge)edge).TrimmedCurve.ProjectPoint(splitter.Point.Value).Point;
                        // Add the splitting point.
                        CurrentSplitter = SmtFaceSplitter.Instance(null, projPoint, adjacentFace, FaceSplitter.RenderingStyle.Point);
                        PreviewSplit();
                        return;
                    }
                }

                IEdgePoint edgePoint = selectionHit.TargetEvaluation as IEdgePoint;
                if (edgePoint != null)
                {
                    INominalFace adjacentFace = splitter.GetAdjacentTargetFace(edgePoint);
                    if (adjacentFace != null)
                    {
                        CurrentSplitter = SmtFaceSplitter.Instance(null, edgePoint.Point, adjacentFace, FaceSplitter.RenderingStyle.Circle);
                        PreviewSplit();
                        return;
                    }
                }
            }
            else if (CurrentState == State.FirstSplit)
            {
                // While a dimension is being typed, it returns without clearing, so the current
                // preview stays in place.
                if (DimensionScheme.IsEnteringDimension())
                    return;

                // Two-edge mode asks the validity checks for a cutting edge; one-edge mode does
                // not.
                bool isCutting = SplitterType == SplitterType.TwoEdges;

                INominalEdge edge = selectionHit.TargetEvaluation as INominalEdge;
                if (edge != null)
                {
                    Point3D point = selectionHit.RefinedPoint;
                    ICollection<INominalFace> targetFaces;
                    if (CutSheetMetalFaceCommand.IsValidSheetEdgeForCutting(edge, isCutting, out targetFaces))
                    {
                        CurrentSplitter = SmtFaceSplitter.Instance(edge, point, targetFaces, FaceSplitter.RenderingStyle.Point);
                        PreviewSplit();
                        return;
                    }
                }
                IEdgePoint edgePoint = selectionHit.TargetEvaluation as IEdgePoint;
                if (edgePoint != null)
                {
                    edge = edgePoint.Parent as INominalEdge;
                    if (edge != null)
                    {
                        // Get preselection point.
                        Point3D point = edgePoint.Point;
                        ICollection<INominalFace> targetFaces;
                        if (CutSheetMetalFaceCommand.IsValidSheetEdgePointForCutting(edgePoint, isCutting, out targetFaces))
                        {
                            CurrentSplitter = SmtFaceSplitter.Instance(edge, point, targetFaces, FaceSplitter.RenderingStyle.Circle);
                            PreviewSplit();
                            return;
                        }
                    }
                }
            }
            // Clear.
            CurrentSplitter = null;
            // Any hit that matches no case reaches this point and clears the preview.
            PreviewSplit();
        }

        #endregion

        #region Apply

        protected override void ApplySplit(INominalFace targetNomFace, ICollection<ITrimmedCurve> splitCurves)
        {
            // Rectangle relief is used only when the manager's current type is Rectangle; every
            // other setting becomes Rounded.
            SheetMetalBendReliefType type = SheetMetalBendReliefType.Rounded;
            if (Window.SheetMetalManager.CurrentReliefType == SheetMetalBendReliefType.Rectangle)
            {
                type = SheetMetalBendReliefType.Rectangle;
            }

            SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
            CutSheetMetalFaceCommand cmd = new CutSheetMetalFaceCommand(this.Window,
                                                                        CollectionHelper.Collection<INominalFace>(targetNomFace),
                                                                        splitCurves, type, sheetMetalSettings.Create2DCorners);
            Session.Current.ExecuteCommand(cmd);
            // After the command runs, the handler goes back to its starting pick state.
            ResetState();
        }

        protected override void ApplySplit(INominalFace targetNomFace, ISegment splitSegment)
        {
            ITrimmedCurve trimmedCurve;
            // If the segment gives no trimmed curve, no command runs and the state is not reset.
            if (!splitSegment.TryGetTrimmedCurve(out trimmedCurve)) return;
            SheetMetalBendReliefType type = SheetMetalBendReliefType.Rounded;
            if (Window.SheetMetalManager.CurrentReliefType == SheetMetalBendReliefType.Rectangle)
            {
                type = SheetMetalBendReliefType.Rectangle;
            }

            SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
            CutSheetMetalFaceCommand cmd = new CutSheetMetalFaceCommand(this.Window,
                                                                        CollectionHelper.Collection<INominalFace>(targetNomFace),
                                                                        CollectionHelper.Collection<ITrimmedCurve>(trimmedCurve), type, sheetMetalSettings.Create2DCorners);
            Session.Current.ExecuteCommand(cmd);
            ResetState();
        }

        #endregion

        #region Rendering

        protected override void RenderSplitCurves(IGraphics graphics, double pixelSize, bool highLight, INominalFace targetNomFace, ICollection<ITrimmedCurve> trimmedCurves)
        {
            foreach (ITrimmedCurve curve in trimmedCurves)
            {
                // Each curve is drawn as a polyline tessellated at the current scene quality.
                Point3D[] points = curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);

                // A 3-wide translucent white underlay is drawn first, and the preview line is
                // drawn on top of it.
                graphics.DrawLine(points, 3, Color.FromArgb(75, Color.White), false);
                graphics.DrawLine(points, LineAppearance.ProjectedCurvePreview);
            }
        }

        #endregion

        #region ISelectionPostFilter

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            // A face can be picked only during the second split and only if it is one of the first
            // splitter's target faces. Edges go to the edge check, and anything else must be a
            // sketch curve that lies on a sheet face.
            INominalFace face = target as INominalFace;
            if (face != null)
            {
                if (CurrentState == State.SecondSplit &&
                    this.Splitters[0].TargetFaces.Contains(face))
                {
                    return true;
                }
            }

            INominalEdge edge = TryGetEdge(target);
            if(edge != null)
            {
                return IsValidEndEdgeForRipping(edge);
            }

            ISketchCurve curve = target as ISketchCurve;
            return curve != null && GetSheetFace(curve) != null;
        }

        private bool IsValidEndEdgeForRipping(INominalEdge nomEdge)
        {
            // Skip side edges.
            if (SheetMetalGeometry.IsSideEdge(nomEdge)) return false;

            // Side edges have already been rejected above. One-edge mode accepts any remaining
            // edge, and so does the first pick in two-edge mode.
            switch (SplitterType)
            {
                case SplitterType.OneEdge:
                    {
                        return true;
                    }
                case SplitterType.TwoEdges:
                    {
                        if (CurrentState == State.SecondSplit)
                        {
                            // The second edge must share a face with the first splitter's edge. A
                            // first splitter that has no edge rejects every second edge.
                            INominalEdge spacifiedEdge = this.Splitters[0].Edge;
                            if (spacifiedEdge == null) return false;

                            foreach (INominalFace nomFace in nomEdge.Faces)
                            {
                                if (spacifiedEdge.Faces.Contains(nomFace))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                        return false;
                    }
            }

            // Any splitter type not handled above is rejected.
            return false;
        }

        #endregion
        
        #region UI toggling and updating

        void SetCommandHandlers(bool add)
        {
            // These command names must match the ones that InitializeToolGuideDialog looks up, or
            // the buttons would have no handlers.
            UICommandHelper.SetCommandHandlers("ToolGuideSmtSplitOneEdge", new UICommandEventHandler(toolGuideSmtSplitOneEdge_Execute), new EventHandler(toolGuideSmtSplitOneEdge_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtSplitTwoEdges", new UICommandEventHandler(toolGuideSmtSplitTwoEdges_Execute), new EventHandler(toolGuideSmtSplitTwoEdges_Update), add);
        }

        void toolGuideSmtSplitOneEdge_Execute(object sender, UICommandEventArgs e)
        {
            // Commands reaching an inactive handler are ignored, so only the active one changes
            // the splitter type.
            if (!IsActive) return;
            SplitterType = SplitterType.OneEdge;
        }
        void toolGuideSmtSplitOneEdge_Update(object sender, EventArgs e)
        {
            // The button stays enabled and shows a check only while one-edge mode is selected.
            if (!IsActive) return;
            (sender as UICommand).Enabled = true;
            (sender as UICommand).Checked = SplitterType == SplitterType.OneEdge;
        }

        void toolGuideSmtSplitTwoEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            SplitterType = SplitterType.TwoEdges;
        }
        void toolGuideSmtSplitTwoEdges_Update(object sender, EventArgs e)
        {
            // Same as the one-edge update, with the check tied to two-edge mode.
            if (!IsActive) return;
            (sender as UICommand).Enabled = true;
            (sender as UICommand).Checked = SplitterType == SplitterType.TwoEdges;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            List<UICommand> list = new List<UICommand> {
                                                       UICommandManager.Instance.GetUICommand("ToolGuideSmtSplitOneEdge"),
                                                       UICommandManager.Instance.GetUICommand("ToolGuideSmtSplitTwoEdges"),
                                                   };
            // Both mode buttons are added as one vertical group, in one-edge then two-edge order.
            dialog.AddButtonGroup(list, ButtonGroupAlignment.Vertical);
        }
        #endregion
    }
}
