// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Commands.ScriptObject.V1;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;

	/// <summary>
	/// PlanarBody API
	/// </summary>
	public class PlanarBody
	{
		/// <summary>
		/// Private constructor: only the static Create is exposed.
		/// </summary>
		private PlanarBody()
		{
		}

        /// <summary>
        /// Creates a planar body from trimmed curves and a plane.
        /// </summary>
        /// <param name="plane">Plane to create the body on.</param>
        /// <param name="curves">Profile of the planar body.</param>
        /// <param name="parent">Optional: The location to create the body, defaults to Active Context active part.</param>
        /// <param name="name">Optional: The name for the body.</param>
        /// <returns>Body</returns>
        public static PlanarBodyResult Create(Plane plane, ICollection<ITrimmedCurve> curves, Part parent = null, string name = null)
        {
            if (parent == null)
            {
                // Without a parent, the body goes into the master of the active part in the active
                // window's context.
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }

            // The curves are copied into a list for the modeler. The body is named "Surface"
            // unless a name is given.
            var body = global::OblaLio.Api.V23.Modeler.Body.CreatePlanarBody(plane, curves.ToList());
            var designBody = DesignBody.Create(parent, name ?? "Surface", body);

            var commandInfo = new TempCommandInfo();

            // When DesignBody.Create yields null, false is returned with null info instead of the
            // unused commandInfo.
            if (designBody == null)
            {
                return new PlanarBodyResult(false, null);
            }

            // Only the new body is reported as created. The modified and deleted lists are empty.
            commandInfo.Update(ListHelper.List(DocObject.Unwrap("body", designBody)), new List<IEvaluation>(), new List<IEvaluation>(), null);
            return new PlanarBodyResult(true, commandInfo);
        }
    }
}
