using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Initializes and executes the Offset Edges command.
    /// </summary>

    public class OffsetEdges
    {
        private OffsetEdges()
        {
        }

        /// <summary>
        /// Executes the Offset Edges command with default settings for unspecified options.
        /// </summary>
        /// <param name="selectObject">The nominal edges to be offset.</param>
        /// <param name="offset">The distance to move the edges.</param>
        /// <param name="info">The script command context information for this command.</param>
        /// <returns>
        /// Result of the command.
        /// </returns>
        public static OffsetEdgesResult Execute(OblaLio.Api.V17.Scripting.Selection.ISelection selectObject, double offset, ICommandInfo info = null)
        {
            // An offset of zero within modelling accuracy returns success without creating command
            // info or running the command.
            if (OblaLio.Geometry.Accuracy.EqualDoubles(offset, 0.0))
            {
                return new OffsetEdgesResult(true, null);
            }
            List<OblaLio.INominalEdge> list = System.Linq.Enumerable.ToList(OblaLio.Api.V17.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).Filter<OblaLio.INominalEdge>());
            if (!list.Any())
            {
                throw new ArgumentException("No edges selected");
            }
            // Info is created only after the edges are checked, so an empty selection throws
            // before any temporary info is made.
            info = info ?? (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo);
            // Each edge is wrapped as a selection point with no picked location, and the offset is
            // passed unchanged, unlike MoveImprintEdges, which negates its distance.
            return new OffsetEdgesResult(new OblaLio.Commands.OffsetEdgesCommandInitializer(InteractionWindow.ActiveWindow, offset, (ICollection<ISelectionPoint>)list.Select((OblaLio.INominalEdge e) => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e, null)).ToList(), true, info).Execute(), info);
        }
    }
}
