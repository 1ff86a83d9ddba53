using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Abstract class for the FixCurveCommand, which is used by the CurveCureCmd and CurveVisCmd
    /// </summary>
    public abstract class FixCurveCommand : FixCommand
    {
        #region Fields

        /// <summary>
        /// Identify whether whole part or current part would be checked.
        /// </summary>
        protected WorkingField WorkField;

        /// <summary>
        /// Describes the DesignContext
        /// </summary>
        protected readonly IDesignContext DesignContext;

        #endregion Fields

        #region Constructors
        /// <summary> 
        /// Constructor for FixCurveCommand class, sets the working field and the design context.
        /// </summary>
        /// <param name="workField">Whether the current part or the root part is checked.</param>
        internal FixCurveCommand(WorkingField workField) : base(new OblaLio.Api.V17.Scripting.Selection.Selection())
        {
            // The base is given an empty selection, so the body, mesh and curve lists start empty;
            // curve subclasses gather containers through GetSketches instead.
            WorkField = workField;
            // The design context is captured once at construction; later calls to GetSketches use
            // this context even if the active window changes.
            DesignContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
        }

        /// <summary>
        /// Defaults to checking the current part.
        /// </summary>
        internal FixCurveCommand()
            : this(WorkingField.CurrentPart)
        {
            
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Get the plane that represents the sketch or the median plane from curves set.
        /// If the sketch parameter is not a sketch instance, then function tries to make plane
        /// from the trimmed curves.
        /// </summary>
        /// <param name="container">Sketch being checked.</param>
        /// <param name="trimmedCurves">Curves constructing the sketch or something else.</param>
        /// <returns>Plane instance.</returns>
        internal IPlane GetPlane(ISketchCurveContainer container, IEnumerable<ITrimmedCurve> trimmedCurves)
        {
            // A sketch carries its own plane; any other container gets a plane only when its
            // trimmed curves all lie in one plane.
            ISketch sketch = container as ISketch;
            if (sketch != null)
            {
                return sketch.Plane;
            }
            IPlane plane;
            // Returns null when the curves are not planar, so callers must handle a missing plane.
            return TrimmedCurve.IsPlanarSet(trimmedCurves, out plane) ? plane : null;
        }

        /// <summary>
        /// Gets a set of sketches from the current and root part.  This 
        /// set will include curves inside of faces as well.
        /// </summary>
        internal ICollection<ISketchCurveContainer> GetSketches()
        {
            IDesignContext interactionContext = DesignContext;

            ICollection<ISketchCurveContainer> activeSketches = interactionContext.ActiveSketches;

            Set<ISketchCurveContainer> curveContainer = new Set<ISketchCurveContainer>(activeSketches);

            // The working field picks the part to walk; active sketches from the context are
            // always included, whichever part is chosen.
            var part = WorkField == WorkingField.CurrentPart ? interactionContext.CurrentPart : interactionContext.RootPart;
            curveContainer.AddRange(part.WalkChildren<ISketchCurveContainer>(part));
            // Datums without a sketch give null and are filtered out; the Set removes containers
            // found both as active and by walking.
            curveContainer.AddRange(part.WalkChildren<IDatum>(part).Select(SketchHelper.GetSketch).Where(s => s != null));
            
            return curveContainer;
        }
        #endregion Methods
    }

}
