namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using global::OblaLio.Api.Scripting;
    using System.Globalization;
    using System.Text;

    using OblaLio.Commands;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    /// <summary>
    /// Generates the script for SetCorner command.
    /// </summary>
    public class TrimCornerScriptGenerator : ScriptGenerator<TrimCornerCommandInitializer>
    {
        /// <summary>
        /// Reset at the start of each pre script, so the += below appends only to text of the
        /// current command.
        /// </summary>
        private string _selectionString;

        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(TrimCornerCommandInitializer initializer)
        {
            // Each pair is recorded only when its curve is set; the Create line below still names
            // both variables either way.
            _selectionString = string.Empty;
            if(initializer.FirstPair.First != null) 
            _selectionString = string.Format(CultureInfo.InvariantCulture, "curveOneSelPoint = {0}\n",
                ScriptingHelper.GenerateSelectionPoint(initializer.FirstPair.First, new double?[] { initializer.FirstPair.Second.Param }));

            if (initializer.SecondPair.First != null) 
                _selectionString += string.Format(CultureInfo.InvariantCulture, "curveTwoSelPoint = {0}\n",
                    ScriptingHelper.GenerateSelectionPoint(initializer.SecondPair.First, new double?[] { initializer.SecondPair.Second.Param }));
        }
        
        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(TrimCornerCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder();
            str.Append(_selectionString);
            bool generateTrimAwayOptions = false;
            // Options are written only when verbose recording is on or TrimOne differs from false,
            // keeping the default script short.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                (initializer.TrimOne))
            {
                str.AppendLine("options = SketchCornerOptions()");
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.TrimOneSide = {0}",
                   ScriptingHelper.GenerateCodeForParameter(initializer.TrimOne)));
                generateTrimAwayOptions = true;
            }
            // ", options" is passed only when the options object was created above, so the script
            // never refers to an undefined name.
            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SketchCorner.Create(curveOneSelPoint, curveTwoSelPoint{0})",
                   (generateTrimAwayOptions) ? ", options" : string.Empty));        
            return str.ToString();
        }
    }
}
