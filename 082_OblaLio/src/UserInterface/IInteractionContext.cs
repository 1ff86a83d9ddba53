using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Context that can be interacted with (via the Tool, when active).
    /// </summary>
    public interface IInteractionContext : IHasPresentation, IHasSelection, Numeric.IHasUnits
    {
        /// <summary>
        /// The evaluation space this context works in.
        /// </summary>
        IEvalSpace Object
        {
            get;
        }

        /// <summary>
        /// Null at the top of the hierarchy is expected.
        /// </summary>
        IInteractionContext Parent
        {
            get;
        }

        /// <summary>
        /// Gets the closest ancestor of the specified type. This is a more typesafe version of <see cref="Parent" />.
        /// </summary>
        /// <returns>The context at the appropriate ancestor depth</returns>
        TInteractionContext GetParent<TInteractionContext>() where TInteractionContext : class, IInteractionContext;

        /// <summary>
        /// TransformToWindow and TransformToContext convert between this context and the window, in
        /// opposite directions.
        /// </summary>
        Matrix TransformToWindow
        {
            get;
        }

        Matrix TransformToContext
        {
            get;
        }

        IPlane SketchingPlane
        {
            get;
        }

        ICollection<IPlane> DefaultSketchingPlanes
        {
            get;
        }

        /// <summary>
        /// Tells whether the model is empty, so the default planes apply.
        /// </summary>
        bool ModelIsEmptyForDefaultPlanes
        {
            get;
        }

        IGraphics ActiveGraphics
        {
            get;
        }

        /// <summary>
        /// Returns a sketch, which the context provides on demand.
        /// </summary>
        ISketchCurveContainer DemandSketch();
        ISketchCurveContainer DemandSketch(bool layoutCurve);
        /// <summary>
        /// When ignoreActiveDatum is true, the active sketching datum is bypassed.
        /// </summary>
        ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum);

        ICollection<ISketchCurveContainer> ActiveSketches
        {
            get;
        }

        IList<ISectionSketch> SectionSketches
        {
            get;
        }

        IList<ISketchCurve> CurvesInActiveSketches
        {
            get;
        }

        /// <summary>
        /// The active curves, leaving out generated ones.
        /// </summary>
        IEnumerable<ISketchCurve> NonGeneratedCurvesInActiveSketches
        {
            get;
        }

        ISnapManager SnapManager
        {
            get;
        }

        ModificationOptions ModificationOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Walks up the context chain and yields only contexts of type TInteractionContext.
        /// </summary>
        IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>() where TInteractionContext : class, IInteractionContext;

        /// <summary>
        /// Gets a value indicating wether curves created in this context should be "View only"
        /// </summary>
        bool CreateViewOnlyCurves { get; }

        IDerivedValue CurrentDerivedValue { get; set; }

        RenderingMode EffectiveRenderingMode { get; }
    }
}
