/*
 * Extrudes a profile by a distance into a new solid design body under a parent part, defaulting to
 * the master of the active part, and returns it wrapped as its occurrence in the current part.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Modeler;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    public class ExtrudeProfile
    {
        #region Constructor
        private ExtrudeProfile()
        {
        }
        #endregion

        #region Static Methods       
        public static ExtrudeSolidBodyResult Execute(Profile profile, double distance,
            Part parent = null, string name = null)
        {
            if (parent == null)
            {
                parent = Window.ActiveWindow.ActiveContext.ActivePart.Master;
            }
            
            // The geometry is built before any part holds it; DesignBody.Create then adds it to
            // the parent, named "Solid" when no name is given.
            var designBody = Body.ExtrudeProfile(profile, distance);
            
            DesignBody body = DesignBody.Create(parent, name ?? "Solid", designBody);
            
            IDesignBody newBody = DesignBodyGeneral.Wrap(OblaLio.Occurrence.GetEquivalentOccurrence<OblaLio.INominalBody>(
                    CurrentPartHelper.GetCurrentPart(Api.V16.Window.Unwrap("Window", Api.V16.Window.ActiveWindow)), DesignBody.Unwrap("body", body)));

            // Success is read from whether a design body was created.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.ExtrudeSolidBodyResult(body != null,
                newBody);
        }
        #endregion
    }
}
