/*
 * Gathers edges, faces, beams, edge end points and beam end points from a selection and passes
 * them, as selection points, to the advanced unshare coincident entity command. Each evaluation is
 * tested against every entity type in turn, so one object can feed several sets, and the HashSets
 * keep each entity only once. With a null or empty selection the command is not run and the result
 * is false.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    /// <summary>
    /// Methods for running the Unshare Topology command.
    /// </summary>
    public class UnShareTopology
    {
        private UnShareTopology()
        {
        }

        /// <summary>
        /// Executes the Unshare Topology command using the specified selection and options.
        /// </summary>
        /// <param name="targetEntitiesSel">The selection of edges/faces/bodies/beams/vertices to unshare.</param>
        /// <param name="handleChildren">When true this overrides the initial option and instead unshares all connected entities, not just directly selected entities.</param>
        /// <param name="commandInfo">Object containing information for the executing command. If not provided a new one will be created.</param>
        public static CommandResult Execute(ISelection targetEntitiesSel, bool handleChildren, ICommandInfo commandInfo = null)
        {
            var result = false;
            if (targetEntitiesSel != null && targetEntitiesSel.GetEvaluations().Count > 0)
            {
                var edges = new HashSet<INominalEdge>();
                var beams = new HashSet<OblaLio.IBeam>();
                var faces = new HashSet<INominalFace>();
                var edgepoints = new HashSet<IEdgePoint>();
                var beampoints = new HashSet<IBeamPoint>();
                foreach (var evaluation in targetEntitiesSel.GetEvaluations())
                {
                    if (evaluation is INominalEdge edge)
                    {
                        edges.Add(edge);
                        // Faces adjoining a selected edge are always gathered, whether or not
                        // handleChildren is set; only the end points depend on it.
                        faces.AddUnique(edge.Faces);
                        if (handleChildren)
                        {
                            edgepoints.AddUnique(edge.GetEndPoints());
                        }
                    }
                    if (evaluation is INominalFace face)
                    {
                        faces.Add(face);
                        if (handleChildren)
                        {
                            // With handleChildren a face pulls in all its edges and their end
                            // points; without it only the face itself is gathered.
                            foreach (var edgeParent in face.Edges)
                            {
                                edges.Add(edgeParent);
                                edgepoints.AddUnique(edgeParent.GetEndPoints());
                            }
                        }
                    }
                    if (evaluation is INominalBody nominalBody)
                    {

                        // A body always contributes all its faces, edges and edge end points,
                        // regardless of handleChildren.
                        faces.AddUnique(nominalBody.Faces);
                        foreach (var edgeParent in nominalBody.Edges)
                        {
                            edges.Add(edgeParent);
                            edgepoints.AddUnique(edgeParent.GetEndPoints());
                        }
                    }
                    if (evaluation is ISketchCurve sketchCurve)
                    {
                        var beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
                        if (beam == null)
                        {
                            // A sketch curve that is not a beam segment is skipped, and continue
                            // also skips the curve point and edge point checks below for this
                            // evaluation.
                            continue;
                        }
                        beams.Add(beam);
                        if (handleChildren)
                        {
                            beampoints.AddUnique(beam.GetEndPoints());
                        }
                    }
                    if (evaluation is ICurvePoint point)
                    {
                        var beamAsSegment = BeamReferenceHelper.GetBeamForSegment(point.Parent);
                        if (beamAsSegment == null)
                        {
                            continue;
                        }
                        beams.Add(beamAsSegment);
                        // The beam's end points are taken as a list and indexed 0 and 1, so the
                        // code expects the beam to have two of them.
                        var endpoints = beamAsSegment.GetEndPoints().ToList();
                        // Squared distances order the same way as distances, so comparing them
                        // picks the nearer beam end without a square root. For distances 2 and 3
                        // the squares are 4 and 9, so endpoints[0] wins, while a tie goes to
                        // endpoints[1].
                        var dist0 = Point3D.GetDistanceSquaredOfTwoPoints(point.Point, endpoints[0].Point);
                        var dist1 = Point3D.GetDistanceSquaredOfTwoPoints(point.Point, endpoints[1].Point);
                        if (dist0 < dist1)
                        {
                            beampoints.Add(endpoints[0]);
                        }
                        else
                        {
                            beampoints.Add(endpoints[1]);
                        }
                    }
                    if (evaluation is IEdgePoint endpoint)
                    {
                        // A selected edge point also brings in its parent edge, whatever the value
                        // of handleChildren.
                        edges.Add(endpoint.Parent as INominalEdge);
                        edgepoints.Add(endpoint);
                    }
                }
                // handleChildren is passed on to the command as well, and commandInfo is forwarded
                // as given, including when it is null.
                CommandInitializer init = new AdvancedUnshareCoincidentEntityCommandInitializer(InteractionWindow.ActiveWindow, edges.Select(f => new SelectionPoint(f)).ToList(), beams.Select(f => new SelectionPoint(f)).ToList(), faces.Select(f => new SelectionPoint(f)).ToList(), edgepoints.Select(f => new SelectionPoint(f)).ToList(), beampoints.Select(f => new SelectionPoint(f)).ToList(), handleChildren, commandInfo);
                result = init.Execute();
            }

            return new CommandResult(result);
        }
    }
}
