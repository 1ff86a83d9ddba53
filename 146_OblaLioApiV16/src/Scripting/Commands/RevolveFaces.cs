/*
 * Wraps the host's face-revolve operations for scripting. Each public entry reads the evaluations
 * behind the caller's selections, converts the scripting options into the host's option types,
 * builds a host command against the active window's root context, and wraps what comes back in a
 * CommandResult. The axis-and-angle overload runs a revolve command directly. The two-selection
 * overload first calls GetFacesWithFlags to derive the axis, split the faces by side of that axis
 * and pair each face with a flag, then runs a rotate command. UpTo wraps the selections as
 * selection points and runs an initializer that revolves up to a stop selection.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using System;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using System.Collections.Generic;
using System.Linq;
using SCommands = OblaLio.Commands;
using SGeometry = OblaLio.Geometry;
using SUserInterface = OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class RevolveFaces
    {
        private RevolveFaces()
        { }

        public static CommandResult Execute(ISelection selectObject, Line axis, double angle, RevolveFaceOptions options)
        {
            // The evaluations are listed once, so the face, edge and datum filters below all read
            // the same list instead of querying the selection again.
            var evals = SelectionMethods.GetEvaluations(selectObject).ToList();
            var nomFaces = evals.Filter<INominalFace>().ToList();
            // Only faces are required; the edge and datum lists may be empty.
            if (!nomFaces.Any())
                throw new ArgumentException("No faces selected");

            var selectedEdges = evals.Filter<INominalEdge>().ToList();
            var datums = evals.Where((eval) => eval is IDatum).ToList();

            // The scripting enum is mapped to the host enum by member name through ToString and
            // Enum.Parse, so a scripting member with no same-named host member makes Parse throw
            // ArgumentException.
            var scApiExtrudeType = (SCommands.ExtrudeType)Enum.Parse(typeof(SCommands.ExtrudeType), options.ExtrudeType.ToString());

            // The third option is fixed at true; the other three come straight from the caller's
            // options.
            var pullOptions = new SCommands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            var command = new SCommands.RevolveFacesCommand(
                SUserInterface.InteractionWindow.ActiveWindow.RootContext,
                nomFaces, selectedEdges, datums, axis.Unwrap("line"), angle,
                scApiExtrudeType, pullOptions, options.PullSymmetric, options.Copy, new SCommands.PullResults());
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        public static CommandResult Execute(ISelection selectObject, ISelection secondarySelection,
            Direction direction, double angle, RevolveFaceOptions options)
        {
            ICollection<INominalFace> nomFaces;
            ICollection<INominalEdge> splitEdges;
            SGeometry.ILine axis;
            ICollection<INominalFace> faces1;
            ICollection<INominalFace> faces2;
            IList<bool> flags1;
            IList<bool> flags2;

            // The axis is not passed in here; it is derived from the primary and secondary
            // selections, and the faces come back split into two side groups with matching flag
            // lists.
            GetFacesWithFlags(SelectionMethods.GetEvaluations(selectObject).ToList(), 
                SelectionMethods.GetEvaluations(secondarySelection).ToList(), out nomFaces, out splitEdges, 
                out axis, out faces1, out faces2, out flags1, out flags2);

            // This check runs after GetFacesWithFlags, so the axis lookup and face separation have
            // already run even when nothing was selected.
            if (!nomFaces.Any())
                throw new ArgumentException("No faces selected");

            var scApiExtrudeType = (SCommands.ExtrudeType)Enum.Parse(typeof(SCommands.ExtrudeType), options.ExtrudeType.ToString());

            var pullOptions = new SCommands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
            // faces1 and flags1, and faces2 and flags2, are index-aligned lists; a true in flags1
            // marks a face that SeparateByAxis placed in neither side group.
            var command = new SCommands.RotateFacesCommand(
                SUserInterface.InteractionWindow.ActiveWindow.RootContext, 
                faces1, faces2, flags1, flags2, splitEdges, axis, direction.Unwrap("direction"), angle,
                scApiExtrudeType, pullOptions, new SCommands.PullResults());
            var commandResult = SUserInterface.Session.Current.ExecuteCommand(command);
            return new CommandResult(commandResult);
        }

        /// <summary>
        /// Fills nomFaces and splitEdges from the primary evaluations, gets the axis curve from
        /// both selections together with a pick point, and separates the faces by the axis.
        /// Example: with two faces on the first side, one mid face and three on the second side,
        /// faces1 ends as four faces, flags1 as [false, false, true], and flags2 as three falses.
        /// The axis may then be reversed by the snap-plane checks at the end.
        /// </summary>
        static void GetFacesWithFlags(ICollection<IEvaluation> evals, ICollection<IEvaluation> secondarySelection,
            out ICollection<INominalFace> nomFaces, out ICollection<INominalEdge> splitEdges, out SGeometry.ILine axis, 
            out ICollection<INominalFace> faces1, out ICollection<INominalFace> faces2, out IList<bool> flags1, out IList<bool> flags2)
        {
            nomFaces = evals.Filter<INominalFace>().ToList();
            splitEdges = evals.Filter<INominalEdge>().ToList();

            SGeometry.Point3D pickPoint;
            var axisCurve = SCommands.CommandHelper.GetRevolveAxis(SUserInterface.InteractionWindow.ActiveWindow.RootContext, evals, secondarySelection, out pickPoint);
            axis = axisCurve.GetGeometry<SGeometry.ILine>();

            ICollection<INominalFace> midFaces;
            SCommands.PullHelper.SeparateByAxis(axis, nomFaces, out faces1, out faces2, out midFaces);

            // flags1 starts with one false per face in faces1, so the flag at index i pairs with
            // the i-th face.
            flags1 = new List<bool>(faces1.Count);
            for (var i = 0; i < faces1.Count; i++) flags1.Add(false);

            if (midFaces.Count > 0)
            {
                foreach (var face in midFaces)
                {
                    // Mid faces are appended after the first-side faces and flagged true, which
                    // keeps the two lists the same length.
                    faces1.Add(face);
                    flags1.Add(true);
                }
            }

            flags2 = new List<bool>(faces2.Count);
            for (var i = 0; i < faces2.Count; i++) flags2.Add(false);

            //Flip axis, if necessary
            var firstFace = faces1.GetFirstMember<INominalFace>();
            // This is null when no edges were in the primary selection.
            var splitEdge = splitEdges.FirstOrDefault();
            // The pick point is projected onto the axis line and used as the reference point for
            // both snap-plane lookups.
            var proj = axis.ProjectPoint(pickPoint);
            var snapPlane = SCommands.CommandHelper.GetSnapPlaneFromCurve(axisCurve, splitEdge, proj);
            // When the axis curve yields a snap plane, the axis keeps its direction; only when it
            // does not does the face-based check below decide whether to reverse it.
            if (snapPlane != null) return;
            bool flippedAxis;
            SCommands.CommandHelper.GetSnapPlaneFromFace(firstFace, proj, out flippedAxis);
            // firstFace comes from faces1, which by now may be a mid face appended above.
            if (flippedAxis) axis = axis.Reverse;
        }

        public static CommandResult UpTo(ISelection selectObject, Direction direction, ISelection upToSelectionObject, Line revolveAxis,
            ExtrudeType extrudeType,RevolveFaceOptions options,
            ICommandInfo commandInfo = null)
        {
            // Each evaluation lands in at most one list, tested as face first, then edge, then
            // datum; any other kind is dropped.
            ICollection<SUserInterface.SelectionPoint> nomFaces = new List<SUserInterface.SelectionPoint>();
            ICollection<SUserInterface.SelectionPoint> nomEdges = new List<SUserInterface.SelectionPoint>();
            ICollection<SUserInterface.SelectionPoint> datums = new List<SUserInterface.SelectionPoint>();
            // get the selection
            foreach (var evaluation in SelectionMethods.GetEvaluations(selectObject))
            {
                INominalFace nomFace = evaluation as INominalFace;
                if (nomFace != null)
                {
                    nomFaces.Add(new SUserInterface.SelectionPoint(nomFace));
                    continue;
                }

                INominalEdge nomEdge = evaluation as INominalEdge;
                if (nomEdge != null)
                {
                    nomEdges.Add(new SUserInterface.SelectionPoint(nomEdge));
                    continue;
                }

                IDatum datum = evaluation as IDatum;
                if (datum != null)
                {
                    datums.Add(new SUserInterface.SelectionPoint(datum));
                }
            }

            SCommands.ExtrudeType scApiExtrudeType = ScriptingHelper.ConvertEnum<SCommands.ExtrudeType, ExtrudeType>(extrudeType);

            var pullOptions = new SCommands.GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // The up-to selection is wrapped whole, without type filtering.
            ICollection<SUserInterface.SelectionPoint> stopSelection = new List<SUserInterface.SelectionPoint>();
            foreach (var selectionObject in SelectionMethods.GetEvaluations(upToSelectionObject))
            {
                stopSelection.Add(new SUserInterface.SelectionPoint(selectionObject));
            }

            // commandInfo is passed through as given and is null when the caller omits it.
            var initializer = new SCommands.RotateUpToBodyCommandInitializer(SUserInterface.InteractionWindow.ActiveWindow.RootContext,
                nomFaces, stopSelection, revolveAxis.Unwrap("line"), scApiExtrudeType, pullOptions, 
                      nomEdges, datums, direction.Unwrap("direction"), commandInfo);
            // Unlike the Execute overloads, the initializer runs the command itself rather than
            // going through Session.ExecuteCommand.
            var commandResult = initializer.Execute();
            return new CommandResult(commandResult);
        }
    }
}
