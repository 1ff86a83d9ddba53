using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using static OblaLio.Commands.MoveImprintEdgesCommand;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// This method corresponds to the move imprint edge operation.
    /// It is the location of the pointer when the command was instantiated in the user interface.  The pull distance is interpreted as if the pointer did not change location in moving or selecting edges.
    /// The select objects must be nominal geometry, or the extrudes will not update while retaining their value.
    /// </summary>
    public class MoveImprintEdges
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private MoveImprintEdges()
        {
        }

        /// <summary>
        /// This method corresponds to the move imprint edge operation.
        /// </summary>
        /// <param name="selectObject">Selection of edges.</param>
        /// <param name="location">Location of initial move imprint operation.</param>
        /// <param name="direction">Initial direction of extrude.</param>
        /// <param name="distance">Extrude distance.  Distance of extrude given if the pointer did not change location in moving or selecting edges.</param>
        /// <param name="options">Options of move imprint operation.</param>	
        public static CommandResult Execute(ISelection selectObject, Point location, Direction direction, double distance, MoveImprintEdgeOptions options)
        {
            // Non-edge evaluations are dropped; if no edges remain, an exception is thrown.
            List<INominalEdge> enumerable = System.Linq.Enumerable.ToList(selectObject.GetEvaluations().Filter<INominalEdge>());
            if (!enumerable.Any())
                throw new ArgumentException("No edges selected");
            // Mode and ExtrudeType are converted by member name, so both enum pairs must keep
            // matching names or Enum.Parse throws.
            OblaLio.Commands.MoveImprintEdgesCommand.Mode mode = (OblaLio.Commands.MoveImprintEdgesCommand.Mode)Enum.Parse(typeof(OblaLio.Commands.MoveImprintEdgesCommand.Mode), options.Mode.ToString());
            OblaLio.Commands.ExtrudeType extrudeType = (OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString());
            ModificationOptions modificationOptions = new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
            // The first filtered edge is passed separately from the full edge list, so the order
            // of the selection matters. A fresh PullResults is created for every call.
            MoveImprintEdgesCommand command = new MoveImprintEdgesCommand(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, (ICollection<INominalEdge>)enumerable, Point.Unwrap("point", location), enumerable.First<INominalEdge>(), Direction.Unwrap("direction", direction), distance, mode, new PullResults(), options.PullSymmetric, extrudeType, options.Copy, options.RemoveOriginEdges, modificationOptions);
            return new CommandResult(Session.Current.ExecuteCommand(command));
        }
    }
}
