using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The enhanced properties panel of the selected edges: the size control group (element size or number of
    /// divisions) showing the size controls of the selection. A changed value is applied to the selected edges at
    /// once, as the size control tool applies it when it completes. The panel is the group's adapter; the caller
    /// disposes it when the selection changes.
    /// </summary>
    internal class MeshEdgeOptionsPanel : IDisposable, ISizeControlOptionsGroupAdapter
    {
        private readonly IInteractionWindow window;
        private readonly SizeControlOptionsGroup sizeControlOptionsGroup;
        private readonly List<AnalysisSizeControlParameterType> conflictsList = new List<AnalysisSizeControlParameterType>();
        private readonly List<IEvaluation> preview = new List<IEvaluation>();

        public MeshEdgeOptionsPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
        {
            this.window = window;
            ReadSizeControlsOfSelection();

            sizeControlOptionsGroup = new SizeControlOptionsGroup(panel, window, this);
            sizeControlOptionsGroup.OptionsMode = OptionsGroupMode.EnhancedPropertyMode;
            sizeControlOptionsGroup.SetCommandHandlers(true);
            sizeControlOptionsGroup.UpdateSizeOptionsGroupPanel(false);
            if (HasExistingMeshSizingGroupForSelection())
                sizeControlOptionsGroup.MakeSizeOptionsGroupReadOnly();
        }

        public bool IsActive
        {
            get { return InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow == window; }
        }

        public void Dispose()
        {
            sizeControlOptionsGroup.SetCommandHandlers(false);
            sizeControlOptionsGroup.Dispose();
        }

        /// <summary>
        /// The size mode, element size, divisions and behaviour the edge size controls of the selection share; a
        /// value they differ in is a conflict.
        /// </summary>
        private void ReadSizeControlsOfSelection()
        {
            conflictsList.Clear();
            AnalysisEdgeControlSizeMode? commonSizeMode = null;
            double? commonElementSize = null;
            int? commonEdgeDivision = null;
            AnalysisSizeControlBehavior? commonBehavior = null;

            foreach (var selObject in SelectedObjects)
            {
                var meshControl = (selObject as IAnalysisMeshEdgeControl)
                  ?? ((selObject as INominalEdge) == null ? null : AnalysisMeshEdgeControl.GetControl(selObject as INominalEdge));
                if (meshControl == null)
                    continue;

                if (commonSizeMode == null)
                    commonSizeMode = meshControl.SizeMode;
                else if (commonSizeMode != meshControl.SizeMode)
                    AddConflict(AnalysisSizeControlParameterType.EdgeControlSizeMode);

                if (meshControl.SizeMode == AnalysisEdgeControlSizeMode.ElementSize)
                {
                    if (commonElementSize == null)
                        commonElementSize = meshControl.ElementSize;
                    else if (meshControl.ElementSize != null && !Accuracy.EqualLengths((double)commonElementSize, (double)meshControl.ElementSize))
                        AddConflict(AnalysisSizeControlParameterType.ElementSize);
                }
                else if (meshControl.SizeMode == AnalysisEdgeControlSizeMode.Divisions)
                {
                    if (commonEdgeDivision == null)
                        commonEdgeDivision = meshControl.EdgeDivision;
                    else if (meshControl.EdgeDivision != null && meshControl.EdgeDivision != commonEdgeDivision)
                        AddConflict(AnalysisSizeControlParameterType.EdgeDivision);
                }

                if (commonBehavior == null)
                    commonBehavior = meshControl.Behavior;
                else if (commonBehavior != meshControl.Behavior)
                    AddConflict(AnalysisSizeControlParameterType.Behavior);
            }

            if (commonSizeMode.HasValue)
                ElementSizeMode = commonSizeMode.Value;
            if (commonBehavior.HasValue)
                Behavior = commonBehavior.Value;
            CachedElementSize = commonElementSize;
            CachedDivision = commonEdgeDivision ?? 0;
            DivisionDefaultSetting = ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions;
        }

        private void AddConflict(AnalysisSizeControlParameterType paramType)
        {
            if (!conflictsList.Contains(paramType))
                conflictsList.Add(paramType);
        }

        #region ISizeControlOptionsGroupAdapter

        /// <summary>
        /// The properties panel shows no dimensions in the window.
        /// </summary>
        public AmiSizeControlDimensioningScheme DimScheme
        {
            get { return null; }
        }

        /// <summary>
        /// The panel shows no bias group; the group then makes controls without bias.
        /// </summary>
        public AmiSizeControlToolHandler.EdgeSizeControlToolOptions EdgeBiasToolOptionsGroup
        {
            get { return null; }
        }

        public void UpdateOptionsPanel()
        {
            ReadSizeControlsOfSelection();
            sizeControlOptionsGroup.UpdateSizeOptionsGroupPanel(false);
            if (HasExistingMeshSizingGroupForSelection())
                sizeControlOptionsGroup.MakeSizeOptionsGroupReadOnly();
        }

        /// <summary>
        /// With no dimensioning scheme there is nothing to show (the size control tool does the same without
        /// one).
        /// </summary>
        public void UpdateDimensions(bool setFocus)
        {
        }

        public ICollection<IEvaluation> SelectedObjects
        {
            get { return AmiToolHelper.GetValidMeshSelection(window.RootContext.Selection); }
        }

        public ICollection<IEvaluation> SelectedSecondaryObjects
        {
            get { return AmiToolHelper.GetValidMeshSelection(window.RootContext.SecondarySelection); }
        }

        public AmiSizeControlToolHandler.SizeToolMode SizeToolSelectionMode
        {
            get { return AmiSizeControlToolHandler.SizeToolMode.SelectEdges; }
        }

        public AnalysisEdgeControlSizeMode ElementSizeMode { get; set; }

        public AnalysisSizeControlBehavior Behavior { get; set; }

        public double? CachedElementSize { get; set; }

        public int CachedDivision { get; set; }

        public SizeFunctionType? SizeFunction { get; set; }

        public ProximityDirectionType? ProximityDirection { get; set; }

        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get; set; }

        public bool DivisionDefaultSetting { get; set; }

        public ICollection<AnalysisSizeControlParameterType> GetPropertiesWithConflict()
        {
            return conflictsList;
        }

        public void MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType paramType)
        {
            conflictsList.Remove(paramType);
        }

        public List<IEvaluation> Preview
        {
            get { return preview; }
        }

        /// <summary>
        /// Takes the group's values and, once a value has changed and none is in conflict, applies them to the
        /// selected edges, as the size control tool's complete does.
        /// </summary>
        public void UpdateValuesFromGroup()
        {
            if (ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
                CachedElementSize = sizeControlOptionsGroup.ElementSize.IsUserModified
                  ? (double?)sizeControlOptionsGroup.ElementSize.Value : null;
            else
                CachedDivision = sizeControlOptionsGroup.EdgeDivision.GetIntegerValue();

            if (sizeControlOptionsGroup.SizeControlChanged && !conflictsList.Any() && !HasExistingMeshSizingGroupForSelection())
                sizeControlOptionsGroup.CreateLocalSizeControl();
        }

        public bool MeshControlOptionsPanelNeedsUpdate { get; set; }

        /// <summary>
        /// A selection that a named sizing group of the active tool already holds is shown read-only.
        /// </summary>
        public bool HasExistingMeshSizingGroupForSelection()
        {
            return NamedGroupHelper.HasExistingDrivingDimGroupMatch(window, window.RootContext, window.ActiveTool as IHasToolProxy,
                null, default(Point3D?), null, null);
        }

        #endregion
    }
}
