/*
 * Records a Stitch run on chosen bodies as one line of script. GeneratePreScript turns the
 * initializer's bodies into a selection expression stored in selectionString. GenerateScript
 * returns null unless recording is enabled. Otherwise it returns a single FixSpecific call on that
 * selection, adding the command info name after a comma when one exists. GeneratePreScript must
 * therefore run first.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;


namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script Generator for Stitch command
    /// </summary>
    public class StitchScriptGenerator : ScriptGenerator<StitchWithToleranceCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(StitchWithToleranceCommandInitializer initializer)
        {
            IList<ISelectionPoint> points = initializer.Bodies.Cast<ISelectionPoint>().ToList();
            selectionString = ScriptingHelper.GenerateSelection(points, null, true, false);
        }

        public override string GenerateScript(StitchWithToleranceCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            ICommandInfo commandInfo = initializer.CommandInfo;
            string object_str = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
            return string.Format("result = StitchFaces.FixSpecific({0}{1})", selectionString, object_str);
        }
    }
}
