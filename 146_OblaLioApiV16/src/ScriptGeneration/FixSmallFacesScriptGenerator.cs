/*
 * Records a small-faces fix on specific faces. GeneratePreScript stores their selection
 * expression, and GenerateScript puts it into a FixSpecific call.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixSmallFacesScriptGenerator : ScriptGenerator<FixSmallFacesCommandInitializer>
    {
        /// <summary>
        /// Is set only by GeneratePreScript. When Faces is null, the field is left unchanged.
        /// </summary>
        private string _selectionString;

        public override string GenerateScript(FixSmallFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            return string.Format("result = FixSmallFaces.FixSpecific({0})", _selectionString);
        }

        public override void GeneratePreScript(FixSmallFacesCommandInitializer initializer)
        {
            if (initializer.Faces != null)
                _selectionString = ScriptingHelper.GenerateSelection(initializer.Faces.Cast<ISelectionPoint>().ToList<ISelectionPoint>());
        }
    }
}
