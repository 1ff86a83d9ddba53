/*
 * Changes the offset of thin faces. ChangeOffset keeps the selected nominal faces that have an
 * offset relationship and maps the API baseline option to the command enum by name. It then runs
 * AssignThinBaselineCommand on those faces. Unless the option is None, it next runs
 * ModifyThinCommand with the new offset on the faces taken from the relationship dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class OffsetRelation
    {
        /// <summary>
        /// Private so the class cannot be instantiated; ChangeOffset is static.
        /// </summary>
        private OffsetRelation()
        {
        }

        /// <summary>
        /// Change the offset specified on a thin member
        /// </summary>
        /// <param name="selection">The offset relation to change</param>
        /// <param name="offset">The new offset dimension to apply to the selection</param>
        /// <param name="options">Options for the offset dimension change that can be toggled</param>
        /// <seealso cref="OffsetRelation"/>
        public static CommandResult ChangeOffset(ISelection selection, double offset, CommandOptions.BaselineOptions options)
        {
            // The faces are copied to a list so the loop below can remove entries from the set
            // while it iterates the list.
            List<INominalFace> eval = Walk.Filter<INominalFace>(selection.GetEvaluations()).ToList();
            var selFaceSet = new Set<INominalFace>(eval);

            bool onlyNonThinSelected = false;

            if (!selFaceSet.Any())
            {
                throw new ArgumentException("No valid faces selected");
            }

            //deal with making sure faces are thin
            foreach (INominalFace face in eval)
            {
                // A face with no offset relationship is not thin and is dropped from the faces
                // passed to the commands.
                if (OffsetRelationshipHelper.FindRelationship(face, null) == null)
                {
                    selFaceSet.Remove(face);
                    onlyNonThinSelected = true;
                }
            }

            if (!selFaceSet.Any())
            {
                throw new ArgumentException("No thin faces selected");
            }

            // The conversion matches on the member name. Enum.Parse throws ArgumentException if
            // the command enum has no member with that name.
            OblaLio.Commands.BaselineOptions opts = (OblaLio.Commands.BaselineOptions) (Enum.Parse(typeof(OblaLio.Commands.BaselineOptions), options.ToString()));

            // The offset is checked before any command runs, but only when the option is not None;
            // with None the offset value is never checked or used.
            if (opts != OblaLio.Commands.BaselineOptions.None && !ModifyThinCommand.ValidateOffset(offset))
            {
                throw new ArgumentException("Input offset is invalid");
            }

            //Assign thin baseline
            bool success = Session.Current.ExecuteCommand(new AssignThinBaselineCommand(InteractionWindow.ActiveWindow, selFaceSet.ToList(), opts));

            //Modify the offset
            if (opts != OblaLio.Commands.BaselineOptions.None)
            {
                //Modify Thin Command
                IDictionary<IOffsetRelationship, INominalFace> dictRelationship =
                    ThinCommandHelper.GetSelectedThinFaceRelationships(selFaceSet);
                // This check repeats the one done before the baseline command, so an invalid
                // offset has already thrown before this point.
                if (ModifyThinCommand.ValidateOffset(offset))
                {
                    success = Session.Current.ExecuteCommand(new ModifyThinCommand(InteractionWindow.ActiveWindow, offset,
                        dictRelationship.Values));
                }
                else
                {
                    throw new ArgumentException("Input offset is invalid");
                }
            }
            // When the modify command ran, its result replaces the baseline command's result, so a
            // failed baseline assignment followed by a successful modify still reports success.
            return new CommandResult(success);
        }
    }
}
