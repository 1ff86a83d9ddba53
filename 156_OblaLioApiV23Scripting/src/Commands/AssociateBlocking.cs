/*
 * Script entry point that associates blocking entities with geometry. It takes every evaluation in
 * the selection without type filtering and forwards the option flags and angle to an association
 * command bound to the active window. It then runs the command and returns its outcome together
 * with the command info that was used.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The AssociateBlocking API for associating blocks to geometry.
    /// </summary>
    public class AssociateBlocking
    {
        [SelectionValidation("AssociateBlocking", "select", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSelection", "ScriptSelectAssociateBlocking", "ScriptSelectionError")]
        public static AssociateBlockingResult Execute(ISelection selection, AssociateBlockingOptions options, ICommandInfo info =null)
        {
            // The list is built once, so the command receives a fixed set; nothing is filtered by
            // type, so any selected evaluation is passed on.
            List<OblaLio.IEvaluation> selections = selection.GetEvaluations().ToList();
            // When the caller supplies no info, a temporary one is made from the current session;
            // the as cast leaves it null if that object is not an ICommandInfo.
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Options are dereferenced for each flag and the angle, so options must not be null
            // here.
            CommandInitializer command = new AssocBlockingCommandInitializer(
                InteractionWindow.ActiveWindow,
                selections, 
                options.DeleteAssociation, 
                options.DecomposeEdges, 
                options.SnapVertices, 
                options.UpdateAssociation, 
                options.GroupEdgesByAngle, 
                options.Angle, 
                info);
            var result = command.Execute();
            return new AssociateBlockingResult(result, info);
        }
    }
}
