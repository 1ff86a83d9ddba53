/*
 * Records a projection onto a solid in two passes. GeneratePreScript stores three assignments:
 * selection from the initializer's points, target from its target objects and direction from its
 * direction eval. GenerateScript writes an optional ProjectToSolidOptions block, then those three
 * lines and the ProjectToSolid.Execute call. The options block appears only when recording is
 * verbose or at least one of the four boolean flags is true.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using OblaLio.Collections;


namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ProjectToSolidCommandScriptGenerator : ScriptGenerator<ProjectToSolidCommandInitializer>
    {
        private string _selectString;
        private string _selectTarget;
        private string _selectDirection;

        public override void GeneratePreScript(ProjectToSolidCommandInitializer initializer)
        {
            _selectString =
                string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.ToList()));

            _selectTarget = string.Format("target = {0}",
                ScriptingHelper.GenerateSelection(initializer.TargetObjects.ToList()));

            _selectDirection = string.Format("direction = {0}",
                ScriptingHelper.GenerateSelection(initializer.DirectionEval.List()));
        }

        public override string GenerateScript(ProjectToSolidCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            // This is the OR of every guard used for the option lines, so options is always
            // constructed before any of its properties are set.
            bool bUseOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ProjectThroughSolids || initializer.ProjectSilhouetteEdges ||
                initializer.ExtendProjectedEdges || initializer.ExtendTargetFaces;

            if(bUseOptions)
                sb.AppendLine("options = ProjectToSolidOptions()");

            // A flag is written when it is true or recording is verbose, so false flags are left
            // out otherwise; for example, with only ExtendTargetFaces true the script gets the
            // constructor, one ExtendTargetFaces line and Execute(selection, target, direction,
            // options).
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ProjectThroughSolids)
                sb.AppendLine(string.Format("options.ProjectThroughSolids = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.ProjectThroughSolids)));

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ProjectSilhouetteEdges)
                sb.AppendLine(string.Format("options.ProjectSilhouetteEdges = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.ProjectSilhouetteEdges)));

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ExtendProjectedEdges)
                sb.AppendLine(string.Format("options.ExtendProjectedEdges = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.ExtendProjectedEdges)));

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ExtendTargetFaces)
                sb.AppendLine(string.Format("options.ExtendTargetFaces = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.ExtendTargetFaces)));

            // All three variables are always written, because the Execute call always passes
            // selection, target and direction.
            sb.AppendLine(_selectString);
            sb.AppendLine(_selectTarget);
            sb.AppendLine(_selectDirection);
            sb.AppendLine(string.Format("result = ProjectToSolid.Execute(selection, target, direction{0})", bUseOptions ? ", options" : string.Empty));
            return sb.ToString();
        }
    }
}
