#region Using directives

using OblaLio.Collections;

using OblaLio.Geometry;

using OblaLio.Modeler;

using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V9;
using OblaLio.Api.V9.Modeler;

using Point = OblaLio.Api.V9.Geometry.Point;

using Plane = OblaLio.Api.V9.Geometry.Plane;
using Matrix = OblaLio.Api.V9.Geometry.Matrix;
using Direction = OblaLio.Api.V9.Geometry.Direction;
using ITrimmedCurve = OblaLio.Api.V9.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V9.Geometry.TrimmedCurve;
using Accuracy = OblaLio.Api.V9.Geometry.Accuracy;
using Interval = OblaLio.Api.V9.Geometry.Interval;
        
using Body = OblaLio.Api.V9.Modeler.Body;
using Edge = OblaLio.Api.V9.Modeler.Edge;
using Face = OblaLio.Api.V9.Modeler.Face;

#endregion


// Suppress warnings about identifier formatting.
#pragma warning disable 1591

namespace OblaLio.Api.V9.Modeler
{
    // This class contains static methods that operate on Body objects.
    //Hide
    internal class BodyStatic : RemoteStatic
    {
        /// <summary>
        /// This function creates a body by lofting a set of profiles.
        /// </summary>
        /// <param name="profiles">The set of planar profile curves. For a ruled solid (a polygonal mesh) every profile must have the same number of curve segments; otherwise the segments for each profile must match in a piece-wise sense, i.e., profile1 has arc, then curve, profile2 must also have arc then curve only.
        /// For an un-ruled solid, the profiles can have an arbitrary number of curve segments.
        /// Lofting across C0 continuity profiles is not supported, i.e., every profile must be one continuous planar wire.</param>
        /// <param name="periodic">True to close the loft, false otherwise.</param>
        /// <param name="ruled">True to construct a ruled solid (a polygonal mesh), false otherwise.</param>
        /// <returns>Return the new body.</returns>
        [Obsolete]
        public Body LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, bool periodic, bool ruled)
        {
            Argument.ObjectIsNotNull("profiles", profiles);
            // A periodic loft closes back on the first profile, so it needs at least three
            // profiles. An open loft needs two.
            if (profiles.Count < (periodic ? 3 : 2))
            {
                throw new ArgumentException("Insufficient number of profiles supplied.", "profiles");
            }
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
            	// Null and empty profiles are checked inside the delegate, while converting.
            	var unwrappedProfiles = ListHelper.ConvertAll(profiles, delegate(ICollection<ITrimmedCurve> profile) 
            	{
					if (profile == null)
						throw NullProfile;
					
					if (profile.Count == 0)
						throw EmptyProfile;

					return TrimmedCurve.Unwrap("profiles", profile);
				});
            	
                // A null result means the modeler could not loft these profiles, and it is
                // reported as an argument error.
                ISolidBody result = DefaultModeler.Modeler.CreateModel().LoftProfiles(unwrappedProfiles, null, periodic, ruled, true);
                if (result == null)
                {
                    throw new System.ArgumentException("The profiles are unsuitable for lofting.");
                }
                // Every created body is recorded in NewBodies before it is wrapped. All creation
                // methods here follow this pattern.
                NewBodies.Add(result);	
                return Body.Wrap(result);
            });
        }
        
        /// <summary>
        /// This function creates a body by filling a profile with planar surfaces.
        /// </summary>
        /// <param name="plane">The plane to fit the surfaces to.</param>
        /// <param name="profile">The profile.</param>
        /// <returns>Return the new body.</returns>
        public Body CreatePlanarBody(Plane plane, ICollection<ITrimmedCurve> profile)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);

            if (profile.Count == 0)
                throw EmptyProfile;

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
                var unwrappedProfile = TrimmedCurve.Unwrap("profile", profile);
                ISolidBody result = CreateSection(unwrappedPlane, unwrappedProfile);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        /// <summary>
        /// This function creates a body of a wire body with a single segment.
        /// </summary>
        /// <param name="segment">The curve segment of the body.</param>
        /// <returns>Return the new body.</returns>
        /// <exception cref="ArgumentNullException">the curve segment is null</exception>
        public Body CreateWireBody(ITrimmedCurve segment)
        {
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                ISolidBody wire = DefaultModeler.Modeler.CreateModel().CreateCurve(TrimmedCurve.Unwrap("segment", segment));
                NewBodies.Add(wire);
                return Body.Wrap(wire);
            });
        }

        /// <summary>
        /// This function imports a foreign form body and presents the user with a list of translated faces represented as API faces.
        /// </summary>
        /// <param name="foreignBody">The foreign body to import.</param>
        /// <param name="idToFace">Returns the table of IDs to Face pairs.</param>
        /// <param name="idToEdge">Returns the table of IDs to Edge pairs.</param>
        /// <returns>Returns the new body.</returns>
        public Body Import(ForeignBody foreignBody, out IDictionary<string, Face> idToFace, out IDictionary<string, Edge> idToEdge)
        {
            Argument.ObjectIsNotNull("foreignBody", foreignBody);

            // These are assigned inside the delegate because out parameters cannot be captured by
            // an anonymous method. They are copied to the out parameters after Result returns.
            Dictionary<string, Face> mapIdToFace = null;
            Dictionary<string, Edge> mapIdToEdge = null;

            Body result = RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                ForeignBodyImporterOptions options = new ForeignBodyImporterOptions();
                // The importer fills these tables with the foreign IDs for each face and edge.
                // They are then rewrapped as API objects.
                options.FaceTable = new Dictionary<string, OblaLio.Modeler.IFace>();
                options.EdgeTable = new Dictionary<string, OblaLio.Modeler.IEdge>();

                OblaLio.Modeler.ISolidBody importedBody =
                    OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().
                    ImportBody(foreignBody, null, options);
                
            
                mapIdToFace = new Dictionary<string, Face>(options.FaceTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IFace> entry in options.FaceTable)
                    mapIdToFace.Add(entry.Key, Face.Wrap(entry.Value));
                mapIdToEdge = new Dictionary<string, Edge>(options.EdgeTable.Count);
                foreach (KeyValuePair<string, OblaLio.Modeler.IEdge> entry in options.EdgeTable)
                    mapIdToEdge.Add(entry.Key, Edge.Wrap(entry.Value));

                NewBodies.Add(importedBody);
                return Body.Wrap(importedBody);
            });

            idToFace = mapIdToFace;
            idToEdge = mapIdToEdge;
            return result;	
        }

        /// <summary>
        /// This function extrudes a profile by a distance.
        /// </summary>
        /// <param name="plane">The plane on which you want to create the extruded body.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="distance">The distance that you want to extrude the profile.</param>
        /// <returns>Returns the new body.</returns>
        public Body ExtrudeProfile(Plane plane, ICollection<ITrimmedCurve> profile,
            double distance)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);

            if (profile.Count == 0)
                throw EmptyProfile;
            // Zero is checked against the modeler length tolerance and not exact zero, so tiny
            // distances are also rejected.
            if (Accuracy.LengthIsZero(distance))
                throw new ArgumentException("Distance is zero.", "distance");

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
                var unwrappedProfile = TrimmedCurve.Unwrap("profile", profile);
                ISolidBody face = CreateSection(unwrappedPlane, unwrappedProfile);
                // The extrusion path is a straight segment of length distance along the plane
                // normal, starting at the origin. A negative distance extrudes the opposite way,
                // for example -5 gives origin - 5·DirZ.
                ICollection<OblaLio.Geometry.ITrimmedCurve> path = CollectionHelper.Collection<OblaLio.Geometry.ITrimmedCurve>(new OblaLio.Geometry.LineSegment(unwrappedPlane.Origin, unwrappedPlane.Origin + distance * unwrappedPlane.DirZ));
                ISolidBody result = SweepAlongPath(face, path);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        /// <summary>
        /// This function sweeps a profile along a path.
        /// </summary>
        /// <param name="plane">The plane on which you want to sweep the profile.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="path">The path that you want to sweep along.</param>
        /// <returns>Returns the new body.</returns>
        public Body SweepProfile(Plane plane, ICollection<ITrimmedCurve> profile,
            ICollection<ITrimmedCurve> path)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.ObjectIsNotNull("path", path);

            if (profile.Count == 0)
                throw EmptyProfile;
            if (path.Count == 0)
                throw EmptyPath;

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                IPlane unwrappedPlane = Plane.Unwrap("plane", plane);
                var unwrappedProfile = TrimmedCurve.Unwrap("profile", profile);
                ISolidBody section = CreateSection(unwrappedPlane, unwrappedProfile);
                var unwrappedPath = TrimmedCurve.Unwrap("path", path);
                ISolidBody result = SweepAlongPath(section, unwrappedPath);
                NewBodies.Add(result);
                return Body.Wrap(result);
            });
        }

        #region Static creation helpers
        /// <summary>
        /// This function creates a body of a section.
        /// </summary>
        /// <param name="plane">The plane on which you want to create the section.</param>
        /// <param name="profile">The profile of the section.</param>
        /// <returns>Returns the new body.</returns>
        /// <exception cref="ArgumentException">the profile is invalid</exception>
        private static ISolidBody CreateSection(IPlane plane, IEnumerable<OblaLio.Geometry.ITrimmedCurve> profile)
        {
            // Starts from a large square sheet of -500..500 in UV on the plane. The profile curves
            // are imprinted into it to split it into faces. The profile must lie within this box,
            // otherwise imprinting does not cut a region out.
            var section = DefaultModeler.Modeler.CreateModel().CreateSheet(plane, new BoxUV(new ParamUV(-500,-500),new ParamUV(500,500)));
            // Taken before imprinting. This edge lies on the outer boundary of the square, so
            // after splitting, the single face that holds it is the outer region to discard.
            IEdge edge = section.Edges.GetFirstMember();

            foreach (var curve in profile)
            {
                // Faces is copied because imprinting splits faces and changes the live collection
                // during the loop.
                foreach (var face in section.Faces.Copy())
                {
                    face.ImprintCurve(curve, null);
                }
            }

            // A single face means the curves enclosed no region. A vertex with more than two edges
            // means curves cross or branch. Either case is rejected, and the sheet is disposed
            // first so it does not leak.
            if (section.Faces.Count == 1 ||
                section.Vertices.Any(vertex => vertex.Edges.Count > 2))
            {
                section.Dispose();
                throw InvalidProfile;
            }

            IFace outerFace = edge.Faces.GetSingleMember();
            section.DeleteFaces(GetFacesToDelete(outerFace));
            // Merges edges and faces left split by the imprint once the unwanted faces are gone.
            section.DeleteMergeableTopology(null);
            return section;
        }

        /// <summary>
        /// This function shows the faces that need to be deleted.
        /// </summary>
        /// <param name="outerFace">The outer face that you want to delete.</param>
        /// <returns>Returns which faces need to be deleted.</returns>
        private static ICollection<IFace> GetFacesToDelete(IFace outerFace)
        {
            // Breadth-first walk over face adjacency, starting from the outer face. Faces reached
            // from a face that is not marked for deletion get marked, and faces reached from a
            // marked face do not. Marking therefore alternates by depth: outer ring deleted, next
            // ring kept, then a hole deleted, and so on. Each face is visited once, and the first
            // visit decides its status.
            var visitedFaces = new Set<IFace>() { outerFace };
            var facesToDelete = new Set<IFace>() { outerFace };
            var queuedFaces = new Queue<IFace>();
            queuedFaces.Enqueue(outerFace);
            while (queuedFaces.Count > 0)
            {
                IFace face = queuedFaces.Dequeue();
                bool insideFace = facesToDelete.Contains(face);
                foreach (IEdge edge in face.Edges)
                {
                    IFace otherFace = face.GetAdjacentFace(edge);
                    // A null adjacent face means the edge is on the sheet boundary.
                    if (otherFace != null && !visitedFaces.Contains(otherFace))
                    {
                        visitedFaces.Add(otherFace);
                        if (!insideFace)
                            facesToDelete.Add(otherFace);
                        queuedFaces.Enqueue(otherFace);
                    }
                }
            }
            return facesToDelete;
        }

        /// <summary>
        /// This function sweeps a section along a path.
        /// </summary>
        /// <param name="section">The section that you want to sweep along.</param>
        /// <param name="path">The chosen path.</param>
        /// <returns>Returns a new body.</returns>
        private static ISolidBody SweepAlongPath(ISolidBody section, ICollection<OblaLio.Geometry.ITrimmedCurve> path)
        {
            // The section is a temporary body. It is always disposed once the sweep is done,
            // whether the sweep succeeds or throws.
            using (section)
            {
                // A null result is treated as a sweep failure and turned into an
                // ArgumentException.
                var result = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(path, section, null, true, 1e-08, true);
                if (result == null)
                    throw new ArgumentException("The path is invalid, or it is unsuitable for the profile.");
                return result;
            }
        }

        /// <summary>
        /// These are properties, so every throw creates a fresh exception instance.
        /// </summary>
        private static Exception InvalidProfile { get { return new ArgumentException("Invalid profile."); } }

        private static Exception EmptyProfile { get { return new ArgumentException("Empty profile."); } }

        private static Exception NullProfile { get { return new ArgumentException("Null profile."); } }

        private static Exception EmptyPath { get { return new ArgumentException("Empty path."); } }
        #endregion

        /// <summary>
        /// Gets a hidden line rendering of transformed bodies viewed along the specified direction. Items in each rendering are flagged if they are visible.
        /// </summary>
        public IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(ICollection<TransformedBody> transformedBodies, Direction viewDir)
        {
            Argument.ObjectIsNotNull("transformedBodies", transformedBodies);
            Argument.DirectionIsNotZero("viewDir", viewDir);

            int count = transformedBodies.Count;
            // Returns early on an empty collection so that no render call is made.
            if (count == 0)
                return EmptyDictionary<TransformedBody, BodyRendering>.Default;
            // Copied to an array so that index i pairs each TransformedBody with the toRender
            // entry built from it.
            TransformedBody[] transBodies = CollectionHelper.ToArray<TransformedBody>(transformedBodies);
            BodyWithTransformation[] toRender = CollectionHelper.ToArray<TransformedBody, BodyWithTransformation>(transBodies, delegate(TransformedBody transBody) {
                return new BodyWithTransformation(Body.Unwrap("Body", transBody.Body), Matrix.Unwrap("Transform", transBody.Transform));
            });
            OblaLio.Geometry.Matrix projection = GetProjectionFromViewDir(Direction.Unwrap("viewDir", viewDir));
            RenderingModeQualityFlags qualityFlags = RenderingModeQualityFlags.None;
            // Renders every body in one call so hidden lines are worked out across all bodies
            // together. The results are attached to each BodyWithTransformation in toRender, which
            // is read back below. qualityFlags is passed in and then overwritten by the out value.
            DefaultModeler.Modeler.CreateWire(RenderingMode.Transparent, qualityFlags, projection, true, false, false, null, toRender, out qualityFlags);

            var result = new Dictionary<TransformedBody, BodyRendering>(count);
            for (int i = 0; i < count; i++)
            {
                BodyWithTransformation bodyWithTrans = toRender[i];
                // Face polylines come back in the transformed render space. Multiplying by the
                // inverse of the body's matrix maps each point back into the master body's own
                // coordinates.
                OblaLio.Geometry.Matrix transToMaster = bodyWithTrans.Transformation.Inverse;
                Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>> edgeToRenders =
                    new Dictionary<OblaLio.Modeler.IEdge, List<EdgeRendering>>(bodyWithTrans.Body.Edges.Count);
                Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>> faceToRenders = new Dictionary<OblaLio.Modeler.IFace, List<FaceRendering>>();
                // One edge or face can yield several renderings, for example where only part of an
                // edge is hidden. Each piece is appended to a list keyed by its topology, so no
                // entry is overwritten.
                foreach (ExtendedWireRendering wireRendering in bodyWithTrans.WireRendering.ExtendedWireRenderings)
                {
                    ITopology topology = wireRendering.Topology;
                    // Visibility is a flag enum. Any bit inside VisibleMask counts as visible, so
                    // this is a bit test and not an equality check.
                    bool visible = ((int)wireRendering.Visibility & (int)OblaLio.Modeler.Visibility.VisibleMask) != 0;
                    OblaLio.Modeler.IEdge edge = topology as OblaLio.Modeler.IEdge;
                    if (edge != null)
                    {
                        List<EdgeRendering> renders;
                        if (!edgeToRenders.TryGetValue(edge, out renders))
                        {
                            edgeToRenders[edge] = renders = new List<EdgeRendering>();
                        }
                        renders.Add(new EdgeRendering(visible, Interval.Wrap(wireRendering.Interval)));
                    }
                    else
                    {
                        OblaLio.Modeler.IFace face = topology as OblaLio.Modeler.IFace;
                        if (face != null)
                        {
                            List<FaceRendering> renders;
                            if (!faceToRenders.TryGetValue(face, out renders))
                            {
                                faceToRenders[face] = renders = new List<FaceRendering>();
                            }
                            renders.Add(new FaceRendering(visible, Array.ConvertAll<OblaLio.Geometry.Point3D, Point>(
                                wireRendering.Polyline, delegate(OblaLio.Geometry.Point3D point){
                                return Point.Wrap(transToMaster * point);
                            })));
                        }
                    }
                }
                TransformedBody key = transBodies[i];
                result[key] = new BodyRendering(edgeToRenders, faceToRenders);
            }
            return result;
        }

        /// <summary>
        /// Builds a view matrix whose Z axis is the view direction. The X axis is any
        /// perpendicular, and Y = Z × X. CreateRotation maps the identity frame onto that frame, so
        /// its inverse takes world coordinates into view coordinates.
        /// </summary>
        private static OblaLio.Geometry.Matrix GetProjectionFromViewDir(OblaLio.Geometry.Direction viewDir)
        {
            OblaLio.Geometry.Direction dirZ = viewDir;
            OblaLio.Geometry.Direction perp = dirZ.ArbitraryPerpendicular;
            OblaLio.Geometry.Direction dirY = OblaLio.Geometry.Direction.Cross(dirZ, perp);
            return OblaLio.Geometry.Matrix.CreateRotation(perp, dirY).Inverse;
        }
    }

// Restore warnings about identifier formatting.
#pragma warning restore 1591
}
