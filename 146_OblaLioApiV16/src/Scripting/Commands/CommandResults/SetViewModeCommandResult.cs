using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object.
    /// Result of the SetViewMode command script run.
    /// </summary>
    public class SetViewModeCommandResult : CommandResult
    {
        /// <summary>
        /// List of created bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// List of created sketch curves.
        /// </summary>
        /// <remarks>
        /// This only tracks sketch curves created in isOpen mode.
        /// Use the CreatedBodies property for objects created with isOpen set to false.
        /// </remarks>
        public ICollection<IDesignCurve> CreatedSketches { get; private set; }

        internal SetViewModeCommandResult(bool success, ICollection<OblaLio.Sketch.ISketchCurve>? curves, ICollection<OblaLio.INominalBody>? bodies): base(success)
        {
            // Both properties start out null, so a collection left out stays null rather than
            // empty.
            CreatedBodies = null;
            CreatedSketches = null;

            if (curves != null)
            {
                // Sketch curves are wrapped into IDesignCurve objects.
                CreatedSketches = DesignCurveGeneral.Wrap(curves);
            }

            if (bodies != null)
            {
                // Nominal bodies are wrapped into IDesignBody objects.
                CreatedBodies = DesignBodyGeneral.Wrap(bodies);
            }
        } // end SetViewModeCommandResult
    } // end SetViewModeCommandResult class
}  // end namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
