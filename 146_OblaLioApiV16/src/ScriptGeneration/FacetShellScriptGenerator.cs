/*
 * Turns a recorded facet shell operation into script text that reruns it through
 * FacetShell.Execute. GeneratePreScript must run first. It stores the body selection in
 * _selectString, plus an openFaces selection when open faces exist, and GenerateScript copies that
 * text to the start of its output. GenerateScript then writes a FacetShellOptions object with one
 * assignment per option, each only when verbose recording is on or that option differs from its
 * default. It passes the options to Execute only if the object was created.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Geometry;
using System.Linq;
using System.Text;
using OblaLio.UserInterface;
using MeshInfillType = OblaLio.UserInterface.MeshInfillType;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptCommandClass(GeometryCommandProvider.FacetCategoryName, GeometryCommandGroups.FacetShell)]
    public class FacetShellScriptGenerator : ScriptGenerator<MeshShellCommandInitializer>
    {
        /// <summary>
        /// Rebuilt on each GeneratePreScript call, so GenerateScript reuses the selection lines
        /// from the most recent pre-script pass.
        /// </summary>
        private StringBuilder _selectString;

        public override void GeneratePreScript(MeshShellCommandInitializer initializer)
        {
            _selectString = new StringBuilder();
            _selectString.AppendLine(string.Format("bodies = {0}", ScriptingHelper.GenerateSelection(initializer.Evals.Cast<OblaLio.ISelectionPoint>().ToList())));

            if (initializer.OpenEvals != null && initializer.OpenEvals.Count > 0)
            {
                _selectString.AppendLine(string.Format("openFaces = {0}", ScriptingHelper.GenerateSelection(initializer.OpenEvals.Cast<OblaLio.ISelectionPoint>().ToList())));
            }
        }

        public override string GenerateScript(MeshShellCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_selectString);
            // Must stay in step with the option checks below: any condition that writes an options
            // line has to appear here too, or the script would assign to an options variable that
            // was never created. The sign of Thickness carries the direction, so only its
            // magnitude is compared with the default, and any positive value counts as non-default
            // on its own.
            bool createOptionsObject = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal || initializer.ScaleToFit ||
                initializer.InfillType != MeshInfillType.None ||
                !Accuracy.EqualLengths(System.Math.Abs(initializer.Thickness), FacetShellOptions.DefaultThickness) || initializer.Thickness > 0.0 ||
                !Accuracy.EqualLengths(initializer.InfillThickness, FacetShellOptions.DefaultInFillThickness)||
                !Accuracy.EqualLengths(initializer.InfillIncrement, FacetShellOptions.DefaultInFillIncrement) || initializer.CustomPattern != null;

            if (createOptionsObject)
                sb.AppendLine("options = FacetShellOptions()");

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal)
                sb.AppendLine(string.Format("options.KeepOriginal = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.KeepOriginal)));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.ScaleToFit)
                sb.AppendLine(string.Format("options.ScaleToFit = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.ScaleToFit)));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.InfillType!=MeshInfillType.None)
                sb.AppendLine(string.Format("options.InfillType = {0}", ScriptingHelper.GenerateCodeForParameter(MeshInfillTypeHelper.GetExternalInfillType(initializer.InfillType))));

            // Only the magnitude is written; for example, Thickness -3 and 3 both give
            // options.Thickness as 3, and the sign is carried by the Direction line below.
            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(System.Math.Abs(initializer.Thickness), FacetShellOptions.DefaultThickness))
                sb.AppendLine(string.Format("options.Thickness = {0}", ScriptingHelper.GenerateCodeForLength(System.Math.Abs(initializer.Thickness))));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.InfillIncrement, FacetShellOptions.DefaultInFillIncrement))
                sb.AppendLine(string.Format("options.InfillIncrement = {0}", ScriptingHelper.GenerateCodeForLength(initializer.InfillIncrement)));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(initializer.InfillThickness, FacetShellOptions.DefaultInFillThickness))
                sb.AppendLine(string.Format("options.InfillThickness = {0}", ScriptingHelper.GenerateCodeForLength(initializer.InfillThickness)));

            // A positive thickness means Outward and is always written; zero or negative means
            // Inward, which is written only in verbose mode.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || (initializer.Thickness > 0.0))
                sb.AppendLine(string.Format("options.Direction = ThickenDirection.{0}", (initializer.Thickness > 0.0) ? "Outward" : "Inward"));

            // In verbose mode a missing pattern is still written, as None.
            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CustomPattern!=null)
                sb.AppendLine(string.Format("options.CustomPattern = {0}", (initializer.CustomPattern == null)?"None": ScriptingHelper.GenerateSelection(new OblaLio.IEvaluation[] { initializer.CustomPattern })));

            // The second argument is the openFaces variable only when GeneratePreScript wrote it;
            // the same null-or-empty test keeps the two in agreement.
            sb.AppendLine(string.Format("result = FacetShell.Execute(bodies, {0}{1})",
                (initializer.OpenEvals== null || initializer.OpenEvals.Count==0) ? "None": "openFaces",
                createOptionsObject? ", options": string.Empty));
            return sb.ToString();
        }
    }
}
