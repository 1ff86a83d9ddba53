using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The steps of DatumFeatureSymbolTool: pick the datum feature (faces, a feature, an existing
    /// datum feature, or datum targets completed into a set), then place its symbol, which a
    /// preview command follows the cursor with until the placing click.
    /// </summary>
    internal class DatumFeatureSymbolInteractionHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler
    {
        internal enum ToolStep
        {
            SelectFeature,
            PlaceDatumSymbol
        }

        private static bool abortDatumFeatureSymbolToolInProgress;

        private readonly DatumFeatureSymbolToolMode datumFeatureSymbolToolMode;
        private readonly IPlanarEvaluation drawingSheet;

        private readonly List<INominalFace> faces = new List<INominalFace>();
        private readonly List<IDatumTarget> datumTargets = new List<IDatumTarget>();
        private IDatumFeature datumFeature;
        private CreateDatumFeatureSymbolCommand createDatumFeatureSymbolCommand;
        private ICursorRay featurePickRay;
        private IPlane previousAnnotationPlane;
        private ToolStep step;

        /// <summary>
        /// In the mode that only shows a symbol, the datum feature is the window's single
        /// selection and the tool starts placing at once.
        /// </summary>
        public DatumFeatureSymbolInteractionHandler(IInteractionWindow window, DatumFeatureSymbolToolMode datumFeatureSymbolToolMode)
            : base(window)
        {
            this.datumFeatureSymbolToolMode = datumFeatureSymbolToolMode;
            drawingSheet = Drawing.DrawingWindowHelper.TryGetSheet(window);
            Init();

            if (datumFeatureSymbolToolMode == DatumFeatureSymbolToolMode.CreateNewDatumFeatureSymbolOnly)
            {
                datumFeature = ((IHasSelection)window.RootContext).SingleSelection as IDatumFeature;
                if (NominalHelper.IsAlive(datumFeature))
                {
                    step = ToolStep.PlaceDatumSymbol;
                }
            }
        }

        private void Init()
        {
            step = ToolStep.SelectFeature;
            faces.Clear();
            datumTargets.Clear();
            datumFeature = null;
            createDatumFeatureSymbolCommand = null;
            featurePickRay = null;
            MakeDatumTargetSet = false;
            RequestDynamicDatumMode = false;
            CurrentContextPreselection = null;
        }

        internal DatumFeatureSymbolToolMode DatumFeatureSymbolToolMode => datumFeatureSymbolToolMode;

        internal ToolStep Step
        {
            get { return step; }
            private set
            {
                if (step == value)
                    return;

                step = value;
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }
        }

        internal IEvaluation CurrentContextPreselection { get; set; }

        internal bool PatternMemberOnly { get; set; }

        internal bool PlaceOnLeaderLine { get; set; }

        internal bool MakeDatumTargetSet { get; set; }

        /// <summary>
        /// Set when the last preview found no annotation plane for a symbol on a leader line; the
        /// tool then turns dynamic datum mode on and clears it.
        /// </summary>
        internal bool RequestDynamicDatumMode { get; set; }

        /// <summary>
        /// The annotation plane is picked dynamically only while a symbol is placed in a 3D
        /// window; a sheet is its own plane.
        /// </summary>
        internal bool AllowDynamicDatumMode => Step == ToolStep.PlaceDatumSymbol && drawingSheet == null;

        internal bool CanCompleteDatumTargetSet => MakeDatumTargetSet && Step == ToolStep.SelectFeature && datumTargets.Any(NominalHelper.IsAlive);

        /// <summary>
        /// Makes the datum feature of the picked datum targets and goes on to place its symbol.
        /// </summary>
        internal void CompleteDatumTargetSet()
        {
            if (!CanCompleteDatumTargetSet)
                return;

            var targets = datumTargets.Where(NominalHelper.IsAlive).ToList();
            IDatumTargetSetDatumFeature datumTargetSetDatumFeature = null;
            Session.Current.ExecuteCommand(Resources.MakeDatumTargetSetDatumFeature, () =>
            {
                DatumTargetSetDatumFeature.TryCreate(targets, out datumTargetSetDatumFeature);
            });

            if (!NominalHelper.IsAlive(datumTargetSetDatumFeature))
                return;

            datumTargets.Clear();
            MakeDatumTargetSet = false;
            datumFeature = datumTargetSetDatumFeature;
            Step = ToolStep.PlaceDatumSymbol;
        }

        internal string Hint
        {
            get
            {
                if (Step == ToolStep.SelectFeature)
                {
                    if (MakeDatumTargetSet)
                    {
                        return datumTargets.Count > 0 ? HintResources.ChangeDatumTargetSet : HintResources.SelectDatumTarget;
                    }
                    return PlaceOnLeaderLine ? HintResources.PlaceDatumFeatureSymbolLeaderArrow : HintResources.SelectDatumFace;
                }

                if (datumFeature == null && faces.Count == 1)
                {
                    return HintResources.PlaceDatumSymbolOrSelectSecondFace;
                }
                return HintResources.PlaceDatumSymbol;
            }
        }

        /// <summary>
        /// While picking: faces a datum feature can be made on, datum targets, features, datum
        /// features, their symbols and feature control frames (only datum targets once a target
        /// set is begun). While placing: a second face that makes a width with the first, and the
        /// datums, faces and edges the annotation plane takes its orientation from.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool preselection)
        {
            if (!NominalHelper.IsAlive(target))
                return false;

            if (Step == ToolStep.SelectFeature)
            {
                if (target is IDatumTarget)
                    return true;

                if (MakeDatumTargetSet)
                    return false;

                if (target is INominalFace face)
                    return IsDatumFace(face);

                return target is IFeature || target is IDatumFeature || target is IDatumFeatureSymbol || target is IFeatureControlFrame;
            }

            return target is IDatum || target is INominalFace || target is INominalEdge;
        }

        public bool UpdateSelectionFirst => true;

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// While placing, the preview command is rebuilt at the cursor on each move.
        /// </summary>
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (Step != ToolStep.PlaceDatumSymbol || cursorRay == null)
                return;

            ApplyCreateDatumFeatureSymbolCommand(cursorRay);
        }

        /// <summary>
        /// A left click picks in the first step and places the symbol in the second. A click
        /// made up from a selection change (cursor at 0,0) only picks.
        /// </summary>
        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (cursorRay == null || eventArgs.Button != MouseButtons.Left)
                return;

            bool selectionClick = cursorRay.CursorPoint.X == 0 && cursorRay.CursorPoint.Y == 0;
            IEvaluation currentPreselection = CurrentContextPreselection;

            if (Step == ToolStep.SelectFeature)
            {
                if (!IsValid(currentPreselection, false))
                    return;

                if (currentPreselection is IDatumTarget datumTarget)
                {
                    MakeDatumTargetSet = true;
                    if (!datumTargets.Contains(datumTarget))
                        datumTargets.Add(datumTarget);
                    return;
                }

                featurePickRay = selectionClick ? null : cursorRay;

                if (currentPreselection is INominalFace face)
                {
                    faces.Add(face);
                }
                else if (currentPreselection is IDatumFeature pickedDatumFeature)
                {
                    datumFeature = pickedDatumFeature;
                }
                else if (currentPreselection is IDatumFeatureSymbol datumFeatureSymbol)
                {
                    datumFeature = datumFeatureSymbol.DatumFeature;
                }
                else if (currentPreselection is IFeatureControlFrame featureControlFrame)
                {
                    if (!TryAddFeatureFaces(featureControlFrame.NominalFaces, featureControlFrame))
                        return;
                }
                else if (currentPreselection is IFeature feature)
                {
                    IDatumFeature featureDatumFeature;
                    if (feature.TryGetDatumFeature(out featureDatumFeature))
                        datumFeature = featureDatumFeature;
                    else if (!TryAddFeatureFaces(feature.NominalFaces, feature))
                        return;
                }

                if (datumFeature == null && faces.Count == 0)
                    return;

                Step = ToolStep.PlaceDatumSymbol;
                ApplyCreateDatumFeatureSymbolCommand(cursorRay);
                return;
            }

            if (selectionClick)
                return;

            // A second face that makes a width with the first is added instead of placing.
            if (datumFeature == null && faces.Count == 1 && currentPreselection is INominalFace secondFace
                && secondFace != faces[0] && faces[0].HasMedianPlaneWith(secondFace))
            {
                faces.Add(secondFace);
                ApplyCreateDatumFeatureSymbolCommand(cursorRay);
                return;
            }

            ApplyCreateDatumFeatureSymbolCommand(cursorRay);
            CompleteCreateDatumFeatureSymbolCommand();
        }

        public bool ProcessKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                AbortDatumFeatureSymbolTool();
            }

            return true;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Faces a datum feature can be made on: planes, cylinders, spheres and cones, as
        /// DatumFeature.TryCreate takes them.
        /// </summary>
        private static bool IsDatumFace(INominalFace face)
        {
            return face.GetGeometry<IPlane>() != null || face.GetGeometry<ICylinder>() != null
                || face.GetGeometry<ISphere>() != null || face.GetGeometry<ICone>() != null;
        }

        /// <summary>
        /// A feature's (or frame's) faces, or the first face of its pattern when it has none.
        /// </summary>
        private bool TryAddFeatureFaces(IEnumerable<INominalFace> featureFaces, IEvaluation owner)
        {
            var ownFaces = featureFaces != null ? new List<INominalFace>(featureFaces) : new List<INominalFace>();
            if (ownFaces.Count > 0)
            {
                faces.AddRange(ownFaces);
                return true;
            }

            IPattern pattern = null;
            INominalFace patternFace;
            bool hasPattern = owner is IFeature feature ? feature.TryGetPattern(out pattern)
                : owner is IFeatureControlFrame featureControlFrame && featureControlFrame.TryGetPattern(out pattern);
            if (hasPattern && pattern.TryGetFirstPatternFace(out patternFace))
            {
                faces.Add(patternFace);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The preview at the cursor, replacing the last one. On a sheet the sheet is the parent;
        /// for a symbol on a leader line the active datum (the dynamically picked plane) is.
        /// </summary>
        private void ApplyCreateDatumFeatureSymbolCommand(ICursorRay cursorRay)
        {
            if (Window == null)
                return;

            IEvaluation parent = drawingSheet;
            if (parent == null && PlaceOnLeaderLine && NominalHelper.IsAlive(Window.ActiveDatum))
            {
                parent = Window.ActiveDatum;
            }

            createDatumFeatureSymbolCommand = new CreateDatumFeatureSymbolCommand(Window, parent, faces, datumFeature, PatternMemberOnly, PlaceOnLeaderLine,
                cursorRay, featurePickRay, null, previousAnnotationPlane, false, CurrentContextPreselection);

            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                Window.Session.ApplyCommand(createDatumFeatureSymbolCommand);
            }

            if (createDatumFeatureSymbolCommand.RequestDynamicDatumMode)
            {
                RequestDynamicDatumMode = true;
            }

            if (createDatumFeatureSymbolCommand.Result && createDatumFeatureSymbolCommand.DatumFeatureSymbolParent != null)
            {
                previousAnnotationPlane = createDatumFeatureSymbolCommand.DatumFeatureSymbolParent.Plane;
            }
        }

        /// <summary>
        /// Keeps the placed symbol and selects it; in the mode that only shows a symbol the tool
        /// then ends.
        /// </summary>
        private void CompleteCreateDatumFeatureSymbolCommand()
        {
            if (createDatumFeatureSymbolCommand == null || !createDatumFeatureSymbolCommand.Result)
                return;

            IDatumFeatureSymbol newDatumFeatureSymbol = createDatumFeatureSymbolCommand.NewDatumFeatureSymbol;
            Window.Session.CompleteCommand(false, false);
            createDatumFeatureSymbolCommand = null;
            Init();

            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                CurrentContext.ClearSelection();
                if (NominalHelper.IsAlive(newDatumFeatureSymbol))
                {
                    CurrentContext.Selection = CollectionHelper.CreateNonNull<IEvaluation>(newDatumFeatureSymbol);
                }
            }

            if (datumFeatureSymbolToolMode == DatumFeatureSymbolToolMode.CreateNewDatumFeatureSymbolOnly)
            {
                AbortDatumFeatureSymbolTool();
            }
        }

        private void AbortCreateDatumFeatureSymbolCommand()
        {
            if (createDatumFeatureSymbolCommand != null)
            {
                Window.Session.AbortCommand(false, false);
            }
            Init();
        }

        /// <summary>
        /// Escape: drops the pending symbol and the picks; the static flag stops re-entry while
        /// CancelTool calls back into this handler.
        /// </summary>
        private void AbortDatumFeatureSymbolTool()
        {
            if (Window == null || abortDatumFeatureSymbolToolInProgress || InteractionWindow.ActiveWindow == null)
                return;

            try
            {
                abortDatumFeatureSymbolToolInProgress = true;
                AbortCreateDatumFeatureSymbolCommand();
                ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
            }
            finally
            {
                abortDatumFeatureSymbolToolInProgress = false;
            }
        }
    }
}
