/*
 * Changes the baseline and offset of selected thin faces through one static entry point. Selected
 * evaluations are filtered to faces, and faces without an offset relationship are dropped. The
 * scripting baseline option is then mapped by name onto the internal baseline enum. The baseline
 * command runs next, and unless the baseline is None an offset command runs on the relationships
 * of the remaining faces.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class OffsetRelation
    {
        private OffsetRelation() { }

        #region Change offset
        /// <summary>
        /// Throws ArgumentException when no face is selected, when no selected face has an offset
        /// relationship, or when a non-None baseline comes with an offset that ValidateOffset
        /// rejects. When both commands run, the returned result reflects only the offset command,
        /// because its outcome overwrites the baseline result.
        /// </summary>
        public static CommandResult ChangeOffset(ISelection selection, double offset, BaselineOptions options)
        {
            var faces = OblaLio.Collections.Walk.Filter<OblaLio.INominalFace>(SelectionMethods.GetEvaluations(selection)).ToList();
            var uniqueFaces = new OblaLio.Collections.Set<OblaLio.INominalFace>(faces);
            bool smallThicknessWarning = false;

            if (!uniqueFaces.Any())
            {
                throw new System.ArgumentException("No valid faces selected");
            }

            foreach (var badface in faces)
            {
                if (OblaLio.OffsetRelationshipHelper.FindRelationship(badface, null) == null)
                {
                    uniqueFaces.Remove(badface);
                    smallThicknessWarning = true;
                }
            }

            if (!uniqueFaces.Any())
            {
                throw new System.ArgumentException("No thin faces selected");
            }

            // The conversion goes through the member name, so each scripting option needs an
            // internal member with the same name; otherwise Enum.Parse throws ArgumentException.
            OblaLio.Commands.BaselineOptions baselineSet = (OblaLio.Commands.BaselineOptions)System.Enum.Parse(typeof(OblaLio.Commands.BaselineOptions), options.ToString());
            if (baselineSet != OblaLio.Commands.BaselineOptions.None && !OblaLio.Commands.ModifyThinCommand.ValidateOffset(offset))
            {
                throw new System.ArgumentException("Input offset is invalid");
            }
            bool success = OblaLio.UserInterface.Session.Current.ExecuteCommand(new OblaLio.Commands.AssignThinBaselineCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, faces, baselineSet));

            // With the None baseline, the offset value is not applied, and success comes from the
            // baseline command alone.
            if (baselineSet != OblaLio.Commands.BaselineOptions.None)
            {
                var relationFaces = OblaLio.Commands.ThinCommandHelper.GetSelectedThinFaceRelationships(uniqueFaces);                
                
                // An invalid offset has already been rejected before the baseline change was executed.
                if (OblaLio.Commands.ModifyThinCommand.ValidateOffset(offset))
                {
                    success = OblaLio.UserInterface.Session.Current.ExecuteCommand(new OblaLio.Commands.ModifyThinCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, offset, relationFaces.Values));
                }
                else
                {
                    throw new System.ArgumentException("Input offset is invalid");
                }
            }
            
            return new CommandResult(success);
        }
        #endregion Change offset
    }
}
