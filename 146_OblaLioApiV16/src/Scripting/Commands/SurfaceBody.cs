using System.Linq;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Modeler;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Create a surface body from a Surface and a BoxUV
    /// </summary>
    public class SurfaceBody
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private SurfaceBody()
        {
        }

        /// <summary>
        /// The function to call when creating a surfaceBody
        /// </summary>
        /// <param name="surface">The Surface</param>
        /// <param name="region">The BoxUV that represents the sketch on the surface </param>
        /// <param name="parent"> The parent part for the surface body</param>
        /// <param name="name">The name of the surface body but if no name is prescribed it gets the name surface by default</param>
        /// <returns>An object containing the surface body</returns>
        public static SurfaceBodyResult Create(Api.V16.Geometry.Surface surface, Api.V16.Geometry.BoxUV region, Part parent = null, string name = null)
        {
            // Without an explicit parent, the body goes into the master part behind the active
            // window's active part.
            if(parent == null)
            { 
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }

            OblaLio.Api.V16.Modeler.Body surfaceBody = null;

            surfaceBody = OblaLio.Api.V16.Modeler.Body.CreateSurfaceBody(surface, region);
            // A null name falls back to "Surface"; an empty string is passed through unchanged.
            DesignBody designBody = OblaLio.Api.V16.DesignBody.Create(parent, name == null? "Surface" : name , surfaceBody);
            // The returned body is mapped into an occurrence of the current part, which need not
            // be the same part the body was created in.
            OblaLio.Api.V16.IDesignBody idesignBody = OblaLio.Api.V16.DesignBodyGeneral.Wrap(Occurrence.GetEquivalentOccurrence<INominalBody>(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), DesignBody.Unwrap("body", designBody)));
            return new SurfaceBodyResult(true, idesignBody);
        }      
    }
}
