using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// This method corresponds to the extrude edge operation.  The first three parameters form the "snap point".
    /// It is the location of the pointer when the command was instantiated in the user interface.  The select objects
    /// must be nominal geometry, or the extrudes will not update while retaining their value.
    /// </summary>
    public class ExtrudeEdges
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private ExtrudeEdges()
        {
        }
        /// <summary>
        /// This method corresponds to the extrude edge operation.  The first three parameters form the "snap point". 
        /// The select objects must be nominal geometry, or the extrudes will not update while retaining their value.
        /// </summary>
        /// <param name="selectObject"> Selection of edges and/or sketch profiles to create extrude faces from.</param>
        /// <param name="location">A point lying in the local plane used to properly orient the extrusion.</param>
        /// <param name="direction">Direction pointer indicates when creating the extrude.</param>
        /// <param name="distance">Extrude distance specified when creating the extrude.</param>
        /// <param name="options">Additional options.</param>
        /// <param name="commandInfo"></param>        
        public static CommandResult Execute(ISelection selectObject, Point location, Direction direction, double distance, ExtrudeEdgeOptions options, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> edgeSelection = new List<SelectionPoint>();
            ICollection<SelectionPoint> sketchSelection = new List<SelectionPoint>();
            // Edges are checked first, then sketch curves; any other evaluation is ignored without
            // an error. An empty selection reaches the initializer with both lists empty.
            foreach (var eval in selectObject.GetEvaluations())
            {
                INominalEdge designEdge = eval as INominalEdge;
                if (designEdge != null)
                {
                    edgeSelection.Add(new SelectionPoint(designEdge));
                }
                else
                {
                    ISketchCurve curve = eval as ISketchCurve;
                    if (curve != null)
                    {
                        sketchSelection.Add(new SelectionPoint(curve));
                    }
                }
            }
            // The conversion is by name, so option and command ExtrudeType members must match by
            // name, or Enum.Parse throws.
            OblaLio.Commands.ExtrudeType extrudeType = (OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString());
            ExtrudeEdgesCommandInitializer extrudeEdgesCommand = new ExtrudeEdgesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, Point.Unwrap("point", location), Direction.Unwrap("direction", direction), edgeSelection, sketchSelection, distance, options.PullSymmetric, options.Copy, extrudeType, commandInfo);

            bool retVal = extrudeEdgesCommand.Execute();
            // The body-bearing result is returned only when the command added bodies, and it
            // always reports success even if Execute returned false. Otherwise the plain Execute
            // result is returned.
            if (extrudeEdgesCommand.AddedItems != null && extrudeEdgesCommand.AddedItems.OfType<OblaLio.INominalBody>().Any())
            {
                return new ExtrudeFacesResult(true, extrudeEdgesCommand.AddedItems.OfType<OblaLio.INominalBody>().ToList());

            }
            else
            {
                return new CommandResult(retVal);
            }
        }

        /// <summary>
        /// This method corresponds to the extrude edge operation.  Where the first three parameters form the "snap point".
        /// The select objects must be nominal geometry, or the extrudes will not update while retaining their value.
        /// The final dialog option allows you to set an "up to" besides the values specied in the dialog.
        /// </summary>
        /// <param name="selectObject">Selection of edges and/or sketch profiles to create extrude faces from.</param>
        /// <param name="direction">Direction pointed indicates when creating the extrude.</param>
        /// <param name="upToSelectionObject">Selection of object or objects to extrude up to.</param>
        /// <param name="extrudeType">Extrude do add, cut, intersect or ignore.</param>
        /// <param name="commandInfo"></param>        
        public static CommandResult Execute(ISelection selectObject, Direction direction, ISelection upToSelectionObject, CommandOptions.ExtrudeType extrudeType, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> edgeSelection = new List<SelectionPoint>();
            ICollection<SelectionPoint> sketchSelection = new List<SelectionPoint>();
            ICollection<SelectionPoint> pointSelection = new List<SelectionPoint>();
            // The order of checks is edge, then sketch curve, then edge point. An item that
            // matches an earlier type never reaches a later list, and items matching none are
            // dropped.
            foreach (var eval in selectObject.GetEvaluations())
            {
                INominalEdge designEdge = eval as INominalEdge;
                if (designEdge != null)
                {
                    edgeSelection.Add(new SelectionPoint(designEdge));
                }
                else
                {
                    ISketchCurve curve = eval as ISketchCurve;
                    if (curve != null)
                    {
                        sketchSelection.Add(new SelectionPoint(curve));
                    }
                    else
                    {
                        IEdgePoint sketchPoint = eval as IEdgePoint;
                        if (sketchPoint != null)
                        {
                            pointSelection.Add(new SelectionPoint(sketchPoint));
                        }
                    }
                }
            }

            // This overload converts the enum with ScriptingHelper.ConvertEnum, unlike the
            // Enum.Parse used in the other overload.
            OblaLio.Commands.ExtrudeType extrudeEdgesCommandType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(extrudeType);

            ICollection<SelectionPoint> pullUpToSelection = new List<SelectionPoint>();
            foreach (var eval in upToSelectionObject.GetEvaluations())
            {
                // Every up-to evaluation is wrapped without type filtering.
                pullUpToSelection.Add(new SelectionPoint(eval));
            }

            ExtrudeEdgesUpToBodyCommandInitializer extrudeCommand = new ExtrudeEdgesUpToBodyCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, Direction.Unwrap("direction", direction), extrudeEdgesCommandType, edgeSelection, sketchSelection, pointSelection, pullUpToSelection, commandInfo);

            bool retVal = extrudeCommand.Execute();
            // When bodies are added, success is reported as true regardless of retVal.
            if (extrudeCommand.AddedItems != null && extrudeCommand.AddedItems.OfType<OblaLio.INominalBody>().Any())
            {
                return new ExtrudeFacesResult(true, extrudeCommand.AddedItems.OfType<OblaLio.INominalBody>().ToList());
            }
            else
            {
                return new CommandResult(retVal);
            }
        }
    }
}
