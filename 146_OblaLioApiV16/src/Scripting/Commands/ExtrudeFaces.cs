using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;
using OblaLio.Geometry;
using DirectionE = OblaLio.Geometry.Direction;
using ExtrudeTypeE = OblaLio.Commands.ExtrudeType;
using PointE = OblaLio.Geometry.Point3D;
using PointD = OblaLio.Api.V16.Geometry.Point;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Contains a scriptable method to extrude a selection of faces.
    /// </summary>
    public class ExtrudeFaces
    {
        private ExtrudeFaces()
        {
        }

        /// <summary>
        /// Extrudes the selected faces
        /// </summary>
        /// <param name="selectObject">The faces to extrude</param>
        /// <param name="direction">The direction to extrude</param>
        /// <param name="distance">The distance to extrude</param>
        /// <param name="options"> Options of Extrude face command</param>
        /// <returns>true if the faces were extruded</returns>
        public static ExtrudeFacesResult Execute(ISelection selectObject, Geometry.Direction direction, double distance,
            CommandOptions.ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            // Evaluations are sorted into faces, edges and datums. Anything else is dropped, and
            // no exception is raised even when all three lists end up empty.
            ICollection<SelectionPoint> selFaces = new List<SelectionPoint>();
            ICollection<SelectionPoint> selEdges = new List<SelectionPoint>();
            ICollection<SelectionPoint> selPlanes = new List<SelectionPoint>();
            
            // The checks run in order, so an evaluation matching more than one interface lands
            // only in the first list that fits.
            foreach (var evaluation in SelectionMethods.GetEvaluations(selectObject))
            {
                if (evaluation is INominalFace nomnialFace)
                {
                    selFaces.Add(new SelectionPoint(nomnialFace, null));
                }
                else if (evaluation is INominalEdge nominalEdge)
                {
                    selEdges.Add(new SelectionPoint(nominalEdge, null));
                }
                else if (evaluation is IDatum data)
                {
                    selPlanes.Add(new SelectionPoint(data, null));
                }
            }


            // Localize
            // Idea is to avoid having command option types in the high local interface
            var localOffsetMode = (OffsetMode) System.Enum.Parse(typeof(OffsetMode), options.OffsetMode.ToString());
            // Option enums are mapped by member name. If a name has no match in the local enum,
            // Enum.Parse throws ArgumentException.
            var localExctrudeType = (ExtrudeTypeE) System.Enum.Parse(typeof(ExtrudeTypeE), options.ExtrudeType.ToString());
            // The third flag is always true here and cannot be set from the options.
            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            

            var extrudeFaceCommand = new OblaLio.Commands.ExtrudeFacesCommandInitializer(
                parentContext: InteractionWindow.ActiveWindow.RootContext,
                selectedFaces: selFaces,
                selectedEdges: selEdges,
                selectedPlanes: selPlanes,
                offset: localOffsetMode,
                direction: Geometry.Direction.Unwrap("direction", direction),
                distance: distance,
                extrusionSurface: null,
                extrudeType: localExctrudeType,
                geometryCommandOptions: geomOptions,
                copy: options.Copy,
                pullSymmetric: options.PullSymmetric,
                forceExtrudeDoAsExtrude: options.ForceDoAsExtrude,
                commandInfo: commandInfo // Used for scripting
            );

            // The initializer is run directly, not through Session.Current.ExecuteCommand as the
            // other commands are.
            var result = extrudeFaceCommand.Execute();

            // The extrude faces command does not behave like an extrude with the tracker.
            // The tracker will unsubscribe because the extrude command is final.
            if (extrudeFaceCommand.AddedItems != null && extrudeFaceCommand.AddedItems.OfType<NominalBody>().Any())
            {
                // Add the output nominals to the output for scripting.
                return new ExtrudeFacesResult(true, extrudeFaceCommand.AddedItems.OfType<INominalBody>().ToList());
            }

            // Using the extent the selection is correct, pass back the boolean result of the extrude.
            return new ExtrudeFacesResult(result);
        }


        /// <summary>
        /// Extrudes the selected faces
        /// </summary>
        /// <param name="selectObject">The faces to extrude</param>
        /// <param name="direction">The direction to extrude</param>
        /// <param name="upToSelectionObject">The target to extrude up to</param>
        /// <param name="seedPoint">The seed point on the target to extrude up to</param>
        /// <param name="options"> Options of Extrude face command</param>
        /// <returns>true if the faces were extruded</returns>
        public static ExtrudeFacesResult UpTo(ISelection selectObject, Geometry.Direction direction, ISelection upToSelectionObject,
            PointD seedPoint, CommandOptions.ExtrudeFaceOptions options, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> selFaces = new List<SelectionPoint>();
            ICollection<SelectionPoint> selEdges = new List<SelectionPoint>();
            ICollection<SelectionPoint> selPlanes = new List<SelectionPoint>();

            foreach (var evaluation in SelectionMethods.GetEvaluations(selectObject))
            {
                if (evaluation is INominalFace nomnialFace)
                {
                    selFaces.Add(new SelectionPoint(nomnialFace, null));
                }
                else if (evaluation is INominalEdge nominalEdge)
                {
                    selEdges.Add(new SelectionPoint(nominalEdge, null));
                }
                else if (evaluation is IDatum data)
                {
                    selPlanes.Add(new SelectionPoint(data, null));
                }
            }


            // Localize
            // Idea is to avoid having command option types in the high local interface
            var localOffsetMode = (OffsetMode)System.Enum.Parse(typeof(OffsetMode), options.OffsetMode.ToString());
            var localExctrudeType = (ExtrudeTypeE)System.Enum.Parse(typeof(ExtrudeTypeE), options.ExtrudeType.ToString());
            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // Every up-to evaluation becomes a target, and all of them share the same seed point.
            var upToBodySelection = SelectionMethods.GetEvaluations(upToSelectionObject);
            ICollection<SelectionPoint> upToBody = new List<SelectionPoint>();
            foreach (var item in upToBodySelection)
            {
                upToBody.Add(new SelectionPoint(item, WrapperHelper.RemoveWrapper(seedPoint), null));
            }
            // The datum list goes in as selectedEdges and the edge list as keepFaces. The
            // direction is still passed but flagged as not specified, and merging is turned off.
            var extrudeFaceCommand = new OblaLio.Commands.ExtrudeUpToBodyCommandInitializer(
                parentContext: InteractionWindow.ActiveWindow.RootContext,
                selectedFaces: selFaces,
                upToBody,
                selectedEdges: selPlanes,
                direction: Geometry.Direction.Unwrap("direction", direction),
                wasDirectionSpecified: false,
                extrudeType: localExctrudeType,
                geometryCommandOptions: geomOptions,
                keepFaces: selEdges,
                copy: options.Copy,
                performMerge: false,
                commandInfo: commandInfo // Used for scripting
            );

            // Success and body reporting follow the same rules as in Execute.
            var result = extrudeFaceCommand.Execute();

            // The extrude faces command does not behave like an extrude with the tracker.
            // The tracker will unsubscribe because the extrude command is final.
            if (extrudeFaceCommand.AddedItems != null && extrudeFaceCommand.AddedItems.OfType<NominalBody>().Any())
            {
                // Add the output nominals to the output for scripting.
                return new ExtrudeFacesResult(true, extrudeFaceCommand.AddedItems.OfType<INominalBody>().ToList());
            }

            // Using the extent the selection is correct, pass back the boolean result of the extrude.
            return new ExtrudeFacesResult(result);
        }

    }
}
