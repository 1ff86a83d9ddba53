/*
 * Records a set-color command as script. The script selects the points, may build a
 * SetColorOptions object, and calls ColorHelper.SetColor. GetOptions writes each option line only
 * when its value differs from the one it leaves out, or whenever verbose recording is on. It
 * returns null when no option line is needed, and GenerateScript then leaves out both the options
 * block and the options argument. GetColorName turns the chosen color into a named ColorHelper
 * member, an explicit Color.FromArgb call, or null for no color.
 */
using System.Linq;
using System.Text;
using System;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    // OblaLio.ColorHelper of the enclosing namespace would otherwise hide the scripting ColorHelper's colors.
    using ColorHelper = OblaLio.Api.V16.Scripting.Helpers.ColorHelper;

    /// <summary>
    /// Generates sceipt for SetColor command on the V17
    /// scripting "helper" class
    /// </summary>
    public class SetColorScriptGenerator : ScriptGenerator<SetColorCommandInitalizer>
    {
        /// <summary>
        /// Generates the optional options code
        /// </summary>
        /// <param name="initalizer">The command initializer representing the dialog options</param>
        /// <returns>The options code, or null when no option needs to be written</returns>
        private string GetOptions(SetColorCommandInitalizer initalizer)
        {
            // This builder collects only the option assignments; the constructor line is added
            // later, and only if at least one assignment was written.
            var builder = new StringBuilder();

            // UseAlpha is written only when SetAlpha is false; Exact on the next check follows the
            // same rule.
            if (!initalizer.SetAlpha  || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.UseAlpha = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.SetAlpha)));

            if (!initalizer.Exact || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.Exact = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.Exact)));

            // RandomColor is written only when true, and RandomSeed only when it is not zero.
            if (initalizer.RandomColor || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.RandomColor = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.RandomColor)));

            if (initalizer.RandomSeed != 0 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.RandomSeed = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.RandomSeed)));

            // The edge and face targets are left out when they are BothVertices and Face.
            if (initalizer.EdgeColorTarget != EdgeColorTarget.BothVertices || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.EdgeColorTarget = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.EdgeColorTarget)));

            if (initalizer.FaceColorTarget != FaceColorTarget.Face || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                builder.AppendLine(string.Format("options.FaceColorTarget = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.FaceColorTarget)));

            // An empty builder means no option line was needed. Returning null tells
            // GenerateScript to drop the options argument.
            if (string.IsNullOrEmpty(builder.ToString()))
                return null;

            var optionsBuilder = new StringBuilder();
            optionsBuilder.AppendLine("options = SetColorOptions()");
            // The collected text already ends with a line break, and AppendLine adds another. The
            // Trim below removes these trailing line breaks, so GenerateScript can append the
            // block with a single AppendLine.
            optionsBuilder.AppendLine(builder.ToString());

            // For example, if only Exact is false, this returns two lines: the SetColorOptions
            // constructor line and the Exact assignment.
            return optionsBuilder.ToString().Trim();
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(SetColorCommandInitalizer initializer)
        {
            string options = GetOptions(initializer);
            string colorName = GetColorName(initializer.Color);
            var builder = new StringBuilder();
            // The selection points are cast to ISelectionPoint so the shared selection helper can
            // render them.
            builder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList())));

            if (!string.IsNullOrEmpty(options))
                builder.AppendLine(options);

            // With no options and a null color, the call is "ColorHelper.SetColor(selection,
            // None)". With options and red it is "ColorHelper.SetColor(selection, options,
            // ColorHelper.Red)".
            builder.AppendLine(
                string.Format(
                    "ColorHelper.SetColor(selection{0}{1})",
                    string.IsNullOrEmpty(options) ? string.Empty : ", options",
                    string.IsNullOrEmpty(colorName) ? ", None" : ", " + colorName));

            return builder.ToString();
        }

        /// <summary>
        /// Returns null when no color is set, which GenerateScript writes as None.
        /// </summary>
        private string GetColorName(System.Drawing.Color? color)
        {
            if (!color.HasValue)
                return null;

            // The checks run in order and the first equal ColorHelper member wins. A color that
            // matches none of them is written as its four components in A, R, G, B order. For
            // example, A 255, R 10, G 20, B 30 gives Color.FromArgb(255, 10, 20, 30).
            if (color == ColorHelper.Red)
                return "ColorHelper.Red";
            else if (color == ColorHelper.Orange)
                return "ColorHelper.Orange";
            else if (color == ColorHelper.Yellow)
                return "ColorHelper.Yellow";
            else if (color == ColorHelper.Olive)
                return "ColorHelper.Olive";
            else if (color == ColorHelper.Green)
                return "ColorHelper.Green";
            else if (color == ColorHelper.Teal)
                return "ColorHelper.Teal";
            else if (color == ColorHelper.Cyan)
                return "ColorHelper.Cyan";
            else if (color == ColorHelper.Azure)
                return "ColorHelper.Azure";
            else if (color == ColorHelper.Blue)
                return "ColorHelper.Blue";
            else if (color == ColorHelper.Violet)
                return "ColorHelper.Violet";
            else if (color == ColorHelper.Magenta)
                return "ColorHelper.Magenta";
            else if (color == ColorHelper.Rose)
                return "ColorHelper.Rose";
            else
                return string.Format("Color.FromArgb({0}, {1}, {2}, {3})", color.Value.A, color.Value.R, color.Value.G, color.Value.B);
        }
    }
}
