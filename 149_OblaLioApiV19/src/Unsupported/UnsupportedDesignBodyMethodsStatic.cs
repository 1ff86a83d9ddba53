/*
 * Implements the unsupported design body operations: offsetting edges, reading face tessellation,
 * splitting and merging nonmanifold edges, sampling iso-parameter curves and moving bodies to
 * another part. Each operation unwraps its API arguments to internal nominal or modeler objects
 * inside Execute or GetValue, which choose the access mode and thread. OffsetEdges first asks
 * TryToClipConeDistance whether a single circular edge on a cone would reach the apex, and
 * shortens the distance if it would.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Commands;
using Geom = OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19.Unsupported
{
    using OblaLio.Api.V19.Modeler;

    internal class UnsupportedDesignBodyMethodsStatic : RemoteStatic
    {
        public void OffsetEdges(ICollection<DesignEdge> desEdges, double distance)
        {
            Execute(access: Access.Write,
                    thread: UseThread.Any,
                    task: () =>
                    {
                        ICollection<INominalEdge> nomEdges = desEdges.Unwrap("desEdges");
                        ICollection<INominalEdge> newEdges = new List<INominalEdge>();
                        try
                        {
                            double clippedDistance;
                            // When the clip applies, the shortened distance replaces the caller's
                            // value before the offset runs. Otherwise the distance passes through
                            // unchanged.
                            if (TryToClipConeDistance(nomEdges, distance, out clippedDistance))
                            {
                                distance = clippedDistance;
                            }
                            
                            OffsetEdgesCommand.ApplyOffsetIndependently(nomEdges, distance, out newEdges);
                        }
                        catch
                        {
                            // Any failure while clipping or offsetting is rethrown as
                            // Error.OperationFailed, so callers never see the original exception
                            // type.
                            throw Error.OperationFailed;
                        }
                    });
        }

        /// <summary>
        /// Returns true only for exactly one edge, a positive distance, a single adjacent face
        /// whose geometry is a cone, a circular edge, and an outward normal at the edge midpoint
        /// that points toward the apex. Every other case returns false with clippedDistance left at
        /// 0.
        /// </summary>
        private bool TryToClipConeDistance(ICollection<INominalEdge> nomEdges, double distance, out double clippedDistance)
        {
            clippedDistance = 0;
            if (nomEdges.Count != 1)
            {
                return false;
            }

            if (Accuracy.LengthIsPositive(distance) == false)
            {
                return false;
            }

            INominalEdge nomEdge = nomEdges.First();
            if (nomEdge.Faces.Count != 1)
            {
                return false;
            }

            if (nomEdge.ModelerEdge.IsGeometry<Geom.ICircle>() == false)
            {
                return false;
            }

            INominalFace adjacentFace = nomEdge.Faces.First();
            Geom.ICone adjacentCone = ((Geom.IHasGeometry)adjacentFace.ModelerFace).GetGeometry <Geom.ICone>();
            if (adjacentCone == null)
            {
                return false;
            }

            Geom.Point3D edgeMidpoint = ((Geom.ITrimmedCurve)nomEdge.ModelerEdge).EvalProportion(0.5).Point;
            // The face's outward normal at the edge midpoint is compared with the direction from
            // that midpoint to the apex, and a mismatch means no clipping.
            Geom.Direction toEdgeMidpoint = EdgeHelper.OutwardNormal(adjacentFace.ModelerFace, nomEdge.ModelerEdge, 0.5);
            Geom.Direction toEdgeMidpointFromApex = (adjacentCone.Apex - edgeMidpoint).Direction;
            if (toEdgeMidpoint.IsSameAs(toEdgeMidpointFromApex) == false)
            {
                return false;
            }

            // The midpoint-to-apex length is the largest offset this check will allow.
            double maxDistance = (edgeMidpoint - adjacentCone.Apex).Magnitude;

            // Distances within epsilon of the apex are also clipped. With the apex 0.02 away, a
            // distance of 0.01 gives 0.0101, which is below 0.02, so there is no clip. A distance
            // of 0.03 gives 0.0301, so clippedDistance becomes 0.0199.
            const double epsilon = 0.0001;
            
            // Test exact distance
            if (distance + epsilon < maxDistance)
            {
                return false;
            }
            clippedDistance = maxDistance - epsilon;

            return true;
        }

        public FaceTessellation GetTessellation(DesignFace desFace)
        {
            return GetValue(access: Access.Read,
                            thread: UseThread.Any,
                            getValue: () =>
            {
                INominalFace nomFace = desFace.Unwrap("desFace");
                // Tessellation settings are taken from the display tessellation info of the face's
                // parent body.
                Geom.TessellationInfo tesselationInfo = GraphicsSceneContext.GetBodyDisplayTessellationInfo(nomFace.Parent);

                IFaceRendering rendering;
                // Facet rendering is requested for this one face only. If the result has no entry
                // for it, null is returned.
                if (nomFace.ModelerFace.Body.GetFacetRendering(new[] { nomFace.ModelerFace }, tesselationInfo).FaceRendering.TryGetValue(nomFace.ModelerFace, out rendering) == false)
                    return null;

                return new FaceTessellation(rendering);
            });
        }

        public bool UnstitchNonmanifoldEdge(DesignEdge desEdge)
        {
            // This changes topology, so it runs under write access the way OffsetEdges does.
            return GetValue(access: Access.Write,
                            thread: UseThread.Any,
                            getValue: () =>
                      {
                          var nomEdge = desEdge.Unwrap("desEdge");
                          var edge = nomEdge.ModelerEdge;
                          var tracker = new BodyTracker(nomEdge.Parent);

                          IEdge newEdge;
                          // Only the split's success flag is returned. The tracker is built from
                          // the edge's parent body, and the new edge is not passed back.
                          return edge.NonmanifoldSplit(tracker, out newEdge);
                      });
        }

        public Edge UnstitchNonmanifoldEdge(Edge edge, Tracker tracker)
        {
            return GetValue(access: Access.Read,
                            thread: UseThread.Any,
                            getValue: () =>
                      {
                          var modelerEdge = edge.Unwrap("edge");
                          IEdge newEdge;
                          // A null tracker is passed on as null. A failed split returns null;
                          // otherwise the new edge is wrapped and returned.
                          return !modelerEdge.NonmanifoldSplit(tracker == null ? null : tracker.InternalTracker,
                                                               out newEdge)
                                     ? null
                                     : newEdge.Wrap();
                      });
        }

        public bool TryMergeEdge(Edge edge, Tracker tracker)
        {
            return GetValue(access: Access.Read,
                            thread: UseThread.Any,
                            getValue: () =>
                      {
                          // A null tracker becomes a null internal tracker, and the modeler's
                          // merge result is returned as is.
                          return edge
                              .Unwrap("edge")
                              .TryMergeEdge(tracker == null ? null : tracker.InternalTracker, true);
                      });
        }

        public ICollection<ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param)
        {
            return GetValue(access: Access.Read,
                            thread: UseThread.Any,
                            getValue: () =>
                      {
                          IList<Geom.ITrimmedCurve> curves;
                          // The u flag chooses whether the U or V parameter is held at param. A
                          // failed extraction yields an empty collection, not null.
                          return !desFace.Unwrap("desFace").ModelerFace.ExtractIsoParamCurve(u ? Geom.UorV.U : Geom.UorV.V, param,
                                                                                             out curves)
                          ? EmptyCollection<ITrimmedCurve>.Default
                          : curves.Wrap();
                      });
        }

        public void MoveToNewPart(IPart part, IDesignBody desBody)
        {
            Execute(access: Access.Write,
                    thread: UseThread.Any,
                    task: () =>
                    {
                        var nomPart = part.Unwrap("part");
                        // The move runs as a command through the current session rather than as a
                        // direct edit.
                        var cmd = new MoveOrCopyObjectCommand(new[] { desBody.Unwrap("desBody") }, nomPart, false);
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
                    });
        }

        public void MoveToNewPart(IPart part, ICollection<IDesignBody> desBodies)
        {
            Execute(access: Access.Write,
                    thread: UseThread.Any,
                    task: () =>
                    {
                        var nomPart = part.Unwrap("part");
                        // Every body is unwrapped and cast to IEvaluation, so the whole collection
                        // goes through one command.
                        var cmd = new MoveOrCopyObjectCommand(desBodies.Unwrap("desBodies").Cast<IEvaluation>().ToArray(), nomPart, false);
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
                    });
        }
    }
}
