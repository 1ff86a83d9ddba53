/*
 * Records a color change as a script: a selection line, an optional SetColorOptions block and a
 * ColorHelper.SetColor call. GetOptions emits an option only when it differs from the value the
 * checks treat as default, or when verbose recording is on. When no option qualifies it returns
 * null, which also drops the options argument from the call. GetColorName maps the color to a
 * named ColorHelper constant where one matches, to a Color.FromArgb expression otherwise, and to
 * None when the color is absent.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class SetColorScriptGenerator : ScriptGenerator<SetColorCommandInitalizer>
  {
    /// <summary>
    /// The checks imply these defaults: UseAlpha true, Exact true, RandomColor false, RandomSeed 0,
    /// EdgeColorTarget TangentEdges and FaceColorTarget Area. Each differing value adds one line.
    /// Example: if only RandomSeed is non-zero and verbose is off, the result is the constructor
    /// line plus one options.RandomSeed line.
    /// </summary>
    string GetOptions(SetColorCommandInitalizer initalizer)
    {
      var stringBuilder = new StringBuilder();
      if (!initalizer.SetAlpha || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.UseAlpha = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.SetAlpha)));
      if (!initalizer.Exact || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.Exact = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.Exact)));
      if (initalizer.RandomColor || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.RandomColor = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.RandomColor)));
      if (initalizer.RandomSeed != 0 || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.RandomSeed = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.RandomSeed)));
      if (initalizer.EdgeColorTarget != EdgeColorTarget.TangentEdges || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.EdgeColorTarget = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.EdgeColorTarget)));
      if (initalizer.FaceColorTarget != FaceColorTarget.Area || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        stringBuilder.AppendLine(string.Format("options.FaceColorTarget = {0}", ScriptingHelper.GenerateCodeForParameter(initalizer.FaceColorTarget)));

      // An empty builder means every option matched its default. Returning null tells
      // GenerateScript to omit both the block and the options argument.
      if (string.IsNullOrEmpty(stringBuilder.ToString()))
        return null;

      var returnString = new StringBuilder();
      returnString.AppendLine("options = SetColorOptions()");
      returnString.AppendLine(stringBuilder.ToString());
      // Trim removes the blank line left by appending text that already ends in a newline.
      return returnString.ToString().Trim();
    }

    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The object on which we will act.</param>
    /// <returns></returns>
    public override string GenerateScript(SetColorCommandInitalizer initializer)
    {
      string options = GetOptions(initializer);
      string color = GetColorName(initializer.Color);

      var setColorScriptBuilder = new StringBuilder();
      setColorScriptBuilder.AppendLine(string.Format("selection = {0}",ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList())));

      if (!string.IsNullOrEmpty(options))
        setColorScriptBuilder.AppendLine(options);

      // Example: no options and no color give ColorHelper.SetColor(selection, None). With options
      // and a color equal to ColorHelper.Red, it gives ColorHelper.SetColor(selection, options,
      // ColorHelper.Red).
      setColorScriptBuilder.AppendLine(string.Format("ColorHelper.SetColor(selection{0}{1})",
          string.IsNullOrEmpty(options)?string.Empty:", options",
        string.IsNullOrEmpty(color)?", None":", " + color));
      return setColorScriptBuilder.ToString();
    }

    string GetColorName(System.Drawing.Color? color)
    {
      // A null color makes GenerateScript write None as the color argument.
      if (!color.HasValue)
        return null;

      // Named constants are tried in a fixed order, and the first one equal to the color wins.
      if (color == Helpers.ColorHelper.Red)
        return "ColorHelper.Red";

      if (color == Helpers.ColorHelper.Orange)
        return "ColorHelper.Orange";

      if (color == Helpers.ColorHelper.Yellow)
        return "ColorHelper.Yellow";

      if (color == Helpers.ColorHelper.Olive)
        return "ColorHelper.Olive";

      if (color == Helpers.ColorHelper.Green)
        return "ColorHelper.Green";

      if (color == Helpers.ColorHelper.Teal)
        return "ColorHelper.Teal";

      if (color == Helpers.ColorHelper.Cyan)
        return "ColorHelper.Cyan";

      if (color == Helpers.ColorHelper.Azure)
        return "ColorHelper.Azure";

      if (color == Helpers.ColorHelper.Blue)
        return "ColorHelper.Blue";

      if (color == Helpers.ColorHelper.Violet)
        return "ColorHelper.Violet";

      if (color == Helpers.ColorHelper.Magenta)
        return "ColorHelper.Magenta";

      if (color == Helpers.ColorHelper.Rose)
        return "ColorHelper.Rose";

      // Any color that matches no constant is written channel by channel in alpha, red, green,
      // blue order, which is the argument order of Color.FromArgb.
      return string.Format("Color.FromArgb({0}, {1}, {2}, {3})", color.Value.A, color.Value.R, color.Value.G, color.Value.B);
    }
  }
}
