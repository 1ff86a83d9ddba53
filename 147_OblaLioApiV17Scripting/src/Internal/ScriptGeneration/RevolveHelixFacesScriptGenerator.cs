/*
 * Records a helical revolve-faces command. GeneratePreScript merges the pulled faces, split edges
 * and passenger faces into a cached selection assignment. While recording is on, GenerateScript
 * writes one assignment per helix parameter, an options object, and an Execute call that names
 * those variables in a fixed order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Collections;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class RevolveHelixFacesScriptGenerator : ScriptGenerator<OblaLio.Commands.RevolveHelixFacesCommandInitializer>
    {
        /// <summary>
        /// Selection line cached by GeneratePreScript and written first by GenerateScript.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// Called once before the revolve faces action is executed.
        /// </summary>
        /// <param name="initializer">Command initializer used for revolve faces.</param>
        public override void GeneratePreScript(OblaLio.Commands.RevolveHelixFacesCommandInitializer initializer)
        {
            ICollection<IEvaluation> passedEvals = new Collection<IEvaluation>();
            CollectionHelper.AddRange(passedEvals, initializer.NomFaces); //pulled faces
            CollectionHelper.AddRange(passedEvals, initializer.SplitEdges);
            CollectionHelper.AddRange(passedEvals, initializer.Passengers); //hole faces

            selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(passedEvals));
        }

        /// <summary>
        /// Called to generate a script for the revolve action.
        /// </summary>
        /// <param name="initializer">Command initializer used for revolve.</param>
        /// <returns>The script to execute after revolve faces is run.</returns>
        public override string GenerateScript(OblaLio.Commands.RevolveHelixFacesCommandInitializer initializer)
        {
            // Without a scripting context, or with recording disabled, null is returned and no
            // script is recorded.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            try
            {
                StringBuilder commands = new StringBuilder();
                commands.Append(selectionString);
                // Every helix parameter is written on every recording, so the Execute line can
                // always refer to all seven variables.
                commands.AppendFormat("revolveLine = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveLine));
                commands.AppendFormat("helixDirection = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Direction));
                commands.AppendFormat("height = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Height));
                commands.AppendFormat("pitch = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Pitch));
                commands.AppendFormat("taperAngle = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.TaperAngle));
                commands.AppendFormat("rightHanded = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RightHanded));
                commands.AppendFormat("bothSides = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.BothSides));

                commands.AppendFormat("options = RevolveFaceOptions()\n");
                // ExtrudeType is the only option ever written, and only under verbose recording;
                // otherwise the options object is passed as it was constructed.
                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    commands.AppendFormat("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));

                // Variables are passed in the order selection, revolveLine, helixDirection,
                // height, pitch, taperAngle, rightHanded, bothSides, options, so renaming an
                // assignment above means changing this line too.
                commands.AppendFormat("result = RevolveHelixFaces.Execute(selection, revolveLine, helixDirection, height,pitch, taperAngle, rightHanded, bothSides, options)\n");
                
                return commands.ToString();
            }
            catch
            {
            }

            // Any exception while formatting is swallowed, and null is returned instead of a
            // partial script.
            return null;
        }


    }
}
