using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Methods for modifying and accessing offset relationship information (thin solids).
    /// </summary>
    public class OffsetRelation
    {
        private OffsetRelation()
        {
        }

        /// <summary>
        /// Changes the offset of thin solid applied to the specified faces, using the specified offset and baseline option.
        /// </summary>
        /// <param name="selection">The items to perform the operation on.</param>
        /// <param name="offset">The distance of offset from baseline</param>
        /// <param name="options">Specify which side of the offset baseline to apply the specified thickness.</param>
        /// <returns>An object containing the results of the command.</returns>
        public static CommandResult ChangeOffset(ISelection selection, double offset, CommandOptions.BaselineOptions options)
        {
            // Faces are collected once as a list and copied into a set. The set is narrowed to
            // thin faces, while the list keeps every selected face.
            List<INominalFace> listEvaluation = System.Linq.Enumerable.ToList(selection.GetEvaluations().Filter<INominalFace>());
            Set<INominalFace> set = new Set<INominalFace>(listEvaluation);

            // An empty selection, or one with no faces, fails here before any thinness check.
            if (!set.Any())
            {
                throw new ArgumentException("No valid faces selected");
            }
            //Remove all the faces which are not thin..
            foreach (INominalFace face in listEvaluation)
            {
                // A face counts as thin only if it has an offset relationship. Removing from the
                // set while iterating the list is allowed because the loop never enumerates the
                // set.
                if (OffsetRelationshipHelper.FindRelationship(face) == null)
                {
                    set.Remove(face);
                }
            }
            if (!set.Any())
            {
                throw new ArgumentException("No thin faces selected");
            }
            // The scripting enum is mapped to the internal enum by member name. A scripting member
            // with no internal match of the same name makes Enum.Parse throw.
            var parsedOption = (OblaLio.Commands.BaselineOptions)Enum.Parse(typeof(OblaLio.Commands.BaselineOptions), options.ToString());

            if (parsedOption != OblaLio.Commands.BaselineOptions.None && !ModifyThinCommand.ValidateOffset(offset))
            {
                throw new ArgumentException("Input offset is invalid");
            }

            // The baseline command receives the thin-only set, not the full face list. An invalid
            // offset has already been rejected above, before it runs.
            bool successful = Session.Current.ExecuteCommand(new AssignThinBaselineCommand(InteractionWindow.ActiveWindow, set.ToList(), parsedOption));

            // With None, only the baseline command runs and the offset argument is ignored.
            if (parsedOption != OblaLio.Commands.BaselineOptions.None)
            {
                IDictionary<IOffsetRelationship, INominalFace> dictionary = ThinCommandHelper.GetSelectedThinFaceRelationships(set);

                if (ModifyThinCommand.ValidateOffset(offset))
                {
                    // The result now reflects only the offset change, replacing the baseline
                    // command's success flag.
                    successful = Session.Current.ExecuteCommand(new ModifyThinCommand(InteractionWindow.ActiveWindow, offset, dictionary.Values));
                }
                else
                {
                    throw new ArgumentException("Input offset is invalid");
                }
            }

            return new CommandResult(successful);
        }
    }
}
