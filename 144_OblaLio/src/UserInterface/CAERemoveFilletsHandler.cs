/*
 * Handles the CAE remove-rounds interaction. It accepts fillet faces, or any face when auto-extend
 * is on, and edges that support a fillet. On completion it fills the selected faces, and a click
 * on a preselected support edge creates a vent at the clicked point. Support-edge lookups are
 * cached in two dictionaries, one from an edge to its chosen support face and one from a face to
 * its fillet description; both are cleared when the handler is enabled and after every session
 * update. The render hook previews the vent curves for the preselected edge from the same cache
 * and the panel's width value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using JetBrains.Annotations;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [UsedImplicitly]
    [InteractionHandler(typeof(CaeRemoveFilletsTool))]
    class CaeRemoveFilletsHandler : BaseRemoveHandler, ICustomRender
    {
        public static readonly double DefaultWidthProportion = 0.6;
        /// <summary>
        /// Static, so the last width proportion used carries over to later handler instances;
        /// InitializeToolOptions seeds the panel from it and writes the panel value back when the
        /// options are torn down.
        /// </summary>
        private static double widthProportion = DefaultWidthProportion;
        public double WidthProportion
        {
            get { return widthProportion; }
            set
            {
                // Values within the length tolerance count as unchanged and are not stored.
                if (Accuracy.EqualLengths(widthProportion, value))
                    return;

                widthProportion = value;
            }
        }

        public void UpdateOptionsGroup()
        {
            this.optionsGroup.WidthInput.SetValue(WidthProportion);
        }

        private RemoveFilletsPanelGroup optionsGroup;

        /// <summary>
        /// A null value records that the edge was already checked and is not a support edge, so a
        /// successful TryGetValue alone does not mean the edge is a support.
        /// </summary>
        private Dictionary<INominalEdge, INominalFace> supportEdgeMap = new Dictionary<INominalEdge, INominalFace>();	// given an edge, returns null or the support face for a vent
        /// <summary>
        /// Caches the Fillet3DHelper.GetFilletFace result per face, including null for faces that
        /// are not fillets.
        /// </summary>
        private Dictionary<INominalFace, FilletFace> filletFaceMap = new Dictionary<INominalFace, FilletFace>();

        public CaeRemoveFilletsHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;

                // The maps are cleared before subscribing so that entries from an earlier enabled
                // period are not reused; disabling only removes the subscription.
                if (value)
                {
                    ResetMaps();
                    Session.Current.Updated += Session_Updated;
                }
                else
                    Session.Current.Updated -= Session_Updated;

                base.IsEnabled = value;


            }
        }

        /// <summary>
        /// A click on a preselected edge creates a vent at its refined point instead of the normal
        /// click handling; CreateVent does nothing if the point is missing or the edge has no
        /// support entry.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            var point = CurrentContext.PreselectionPoint;

            var nomEdge = point.Target as INominalEdge;
            if (nomEdge != null)
            {
                CreateVent(nomEdge, point.RefinedPoint);
                return;
            }

            base.StartClick(cursorRay);
        }

        /// <summary>
        /// On enable, builds the panel and loads the stored width. On disable, saves the panel's
        /// width to the static field before disposing the panel, so that read must stay ahead of
        /// Dispose.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new RemoveFilletsPanelGroup(optionsPanel, this);
                optionsGroup.WidthInput.SetValue(widthProportion);
            }
            else
            {
                widthProportion = ((IValueOption<double>)optionsGroup.WidthInput).Value;
            }

            if (!enable)
                optionsGroup.Dispose();
        }
        /// <summary>
        /// After the window expands the selection for the double click, faces that are not fillets
        /// are dropped and every other evaluation is kept. For example, a double click that picks
        /// up two fillet faces and one planar face leaves only the two fillet faces.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            // let the window handle the selection change
            Window.HandleDoubleClickSelection(CurrentContext);

            ICollection<IEvaluation> newSelection = new System.Collections.ObjectModel.Collection<IEvaluation>();

            foreach (IEvaluation evaluation in CurrentContext.Selection)
            {
                INominalFace nomFace = evaluation as INominalFace;
                if (nomFace != null)
                {
                    if (Fillet3DHelper.IsFilletFace(nomFace))
                        newSelection.Add(evaluation);
                }
                else
                {
                    newSelection.Add(evaluation);
                }
            }

            CurrentContext.Selection = newSelection;

            return true;
        }
        public override bool TripleClick(System.Windows.Forms.MouseEventArgs e)
        {
            return true; // eat this event
        }

        /// <summary>
        /// While the tool is pushing itself as a filter, any face passes. Otherwise faces pass when
        /// auto-extend is on or when they are fillet faces, edges pass only as fillet support
        /// edges, and anything else fails.
        /// </summary>
        public override bool IsValid(IEvaluation selection, bool initializing)
        {
            if (initializing)
                return selection is INominalFace;

            INominalFace nomFace = selection as INominalFace;
            if (nomFace != null)
            {
                if (optionsGroup.AutoExtend)
                    return true;

                return Fillet3DHelper.IsFilletFace(nomFace);
            }

            INominalEdge nomEdge = selection as INominalEdge;
            if (nomEdge != null)
                return IsFilletSupportEdge(nomEdge);

            return false;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeRemoveRoundsSelect"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeRemoveRoundsComplete"));
        }

        protected override void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideCaeRemoveRoundsSelect", ToolGuideRemoveSelect_Execute, ToolGuideRemoveSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeRemoveRoundsComplete", ToolGuideRemoveComplete_Execute, ToolGuideRemoveComplete_Update, add);
        }

        /// <summary>
        /// Runs a fill on the current selection. Auto-extend comes from the panel, while patch
        /// blend and laminar-edge zipping come from the default fill options. An empty selection
        /// does nothing.
        /// </summary>
        protected override void ToolGuideRemoveComplete_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IEvaluation> supports = CurrentContext.Selection;

            if (supports.Count == 0)
                return;

            FillOptions options = FillOptions.Default;
            FillOptions newOptions = new FillOptions(optionsGroup.AutoExtend, options.PatchBlend, options.ZipLaminarEdges);

            Session.Current.ExecuteCommand(new FillCommand(Window, supports, EmptyCollection<IEvaluation>.Default, newOptions));
        }

        public override string Hint()
        {
            return HintResources.CaeRemoveRoundsSelect;
        }

        /// <summary>
        /// Any session update may change the model, so the cached edge and face results are
        /// discarded and recomputed on demand.
        /// </summary>
        void Session_Updated(object sender, System.EventArgs e)
        {
            ResetMaps();
        }
        #region ICustomRender Members

        /// <summary>
        /// Draws the vent preview only when the preselected edge has a refined point and a cached
        /// support face. Each preview curve is drawn twice: first as a translucent white line, then
        /// in the projected-curve preview appearance. The method always returns true.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            SelectionPoint point = CurrentContext.PreselectionPoint;

            INominalEdge nomSupportEdge = point.Target as INominalEdge;
            if (nomSupportEdge != null)
            {
                if(!point.RefinedPoint.HasValue)
                    return true;

                INominalFace nomSupportFace;
                if (!supportEdgeMap.TryGetValue(nomSupportEdge, out nomSupportFace))  
                    return true;

                foreach (ITrimmedCurve curve in CreateFilletVentCommand.GetAllPreviewCurves(nomSupportEdge, point.RefinedPoint, nomSupportFace, ((IValueOption<double>)optionsGroup.WidthInput).Value))
                {
                    Point3D[] points = curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);

                    Window.ActiveView.DrawLine( points, -3, Color.FromArgb(150, Color.White), false);
                    Window.ActiveView.DrawLine(points, LineAppearance.ProjectedCurvePreview);
                }

            }

            return true;
        }
        #endregion

        /// <summary>
        /// Builds one-element edge and support collections and executes the vent command with the
        /// panel's current width.
        /// </summary>
        private void CreateVent(INominalEdge nomEdge, Point3D? point)
        {
            if (!point.HasValue)
                return;         // should never happen

            INominalFace nomSupportFace;
            if (!supportEdgeMap.TryGetValue(nomEdge, out nomSupportFace))       // should never happen
                return;

            ICollection<IEvaluation> edges = new System.Collections.ObjectModel.Collection<IEvaluation>();   // doesn't need to be LazyList
            edges.Add(nomEdge);
            ICollection<IEvaluation> support = new System.Collections.ObjectModel.Collection<IEvaluation>();
            support.Add(nomSupportFace);

            Session.Current.ExecuteCommand(new CreateFilletVentCommand(Window, edges, point.Value, support, ((IValueOption<double>)this.optionsGroup.WidthInput).Value));
        }

        private void ResetMaps()
        {
            supportEdgeMap.Clear();
            filletFaceMap.Clear();
        }

        /// <summary>
        /// Among the edge's faces that are fillet faces and whose fin on the master edge is a
        /// fillet spring fin, picks the one with the smallest radius as the support face. Only a
        /// strictly smaller radius replaces the current pick, so the first face wins ties. For
        /// example, qualifying faces with radii 2.0 and 0.5 yield the 0.5 face. The outcome is
        /// cached for the edge, including the case where no face qualifies.
        /// </summary>
        private bool IsFilletSupportEdge(INominalEdge nomEdge)
        {
            INominalFace supportFace;
            if (supportEdgeMap.TryGetValue(nomEdge, out supportFace))
                return supportFace != null;

            INominalFace bestFace = null;
            double minRadius = 0.0;

            foreach (INominalFace face in nomEdge.Faces)
            {
                FilletFace filletFace;
                if (!filletFaceMap.TryGetValue(face, out filletFace))
                    Fillet3DHelper.GetFilletFace(face, out filletFace);

                // Written on cache hits as well, which leaves the cached value unchanged.
                filletFaceMap[face] = filletFace;

                if (filletFace == null)
                    continue;

                // The fin is looked up between the masters' modeler edge and modeler face rather
                // than on the occurrence objects.
                INominalEdge masterEdge = Occurrence.GetMaster(nomEdge);
                INominalFace masterFace = Occurrence.GetMaster(face);
                if (!FilletFace.IsFilletSpringFin(masterEdge.ModelerEdge.GetFin(masterFace.ModelerFace)))
                    continue;

                if (bestFace == null)
                {
                    bestFace = face;
                    minRadius = filletFace.Radius;
                }
                else if (filletFace.Radius < minRadius)
                {
                    bestFace = face;
                    minRadius = filletFace.Radius;
                }
            }

            // Store the result in the map.
            if (bestFace != null)
            {
                supportEdgeMap[nomEdge] = bestFace;
                return true;
            }
            else
            {
                supportEdgeMap[nomEdge] = null;
                return false;
            }
        }
    }
}
