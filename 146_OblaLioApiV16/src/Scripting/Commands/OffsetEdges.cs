using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// This method corresponds to the offset edge operation.  Positive values offset outward on planar faces.
    /// </summary>
    public class OffsetEdges
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private OffsetEdges()
        {
        }

        /// <summary>
        /// This method corresponds to the offset edge operation.  Positive values offset outward on planar faces.
        /// </summary>
        /// <param name="selectObject">Selection of edges to offset.</param>
        /// <param name="offset"> Offset value. Positive values offset outward on planar faces.</param>
        /// <returns>The command result object</returns> 		
        public static CommandResult Execute(ISelection selectObject, double offset)
        {
            // Only edges are kept; an empty result after filtering throws before any command runs.
            IList<INominalEdge> enumerable = selectObject.GetEvaluations().Filter<INominalEdge>().ToList();
            if (!enumerable.Any())
                throw new ArgumentException("No edges selected");
            // The offset is negated before it is passed to the command. For example, a script
            // value of 2 reaches OffsetEdgesCommand as -2.
            bool retVal = Session.Current.ExecuteCommand(new OffsetEdgesCommand(InteractionWindow.ActiveWindow, -offset, (ICollection<ISelectionPoint>)enumerable.Select<INominalEdge, ISelectionPoint>((e => new SelectionPoint(e))).ToList()));
            return new CommandResult(retVal);
        }
    }
}
