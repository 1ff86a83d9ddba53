/*
 * Holds the state of a mesh size control options group. It covers the dimensioning scheme, edge
 * bias options, selected primary and secondary objects, size mode, behavior and cached size
 * values. It lists the properties that have a conflict and marks each one resolved by parameter
 * type. It also exposes update calls for the options panel, the dimensions and the values.
 */
using System.Collections.Generic;
using OblaLio.UICommands;
using BriveVik.MeshModeler;

namespace OblaLio.UserInterface
{
    interface ISizeControlOptionsGroupAdapter : IHasIsActive
    {
        AmiSizeControlDimensioningScheme DimScheme { get; }
        AmiSizeControlToolHandler.EdgeSizeControlToolOptions EdgeBiasToolOptionsGroup { get; }
        void UpdateOptionsPanel();
        void UpdateDimensions(bool setFocus);
        ICollection<IEvaluation> SelectedObjects { get; }
        ICollection<IEvaluation> SelectedSecondaryObjects { get; }

        AmiSizeControlToolHandler.SizeToolMode SizeToolSelectionMode { get; }
        AnalysisEdgeControlSizeMode ElementSizeMode { get; set; }
        AnalysisSizeControlBehavior Behavior { get; set; }
        /// <summary>
        /// Nullable, unlike CachedDivision, so it can hold no size at all.
        /// </summary>
        double? CachedElementSize { get; set; }
        int CachedDivision { get; set; }
        /// <summary>
        /// These three are nullable, so each of them can be unset.
        /// </summary>
        SizeFunctionType? SizeFunction { get; set; }
        ProximityDirectionType? ProximityDirection { get; set; }
        ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get; set; }
        bool DivisionDefaultSetting { get; set; }
        ICollection<AnalysisSizeControlParameterType> GetPropertiesWithConflict();

        void MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType paramType);

        List<IEvaluation> Preview { get; }

        void UpdateValuesFromGroup();

        bool MeshControlOptionsPanelNeedsUpdate { get; set; }

        bool HasExistingMeshSizingGroupForSelection();
    }
}
