using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Represents a Surface Body object for a scripting command.
    /// </summary>

    public class SurfaceBody
    {

        private SurfaceBody()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceBody">SurfaceBody </see> class with the corresponding parameters.
        /// </summary>
        /// <param name="surface">The surface for SurfaceBody.</param>
        /// <param name="region">The region of the surface that will make up body. Only one inner boundary is allowed. </param>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        /// The resulting SurfaceBody.
        /// </returns>
    	public static SurfaceBodyResult Create(Surface surface, BoxUV region, Part parent = null, string name = null)
        {
            // Without a parent the body goes into the master of the active part, so a window with
            // an active context must exist.
            if (parent == null)
            {
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }
            var bodies = (Body.CreateSurfaceBody(surface, region));
            // The body is named "Surface" when no name is given.
            var result = DesignBody.Create(parent, name ?? "Surface", bodies);

            // A null from DesignBody.Create is reported as a failed result rather than an
            // exception.
            if (result == null)
            {
                return new SurfaceBodyResult(false);
            }

            var info = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();

            // The new design body is recorded as the only updated evaluation; the created and
            // deleted lists stay empty.
            var updatedEvals = OblaLio.Collections.ListHelper.List<OblaLio.IEvaluation>(DesignBody.Unwrap("test", result));
            info.Update(updatedEvals, new List<OblaLio.IEvaluation>(), new List<OblaLio.IEvaluation>(), null);

            return new SurfaceBodyResult(true, info);
        }
    }
}
