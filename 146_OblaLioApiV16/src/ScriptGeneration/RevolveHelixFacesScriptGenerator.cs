/*
 * Turns a helix revolve-faces command into script text. GeneratePreScript caches the merged
 * selection line of faces, split edges and passengers. GenerateScript then builds the script only
 * while recording is enabled. It writes one variable line per helix parameter, an options object,
 * and an Execute call whose arguments use those variable names in the same order. Any exception,
 * or recording being off, yields null.
 */
namespace OblaLio.Api.V16.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.UserInterface;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;

    public class RevolveHelixFacesScriptGenerator : ScriptGenerator<RevolveHelixFacesCommandInitializer>
    {
        /// <summary>
        /// Collects NomFaces, SplitEdges and Passengers in that order, without checking the
        /// recording state.
        /// </summary>
        public override void GeneratePreScript(RevolveHelixFacesCommandInitializer initializer)
        {
            ICollection<IEvaluation> selection = new Collection<IEvaluation>();
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.NomFaces);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.SplitEdges);
            CollectionHelper.AddRange<IEvaluation>(selection, initializer.Passengers);
            this.selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selection, null));
        }

        public override string GenerateScript(RevolveHelixFacesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext != null) && Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                try
                {
                    // The cached selection line comes first. It is null, and appends nothing, if
                    // GeneratePreScript has not run.
                    StringBuilder builder = new StringBuilder();
                    builder.Append(this.selectionString);
                    builder.AppendFormat("revolveLine = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveLine));
                    builder.AppendFormat("helixDirection = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Direction));
                    builder.AppendFormat("height = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Height));
                    builder.AppendFormat("pitch = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Pitch));
                    builder.AppendFormat("taperAngle = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.TaperAngle));
                    builder.AppendFormat("rightHanded = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RightHanded));
                    builder.AppendFormat("bothSides = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.BothSides));
                    // The format string has no placeholders, so this text is appended unchanged.
                    builder.AppendFormat("options = RevolveFaceOptions()\n", new object[0]);
                    // ExtrudeType is the only option this generator can set, and it is written
                    // only under verbose recording.
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    {
                        builder.AppendFormat("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
                    }
                    // Each argument name here must match a variable line appended above. Renaming
                    // one side breaks the generated script.
                    builder.AppendFormat("result = RevolveHelixFaces.Execute(selection, revolveLine, helixDirection, height,pitch, taperAngle, rightHanded, bothSides, options)\n", new object[0]);
                    return builder.ToString();
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Cached by GeneratePreScript for the later GenerateScript call on the same instance.
        /// </summary>
        private string selectionString;
    }
}
