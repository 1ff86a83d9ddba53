/*
 * Makes a flat surface body on a plane, bounded by the given curves, and adds it to a parent part
 * under the name "Surface" unless another name is given; the body is returned as its occurrence in
 * the current part.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Modeler;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Collections;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class PlanarBody
    {
        #region Constructor
        private PlanarBody()
        {
        }
        #endregion

        #region Static Methods
        public static PlanarBodyResult Create(Plane plane, ICollection<ITrimmedCurve> curves, Part parent = null, string name = null)
        {
            // A null parent falls back to the master of the active part in the active window.
            if(parent == null)
            {
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }

            var designBody = Body.CreatePlanarBody(plane, curves.ToList());
            DesignBody body = DesignBody.Create(parent, name ?? "Surface", designBody);

            IDesignBody newBody = DesignBodyGeneral.Wrap(OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.INominalBody>(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), DesignBody.Unwrap("body", body)));

            // The success flag is true on every path that reaches this line.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.PlanarBodyResult(true, newBody);

        }
        #endregion
    }
}
