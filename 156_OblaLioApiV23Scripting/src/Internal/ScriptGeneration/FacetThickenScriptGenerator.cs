using System;
using System.Text;

using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Geometry;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands.AdditiveManufacturing;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh thicken, writing options only when verbose or when they differ from their
    /// defaults.
    /// </summary>
    public class FacetThickenScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshThickenCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;

        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshThickenCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Mesh.List()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshThickenCommandInitializer initializer)
        {
            StringBuilder strBuilder= new StringBuilder();
            // The selection comes first here, before the options, unlike most of the other
            // generators.
            strBuilder.AppendLine(_selectString);
            // Thickness is signed, and a positive value means outward. It forces options so that
            // Direction is recorded, while the default comparison uses the absolute value.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                                || initializer.FixupSelfIntersections
                                || !Accuracy.EqualLengths(Math.Abs(initializer.Thickness), FacetThickenOptions.DefaultThickness)
                                || initializer.Thickness > 0
                                || initializer.OffsetBoth);

            if (useOptions)
            {
                strBuilder.AppendLine("options = FacetThickenOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.FixupSelfIntersections)
            {
                // The script's option name is FixSelfIntersections, while the initializer's
                // property is FixupSelfIntersections.
                strBuilder.AppendLine(
                    string.Format("options.FixSelfIntersections = {0}",
                        ScriptingHelper.GenerateCodeForParameter(initializer.FixupSelfIntersections)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(Math.Abs(initializer.Thickness), FacetThickenOptions.DefaultThickness))
            {
                strBuilder.AppendLine(string.Format("options.Thickness = {0}", 
                    ScriptingHelper.GenerateCodeForLength(initializer.Thickness)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Thickness > 0 || initializer.OffsetBoth)
            {
                // OffsetBoth takes precedence over the sign of Thickness. For example, Thickness
                // -1 with OffsetBoth set records Both.
                strBuilder.AppendLine(string.Format("options.Direction = ThickenDirection.{0}",
                    initializer.OffsetBoth ? "Both" : (initializer.Thickness > 0 ? "Outward" : "Inward")));
            }

            strBuilder.AppendLine(string.Format("result = FacetThicken.Execute(selection{0})", useOptions ? ", options" : string.Empty));

            return strBuilder.ToString();
        }
    }
}
