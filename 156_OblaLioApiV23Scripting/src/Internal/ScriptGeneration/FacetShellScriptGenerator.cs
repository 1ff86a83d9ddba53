/*
 * Turns the user's inputs for a mesh shell command into script text. GeneratePreScript must run
 * first: it stores a "bodies" selection line, plus an "openFaces" line when open faces were
 * picked, in _selectString. GenerateScript copies those lines, emits "options =
 * FacetShellOptions()" and one assignment per option that is either non-default or forced by
 * verbose recording, and ends with the FacetShell.Execute call. The two methods share only
 * _selectString, and the open-face test is repeated in both so the call always matches the lines
 * written before it.
 */
using System;
using System.Linq;
using System.Text;

using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands.AdditiveManufacturing;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using MeshInfillType = OblaLio.UserInterface.MeshInfillType;
    public class FacetShellScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshShellCommandInitializer>
    {
        /// <summary>
        /// Holds the selection lines built by GeneratePreScript; each line already ends with a
        /// newline.
        /// </summary>
        StringBuilder _selectString;

        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshShellCommandInitializer initializer)
        {
            // A new builder on every call, so a second pre-script replaces the earlier selection
            // instead of adding to it.
            _selectString = new StringBuilder();
            // Output the selection string
            _selectString.AppendLine(string.Format("bodies = {0}",
                ScriptingHelper.GenerateSelection(initializer.Evals.Cast<ISelectionPoint>().ToList())));
            // Null and empty are treated alike; the final Execute call repeats this test to choose
            // between "openFaces" and "None".
            if (initializer.OpenEvals != null && initializer.OpenEvals.Count > 0)
            {
                _selectString.AppendLine(string.Format("openFaces = {0}",
                    ScriptingHelper.GenerateSelection(initializer.OpenEvals.Cast<ISelectionPoint>().ToList())));
            }
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshShellCommandInitializer initializer)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Appends the stored selection lines as they are; they already end in newlines, so the
            // options follow on their own lines.
            strBuilder.Append(_selectString);

            // Must be true whenever any assignment below is written, or the script would set
            // properties on an undefined "options". Lengths are compared with EqualLengths
            // tolerance, so values within tolerance of a default count as the default.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                initializer.KeepOriginal ||
                                initializer.ScaleToFit ||
                                initializer.InfillType != MeshInfillType.None ||
                                !Accuracy.EqualLengths(Math.Abs(initializer.Thickness), FacetShellOptions.DefaultThickness) ||
                                initializer.Thickness > 0 ||
                                !Accuracy.EqualLengths(initializer.InfillThickness, FacetShellOptions.DefaultInFillThickness) ||
                                !Accuracy.EqualLengths(initializer.InfillIncrement, FacetShellOptions.DefaultInFillIncrement) ||
                                initializer.CustomPattern != null ||
                                initializer.FilletRadius > 0 ||
                                initializer.AllowVariableInfill);
            if (useOptions)
            {
                strBuilder.AppendLine("options = FacetShellOptions()");
            }

            // Each block below writes its option only under verbose recording or when the value
            // differs from its default, keeping recorded scripts short.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.KeepOriginal)
            {
                strBuilder.AppendLine(string.Format("options.KeepOriginal = {0}",
                    ScriptingHelper.GenerateCodeForParameter(initializer.KeepOriginal)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.ScaleToFit)
            {
                strBuilder.AppendLine(string.Format("options.ScaleToFit = {0}",
                    ScriptingHelper.GenerateCodeForParameter(initializer.ScaleToFit)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.InfillType != MeshInfillType.None)
            {
                // The internal infill type is converted to the external scripting type before it
                // is formatted.
                strBuilder.AppendLine(
                    string.Format("options.InfillType = {0}",
                        ScriptingHelper.GenerateCodeForParameter(
                            MeshInfillTypeHelper.GetExternalInfillType(initializer.InfillType))));
            }

            // The sign of Thickness encodes direction, so only its magnitude is written here; -2
            // and 2 both give the same Thickness line.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(Math.Abs(initializer.Thickness), FacetShellOptions.DefaultThickness))
            {
                strBuilder.AppendLine(string.Format("options.Thickness = {0}",
                    ScriptingHelper.GenerateCodeForLength(Math.Abs(initializer.Thickness))));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.InfillIncrement, FacetShellOptions.DefaultInFillIncrement))
            {
                strBuilder.AppendLine(string.Format("options.InfillIncrement = {0}",
                    ScriptingHelper.GenerateCodeForLength(initializer.InfillIncrement)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.InfillThickness, FacetShellOptions.DefaultInFillThickness))
            {
                strBuilder.AppendLine(string.Format("options.InfillThickness = {0}",
                    ScriptingHelper.GenerateCodeForLength(initializer.InfillThickness)));
            }


            // A positive Thickness means Outward; outside verbose mode the Direction line is
            // omitted for zero or negative values, leaving Inward implied. Example: Thickness = -3
            // writes the magnitude 3 and no Direction line.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Thickness > 0)
            {
                strBuilder.AppendLine(string.Format("options.Direction = ThickenDirection.{0}", initializer.Thickness > 0 ? "Outward" : "Inward"));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.CustomPattern != null)
            {
                // In verbose mode a missing pattern is written as the literal None so the line
                // stays valid.
                strBuilder.AppendLine(string.Format("options.CustomPattern = {0}",
                                                    initializer.CustomPattern == null ? "None" : ScriptingHelper.GenerateSelection(new[] { initializer.CustomPattern })));
            }

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.AllowVariableInfill)
            {
                strBuilder.AppendLine(string.Format("options.AllowVariableInfill = {0}",
                    ScriptingHelper.GenerateCodeForParameter(initializer.AllowVariableInfill)));
            }
            
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.FilletRadius > 0)
            {
                strBuilder.AppendLine(string.Format("options.FilletRadius = {0}",
                    ScriptingHelper.GenerateCodeForLength(initializer.FilletRadius)));
            }

            // Placeholder {1} is the open-faces argument and {0} the optional options suffix. With
            // no open faces and no options this gives "result = FacetShell.Execute(bodies, None)";
            // with both it gives "result = FacetShell.Execute(bodies, openFaces, options)".
            strBuilder.AppendLine(string.Format("result = FacetShell.Execute(bodies, {1}{0})", useOptions ? ", options" : string.Empty,
                                                (initializer.OpenEvals == null || initializer.OpenEvals.Count == 0) ? "None" : "openFaces"));

            // The result holds the selection lines, any option lines and the Execute call, in that
            // order.
            return strBuilder.ToString();
        }
    }
}
