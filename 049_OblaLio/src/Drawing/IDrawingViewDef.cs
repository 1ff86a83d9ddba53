/*
 * Is the stored definition of a drawing view under an IDrawingSheetDef; GetEvaluation produces the
 * IDrawingView for a context. It keeps the projection arrow settings: length, side and along
 * offsets, label, text scale and note offset. It also keeps a rendering mode with a flag for
 * inheriting it from the parent, structure tree naming, display flags and a lock. Its outer region
 * definition is reached through a Try method.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    public interface IDrawingViewDef : IHasLayerDef, IDefinition, System.ICloneable, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IComponentDef, ITransformInstanceDef, IInstanceDef, IUsageCountUser, ICaptionSubjectWithUpdate
    {
        bool ShowProjectionArrow { get; set; }
        bool ShowProjectedViewLabel { get; set; }
        double ProjectionArrowLength { get; set; }
        double ProjectionArrowLeftSideOffset { get; set; }
        double ProjectionArrowRightSideOffset { get; set; }
        double ProjectionArrowSingleSideOffset { get; set; }
        double ProjectionArrowAlongOffset { get; set; }
        string ProjectionViewLabel { get; set; }
        /// <summary>
        /// Stored as a scale, while the evaluated IDrawingView exposes TextHeight instead.
        /// </summary>
        double TextScale { get; set; }
        /// <summary>
        /// Settable on the definition but read-only on IDrawingView, so changes go through the
        /// definition.
        /// </summary>
        double ProjectionNoteOffset { get; set; }
        IDrawingView GetEvaluation(IEvalContext context);
        IDrawingSheetDef Parent { get; set; }
        
        /// <summary>
        /// the active configuration
        /// </summary>
        string ActiveConfigurationName { get; set; }
        /// <summary>
        /// Orientation - hold an object parented by the Drawing
        /// </summary>
        IMoniker<IOrientationElement> Orientation { get; }
        
        RenderingMode RenderingMode { get; set; }
        bool UseParentRenderingMode { get; set; }
        bool UseSourceViewCrossHatchCosmetics { get; set; }
        /// <summary>
        /// The outer region definition may be absent, so callers must test the returned bool before
        /// using the out value.
        /// </summary>
        bool TryGetOuterRegionDef(out IViewRegionDef outerRegionDef);

        string StructureTreeNameOverride { get; set; }
        bool StructureTreeShowPrefix { get; set; }
        int StructureTreeSeedNumber { get; set; }
        bool ShowBendDimensionNotes { get; set; }
        bool ShowViewSpaceAnnotations { get; set; }

        bool Locked { get; set; }

    }
}
