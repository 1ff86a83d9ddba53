/*
 * Records an extrude-faces command as script text. GeneratePreScript builds a selection line from
 * the initializer's Selection and, for method 3, a secondarySelection line, preferring strings
 * found in ParameterOverrides. It stores the text in the selection field. GenerateScript adds an
 * ExtrudeFaceOptions block and an ExtrudeFaces.Execute call chosen by MethodId, then returns the
 * text. Both stages check that recording is enabled and swallow exceptions: the pre-script keeps
 * whatever it built so far, and the script stage returns null.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    public class ExtrudeFacesScriptGenerator : ScriptGenerator<ExtrudeFacesCommandInitializer>
    {
        #region Fields
        /// <summary>
        /// Pre-script text read by GenerateScript, which copies it into a local and leaves the
        /// field unchanged.
        /// </summary>
        private string selection;
        #endregion

        #region Public Methods and Operators
        public override void GeneratePreScript(ExtrudeFacesCommandInitializer initializer)
        {
            // The pre-script stage also checks recording, so with recording off the field is not
            // touched.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return;
            }

            try
            {
                // Filled either from ParameterOverrides or from the initializer's own selection.
                string selectionString;

                if (!initializer.ParameterOverrides.TryGetValue("Selection", out selectionString))
                {
                    selectionString = initializer.Selection.GenerateSelection(false);
                    this.selection = string.Format("selection = {0}\n", selectionString);
                }

                if (initializer.MethodId == 3)
                {
                    string secondaryString;

                    // For method 3, an override under SecondarySelection is used verbatim as the
                    // script text. Otherwise the initializer's SecondarySelection builds it.
                    if (!initializer.ParameterOverrides.TryGetValue("SecondarySelection", out secondaryString))
                    {
                        secondaryString = initializer.SecondarySelection.GenerateSelection(false);
                    }

                    // Appended, so it follows the selection line in the stored text.
                    this.selection +=string.Format("secondarySelection = {0}\n", secondaryString);
                }
            }
            catch
            {
            }
        }

        public override string GenerateScript(ExtrudeFacesCommandInitializer initializer)
        {
            // Scripting is disabled for records and actions
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            try
            {
                var selectionString = this.selection;
                string optionsString = null;

                // An option is written when it differs from the default its condition assumes, or
                // whenever verbose recording is on. The assumed defaults are KeepMirror true,
                // KeepLayoutSurfaces false, KeepCompositeFaceRelationships true, PullSymmetric
                // false, OffsetMode PreserveDistance, Copy false, ForceDoAsExtrude false and
                // ExtrudeType ForceIndependent.
                if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
                }

                if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
                }

                if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
                }

                if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
                }

                // OffsetMode is nullable. A null value compares unequal to PreserveDistance, so it
                // is written out even without verbose recording.
                OffsetMode? offsetMode = initializer.OffsetMode;
                if (offsetMode != OffsetMode.PreserveDistance || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.OffsetMode = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.OffsetMode));
                }

                if (initializer.Copy || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Copy));
                }

                if (initializer.ForceDoAsExtrude || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.ForceDoAsExtrude = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ForceDoAsExtrude));
                }

                if (initializer.Op != ExtrudeType.ForceIndependent || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    optionsString += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                }

                // optionsString may still be null here, in which case the concatenation leaves
                // just the constructor line.
                selectionString += "options = ExtrudeFaceOptions()\n" + optionsString;
                var commandInfo = initializer.CommandInfo as IScriptObject;

                if (initializer.MethodId == 1)
                {
                    string directionString;

                    // For method 1, a Direction override replaces the generated direction code and
                    // is placed unchanged as the second Execute argument.
                    if (!initializer.ParameterOverrides.TryGetValue("Direction", out directionString))
                    {
                        directionString = ScriptingHelper.GenerateCodeForParameter(initializer.Direction);
                    }

                    selectionString += string.Format(
                       "result = ExtrudeFaces.Execute(selection, {0}, {1}, options{2})\n",
                       directionString,
                       ScriptingHelper.GenerateCodeForLength(initializer.Length),
                       commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }
                else if (initializer.MethodId == 2)
                {
                    // Method 2 passes only the length, with no direction.
                    selectionString += string.Format(
                       "result = ExtrudeFaces.Execute(selection, {0}, options{1})\n",
                       ScriptingHelper.GenerateCodeForLength(initializer.Length),
                       commandInfo == null ? string.Empty :  string.Format(", {0}", commandInfo.Name));
                }
                else if (initializer.MethodId == 3)
                {
                    // Method 3 refers to the secondarySelection variable written by the pre-script
                    // stage, so that line must already be in the text.
                    selectionString += string.Format(
                       "result = ExtrudeFaces.Execute(selection, secondarySelection, {0}, options{1})\n",
                       ScriptingHelper.GenerateCodeForLength(initializer.Length),
                       commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
                }

                return selectionString;
            }
            catch
            {
            }

            return null;
        }
        #endregion
    }
}
