using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Modeler
{
	/// <summary>
	/// This is a .NET wrapper of a <see cref="OblaLio.Modeler.ISolidBody"/>. It is a 3D geometric object that has a closed surface. The
	/// surface may have internal regions (voids) bounded by other surfaces. The closure or voids may be composed of
	/// independent surfaces that lie within one another without touching.
	/// </summary>
	/// <remarks>
	/// The body representation supported by Modeler is a boundary representation or B-rep. That is, a body is a
	/// boundary of points in three-space that separates the space into the bulk interior and exterior of the body. A
	/// body consists of topological entities (<see cref="OblaLio.Api.V23.Modeler.Vertex"/>, <see cref="OblaLio.Api.V23.Modeler.Edge"/>, <see cref="OblaLio.Api.V23.Modeler.Face"/>) and their supporting geometry. The topological entities are
	/// Vertex, Edge, Face and Shell (which is the carrier of Faces). Geometric entities are Plane, Cylinder, Cone, et cetera.
	///
	/// A body has a Shell component which is made up of Faces. A Shell is closed if it consists of two or more Faces,
	/// and each Edge in the Shell is referenced by exactly two Faces. An open Shell has Edges that are referenced by a
	/// single Face. Each Face is paired with a Surface supporting geometry. A Face is made up of Edges whose geometry is
	/// a Curve. Within two-space parameter space, the boundaries of the Face Edges form Loops. Each Face describes a
	/// finite area of the supporting Surface that is enclosed by its Loops.
	///
	/// A body may have internal subsets (Voids), each of which is composed of, possibly multiple, closed Shells. A
	/// void's enclosed space forms no part of the body's boundary or hull.
	///
	/// This object can be created as a stand-alone body. This is distinct from design bodies that are added to the design
	/// hierarchy.
	///
	/// <para>Because modeler bodies, faces, edges and vertices are lightweight objects, they should be accessed without
	/// regard to the object lifetime. The client may either cache the lightweight wrappers, or fetch them as needed.
	///
	/// The client code should not assume these Lightweight wrappers will remain valid after changes to the underlying
	/// model, or the wrappers may expire.</para></remarks>
	public class Body : Topology, ITrimmedSpace, IDisposable, ITransformable, IHasCollisionData, IHasSeparationData, IHasMassProperties
	{
		static BodyStatic factory;

		/// <summary>
		/// Save a Body to a local file.
		/// </summary>
		/// <param name="format">
		/// This enumeration is used to determine whether this body should be saved in the binary format or in the text format.
		/// </param>
		/// <param name="path">
		/// Save the body to this path.
		/// </param>
		/// <version version="231" date="2022-07-05">
		/// Initial version.
		/// </version>
		public void Save(BodySaveFormat format, string path)
		{
			Argument.PathIsValid("path", path);
			RemoteObject.Execute(
				RemoteObject.Access.PermittedWrite,
				RemoteObject.UseThread.Any,
				delegate()
				{
					License.CheckLicenseToExport(path, OblaLio.TranslatorUtilities.ExportDataType.Body);
					// A false return from the save is turned into a failed-operation error.
					if (!DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create(Subject), new ModelerFileSaveOptions(format == BodySaveFormat.Binary)))
						throw Error.OperationFailed;
				});
		}

		/// <summary>
		/// Applies rounds to the specified edges, returning the faces which (potentially) have changed.
		/// </summary>
		/// <remarks>
		/// ACIS can only do rounds with G1 surface continuity, so the round types LinearCrossSection and
		/// CircularCrossSection will give results that have G0 "ridges" (surface tangent discontinuities) on the edges where the
		/// rounding stops. You can acheive G1 continuity by including these edges, with LinearCross section rounds, at the ends of the rounds they terminate.
		///
		/// The return value is a map from the faces returned by the operation to the edges which adjoined the faces, and which
		/// have been deleted in the process. Note that if a face in the operand is unchanged, but adjoins another face in the operand on a deleted edge, it will be
		/// included in the map because a new face will have been created from the two faces in the operand. Also, note that for faces that are changed and which
		/// regulate a terminating linear round, the dictionary maps the face to a null edge because no edge needed to be deleted.
		/// </remarks>
		/// <param name="edgeRounds"/>
		/// <returns>
		/// A map from candidate output faces to unused input edges.
		/// </returns>
		/// <seealso cref="OblaLio.Api.V23.Modeler.EdgeRound"/>
		public IDictionary<Face, Edge> RoundEdges(ICollection<KeyValuePair<Edge, EdgeRound>> edgeRounds)
			 => this.RoundEdges(edgeRounds, tracker: (Tracker)null);

		/// <summary>
		/// Applies rounds to the specified edges, returning the faces which (potentially) have changed.
		/// </summary>
		/// <remarks>
		/// ACIS can only do rounds with G1 surface continuity, so the round types LinearCrossSection and
		/// CircularCrossSection will give results that have G0 "ridges" (surface tangent discontinuities) on the edges where the
		/// rounding stops. You can acheive G1 continuity by including these edges, with LinearCross section rounds, at the ends of the rounds they terminate.
		///
		/// The return value is a map from the faces returned by the operation to the edges which adjoined the faces, and which
		/// have been deleted in the process. Note that if a face in the operand is unchanged, but adjoins another face in the operand on a deleted edge, it will be
		/// included in the map because a new face will have been created from the two faces in the operand. Also, note that for faces that are changed and which
		/// regulate a terminating linear round, the dictionary maps the face to a null edge because no edge needed to be deleted.
		/// </remarks>
		/// <param name="edgeRounds"/> <param name="tracker">
		/// Optional tracking of geometry attributes created by subsequent modeler operations.
		/// </param>
		/// <returns>
		/// A map from candidate output faces to unused input edges.
		/// </returns>
		/// <seealso cref="OblaLio.Api.V23.Modeler.EdgeRound"/>
		public IDictionary<Face, Edge> RoundEdges(ICollection<KeyValuePair<Edge, EdgeRound>> edgeRounds, Tracker tracker)
		{
			// A null or empty request returns the shared empty dictionary without touching the
			// modeler.
			if (edgeRounds == null || edgeRounds.Count == 0)
				return EmptyDictionary<Face, Edge>.Default;

			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<IDictionary<Face, Edge>>(delegate()
				{
					List<IBlendDetails> blendDetails = new List<IBlendDetails>(edgeRounds.Count);
					ISolidBody inner = this.Subject;
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(inner);
					// Fillet points are recorded only for design bodies, since only those have
					// design faces to attach them to.
					Dictionary<IEdge, ICollection<FilletPoint>> edgeFilletPoints = nominalBody != null ? new Dictionary<IEdge, ICollection<FilletPoint>>() : null;
					foreach (KeyValuePair<Edge, EdgeRound> edgeRound in edgeRounds)
					{
						IEdge unwrapped = Edge.Unwrap("edgeRounds", edgeRound.Key);
						// Edges already deleted are skipped silently rather than reported.
						if (!unwrapped.IsDeleted)
						{
							BlendDetails details = edgeRound.Value.CreateBlendDetails(unwrapped);
							// A round that resolves to no edges adds nothing to the blend.
							if (details.Edges.Count != 0)
							{
								if (nominalBody != null && details.FilletPoints.Count > 0)
									edgeFilletPoints[unwrapped] = CollectionHelper.DownCast<OblaLio.Modeler.IFilletPoint, FilletPoint>(details.FilletPoints);
								blendDetails.Add((IBlendDetails)details);
							}
						}
					}
					Dictionary<Face, Edge> faceToEdge = new Dictionary<Face, Edge>();
					// If every request was skipped, an empty map is returned and no blend runs.
					if (blendDetails.Count == 0)
						return faceToEdge;

					// The body tracker exists only for design bodies. CompoundTracker.Create
					// receives null in that slot otherwise.
					BodyTracker bodyTracker = nominalBody != null ? new BodyTracker(nominalBody, Array.Empty<INominalBody>()) : (BodyTracker)null;
					BlendFaceTracker blendFaceTracker = new BlendFaceTracker();

					ITracker combinedTracker = null;
					// The caller's tracker is appended after the internal trackers, so it sees the
					// same blend events.
					if (tracker == null)
						combinedTracker = CompoundTracker.Create((ITracker)bodyTracker, (ITracker)blendFaceTracker);
					else
						combinedTracker = CompoundTracker.Create((ITracker)bodyTracker, (ITracker)blendFaceTracker, (ITracker)tracker.InternalTracker);
					using (Transaction transaction = new Transaction())
					{
						foreach (IBlendedEdge blendedEdge in ((IBodyWithFacesInternal)inner).BlendEdges((ICollection<IBlendDetails>)blendDetails, combinedTracker))
						{
							OblaLio.Modeler.IFace face = blendedEdge.Face;
							OblaLio.Modeler.IEdge edge = blendedEdge.Edge;
							// Faces reported by the blend are removed from the tracker's set.
							// Whatever remains afterwards are faces the blend created without
							// reporting them.
							blendFaceTracker.BlendFaces.Remove(face);
							FilletFace.IsFilletFace(face);
							// Deleted faces are left out of the map; the last report for a face
							// sets its edge.
							if (!face.IsDeleted)
								faceToEdge[Face.Wrap(face)] = Edge.Wrap(edge);
							ICollection<FilletPoint> filletPoints;
							// Fillet points are attached only to faces whose source edge was in
							// the request.
							if (nominalBody != null && edge != null && edgeFilletPoints.TryGetValue(edge, out filletPoints))
								Fillet3DHelper.SetFilletPoints(nominalBody.Form.GetDesignFace(face), filletPoints, true);
						}
						// The blend is committed before the leftover faces are examined, so their
						// deleted state reflects the final result.
						transaction.Commit();
					}

					// return any faces which might be left over, because they might have been unaffected
					// (e.g. in the case of terminating linear cross-sections)
					// BlendEdges doesn't create them in this case
					foreach (OblaLio.Modeler.IFace face in blendFaceTracker.BlendFaces)
					{
						Face key = Face.Wrap(face);
						// A leftover face that ended up deleted is removed from the map.
						if (face.IsDeleted)
						{
							if (faceToEdge.ContainsKey(key))
								faceToEdge.Remove(key);
						}
						else if (!faceToEdge.ContainsKey(key))
							faceToEdge[key] = (Edge)null; // if we haven't already added it, then it must have been as a result of regulating a terminating linear round, so populate with a null edge
					}

					return faceToEdge;
				}));
		}
		internal Body(OblaLio.Modeler.ISolidBody subject) : base((OblaLio.Modeler.ITopology)subject) { }

		internal new OblaLio.Modeler.ISolidBody RawSubject => (OblaLio.Modeler.ISolidBody)base.RawSubject;

		/// <summary>
		/// The underlying modeler object.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public OblaLio.Modeler.ISolidBody Subject => Body.Unwrap("this", this);

		internal static new Body Wrap(OblaLio.Modeler.ISolidBody subject)
			=> (Body)Topology.Wrap((OblaLio.Modeler.ITopology)subject);

		internal static ICollection<Body> Wrap(ICollection<OblaLio.Modeler.ISolidBody> subjects)
			=> CollectionHelper.ToArray<OblaLio.Modeler.ISolidBody, Body>((ICollection<OblaLio.Modeler.ISolidBody>)subjects, new Converter<OblaLio.Modeler.ISolidBody, Body>(Body.Wrap));

		internal static IList<Body> Wrap(IList<OblaLio.Modeler.ISolidBody> subjects)
			=> CollectionHelper.ToArray<OblaLio.Modeler.ISolidBody, Body>((ICollection<OblaLio.Modeler.ISolidBody>)subjects, new Converter<OblaLio.Modeler.ISolidBody, Body>(Body.Wrap));

		internal static OblaLio.Modeler.ISolidBody Unwrap(string argName, Body wrapper)
			=> (OblaLio.Modeler.ISolidBody)Topology.Unwrap(argName, (Topology)wrapper);

		internal static ICollection<OblaLio.Modeler.ISolidBody> Unwrap(string argName, ICollection<Body> wrappers)
			=> CollectionHelper.ToArray<Body, OblaLio.Modeler.ISolidBody>(wrappers, (Converter<Body, OblaLio.Modeler.ISolidBody>)(wrapper => Body.Unwrap(argName, wrapper)));

		internal static IList<OblaLio.Modeler.ISolidBody> Unwrap(string argName, IList<Body> wrappers)
			=> CollectionHelper.ToArray<Body, OblaLio.Modeler.ISolidBody>((ICollection<Body>)wrappers, (Converter<Body, OblaLio.Modeler.ISolidBody>)(wrapper => Body.Unwrap(argName, wrapper)));

		/// <summary>
		/// Access for functions provided by the singleton factory object.
		/// </summary>
		/// <version version="221" date="2021-07-09">
		/// Initial version.
		/// </version>
		static BodyStatic Static => Body.factory ?? (Body.factory = SingleCall.Create<BodyStatic>());

		/// <summary>
		/// Finds the point on the body closest to the given point.
		/// </summary>
		/// <param name="point">
		/// The test point.</param>
		/// <param name="topy">
		/// Returns the wrapper corresponding to the Modeler <see cref="OblaLio.Modeler.ITopology"/> (e.g. <see cref="OblaLio.Api.V23.Modeler.Vertex"/>, <see cref="OblaLio.Api.V23.Modeler.Edge"/> or <see cref="OblaLio.Api.V23.Modeler.Face"/>) containing the
		/// projection point.</param>
		/// <returns>The closest point on the body (may be the same as the test point if the test point is already on the body.)</returns>
		public Point ProjectPoint(Point point, out Topology topy)
		{
			// The out value is captured through a local because the delegate cannot assign an out
			// parameter.
			Topology topyInner = null;
			var result = RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Point>(delegate()
				{
					OblaLio.Modeler.ITopology modelerTopy;
					OblaLio.Geometry.Point3D value = ((IBodyInternal)this.Subject).ProjectPoint(Point.Unwrap("point", point), out modelerTopy);
					topyInner = Topology.Wrap(modelerTopy);
					return Point.Wrap(value);
				}));
			topy = topyInner;
			return result;
		}

		/// <summary>
		/// Whether the body is closed.
		/// </summary>
		public bool IsClosed
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<bool>(() => ((IBodyWithFacesInternal)this.Subject).IsClosedBody));

		/// <summary>
		/// The number of disjoint pieces of this body.
		/// </summary>
		public int PieceCount
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<int>(() => ((IBodyOperations<OblaLio.Modeler.ISolidBody>)this.Subject).PieceCount));

		/// <summary>
		/// Separates the disjoint pieces of this body into separate bodies.
		/// </summary>
		/// <returns>
		/// The separated pieces, including this body.
		/// </returns>
		/// <exception cref="InvalidOperationException">The body belongs to a design body.</exception>
		public ICollection<Body> SeparatePieces()
			=> RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Body>>(delegate()
				{
					ISolidBody inner = this.Subject;
					// Splitting a design body would bypass its tracking, so it is refused.
					if (NominalBodyHelper.GetNominalBody(inner) != null)
						throw new InvalidOperationException("SeparatePieces cannot be used on a modeler body that belongs to a design body.");
					List<OblaLio.Modeler.ISolidBody> pieces = new List<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>)((IBodyOperations<OblaLio.Modeler.ISolidBody>)inner).SeparateDisjoint(false));
					// The new pieces are registered as new bodies; the original remains this body
					// and is listed last.
					NewBodies.AddRange(pieces);
					pieces.Add(inner);
					return Body.Wrap((IList<OblaLio.Modeler.ISolidBody>)pieces);
				}));

		/// <summary>
		/// Separates this body into manifold bodies.
		/// </summary>
		/// <returns>
		/// The separated bodies, including this body if it still exists.
		/// </returns>
		/// <exception cref="InvalidOperationException">The body is non-manifold and belongs to a design body.</exception>
		public ICollection<Body> SeparateNonManifold()
			=> RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Body>>(delegate()
				{
					ISolidBody inner = this.Subject;
					// A manifold body is returned as a one-item list without changes, even for
					// design bodies.
					if (((IBodyInternal)inner).IsManifold)
						return Body.Wrap(ListHelper.List<OblaLio.Modeler.ISolidBody>(inner));
					if (NominalBodyHelper.GetNominalBody(inner) != null)
						throw new InvalidOperationException("SeparateNonManifold cannot be used on a modeler body that belongs to a design body.");
					SeparateOptions options = new SeparateOptions();
					List<OblaLio.Modeler.ISolidBody> pieces = new List<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>)((IBodyOperations<OblaLio.Modeler.ISolidBody>)inner).SeparateManifold(options));
					NewBodies.AddRange(pieces);
					// The original body may be consumed by the split and is included only if it
					// still exists.
					if (!inner.IsDeleted)
						pieces.Add(inner);
					return Body.Wrap((IList<OblaLio.Modeler.ISolidBody>)pieces);
				}));

		/// <summary>
		/// Combines the other pieces into this body as disjoint pieces.
		/// </summary>
		/// <param name="otherPieces">
		/// The bodies to combine into this body.
		/// </param>
		public void CombinePieces(ICollection<Body> otherPieces)
		{
			Argument.ObjectIsNotNull("otherPieces", (object)otherPieces);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					// Duplicates are collapsed and this body is removed, so combining a body with
					// itself does nothing.
					ICollection<OblaLio.Modeler.ISolidBody> internalPieces = CollectionHelper.GetUniqueMembers<OblaLio.Modeler.ISolidBody>(Body.Unwrap("otherPieces", otherPieces));
					CollectionHelper.Remove<OblaLio.Modeler.ISolidBody>(ref internalPieces, inner);
					((IBodyOperations<OblaLio.Modeler.ISolidBody>)inner).CombineDisjoint(internalPieces, false, (OblaLio.Modeler.ITracker)null);
				});
		}

		/// <summary>
		/// List of all Shells.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<Shell> Shells
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Shell>>(() => Shell.Wrap(((IBodyWithFacesInternal)this.Subject).Shells)));

		/// <summary>
		/// List of all Faces.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<Face> Faces
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Face>>(() => Face.Wrap(((IBodyWithFacesInternal)this.Subject).Faces)));

		/// <summary>
		/// List of all Edges.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<Edge> Edges
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Edge>>(() => Edge.Wrap(((IBodyWithEdgesInternal)this.Subject).Edges)));

		/// <summary>
		/// List of all Vertices.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<Vertex> Vertices
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<Vertex>>(()
					=> Vertex.Wrap(BodyHelper.GetVertices(this.Subject))));

		/// <summary>
		/// Creates a planar body bounded by the given profile.
		/// </summary>
		/// <param name="plane">
		/// This method contructs a planar face on this plane.</param>
		/// <param name="profile">
		/// The profile curves, which must lie on the plane.
		/// </param>
		/// <returns>
		/// The resulting planar body.</returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body CreatePlanarBody(Plane plane, ICollection<ITrimmedCurve> profile)
			=> Body.Static.CreatePlanarBody(plane, profile, false, true, true, (IDictionary<ITrimmedCurve, ICollection<Edge>>)null);

		/// <summary>
		/// Create a new planar Body.
		/// </summary>
		/// <param name="plane">
		/// This method contructs a planar face on this plane.</param>
		/// <param name="profile">
		/// Bounded inner profile (if any) must be coplanar with the trimmed curve.
		/// </param>
		/// <param name="allowNonManifold">
		/// Allow vertex-to-edge, or edge-to-edge intersections on the outer profile.
		/// </param>
		/// <param name="mergeTopology">
		/// Merge duplicate topology.
		/// </param>
		/// <param name="removeInnerRegions">
		/// Subtract the inner loops.
		/// </param>
		/// <param name="curvesToEdges">
		/// The new edges.
		/// </param>
		/// <returns>
		/// Returns the resulting <see cref="OblaLio.Api.V23.Modeler.Body"/> in the form of a thin sheet object.
		/// </returns>
		public static Body CreatePlanarBody(Plane plane, ICollection<ITrimmedCurve> profile, bool allowNonManifold, bool mergeTopology, bool removeInnerRegions, out IDictionary<ITrimmedCurve, ICollection<Edge>> curvesToEdges)
		{
			// A fresh dictionary is passed in, and the static implementation fills it.
			curvesToEdges = new Dictionary<ITrimmedCurve, ICollection<Edge>>();
			return Body.Static.CreatePlanarBody(plane, profile, allowNonManifold, mergeTopology, removeInnerRegions, curvesToEdges);
		}

		/// <summary>
		/// Creates a body consisting of a single face on the given surface, bounded by the given parameter region.
		/// </summary>
		/// <param name="surface"/>
		/// <param name="region">
		/// The parameter region of the surface.
		/// </param>
		/// <returns>
		/// The resulting surface body.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body CreateSurfaceBody(Surface surface, BoxUV region)
			=> Body.Static.CreateSurfaceBody(surface, region);

		/// <summary>
		/// Creates a body from nurbs, each new Face is converted into NURBS surface form.
		/// </summary>
		/// <param name="body">
		/// The body to convert.
		/// </param>
		/// <returns>
		/// Returns another Body that has been converted to NURBS.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body CreateNurbsBody(Body body)
			=> Body.Static.CreateNurbsBody(body);

		/// <summary>
		/// Creates a body from nurbs, each new Face is converted into NURBS surface form.
		/// </summary>
		/// <param name="face">
		/// Face to convert into a NURBS form.
		/// </param>
		/// <returns>
		/// Returns another Body that has been converted to NURBS wrapping the selected input Face in a nurbs representation.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body CreateNurbsBody(Face face)
			=> Body.Static.CreateNurbsBody(face);

		/// <summary>
		/// Creates a wire body from the given segment.
		/// </summary>
		/// <param name="segment">
		/// A linear or curved segment.</param>
		/// <returns>
		/// The resulting wire body.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body CreateWireBody(ITrimmedCurve segment)
			=> Body.Static.CreateWireBody(segment);

		/// <summary>
		/// Tapers the faces by taper angle, rotating each face around the neutral plane.
		/// </summary>
		/// <remarks>
		/// Throws an exception if the method fails.
		/// </remarks>
		/// <param name="faces">
		/// A set of faces to be tapered.
		/// </param>
		/// <param name="neutralPlane">
		/// The plane about which to rotate.
		/// </param>
		/// <param name="taperAngle">
		/// The angle in radians to rotate the faces around the neutral plane. Must be in the range [-pi/2, pi/2].
		/// </param>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public void TaperFaces(ICollection<Face> faces, Plane neutralPlane, double taperAngle)
		{
			Argument.ObjectIsNotNull("faces", (object)faces);
			Argument.ObjectIsNotNull("neutralPlane", (object)neutralPlane);
			// The angle is checked with angular tolerance against ±pi/2, so values just past the
			// limit are accepted.
			if (Accuracy.CompareAngles(taperAngle, -OblaLio.Geometry.AngleHelper.HalfPi) < 0 || Accuracy.CompareAngles(taperAngle, OblaLio.Geometry.AngleHelper.HalfPi) > 0)
				throw new ArgumentException("Taper angle must be in the range [-pi/2, pi/2].", "taperAngle");

			// An empty face set returns early, before the body or faces are unwrapped.
			if (faces.Count == 0)
				return;

			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
					// Every face must belong to this body.
					if (internalFaces.Any((Func<OblaLio.Modeler.IFace, bool>)(internalFace => internalFace.Body != inner)))
						throw FacesFromWrongBody;
					// The angle is negated before it reaches the modeler, so the public sign
					// convention is opposite to the internal one.
					if (!((IBodyWithFacesInternal)inner).TaperFaces(internalFaces, Plane.Unwrap("neutralPlane", neutralPlane), -taperAngle, (ITracker)Body.GetBodyTracker(inner)))
						throw Error.OperationFailed;
				});
		}

		/// <summary>
		/// Create a new body by extruding a profile.
		/// </summary>
		/// <param name="profile">
		/// A profile which is not self-intersecting and whose boundary Edges are fully connected within
		/// each Loop, and each Loop is disjoint from any inner Loops. One Loop may completely bound another Loop (we
		/// refer to such Loops as “inner”), but Loops may never be partially overlapped.
		/// </param>
		/// <param name="distance">
		/// Distance of the extruded profile, given in the profile's normal direction.</param>
		/// <remarks>
		/// Please refer <see cref="OblaLio.Api.V23.Geometry.Profile"/> for relevant tips when dealing with profiles.
		/// </remarks>
		/// <returns>
		/// The extruded <see cref="OblaLio.Api.V23.Modeler.Body"/>.</returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body ExtrudeProfile(Profile profile, double distance)
			=> Body.Static.ExtrudeProfile(profile, distance);

		/// <summary>
		/// This method creates a new Body whose Faces are swept along the given path as the profile loop boundaries are
		/// swept.
		/// </summary>
		/// <param name="profile">
		/// A closed non-overlapping loop, or set of loops, on a plane. One Loop may completely bound another Loop (we
		/// refer to such Loops as “inner”), but Loops may never be partially overlapped.
		/// </param>
		/// <param name="path">
		/// A chain of continuous curve segments. The profile is moved along this path. All curves must be
		/// G1 continuous (i.e., tangentially continuous) in the direction of the profile's motion.
		/// </param>
		/// <returns>
		/// The swept <see cref="OblaLio.Api.V23.Modeler.Body"/>.
		/// </returns>
		/// <remarks>
		/// Please refer <see cref="OblaLio.Api.V23.Geometry.Profile"/> for relevant tips when dealing with profiles.
		/// </remarks>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body SweepProfile(Profile profile, ICollection<ITrimmedCurve> path)
			=> Body.Static.SweepProfile(profile, path);

		/// <summary>
		/// Sweeps the profile along a tangentially continuous path.
		/// </summary>
		/// <param name="chain">
		/// A closed non-overlapping loop, or set of loops. In its starting position, the chain
		/// must lie on a single plane, the profile plane, which must be normal to the path's tangent. The chain
		/// must have a consistent sense, as each profile will have the same sense.
		/// </param>
		/// <param name="path">
		/// A chain of continuous curve segments. The profile is moved along this path. All curves must be
		/// G1 continuous (i.e., tangentially continuous) in the direction of the profile's motion.
		/// </param>
		/// <returns>
		/// New body. Will throw an exception if the operation fails.
		/// </returns>
		/// <seealso cref="OblaLio.Api.V23.Modeler.Body.SweepProfile(OblaLio.Api.V23.Geometry.Profile, System.Collections.Generic.ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve})"/>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body SweepChain(ICollection<ITrimmedCurve> chain, ICollection<ITrimmedCurve> path)
			=> Body.Static.SweepChain(chain, path);

		/// <summary>
		/// Creates a new Body in the form of a lofted blending.
		/// </summary>
		/// <param name="profiles">
		/// A closed non-overlapping loop, or set of loops. The loops must lie on their respective planes, parallel to the
		/// other planes. The loops must have a consistent sense.</param>
		/// <param name="periodic">
		/// true to create a surface that is periodic in the loft direction.</param>
		/// <param name="ruled">
		/// true to create a surface that is ruled in the loft direction.</param>
		/// <returns>
		/// The resulting body.
		/// </returns>
		public static Body LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, bool periodic, bool ruled)
			=> Body.Static.LoftProfiles(profiles, periodic, ruled);

		/// <summary>
		/// Create a new Body by loft with tangency magnitudes at the ends.
		/// </summary>
		/// <param name="profiles">
		/// A closed non-overlapping loop, or set of loops. The loops must lie on their respective planes, parallel to the
		/// other planes. The loops must have a consistent sense.</param>
		/// <param name="startMagnitude">
		/// Set the magnitude of the tangency vector at the start.
		/// </param>
		/// <param name="endMagnitude">
		/// Set the magnitude of the tangency vector at the end.
		/// </param>
		/// <returns>
		/// The resulting body.
		/// </returns>
		public static Body LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, double startMagnitude, double endMagnitude)
			=> Body.Static.LoftProfiles(profiles, startMagnitude, endMagnitude, false);

		/// <summary>
		/// Create a new Body by loft with tangency magnitudes at the ends and a flag to enable the experimental
		/// mode.
		/// </summary>
		/// <param name="profiles">
		/// A closed non-overlapping loop, or set of loops. The loops must lie on their respective planes, parallel to the
		/// other planes. The loops must have a consistent sense.</param>
		/// <param name="startMagnitude">
		/// Set the magnitude of the tangency vector at the start.
		/// </param>
		/// <param name="endMagnitude">
		/// Set the magnitude of the tangency vector at the end.
		/// </param>
		/// <param name="make_exact">
		/// Use experimental exact spline mode.</param>
		/// <returns>
		/// The resulting body.
		/// </returns>
		public static Body LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, double startMagnitude, double endMagnitude, bool make_exact)
			=> Body.Static.LoftProfiles(profiles, startMagnitude, endMagnitude, make_exact);

		/// <summary>
		/// Create a new Body by loft with start and end loops and guide curves.
		/// </summary>
		/// <param name="startLoop">
		/// Loop at the start loft location.</param>
		/// <param name="profiles">
		/// List of profiles that loft intermediate steps through.</param>
		/// <param name="endLoop">
		/// Loop at the end loft location.</param>
		/// <param name="guides">
		/// List of curves that guide the loft around the whole body shape.
		/// </param>
		/// <returns>
		/// The resulting body.
		/// </returns>
		/// <remarks>
		/// The profiles and loops should have these constraints:
		/// 1) Each contour should have exactly the same number of edges.
		/// 2) Contours should be sorted in the profiles list.
		/// 3) Each contour should have the same sense.
		/// </remarks>
		public static Body LoftProfiles(Loop startLoop, IList<ICollection<ITrimmedCurve>> profiles, Loop endLoop, ICollection<ITrimmedCurve> guides)
			=> Body.Static.LoftProfiles(startLoop, profiles, endLoop, guides);

		/// <summary>
		/// Creates a body from the specified foreign body data.
		/// </summary>
		/// <param name="foreignBody">
		/// Neutral format of a Body read from a file.</param>
		/// <param name="idToFace">
		/// Dictionary with identifiers for faces.</param>
		/// <param name="idToEdge">
		/// Dictionary with identifiers for edges.</param>
		/// <returns>
		/// Returns body imported into Modeler <see cref="OblaLio.Api.V23.Modeler.Body"/>.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public static Body Import(ForeignBody foreignBody, out IDictionary<string, Face> idToFace, out IDictionary<string, Edge> idToEdge)
			=> Body.Static.Import(foreignBody, out idToFace, out idToEdge);

		/// <summary>
		/// Projects the given trimmed curves onto this body in the given direction and returns the faces
		/// onto which each curve was projected.
		/// </summary>
		/// <param name="segments">
		/// The trimmed curves that will be projected.
		/// </param>
		/// <param name="dir">
		/// The direction of the projection.
		/// </param>
		/// <param name="options">
		/// Projection options.
		/// </param>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public IDictionary<ITrimmedCurve, Face> ProjectCurves(ICollection<ITrimmedCurve> segments, Direction dir, ProjectionOptions options)
		{
			Argument.ObjectIsNotNull("segments", (object)segments);
			Argument.DirectionIsNotZero("dir", dir);
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<IDictionary<ITrimmedCurve, Face>>(delegate()
				{
					MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IFace> results = new MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IFace>();
					OblaLio.Commands.ProjectToSolidHelper.ProjectToSolidImpl(TrimmedCurve.Unwrap("segments", segments), Direction.Unwrap("dir", dir), this.Subject, OblaLio.Geometry.Matrix.Identity, false, ProjectionOptionsHelper.ToInternal(options), (IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IFace>)results);
					// An empty projection result returns the shared empty dictionary.
					int count = results.KeyCount;
					if (count == 0)
						return EmptyDictionary<ITrimmedCurve, Face>.Default;
					Dictionary<ITrimmedCurve, Face> retVal = new Dictionary<ITrimmedCurve, Face>(count);
					foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IFace>> result in results)
					{
						// A projected point may touch several faces; the first one is taken.
						if (((OblaLio.Geometry.IHasCurve)result.Key).Curve is OblaLio.Geometry.PointGeometryCurve)
						{
							OblaLio.Modeler.IFace face;
							if (CollectionHelper.TryGetFirstMember<OblaLio.Modeler.IFace>((IEnumerable<OblaLio.Modeler.IFace>)result.Value, out face))
								retVal.Add(TrimmedCurve.Wrap(result.Key), Face.Wrap(face));
						}
						else
						{
							OblaLio.Modeler.IFace face;
							// A curve is reported only when it landed on exactly one face; curves
							// spanning faces are left out.
							if (CollectionHelper.TryGetSingleMember<OblaLio.Modeler.IFace>((IEnumerable<OblaLio.Modeler.IFace>)result.Value, out face))
								retVal.Add(TrimmedCurve.Wrap(result.Key), Face.Wrap(face));
						}
					}
					return retVal;
				}));
		}

		/// <summary>
		/// Wraps planar OblaLio.Api.Geometry.ITrimmedCurves. Will do a parallel projection. the sourcePoint and
		/// targetPoint points to the target. The wrap result is relative to targetPoint. Not every ITrimmedCurve can be
		/// projected onto the body. If none of the curves are projected onto the body, wrap will return an empty result.
		/// </summary>
		/// <param name="segments">
		/// ITrimmedCurves in sheet-plane to project from.
		/// </param>
		/// <param name="sourcePoint">
		/// Point to use for the starting position of the wrapped curves.
		/// </param>
		/// <param name="targetPoint">
		/// Point in space that will be moved to the surface of the body.
		/// </param>
		/// <param name="options">
		/// Projection options.
		/// </param>
		/// <param name="plane">
		/// The plane in which the curves reside.
		/// </param>
		/// <returns>
		/// trimmedcurves wrapped onto the body surface.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<ITrimmedCurve> WrapPlanarCurves(ICollection<ITrimmedCurve> segments, Point sourcePoint, Point targetPoint, ProjectionOptions options, Plane plane = null)
		{
			// Zero-length curves are dropped unless they are point curves, because a point curve
			// is meant to be wrapped as a point. An empty list after filtering gives an empty
			// result.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, 1, true);
		}

		/// <summary>
		/// Wraps planar OblaLio.Api.Geometry.ITrimmedCurves. Will do a parallel projection. the sourcePoint and
		/// targetPoint points to the target. The wrap result is relative to targetPoint. This method wraps onto a copy of the
		/// body faces bounded by the inflated bounding rectangle of the curves.
		/// </summary>
		/// <param name="segments">
		/// ITrimmedCurves in sheet-plane to project from.
		/// </param>
		/// <param name="sourcePoint">
		/// Point to use for the starting position of the wrapped curves.
		/// </param>
		/// <param name="targetPoint">
		/// Point in space that will be moved to the surface of the body.
		/// </param>
		/// <param name="inflate">
		/// Distance by which the bounding rectangle of the curves is inflated.
		/// </param>
		/// <param name="plane">
		/// The plane in which the curves reside.
		/// </param>
		/// <param name="debugSurface">
		/// Debug flag to show the wrap surface in the Model Browser.
		/// </param>
		/// <returns>
		/// Returns the ITrimmedcurves wrapped onto the body surface.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(ICollection<ITrimmedCurve> segments, Point sourcePoint, Point targetPoint, double inflate, Plane plane = null, bool debugSurface = false)
		{
			// Same zero-length filter as in WrapPlanarCurves; point curves survive it.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesProjectImpl(segments, plane, sourcePoint, targetPoint, inflate, 1, true, debugSurface);
		}

		/// <summary>
		/// Wraps planar OblaLio.Api.Geometry.ITrimmedCurves.
		/// </summary>
		/// <param name="segments">
		/// 	<see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s in sheet-plane to project from.
		/// </param>
		/// <param name="target">
		/// The body used to determine the wrap direction.
		/// </param>
		/// <param name="profile">
		/// Profile curves bounding the wrap region.
		/// </param>
		/// <param name="plane">
		/// The plane in which the curves reside.
		/// </param>
		/// <param name="trimBoundary">
		/// Trim the wrap region with the bounding rectangle of the segments.
		/// </param>
		/// <param name="connected">
		/// All curves are connected and must only have one contour.
		/// </param>
		/// <param name="debugSurface">
		/// Debug flag to show the wrap surface in the Model Browser.
		/// </param>
		/// <returns>
		/// Returns the ITrimmedCurves wrapped onto the body surface.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(ICollection<ITrimmedCurve> segments, Body target, ICollection<ITrimmedCurve> profile, Plane plane = null, bool trimBoundary = false, bool connected = true, bool debugSurface = false)
		{
			// Same zero-length filter. numThreads is fixed at 1 for this overload.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesProfileImpl(segments, target, plane, profile, 1, connected, trimBoundary, debugSurface);
		}

		/// <summary>
		/// Wraps planar OblaLio.Api.Geometry.ITrimmedCurves.
		/// </summary>
		/// <param name="segments">
		/// 	<see cref="OblaLio.Api.V23.Geometry.TrimmedCurve"/>s in sheet-plane to project from.
		/// </param>
		/// <param name="target">
		/// The body used to determine the wrap direction.
		/// </param>
		/// <param name="inflate">
		/// Distance by which the circles and the bounding rectangle are inflated.
		/// </param>
		/// <param name="outerCircle">
		/// Outer circle bounding the wrap region.
		/// </param>
		/// <param name="innerCircle">
		/// Inner circle bounding the wrap region.
		/// </param>
		/// <param name="plane">
		/// The plane in which the curves reside.
		/// </param>
		/// <param name="connected">
		/// All curves are connected and must only have one contour.
		/// </param>
		/// <param name="trimBoundary">
		/// Trim the wrap region with the bounding rectangle of the segments.
		/// </param>
		/// <param name="debugSurface">
		/// Debug flag to show the wrap surface in the Model Browser.
		/// </param>
		/// <returns>
		/// Returns the <see cref="OblaLio.Api.V23.Geometry.TrimmedCurve"/>s wrapped onto the body surface.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(
		  ICollection<ITrimmedCurve> segments,
		  Body target,
		  double inflate,
		  Circle outerCircle,
		  Circle innerCircle,
		  Plane plane = null,
		  bool connected = true,
		  bool trimBoundary = false,
		  bool debugSurface = false)
		{
			// Same zero-length filter; this overload always runs on a single thread.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesImplCircular(segments, plane, target, inflate, outerCircle, innerCircle, 1, connected, trimBoundary, debugSurface);
		}

		/// <summary>
		/// Projects ITrimmedcurve(s) to the static body in parallel. Maintains ordering of the sub curves is dependent on
		/// the IncubatorOptions.WrapPlanarCurvesOrdering setting.
		/// </summary>
		/// <param name="segments">
		/// <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s residing on a plane to project onto the target body's surface.
		/// An exception will be throw if all curves do not reside on a plane.
		/// </param>
		/// <param name="sourcePoint">
		/// The point from which the wrap direction starts.
		/// </param>
		/// <param name="targetPoint">
		/// The point towards which the wrap direction points.
		/// </param>
		/// <param name="numThreads">
		/// Experimental parallel options.
		///  1 == (default) No parallel processing.
		/// -1 == Number of detected logical number processors.
		/// </param>
		/// <param name="plane">
		/// The plane in which the <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s reside.
		/// </param>
		/// <returns>
		/// The wrapped curves.
		/// </returns>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesParallel(ICollection<ITrimmedCurve> segments, Point sourcePoint, Point targetPoint, int numThreads, Plane plane = null)
		{
			// Same filter; the caller's thread count may still be replaced in DoWrap.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, numThreads, true);
		}

		/// <summary>
		/// Projects ITrimmedcurve(s) to the static body in parallel. Maintains ordering of the sub curves is dependent on
		/// the IncubatorOptions.WrapPlanarCurvesOrdering setting.
		/// </summary>
		/// <param name="segments">
		/// <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s residing on a plane to project onto the target body's surface.
		/// An exception will be throw if all curves do not reside on a plane.
		/// </param>
		/// <param name="sourcePoint">
		/// The point from which the wrap direction starts.
		/// </param>
		/// <param name="targetPoint">
		/// The point towards which the wrap direction points.
		/// </param>
		/// <param name="options">
		/// 	<see cref="OblaLio.Api.V23.Modeler.ProjectionOptions"/>
		/// </param>
		/// <param name="numThreads">
		/// Experimental parallel options.
		///  1 == (default) No parallel processing.
		/// -1 == Number of detected logical number processors.
		/// </param>
		/// <param name="connected">
		/// Whether the curves are treated as connected.
		/// </param>
		/// <param name="plane">
		/// The plane in which the <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s reside.
		/// </param>
		/// <returns>
		/// The wrapped curves.
		/// </returns>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesParallel(ICollection<ITrimmedCurve> segments, Point sourcePoint, Point targetPoint, ProjectionOptions options, int numThreads, bool connected, Plane plane = null)
		{
			// Same filter; connected is passed through unchanged.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, numThreads, connected);
		}

		/// <summary>
		/// Projects ITrimmedcurve(s) to the static body in parallel, wrapping onto a copy of the body faces bounded by
		/// the inflated bounding rectangle of the curves.
		/// </summary>
		/// <param name="segments">
		/// <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s residing on a plane to project onto the target body's surface.
		/// An exception will be throw if all curves do not reside on a plane.
		/// </param>
		/// <param name="sourcePoint">
		/// The point from which the wrap direction starts.
		/// </param>
		/// <param name="targetPoint">
		/// The point towards which the wrap direction points.
		/// </param>
		/// <param name="numThreads">
		/// Experimental parallel options.
		///  1 == (default) No parallel processing.
		/// -1 == Number of detected logical number processors.
		/// </param>
		/// <param name="connected">
		/// Whether the curves are treated as connected.
		/// </param>
		/// <param name="inflate">
		/// Distance by which the bounding rectangle of the curves is inflated.
		/// </param>
		/// <param name="plane">
		/// The plane in which the <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s reside.
		/// </param>
		/// <param name="debugSurface">
		/// Debug option that adds the wrap surface to the part.
		/// </param>
		/// <returns>
		/// The wrapped curves.
		/// </returns>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(ICollection<ITrimmedCurve> segments, Point sourcePoint, Point targetPoint, int numThreads, bool connected, double inflate, Plane plane = null, bool debugSurface = false)
		{
			// Same filter; connected is accepted but the call always passes true.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesProjectImpl(segments, plane, sourcePoint, targetPoint, inflate, numThreads, true, debugSurface);
		}

		/// <summary>
		/// Projects ITrimmedcurve(s) to the static body in parallel with a Surface filter for better wraps on planar faces.
		/// </summary>
		/// <param name="segments">
		/// <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s residing on a plane to project onto the target body's surface.
		/// An exception will be throw if all curves do not reside on a plane.
		/// </param>
		/// <param name="target">
		/// The body used to determine the wrap direction.
		/// </param>
		/// <param name="profile">
		/// Profile curves bounding the wrap region.
		/// </param>
		/// <param name="numThreads">
		/// Experimental parallel options.
		///  1 == (default) No parallel processing.
		/// -1 == Number of detected logical number processors.
		/// </param>
		/// <param name="plane">
		/// The plane where the <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s reside.
		/// </param>
		/// <param name="trimBoundary">
		/// Enable trimming of the surface.
		/// </param>
		/// <param name="connected">
		/// Whether the curves are treated as connected.
		/// </param>
		/// <param name="debugSurface">
		/// Debug option that adds the wrap surface to the part.
		/// </param>
		/// <returns>
		/// The wrapped curves.
		/// </returns>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(
		  ICollection<ITrimmedCurve> segments,
		  Body target,
		  ICollection<ITrimmedCurve> profile,
		  int numThreads,
		  Plane plane = null,
		  bool trimBoundary = false,
		  bool connected = true,
		  bool debugSurface = false)
		{
			// Same filter as the other wrap entry points.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesProfileImpl(segments, target, plane, profile, numThreads, connected, trimBoundary, debugSurface);
		}

		/// <summary>
		/// Projects ITrimmedcurve(s) to the static body in parallel with a Surface filter for better wraps on planar faces.
		/// </summary>
		/// <param name="segments">
		/// <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s residing on a plane to project onto the target body's surface.
		/// An exception will be throw if all curves do not reside on a plane.
		/// </param>
		/// <param name="target">
		/// The body used to determine the wrap direction.
		/// </param>
		/// <param name="inflate">
		/// Distance by which the circles and the bounding rectangle are inflated.
		/// </param>
		/// <param name="outerCircle">
		/// Outer circle bounding the wrap region.
		/// </param>
		/// <param name="innerCircle">
		/// Inner circle bounding the wrap region.
		/// </param>
		/// <param name="numThreads">
		/// Experimental parallel options.
		///  1 == (default) No parallel processing.
		/// -1 == Number of detected logical number processors.
		/// </param>
		/// <param name="plane">
		/// The plane where the <see cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>s reside.
		/// </param>
		/// <param name="connected">
		/// Whether the curves are treated as connected.
		/// </param>
		/// <param name="trimBoundary">
		/// Enable trimming of the surface.
		/// </param>
		/// <param name="debugSurface">
		/// Debug option that adds the wrap surface to the part.
		/// </param>
		/// <returns>
		/// The wrapped curves.
		/// </returns>
		public ICollection<ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(
		  ICollection<ITrimmedCurve> segments,
		  Body target,
		  double inflate,
		  Circle outerCircle,
		  Circle innerCircle,
		  int numThreads,
		  Plane plane = null,
		  bool connected = true,
		  bool trimBoundary = false,
		  bool debugSurface = false)
		{
			// Same filter as the other wrap entry points.
			segments = segments.Where<ITrimmedCurve>((Func<ITrimmedCurve, bool>)(s => !Accuracy.EqualLengths(s.Length, 0d) || s.Geometry is PointCurve)).ToList<ITrimmedCurve>();
			return this.WrapPlanarCurvesImplCircular(segments, plane, target, inflate, outerCircle, innerCircle, numThreads, connected, trimBoundary, debugSurface);
		}

		ICollection<ITrimmedCurve> WrapPlanarCurvesImplCircular(
		  ICollection<ITrimmedCurve> segments,
		  Plane planeHint,
		  Body target,
		  double inflate,
		  Circle outerCircle,
		  Circle innerCircle,
		  int numThreads = 1,
		  bool connected = true,
		  bool trimBounding = true,
		  bool debugSurface = false)
		{
			Argument.ObjectIsNotNull("segments", (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<IList<ITrimmedCurve>>(delegate()
				{
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", (object)segments.Count));
					IList<OblaLio.Geometry.ITrimmedCurve> list = CollectionHelper.ToList<OblaLio.Geometry.ITrimmedCurve>(TrimmedCurve.Unwrap("segments", segments));
					// Polygon curves are split into sub-curves before the planarity test and
					// before wrapping.
					list = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves((ICollection<OblaLio.Geometry.ITrimmedCurve>)list);
					OblaLio.Geometry.IPlane plane;
					if (planeHint != (Plane)null)
					{
						OblaLio.Geometry.IPlane hintPlane = Plane.Unwrap("planeHint", planeHint);
						// When a plane is given, point curves are tested by their start point and
						// other curves by containment. Any curve off the plane rejects the whole
						// call.
						if (list.Any<OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.ITrimmedCurve, bool>)(c => ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)hintPlane).ContainsPoint(c.StartPoint) || !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !hintPlane.ContainsCurve(c))))
							throw new ArgumentException("Provided plane does not contain all provided curves");
						plane = hintPlane;
					}
					else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)list, out plane))
						throw new ArgumentException("Curves are not planar");
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 2");
					// The wrap direction comes from the target body, not from caller points. The
					// point on target nearest the world origin is projected onto the plane, and
					// the direction runs from the plane toward that point.
					OblaLio.Geometry.Point3D p = Point.Unwrap("p", target.ProjectPoint(Point.Origin));
					OblaLio.Geometry.Point3D v = ((OblaLio.Geometry.IHasSurface)plane).ProjectPoint(p).Point;
					OblaLio.Geometry.Direction direction1 = (p - v).Direction;
					// The plane is reversed when its normal points along the wrap direction. Its Z
					// axis then always faces against sourceToTargetDir or is perpendicular to it.
					if (OblaLio.Geometry.Vector.Dot(direction1, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
						plane = plane.Reverse();
					OblaLio.Geometry.Direction dirZ = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
					// Source and target normals start equal. DoWrapFull may negate both together
					// for open bodies.
					OblaLio.Geometry.Direction dir = dirZ;
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 3");
					OblaLio.Geometry.Point3D refTargetPoint;
					OblaLio.Geometry.Point3D refSourcePoint;
					OblaLio.Modeler.IFace targetFace;
					// The wrap body is built from the original segments, not from the separated
					// list, so the bounding rectangle covers the caller's input.
					OblaLio.Modeler.ISolidBody wrapBody = this.GetCircularWrapBody(segments, plane, direction1, inflate, outerCircle, innerCircle, out refTargetPoint, out refSourcePoint, out targetFace, trimBounding);
					// In debug mode the wrap surface is added to the active part and is not
					// disposed here, so it stays visible.
					if (debugSurface)
						DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Body.Wrap(wrapBody));
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 4");
					IList<ITrimmedCurve> wrappedCurves = this.DoWrap(numThreads, connected, wrapBody, targetFace, refTargetPoint, dirZ, dir, plane, list, refSourcePoint);
					if (!debugSurface)
						((IDisposable)wrapBody).Dispose();
					return wrappedCurves;
				}));
		}

		ICollection<ITrimmedCurve> WrapPlanarCurvesProfileImpl(ICollection<ITrimmedCurve> segments, Body target, Plane planeHint, ICollection<ITrimmedCurve> profile, int numThreads = 1, bool connected = true, bool trimBounding = false, bool debugSurface = false)
		{
			Argument.ObjectIsNotNull("segments", (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<IList<ITrimmedCurve>>(delegate()
				{
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", (object)segments.Count));
					IList<OblaLio.Geometry.ITrimmedCurve> list = CollectionHelper.ToList<OblaLio.Geometry.ITrimmedCurve>(TrimmedCurve.Unwrap("segments", segments));
					list = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves((ICollection<OblaLio.Geometry.ITrimmedCurve>)list);
					OblaLio.Geometry.IPlane plane;
					if (planeHint != (Plane)null)
					{
						OblaLio.Geometry.IPlane plane1 = Plane.Unwrap("planeHint", planeHint);
						if (list.Any<OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.ITrimmedCurve, bool>)(c => ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane1).ContainsPoint(c.StartPoint) || !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane1.ContainsCurve(c))))
							throw new ArgumentException("Provided plane does not contain all provided curves");
						plane = plane1;
					}
					else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)list, out plane))
						throw new ArgumentException("Curves are not planar");
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 2");
					// The same origin-projection rule as in the circular variant sets the wrap
					// direction.
					OblaLio.Geometry.Point3D p = Point.Unwrap("p", target.ProjectPoint(Point.Origin));
					OblaLio.Geometry.Point3D v = ((OblaLio.Geometry.IHasSurface)plane).ProjectPoint(p).Point;
					OblaLio.Geometry.Direction direction1 = (p - v).Direction;
					if (OblaLio.Geometry.Vector.Dot(direction1, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
						plane = plane.Reverse();
					OblaLio.Geometry.Direction dirZ = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
					OblaLio.Geometry.Direction dir = dirZ;
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 3");
					OblaLio.Geometry.Point3D refTargetPoint;
					OblaLio.Geometry.Point3D refSourcePoint;
					OblaLio.Modeler.IFace targetFace;
					// The bounding rectangle of the segments is used only when trimBounding is
					// set.
					OblaLio.Modeler.ISolidBody wrapBody = this.GetProfileWrapBody(segments, plane, direction1, profile, out refTargetPoint, out refSourcePoint, out targetFace, trimBounding);
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 4");
					if (debugSurface)
						DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Body.Wrap(wrapBody));
					IList<ITrimmedCurve> wrappedCurves = this.DoWrap(numThreads, connected, wrapBody, targetFace, refTargetPoint, dirZ, dir, plane, list, refSourcePoint);
					if (!debugSurface)
						((IDisposable)wrapBody).Dispose();
					return wrappedCurves;
				}));
		}

		ICollection<ITrimmedCurve> WrapPlanarCurvesProjectImpl(
		  ICollection<ITrimmedCurve> segments,
		  Plane planeHint,
		  Point sourcePoint,
		  Point targetPoint,
		  double inflate,
		  int numThreads = 1,
		  bool connected = true,
		  bool debugSurface = false)
		{
			Argument.ObjectIsNotNull("segments", (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<IList<ITrimmedCurve>>(delegate()
				{
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", (object)segments.Count));
					IList<OblaLio.Geometry.ITrimmedCurve> list = CollectionHelper.ToList<OblaLio.Geometry.ITrimmedCurve>(TrimmedCurve.Unwrap("segments", segments));
					list = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves((ICollection<OblaLio.Geometry.ITrimmedCurve>)list);
					OblaLio.Geometry.IPlane plane;
					if (planeHint != (Plane)null)
					{
						OblaLio.Geometry.IPlane plane1 = Plane.Unwrap("planeHint", planeHint);
						if (list.Any<OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.ITrimmedCurve, bool>)(c => ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane1).ContainsPoint(c.StartPoint) || !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane1.ContainsCurve(c))))
							throw new ArgumentException("Provided plane does not contain all provided curves");
						plane = plane1;
					}
					else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)list, out plane))
						throw new ArgumentException("Curves are not planar");
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 2");
					OblaLio.Geometry.Point3D point = Point.Unwrap(nameof(sourcePoint), sourcePoint);
					// Here the direction runs from sourcePoint to targetPoint. Equal points give
					// no meaningful direction.
					OblaLio.Geometry.Direction direction1 = (Point.Unwrap(nameof(targetPoint), targetPoint) - point).Direction;
					if (OblaLio.Geometry.Vector.Dot(direction1, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
						plane = plane.Reverse();
					OblaLio.Geometry.Direction dirZ = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
					OblaLio.Geometry.Direction dir = dirZ;
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 3");
					OblaLio.Geometry.Point3D refTargetPoint;
					OblaLio.Modeler.IFace wrapTargetFace = this.GetWrapTargetFace(this, point, direction1, out refTargetPoint);
					// With no face hit, the whole body is copied as the wrap target. Otherwise
					// only the region inside the inflated rectangle slab is used.
					OblaLio.Modeler.ISolidBody wrapBody = wrapTargetFace == null ? ((IBodyOperations<OblaLio.Modeler.ISolidBody>)this.Subject).Copy((OblaLio.Modeler.ITracker)null) : this.GetWrapBody(segments, plane, direction1, point, inflate);
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 4");
					if (debugSurface)
						DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Body.Wrap(wrapBody));
					IList<ITrimmedCurve> wrappedCurves = this.DoWrap(numThreads, connected, wrapBody, wrapTargetFace, refTargetPoint, dirZ, dir, plane, list, point);
					if (!debugSurface)
						((IDisposable)wrapBody).Dispose();
					return wrappedCurves;
				}));
		}

		ICollection<ITrimmedCurve> WrapPlanarCurvesImpl(
		  ICollection<ITrimmedCurve> segments,
		  Plane planeHint,
		  Point sourcePoint,
		  Point targetPoint,
		  int numThreads = 1,
		  bool connected = true)
		{
			Argument.ObjectIsNotNull("segments", (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<IList<ITrimmedCurve>>(delegate()
				{
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", (object)segments.Count));
					IList<OblaLio.Geometry.ITrimmedCurve> list = CollectionHelper.ToList<OblaLio.Geometry.ITrimmedCurve>(TrimmedCurve.Unwrap("segments", segments));
					list = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves((ICollection<OblaLio.Geometry.ITrimmedCurve>)list);
					OblaLio.Geometry.IPlane plane;
					if (planeHint != (Plane)null)
					{
						OblaLio.Geometry.IPlane plane1 = Plane.Unwrap("planeHint", planeHint);
						if (list.Any<OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.ITrimmedCurve, bool>)(c => ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane1).ContainsPoint(c.StartPoint) || !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane1.ContainsCurve(c))))
							throw new ArgumentException("Provided plane does not contain all provided curves");
						plane = plane1;
					}
					else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)list, out plane))
						throw new ArgumentException("Curves are not planar");
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 2");
					OblaLio.Geometry.Point3D point = Point.Unwrap(nameof(sourcePoint), sourcePoint);
					// Same source-to-target direction rule as in WrapPlanarCurvesProjectImpl.
					OblaLio.Geometry.Direction direction1 = (Point.Unwrap(nameof(targetPoint), targetPoint) - point).Direction;
					if (OblaLio.Geometry.Vector.Dot(direction1, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
						plane = plane.Reverse();
					OblaLio.Geometry.Direction dirZ = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
					OblaLio.Geometry.Direction dir = dirZ;
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 3");
					OblaLio.Modeler.ISolidBody body;
					OblaLio.Geometry.Point3D refTargetPoint;
					// With a face hit, only the tangent-connected chain of that face is copied.
					// Otherwise the whole body is copied and targetFace stays null.
					OblaLio.Modeler.IFace wrapTargetFace = this.GetWrapTargetFace(this, point, direction1, out refTargetPoint);
					if (wrapTargetFace == null)
						body = ((IBodyOperations<OblaLio.Modeler.ISolidBody>)this.Subject).Copy((OblaLio.Modeler.ITracker)null);
					else
					{
						ICollection<OblaLio.Modeler.IFace> tangentChain = ConnectivityHelper.GetTangentChain(wrapTargetFace);
						body = ((ISolidBodyInternal)this.Subject).CopyFaces(tangentChain, (OblaLio.Modeler.ITracker)null);
					}
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 4");
					try
					{
						return this.DoWrap(numThreads, connected, body, wrapTargetFace, refTargetPoint, dirZ, dir, plane, list, point);
					}
					finally
					{
						((IDisposable)body).Dispose();
					}
				}));
		}

		IList<ITrimmedCurve> DoWrap(int numThreads, bool connected, OblaLio.Modeler.ISolidBody copiedBody, OblaLio.Modeler.IFace targetFace, OblaLio.Geometry.Point3D hitPoint, OblaLio.Geometry.Direction sourceNormal, OblaLio.Geometry.Direction targetNormal, OblaLio.Geometry.IPlane plane, IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.Geometry.Point3D sourcePoint)
		{
			bool savedDirectMapping = IncubatorOptions.GetOption(IncubatorOptions.UseDirectWrapMappingText).Checked;
			// Direct mapping is attempted only when the option is on and this body has exactly one
			// face. That face, as copied, must be a cylinder, and every curve must be a line. Null
			// curves fail the test, so one null entry turns direct mapping off for the whole call.
			bool useDirectMapping = savedDirectMapping && this.Faces.Count == 1 && ((OblaLio.Geometry.IHasGeometry)((IBodyWithFacesInternal)copiedBody).Faces.First<OblaLio.Modeler.IFace>()).IsGeometry<OblaLio.Geometry.ICylinder>() && trimmedCurves.All<OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.ITrimmedCurve, bool>)(c => c != null && ((OblaLio.Geometry.IHasGeometry)c).IsGeometry<OblaLio.Geometry.ILine>()));
			// The global option is overwritten for the duration of the wrap so that code reading
			// it sees the narrowed decision. The original value saved in savedDirectMapping is put back in the
			// finally block, even when the wrap throws.
			IncubatorOptions.Default.SetOption(IncubatorOptions.UseDirectWrapMappingText, useDirectMapping);
			// The direct cylinder mapping is computed on one thread only, so any requested thread
			// count is discarded here.
			if (useDirectMapping)
				numThreads = 1;
			else if (IncubatorOptions.WrapPlanarCurvesOrdering && !IncubatorOptions.ValdanoWrapThreadOverride)
				numThreads = trimmedCurves.Count / 1200 + 1;
			IList<ITrimmedCurve> result = null;
			try
			{
				// The result stays null if DoWrapFull throws; the exception propagates after the
				// finally block runs.
				result = this.DoWrapFull(numThreads, connected, copiedBody, targetFace, hitPoint, sourceNormal, targetNormal, plane, trimmedCurves, sourcePoint);
			}
			finally
			{
				// Restoring the saved option must stay in the finally block. Otherwise a failed
				// wrap would leave the narrowed value set for later calls.
				IncubatorOptions.Default.SetOption(IncubatorOptions.UseDirectWrapMappingText, savedDirectMapping);
			}
			return result;
		}

		IList<ITrimmedCurve> DoWrapFull(int numThreads, bool connected, OblaLio.Modeler.ISolidBody copiedBody, OblaLio.Modeler.IFace targetFace, OblaLio.Geometry.Point3D hitPoint, OblaLio.Geometry.Direction sourceNormal, OblaLio.Geometry.Direction targetNormal, OblaLio.Geometry.IPlane plane, IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.Geometry.Point3D sourcePoint)
		{
			// For an open copied body the wrap side is ambiguous, so the normals are aligned with
			// the target face at the hit point. Closed bodies keep the directions computed from
			// the plane.
			if (!((IBodyWithFacesInternal)copiedBody).IsClosedBody && targetFace != null)
			{
				OblaLio.Geometry.ISurfaceEvaluation surfaceEvaluation = ((OblaLio.Geometry.IHasSurface)targetFace).ProjectPoint(hitPoint);
				// The surface normal is flipped for a reversed face so that the comparison uses
				// the face's outward side, not the raw surface orientation.
				OblaLio.Geometry.Direction direction = targetFace.IsReversed ? -surfaceEvaluation.Normal : surfaceEvaluation.Normal;
				// A negative dot product means the source normal points against the face. Both
				// normals are negated together so that source and target stay consistent with each
				// other.
				if (OblaLio.Geometry.Vector.Dot(sourceNormal, direction) < 0.0)
				{
					sourceNormal = -sourceNormal;
					targetNormal = -targetNormal;
				}
			}
			if (IncubatorOptions.ValdanoDebug)
				Trace.WriteLine("WrapPlanarCurves 5");
			// dirX may be replaced below by the direct-mapping branch, while x keeps the plane's X
			// direction for use as the target-side reference direction.
			OblaLio.Geometry.Direction dirX = ((OblaLio.Geometry.IHasFrame)plane).DirX;
			OblaLio.Geometry.Direction x = ((OblaLio.Geometry.IHasFrame)plane).DirX;
			List<OblaLio.Geometry.ITrimmedCurve> pointCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
			List<OblaLio.Geometry.ITrimmedCurve> source = new List<OblaLio.Geometry.ITrimmedCurve>();
			// Point curves and real curves take different wrap paths. Point curves are wrapped as
			// points and rebuilt as point geometry; everything else goes through the curve
			// wrapping calls.
			foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in (IEnumerable<OblaLio.Geometry.ITrimmedCurve>)trimmedCurves)
			{
				if (((OblaLio.Geometry.IHasCurve)trimmedCurve).Curve is OblaLio.Geometry.IPointCurve)
					pointCurves.Add(trimmedCurve);
				else
					source.Add(trimmedCurve);
			}
			if (IncubatorOptions.ValdanoDebug)
				Trace.WriteLine("WrapPlanarCurves 6");
			List<OblaLio.Geometry.ITrimmedCurve> items = new List<OblaLio.Geometry.ITrimmedCurve>();
			if (((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)pointCurves).Any<OblaLio.Geometry.ITrimmedCurve>())
			{
				// Only the origins of the point curves are passed to the modeler; the
				// trimmed-curve wrappers are rebuilt from the returned points afterwards.
				List<OblaLio.Geometry.Point3D> pointOrigins = pointCurves.Select<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.Point3D>((Func<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.Point3D>)(pointCurve => ((OblaLio.Geometry.IHasOrigin)((OblaLio.Geometry.IHasGeometry)pointCurve).GetGeometry<OblaLio.Geometry.IPointCurve>()).Origin)).ToList<OblaLio.Geometry.Point3D>();
				if (IncubatorOptions.ValdanoDebug)
					Trace.WriteLine("WrapPlanarCurves 7a");
				BodyTracker bodyTracker = Body.GetBodyTracker(this.Subject);
				OblaLio.Modeler.IModelerStatus status = (OblaLio.Modeler.IModelerStatus)new ModelerStatus(false);
				IList<OblaLio.Geometry.Point3D> points;
				DefaultModeler.Modeler.WrapPoints((IList<OblaLio.Geometry.Point3D>)pointOrigins, sourcePoint, dirX, sourceNormal, CollectionHelper.ToList<OblaLio.Modeler.IFace>(((IBodyWithFacesInternal)copiedBody).Faces), hitPoint, x, targetNormal, out points, (OblaLio.Modeler.ITracker)bodyTracker, (ProgressTrackerTask)null, status);
				if (IncubatorOptions.ValdanoDebug)
					Trace.WriteLine("WrapPlanarCurves 7b");
				// Each wrapped point becomes a zero-length trimmed curve on point geometry. These
				// come first in the result, ahead of the wrapped curves.
				items = points.Select<OblaLio.Geometry.Point3D, OblaLio.Geometry.ITrimmedCurve>((Func<OblaLio.Geometry.Point3D, OblaLio.Geometry.ITrimmedCurve>)(wrappedPoint => OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)new OblaLio.Geometry.PointGeometryCurve(wrappedPoint)))).ToList<OblaLio.Geometry.ITrimmedCurve>();
			}
			IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurveList = null;
			if (source.Any<OblaLio.Geometry.ITrimmedCurve>())
			{
				if (IncubatorOptions.ValdanoDebug)
					Trace.WriteLine("WrapPlanarCurves 8a");
				BodyTracker bodyTracker = Body.GetBodyTracker(this.Subject);
				OblaLio.Modeler.IModelerStatus status = (OblaLio.Modeler.IModelerStatus)new ModelerStatus(false);
				if (IncubatorOptions.ValdanoDebug)
					Trace.WriteLine("WrapPlanarCurves 8b");
				if (numThreads == 1)
				{
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 8c");
					bool mappedDirectly = false;
					// The analytic shortcut applies only to a cylinder or cone target face on the
					// single-thread path. It maps the plane's 2D coordinates straight into the
					// face's UV space instead of calling the modeler's wrap.
					if (IncubatorOptions.UseDirectWrapMapping && targetFace != null && ((OblaLio.Geometry.IHasSurface)targetFace).IsAnalytic)
					{
						OblaLio.Geometry.ICylinder cylinder = ((OblaLio.Geometry.IHasSurface)targetFace).GetSurface<OblaLio.Geometry.ICylinder>();
						OblaLio.Geometry.ICone cone = ((OblaLio.Geometry.IHasSurface)targetFace).GetSurface<OblaLio.Geometry.ICone>();
						if (cylinder != null || cone != null)
						{
							// For a cylinder the radius is constant, so its own radius is used.
							// For a cone this value is replaced below by the radius at the hit
							// point's V parameter.
							double radius = cylinder == null ? ((OblaLio.Geometry.IHasRadius)cone).Radius : ((OblaLio.Geometry.IHasRadius)cylinder).Radius;
							OblaLio.Geometry.Direction axis = cylinder == null ? ((OblaLio.Geometry.IHasDirection)cone).Direction : ((OblaLio.Geometry.IHasDirection)cylinder).Direction;
							OblaLio.Geometry.ParamUV param = ((OblaLio.Geometry.IHasSurface)targetFace).ProjectPointToSurface(hitPoint).Param;
							if (cone != null)
								radius = ((OblaLio.Geometry.IHasRadius)(((OblaLio.Geometry.IHasCurve)((OblaLio.Geometry.IHasSurface)cone).GetUParamCurve(param.V)).Curve as OblaLio.Geometry.ICircle)).Radius;
							OblaLio.Geometry.ISurfaceMathEvaluation surfaceMathEvaluation = ((OblaLio.Geometry.IHasSurface)targetFace).EvaluateMath(param);
							OblaLio.Geometry.Vector uderiv = surfaceMathEvaluation.UDerivative;
							OblaLio.Geometry.Vector vderiv = surfaceMathEvaluation.VDerivative;
							// normalAlignment and vAlignment measure how closely the source normal lines up with
							// the surface normal and with the V direction. Above 0.999 in
							// magnitude they are treated as parallel, and the cross products below
							// would be unreliable.
							double normalAlignment = OblaLio.Geometry.Vector.Dot(((OblaLio.Geometry.ISurfaceEvaluation)surfaceMathEvaluation).Normal, sourceNormal);
							double vAlignment = OblaLio.Geometry.Vector.Dot(vderiv.Direction, sourceNormal);
							OblaLio.Geometry.Direction localDirX;
							OblaLio.Geometry.Vector cross;
							if (Math.Abs(normalAlignment) > 0.999 || Math.Abs(vAlignment) > 0.999)
								localDirX = uderiv.Direction;
							else
							{
								// The three cross products project the axis direction into the
								// plane normal to sourceNormal and turn it by a quarter turn about
								// sourceNormal. This gives an in-plane X direction perpendicular
								// to the axis's projection.
								cross = OblaLio.Geometry.Vector.Cross(sourceNormal, axis);
								cross = OblaLio.Geometry.Vector.Cross(cross.Direction, sourceNormal);
								cross = OblaLio.Geometry.Vector.Cross(cross.Direction, sourceNormal);
								localDirX = cross.Direction;
								// The X axis is flipped to agree with increasing U, so that
								// positive plane X maps to increasing surface U.
								if (OblaLio.Geometry.Vector.Dot(localDirX, uderiv.Direction) < 0.0)
									localDirX = -localDirX;
							}
							dirX = localDirX;
							cross = OblaLio.Geometry.Vector.Cross(sourceNormal, dirX);
							OblaLio.Geometry.Direction localDirY = cross.Direction;
							// localFrame places the source point at the origin, with the chosen X
							// direction and the perpendicular in-plane Y. The matrix maps curve
							// points into that local 2D frame, with Z along sourceNormal.
							OblaLio.Geometry.Frame localFrame = new OblaLio.Geometry.Frame(sourcePoint, dirX, localDirY);
							OblaLio.Geometry.Frame xyFrame = new OblaLio.Geometry.Frame(OblaLio.Geometry.Point3D.Origin, new OblaLio.Geometry.Direction(0.0, 0.0, 1.0));
							OblaLio.Geometry.Matrix toLocal = OblaLio.Geometry.Matrix.CreateTransformFromFrameToFrame((OblaLio.Geometry.IFrame)localFrame, (OblaLio.Geometry.IFrame)xyFrame);
							trimmedCurveList = new List<OblaLio.Geometry.ITrimmedCurve>();
							foreach (OblaLio.Geometry.ITrimmedCurve trimmedCurve in source)
							{
								OblaLio.Geometry.Point3D startPoint = trimmedCurve.StartPoint;
								OblaLio.Geometry.Point3D endPoint = trimmedCurve.EndPoint;
								OblaLio.Geometry.Point3D localStart = toLocal * startPoint;
								OblaLio.Geometry.Point3D localEnd = toLocal * endPoint;
								// Local X is arc length, so dividing by the radius turns it into
								// an angle offset in U. Local Y is added to V unscaled. For
								// example, with radius 10, local X = 5 adds 0.5 to U.
								OblaLio.Geometry.ParamUV startUV = new OblaLio.Geometry.ParamUV(param.U + localStart.X / radius, param.V + localStart.Y);
								OblaLio.Geometry.ParamUV endUV = new OblaLio.Geometry.ParamUV(param.U + localEnd.X / radius, param.V + localEnd.Y);
								// Only the start and end points are mapped. Each input curve
								// becomes a UV spline between those two parameters, so this path
								// is meant for line inputs.
								OblaLio.Geometry.ITrimmedCurve spline = DefaultModeler.Modeler.CreateSplineUV(startUV, endUV, ((OblaLio.Geometry.IHasSurface)targetFace).Surface);
								trimmedCurveList.Add(spline);
							}
							// mappedDirectly records that the analytic mapping produced the result, so the
							// modeler wrap below is skipped.
							mappedDirectly = true;
						}
					}
					if (!mappedDirectly)
					{
						// The ordering option chooses between the two modeler wrap entry points.
						// Both receive the same inputs and differ only in the call made.
						if (IncubatorOptions.WrapPlanarCurvesOrdering)
						{
							if (IncubatorOptions.ValdanoDebug)
								Trace.WriteLine("WrapPlanarCurves 8d");
							DefaultModeler.Modeler.WrapPlanarCurves((IList<OblaLio.Geometry.ITrimmedCurve>)source, sourcePoint, dirX, sourceNormal, CollectionHelper.ToList<OblaLio.Modeler.IFace>(((IBodyWithFacesInternal)copiedBody).Faces), hitPoint, x, targetNormal, out trimmedCurveList, (OblaLio.Modeler.ITracker)bodyTracker, (ProgressTrackerTask)null, status, connected);
						}
						else
						{
							if (IncubatorOptions.ValdanoDebug)
								Trace.WriteLine("WrapPlanarCurves 8e");
							DefaultModeler.Modeler.WrapPlanarCurvesOld((IList<OblaLio.Geometry.ITrimmedCurve>)source, sourcePoint, dirX, sourceNormal, CollectionHelper.ToList<OblaLio.Modeler.IFace>(((IBodyWithFacesInternal)copiedBody).Faces), hitPoint, x, targetNormal, out trimmedCurveList, (OblaLio.Modeler.ITracker)bodyTracker, (ProgressTrackerTask)null, status, connected);
						}
					}
					if (IncubatorOptions.ValdanoDebug)
						Trace.WriteLine("WrapPlanarCurves 8f");
				}
				else
				{
					// -1 means one thread per logical processor reported by the runtime.
					if (numThreads == -1)
						numThreads = Environment.ProcessorCount;
					if (!IncubatorOptions.WrapPlanarCurvesOrdering)
					{
						if (IncubatorOptions.ValdanoDebug)
							Trace.WriteLine("WrapPlanarCurves 8g");
						DefaultModeler.Modeler.WrapPlanarCurvesParallelOld((IList<OblaLio.Geometry.ITrimmedCurve>)source, sourcePoint, dirX, sourceNormal, CollectionHelper.ToList<OblaLio.Modeler.IFace>(((IBodyWithFacesInternal)copiedBody).Faces), hitPoint, x, targetNormal, numThreads, out trimmedCurveList, (OblaLio.Modeler.ITracker)bodyTracker, (ProgressTrackerTask)null, status, connected);
						if (IncubatorOptions.ValdanoDebug)
							Trace.WriteLine("WrapPlanarCurves 8h");
					}
					else
					{
						if (IncubatorOptions.ValdanoDebug)
							Trace.WriteLine("WrapPlanarCurves 8i");
						DefaultModeler.Modeler.WrapPlanarCurvesParallel((IList<OblaLio.Geometry.ITrimmedCurve>)source, sourcePoint, dirX, sourceNormal, CollectionHelper.ToList<OblaLio.Modeler.IFace>(((IBodyWithFacesInternal)copiedBody).Faces), hitPoint, x, targetNormal, numThreads, out trimmedCurveList, (OblaLio.Modeler.ITracker)bodyTracker, (ProgressTrackerTask)null, status, connected);
						if (IncubatorOptions.ValdanoDebug)
							Trace.WriteLine("WrapPlanarCurves 8j");
					}
				}
				// The modeler may leave the output list null. In that case only the wrapped points
				// are returned.
				if (trimmedCurveList != null)
					items = items.Concat<OblaLio.Geometry.ITrimmedCurve>((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)trimmedCurveList).ToList<OblaLio.Geometry.ITrimmedCurve>();
			}
			if (IncubatorOptions.ValdanoDebug)
				Trace.WriteLine("WrapPlanarCurves 9");
			if (IncubatorOptions.ValdanoDebug)
				Trace.WriteLine("WrapPlanarCurves 10");
			// Wrapped points come before wrapped curves in the returned list, whatever their order
			// in the input.
			return TrimmedCurve.Wrap((IList<OblaLio.Geometry.ITrimmedCurve>)items);
		}

		OblaLio.Modeler.ISolidBody GetCircularWrapBody(
		  ICollection<ITrimmedCurve> segments,
		  OblaLio.Geometry.IPlane plane,
		  OblaLio.Geometry.Direction sourceToTargetDir,
		  double inflate,
		  Circle outerCircle,
		  Circle innerCircle,
		  out OblaLio.Geometry.Point3D refTargetPoint,
		  out OblaLio.Geometry.Point3D refSourcePoint,
		  out OblaLio.Modeler.IFace targetFace,
		  bool trimBounding = true)
		{
			// The ring is widened on both sides by inflate. For example, radii 20 and 10 with
			// inflate 2 become 22 and 8. An inner radius of inflate or less gives a non-positive
			// radius.
			outerCircle = Circle.Create(outerCircle.Frame, outerCircle.Radius + inflate);
			innerCircle = Circle.Create(innerCircle.Frame, innerCircle.Radius - inflate);
			Body body1 = Body.CreatePlanarBody(Plane.Wrap(plane), (ICollection<ITrimmedCurve>)ListHelper.List<ITrimmedCurve>((ITrimmedCurve)CurveSegment.Create((Curve)outerCircle)));
			Body body2 = Body.CreatePlanarBody(Plane.Wrap(plane), (ICollection<ITrimmedCurve>)ListHelper.List<ITrimmedCurve>((ITrimmedCurve)CurveSegment.Create((Curve)innerCircle)));
			// Subtracting the inner disc leaves an annulus sheet in the curve plane.
			body1.Subtract(new Body[1] { body2 });
			// When requested, the annulus is cut down to the inflated bounding rectangle of the
			// segments.
			if (trimBounding)
			{
				List<ITrimmedCurve> boundingRectangle = Body.GetBoundingRectangle(segments, plane, inflate);
				Body body3 = Body.CreatePlanarBody(Plane.Wrap(plane), (ICollection<ITrimmedCurve>)boundingRectangle);
				body1.Intersect(new Body[1] { body3 });
			}
			Face face = body1.Faces.First<Face>();
			// The smallest circular edge is taken as the inner boundary of the ring. If no
			// circular edge is left after trimming, the profile is rejected.
			Edge edge = OblaLio.Api.V23.Private.Extensions.EnumerableMethods.MinBy<Edge, double>(((IEnumerable<Edge>)body1.Edges).Where<Edge>((Func<Edge, bool>)(e => e.Geometry is Circle)), (Func<Edge, double>)(f => ((Circle)f.Geometry).Radius));
			if (edge == (Edge)null)
				throw new ArgumentException("Invalid profile");
			// This is the midpoint of the inner circle edge by parameter.
			Point point1 = edge.Geometry.Evaluate(edge.Bounds.Start + edge.Bounds.Span / 2.0).Point;
			// The first reference source point lies on the ray from the outer centre through that
			// midpoint, at the mean of the two radii. For example, radii 22 and 8 place it 15 from
			// the centre, midway across the ring.
			refSourcePoint = Point.Unwrap("p", outerCircle.Frame.Origin + (point1 - outerCircle.Frame.Origin).Direction * ((outerCircle.Radius - innerCircle.Radius) / 2.0 + innerCircle.Radius));
			((IBodyWithFacesInternal)body1.Subject).Thicken((double)(GetNormalAtMidpoint(face) == Direction.Wrap(sourceToTargetDir) ? 10000 : -10000), false, (OblaLio.Modeler.ITracker)null, (IModelerStatus)null, true, true);
			// The thickened sheet is intersected with a copy of this body, so this body is never
			// changed by building the wrap surface.
			Body copy = body1.Copy();
			copy.Intersect(new Body[1] { this.Copy() });
			// This face is the thickened face whose midpoint normal matches the wrap direction.
			// Its neighbours are the side walls, and their surfaces bound the face search below.
			ICollection<Face> adjacentFaces = body1.Faces.First<Face>((Func<Face, bool>)(f => GetNormalAtMidpoint(f) == Direction.Wrap(sourceToTargetDir))).AdjacentFaces;
			// The first target face is found on the intersected body, starting from the mid-ring
			// point.
			targetFace = this.GetWrapTargetFace(copy, refSourcePoint, sourceToTargetDir, out refTargetPoint);
			Face wrappedTargetFace = Face.Wrap(targetFace);
			HashSet<Face> found = new HashSet<Face>();
			List<Surface> list = adjacentFaces.Select<Face, Surface>((Func<Face, Surface>)(f => f.Geometry)).ToList<Surface>();
			// The search collects faces connected to the hit face, stopping at any face whose
			// surface coincides with a side wall.
			this.FindFacesNonPlaner(wrappedTargetFace, (ISet<Face>)found, (ICollection<Surface>)list);
			OblaLio.Modeler.ISolidBody solidBody = ((ISolidBodyInternal)copy.Subject).CopyFaces((ICollection<OblaLio.Modeler.IFace>)found.Select<Face, OblaLio.Modeler.IFace>((Func<Face, OblaLio.Modeler.IFace>)(f => Face.Unwrap("f", f))).ToList<OblaLio.Modeler.IFace>(), (OblaLio.Modeler.ITracker)null);
			// Both temporaries are disposed only after the collected faces have been copied into
			// solidBody, since those faces belong to copy.
			body1.Dispose();
			copy.Dispose();
			OblaLio.Geometry.ICircle circle = ((IBodyWithEdgesInternal)solidBody).Edges.FirstOrDefault<OblaLio.Modeler.IEdge>((Func<OblaLio.Modeler.IEdge, bool>)(e =>
			{
				OblaLio.Geometry.ICircle curve = e.Geometry.Curve as OblaLio.Geometry.ICircle;
				// The inner circle edge of the copied faces is found by matching the inflated
				// inner radius within length tolerance. The centre of that edge becomes the target
				// reference point.
				return curve != null && Accuracy.EqualLengths(((OblaLio.Geometry.IHasRadius)curve).Radius, innerCircle.Radius);
			}))?.Geometry?.Curve as OblaLio.Geometry.ICircle;
			if (circle == null)
				throw new ArgumentException("Unexpected profile");
			refTargetPoint = ((OblaLio.Geometry.IHasOrigin)circle).Origin;
			refSourcePoint = Point.Unwrap("p", innerCircle.Frame.Origin);
			// A planar disc is made on the inner circle and stitched in to cap the hole. The
			// reference point at the ring centre then hits a face.
			Body body4 = Body.CreatePlanarBody(Plane.Create(Frame.Wrap(((OblaLio.Geometry.IHasFrame)circle).Frame)), (ICollection<ITrimmedCurve>)ListHelper.List<ITrimmedCurve>((ITrimmedCurve)CurveSegment.Create((Curve)Circle.Wrap(circle))));
			Body b = Body.Wrap(solidBody);
			b.Stitch((ICollection<Body>)ListHelper.List<Body>(body4), 0.001, (Tracker)null);
			// The target face is found again on the capped body, because the faces found earlier
			// belong to bodies that have been disposed.
			targetFace = this.GetWrapTargetFace(b, refSourcePoint, sourceToTargetDir, out refTargetPoint);
			return Body.Unwrap(nameof(b), b);
		}

		OblaLio.Modeler.ISolidBody GetProfileWrapBody(
		  ICollection<ITrimmedCurve> segments,
		  OblaLio.Geometry.IPlane plane,
		  OblaLio.Geometry.Direction sourceToTargetDir,
		  ICollection<ITrimmedCurve> profile,
		  out OblaLio.Geometry.Point3D refTargetPoint,
		  out OblaLio.Geometry.Point3D refSourcePoint,
		  out OblaLio.Modeler.IFace targetFace,
		  bool trimBounding = true)
		{
			Body planarBody = Body.CreatePlanarBody(Plane.Wrap(plane), profile);
			// The reference source point is the centre of the untrimmed profile's bounding box. It
			// is taken before any trimming by the segments' rectangle.
			refSourcePoint = Point.Unwrap("p", planarBody.GetBoundingBox(Matrix.Identity).Center);
			if (trimBounding)
			{
				List<ITrimmedCurve> boundingRectangle = Body.GetBoundingRectangle(segments, plane, 0d);
				Body body = Body.CreatePlanarBody(Plane.Wrap(plane), (ICollection<ITrimmedCurve>)boundingRectangle);
				planarBody.Intersect(new Body[] { body });
			}
			Face face = planarBody.Faces.First<Face>();
			// The profile must contain at least one circular edge, or it is rejected, even though
			// only the face is used afterwards.
			Edge edge = OblaLio.Api.V23.Private.Extensions.EnumerableMethods.MinBy<Edge, double>(((IEnumerable<Edge>)planarBody.Edges).Where<Edge>((Func<Edge, bool>)(e => e.Geometry is Circle)), (Func<Edge, double>)(f => ((Circle)f.Geometry).Radius));
			if (edge == (Edge)null)
				throw new ArgumentException("Invalid profile");
			((IBodyWithFacesInternal)planarBody.Subject).Thicken((double)(GetNormalAtMidpoint(face) == Direction.Wrap(sourceToTargetDir) ? 10000 : -10000), false, (OblaLio.Modeler.ITracker)null, (IModelerStatus)null, true, true);
			Body copy = planarBody.Copy();
			copy.Intersect(new Body[1] { this.Copy() });
			ICollection<Face> adjacentFaces = planarBody.Faces.First<Face>((Func<Face, bool>)(f => GetNormalAtMidpoint(f) == Direction.Wrap(sourceToTargetDir))).AdjacentFaces;
			targetFace = this.GetWrapTargetFace(copy, refSourcePoint, sourceToTargetDir, out refTargetPoint);
			Face wrappedTargetFace = Face.Wrap(targetFace);
			HashSet<Face> found = new HashSet<Face>();
			List<Surface> list = adjacentFaces.Select<Face, Surface>((Func<Face, Surface>)(f => f.Geometry)).ToList<Surface>();
			this.FindFacesNonPlaner(wrappedTargetFace, (ISet<Face>)found, (ICollection<Surface>)list);
			OblaLio.Modeler.ISolidBody output = ((ISolidBodyInternal)copy.Subject).CopyFaces((ICollection<OblaLio.Modeler.IFace>)found.Select<Face, OblaLio.Modeler.IFace>((Func<Face, OblaLio.Modeler.IFace>)(f => Face.Unwrap("f", f))).ToList<OblaLio.Modeler.IFace>(), (OblaLio.Modeler.ITracker)null);
			planarBody.Dispose();
			copy.Dispose();
			// The target face is found again on the output body so that it refers to faces that
			// still exist after the temporaries are disposed.
			targetFace = this.GetWrapTargetFace(Body.Wrap(output), refSourcePoint, sourceToTargetDir, out refTargetPoint);
			return output;
		}

		OblaLio.Modeler.ISolidBody GetWrapBody(
		  ICollection<ITrimmedCurve> segments,
		  OblaLio.Geometry.IPlane plane,
		  OblaLio.Geometry.Direction sourceToTargetDir,
		  OblaLio.Geometry.Point3D sourcePointInternal,
		  double inflate)
		{
			// The rectangle is inflated by inflate on every side in plane coordinates.
			List<ITrimmedCurve> boundingRectangle = Body.GetBoundingRectangle(segments, plane, inflate);
			Body planarBody = Body.CreatePlanarBody(Plane.Wrap(plane), (ICollection<ITrimmedCurve>)boundingRectangle);
			Face face = planarBody.Faces.First<Face>();
			((IBodyWithFacesInternal)planarBody.Subject).Thicken((double)(GetNormalAtMidpoint(face) == Direction.Wrap(sourceToTargetDir) ? 10000 : -10000), false, (OblaLio.Modeler.ITracker)null, (IModelerStatus)null, true, true);
			Body copy = planarBody.Copy();
			copy.Intersect(new Body[1] { this.Copy() });
			ICollection<Face> adjacentFaces = planarBody.Faces.First<Face>((Func<Face, bool>)(f => GetNormalAtMidpoint(f) == Direction.Wrap(sourceToTargetDir))).AdjacentFaces;
			OblaLio.Geometry.Point3D hitPoint;
			// The target face is found on the intersected copy from the caller's source point, so
			// the face search starts where the wrap ray meets the body.
			Face wrappedTargetFace = Face.Wrap(this.GetWrapTargetFace(copy, sourcePointInternal, sourceToTargetDir, out hitPoint));
			HashSet<Face> found = new HashSet<Face>();
			// Non-planar side walls become null in this list. FindFaces only compares planar faces
			// against it.
			List<Plane> list = adjacentFaces.Select<Face, Plane>((Func<Face, Plane>)(f => f.Geometry as Plane)).ToList<Plane>();
			this.FindFaces(wrappedTargetFace, (ISet<Face>)found, (ICollection<Plane>)list);
			OblaLio.Modeler.ISolidBody solidBody = ((ISolidBodyInternal)copy.Subject).CopyFaces((ICollection<OblaLio.Modeler.IFace>)found.Select<Face, OblaLio.Modeler.IFace>((Func<Face, OblaLio.Modeler.IFace>)(f => Face.Unwrap("f", f))).ToList<OblaLio.Modeler.IFace>(), (OblaLio.Modeler.ITracker)null);
			copy.Dispose();
			planarBody.Dispose();
			return solidBody;
		}

		static List<ITrimmedCurve> GetBoundingRectangle(
		  ICollection<ITrimmedCurve> segments,
		  OblaLio.Geometry.IPlane plane,
		  double inflate)
		{
			Matrix transform = Matrix.CreateMapping(Frame.Wrap(((OblaLio.Geometry.IHasFrame)plane).Frame));
			Matrix matInverse = transform.Inverse;
			// Curves are taken into plane-local coordinates, so their union box has X and Y in the
			// plane and Z along its normal. Z is dropped below.
			Box box = segments.Select<ITrimmedCurve, ITrimmedCurve>((Func<ITrimmedCurve, ITrimmedCurve>)(c => OblaLio.Api.V23.Private.Extensions.TrimmedCurveMethods.CreateTransformedCopy(c, matInverse))).Select<ITrimmedCurve, Box>((Func<ITrimmedCurve, Box>)(c => ((IBounded)c).GetBoundingBox(Matrix.Identity))).Aggregate<Box>((Func<Box, Box, Box>)((acc, b) => acc | b)).Inflate(inflate);
			// With Z forced to 0, the rectangle lies on the plane after mapping back. For example,
			// a local box from (1,2) to (5,4) with inflate 1 gives corners (0,1) and (6,5).
			Point maxCorner = Point.Create(box.MaxCorner.X, box.MaxCorner.Y, 0.0);
			Point minCorner = Point.Create(box.MinCorner.X, box.MinCorner.Y, 0.0);
			// The four sides are listed pairwise from the max corner and the min corner. They are
			// not in loop order, and the planar-body builder is left to connect them.
			return new List<ITrimmedCurve>()
	  {
		(ITrimmedCurve) CurveSegment.Create(new LineSegment(maxCorner, Point.Create(maxCorner.X, minCorner.Y, 0.0))).CreateTransformedCopy(transform),
		(ITrimmedCurve) CurveSegment.Create(new LineSegment(maxCorner, Point.Create(minCorner.X, maxCorner.Y, 0.0))).CreateTransformedCopy(transform),
		(ITrimmedCurve) CurveSegment.Create(new LineSegment(minCorner, Point.Create(maxCorner.X, minCorner.Y, 0.0))).CreateTransformedCopy(transform),
		(ITrimmedCurve) CurveSegment.Create(new LineSegment(minCorner, Point.Create(minCorner.X, maxCorner.Y, 0.0))).CreateTransformedCopy(transform)
	  };
		}

		Direction GetNormalAtMidpoint(Face face)
		{
			OblaLio.Modeler.IFace subject = Face.Unwrap(nameof(face), face);
			// The normal is sampled at the centre of the face's UV box. That point may lie outside
			// the face's trimmed region.
			OblaLio.Geometry.Point3D point = ((OblaLio.Geometry.IHasSurface)subject).Evaluate(((OblaLio.Geometry.ITrimmedSurface)subject).BoxUV.Center).Point;
			OblaLio.Geometry.Direction direction = ((OblaLio.Geometry.IHasSurface)subject).ProjectPointToSurface(point).Normal;
			if (face.IsReversed)
				direction = -direction;
			return Direction.Wrap(direction);
		}

		void FindFacesNonPlaner(Face current, ISet<Face> found, ICollection<Surface> sideFaces)
		{
			// Recursion stops at faces lying on a side-wall surface, so the collected region never
			// spreads past the slab's walls. The check comes before the visited check, so such
			// faces are never added.
			if (sideFaces.Any<Surface>((Func<Surface, bool>)(s => s.IsCoincident(current.Geometry))))
				return;
			// The visited set keeps the depth-first walk finite on cyclic face adjacency.
			if (found.Contains(current))
				return;
			found.Add(current);
			foreach (Face adjacentFace in current.AdjacentFaces)
				this.FindFacesNonPlaner(adjacentFace, found, sideFaces);
		}

		void FindFaces(Face current, ISet<Face> found, ICollection<Plane> sideFaces)
		{
			Surface geometry = current.Geometry;
			Plane surface = geometry as Plane;
			// Only planar faces can stop the walk here. Curved faces are always collected and
			// walked through.
			if ((object)surface != null && sideFaces.Any<Plane>((Func<Plane, bool>)(s => s.IsCoincident(surface))))
				return;
			if (found.Contains(current))
				return;
			found.Add(current);
			foreach (Face adjacentFace in current.AdjacentFaces)
				this.FindFaces(adjacentFace, found, sideFaces);
		}

		OblaLio.Modeler.IFace GetWrapTargetFace(
		  Body b,
		  OblaLio.Geometry.Point3D sourcePoint,
		  OblaLio.Geometry.Direction sourceToTargetDir,
		  out OblaLio.Geometry.Point3D hitPoint)
		{
			// This picks along the infinite line through sourcePoint with a tolerance of 1.5
			// length accuracy. Hits behind the source point are also candidates.
			IList<OblaLio.Modeler.ISelectedGeometry> list = ((IBodyWithFacesInternal)b.Subject).SelectGeometry((OblaLio.Geometry.ILine)OblaLio.Geometry.Line.Create(sourcePoint, sourceToTargetDir), (ICollection<OblaLio.Modeler.IFace>)null, 1.5 * OblaLio.Geometry.Accuracy.LengthAccuracy, false);
			double closestDistanceSquared = double.MaxValue;
			OblaLio.Modeler.IFace iface = null;
			hitPoint = OblaLio.Geometry.Point3D.Origin;
			foreach (OblaLio.Modeler.ISelectedGeometry selectedGeometry in (IEnumerable<OblaLio.Modeler.ISelectedGeometry>)list)
			{
				// Null selections fall back to the origin point and are skipped by the tests
				// below.
				OblaLio.Geometry.Point3D point3D = selectedGeometry != null ? selectedGeometry.Point : OblaLio.Geometry.Point3D.Origin;
				if (selectedGeometry != null && selectedGeometry.Target is OblaLio.Modeler.IFace target1)
				{
					// The closest hit by squared distance wins. Face hits and edge hits compete on
					// the same distance.
					if ((point3D - sourcePoint).MagnitudeSquared < closestDistanceSquared)
					{
						iface = target1;
						closestDistanceSquared = (point3D - sourcePoint).MagnitudeSquared;
						hitPoint = point3D;
					}
				}
				else if (selectedGeometry != null && selectedGeometry.Target is OblaLio.Modeler.IEdge target2 && (point3D - sourcePoint).MagnitudeSquared < closestDistanceSquared)
				{
					// An edge hit resolves to the first face of that edge. This can be null, and
					// the hit point is still recorded.
					iface = (OblaLio.Modeler.IFace)target2.Faces.FirstOrDefault<OblaLio.Modeler.IFace>();
					closestDistanceSquared = (point3D - sourcePoint).MagnitudeSquared;
					hitPoint = point3D;
				}
			}
			// Returns null when nothing is hit. hitPoint is then left at the origin, and callers
			// fall back to copying the whole body.
			return iface;
		}

		/// <summary>
		/// Gets the hidden line image of the given bodies.
		/// </summary>
		/// <param name="transformedBodies">
		/// Transformed Bodies.
		/// </param>
		/// <param name="viewDir">
		/// View Direction.
		/// </param>
		public static IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(ICollection<TransformedBody> transformedBodies, Direction viewDir)
			=> Body.Static.GetHiddenLineImage(transformedBodies, viewDir);

		/// <summary>
		/// Translate faces normal to given offset distance. Offsets the given faces of the body, filling in any gaps or
		/// overlaps as necessary.
		/// </summary>
		/// <param name="faces">
		/// A collection of faces to be offset. If null, the whole body is offset.
		/// </param>
		/// <param name="offset">
		/// The magnitude of the offset.
		/// </param>
		public void OffsetFaces(ICollection<Face> faces, double offset)
		{
			// A zero offset does nothing, even when faces is null.
			if (Accuracy.LengthIsZero(offset))
				return;
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					if (faces == null)
					{
						// Null faces offsets the whole body.
						if (!((IBodyWithFacesInternal)inner).Offset(offset, false, (OblaLio.Modeler.ITracker)Body.GetBodyTracker(inner), (IModelerStatus)null))
							throw Error.OperationFailed;
					}
					else
					{
						if (faces.Count == 0)
							return;
						Dictionary<OblaLio.Modeler.IFace, double> offsetDistances = new Dictionary<OblaLio.Modeler.IFace, double>(faces.Count);
						foreach (Face face1 in (IEnumerable<Face>)faces)
						{
							OblaLio.Modeler.IFace face2 = Face.Unwrap("faces", face1);
							if (face2.Body != inner)
								throw Body.FacesFromWrongBody;
							// Duplicate faces collapse to one entry.
							offsetDistances[face2] = offset;
						}
						if (!((IBodyWithFacesInternal)inner).OffsetFaces((ICollection<KeyValuePair<OblaLio.Modeler.IFace, double>>)offsetDistances, false, true, (OblaLio.Modeler.ITracker)Body.GetBodyTracker(inner), (IModelerStatus)null))
							throw Error.OperationFailed;
					}
				});
		}

		/// <summary>
		/// Translate faces normal to given offset distance. Offsets the given faces of the body, filling in any gaps or
		/// overlaps as necessary.
		/// </summary>
		/// <param name="faceToOffset">
		/// A dictionary of faces to offset and the amounts to offset.
		/// </param>
		/// <exception cref="ArgumentNullException">faceToOffset is null.</exception>
		/// <exception cref="ArgumentException">A face does not belong to this body.</exception>
		public void OffsetFaces(IDictionary<Face, double> faceToOffset)
		{
			Argument.ObjectIsNotNull("faceToOffset", (object)faceToOffset);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					if (faceToOffset.Count == 0)
						return;
					Dictionary<OblaLio.Modeler.IFace, double> offsetDistances = new Dictionary<OblaLio.Modeler.IFace, double>(faceToOffset.Count);
					foreach (KeyValuePair<Face, double> keyValuePair in (IEnumerable<KeyValuePair<Face, double>>)faceToOffset)
					{
						OblaLio.Modeler.IFace face = Face.Unwrap("faceToOffset", keyValuePair.Key);
						if (face.Body != inner)
							throw Body.FacesFromWrongBody;
						// Zero offsets are dropped. If all were zero, the modeler is not called.
						if (!Accuracy.LengthIsZero(keyValuePair.Value))
							offsetDistances[face] = keyValuePair.Value;
					}
					if (offsetDistances.Count == 0)
						return;
					if (!((IBodyWithFacesInternal)inner).OffsetFaces((ICollection<KeyValuePair<OblaLio.Modeler.IFace, double>>)offsetDistances, false, true, (OblaLio.Modeler.ITracker)Body.GetBodyTracker(inner), (IModelerStatus)null))
						throw Error.OperationFailed;
				});
		}

		/// <summary>
		/// Split this body into two pieces at the location of the plane.
		/// </summary>
		/// <param name="plane">
		/// The plane to split at.
		/// </param>
		/// <param name="tracker">
		/// Optional tracking of attributes on topologies and geometries of the source.
		/// </param>
		/// <exception cref="ArgumentNullException">plane is null.</exception>
		/// <exception cref="ArgumentException">The body belongs to a design body.</exception>
		public void Split(Plane plane, Tracker tracker)
		{
			Argument.ObjectIsNotNull("plane", (object)plane);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					// Design bodies are refused, since SplitTargetBody works on the raw modeler
					// body.
					if (NominalBodyHelper.GetNominalBody(this.Subject) != null)
						throw Body.ModelerBodyBelongsToDesignBody;
					OblaLio.Geometry.IPlane plane1 = Plane.Unwrap("plane", plane);
					ITracker tracker1 = tracker == null ? (ITracker)null : tracker.InternalTracker;
					SplitTargetBody.Split(this.Subject, EmptyCollection<OblaLio.Modeler.ISolidBody>.Default, CollectionHelper.Collection<OblaLio.Geometry.IPlane>(plane1), tracker1);
				});
		}

		/// <summary>
		/// This is a read-only property. Gets the volume of this body, or zero if the body is not closed.
		/// </summary>
		public double Volume
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<double>(delegate()
				{
					// Open bodies report zero volume rather than failing.
					if (!this.IsClosed)
						return 0.0;
					double volume;
					OblaLio.Geometry.Point3D center;
					if (OblaLio.MassProperties.TryGetVolumeOrAreaAndCenterOfMass((OblaLio.Modeler.IBody)this.Subject, out volume, out center))
						return volume;
					throw Error.OperationFailed;
				}));

		/// <summary>
		/// This is a read-only property.
		/// </summary>
		/// <value>
		/// Sum of areas of this body faces.
		/// </value>
		public double SurfaceArea
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<double>(() => ((IBodyWithFacesInternal)this.Subject).Faces.Sum<OblaLio.Modeler.IFace>((Func<OblaLio.Modeler.IFace, double>)(face => face.Area))));

		/// <summary>
		/// Determines if this body collides with another trimmed space.
		/// </summary>
		/// <param name="other">
		/// Space in which collision is being detected.</param>
		/// <returns>
		/// <see cref="OblaLio.Api.V23.Geometry.Collision"/> describing the collision state.
		/// </returns>
		public Collision GetCollision(ITrimmedSpace other)
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Collision>(() => TrimmedSpaceHelper.GetCollision((ITrimmedSpace)this, other)));

		static Space Geometry
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Space>(() => new Space(new OblaLio.Geometry.Space())));

		/// <summary>
		/// Gets the geometry as an unbounded space.
		/// </summary>
		Space ISpaceShape.Geometry => Body.Geometry;

		/// <summary>
		/// Closest separation between this body and other geometry.
		/// </summary>
		/// <param name="other">
		/// The other trimmed geometry.
		/// </param>
		/// <returns>
		/// Separation of a body.
		/// </returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.Separation"/>
		public Separation GetClosestSeparation(ITrimmedGeometry other)
			=> RemoteObject.Result (
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Separation>(() => TrimmedGeometryHelper.GetClosestSeparation((ITrimmedGeometry)this, other)));

		/// <summary>
		/// Gets the geometry of this body as an unbounded space.
		/// </summary>
		/// <seealso cref="OblaLio.Api.V23.Geometry.Space"/>
		OblaLio.Api.V23.Geometry.Geometry IShape.Geometry => Body.Geometry;

		/// <summary>
		/// Access geometry as Space.
		/// </summary>
		/// <typeparam name="TFilter">
		/// Geometry as Space.
		/// </typeparam>
		/// <returns>
		/// Space
		/// </returns>
		TFilter IShape.GetGeometry<TFilter>()
			=> (object)Body.Geometry as TFilter;

		/// <summary>
		/// Spaces are never reversed.
		/// </summary>
		/// <value>
		/// Reversed state of Space.
		/// </value>
		bool IShape.IsReversed => false;

		/// <summary>
		/// Gets the bounding box of this geometry.
		/// </summary>
		/// <param name="trans">
		/// Transformation to be applied when getting the box. If supplied, the box will represent this geometry
		/// expressed in the new transformed basis.</param>
		/// <returns>
		/// The bounding box with respect to the given basis.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public Box GetBoundingBox(Matrix trans)
			=> this.GetBoundingBox(trans, false);

		/// <summary>
		/// Gets the bounding box of this body.
		/// </summary>
		/// <param name="trans">
		/// Transformation of the bounding <see cref="OblaLio.Api.V23.Geometry.Box"/>.</param>
		/// <param name="tight">
		/// <see langword="true"/> to cause the box to be calculated by a more accurate method (and hence probably slower).
		/// </param>
		/// <returns>
		/// The bounding box.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public Box GetBoundingBox(Matrix trans, bool tight)
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Box>(() => BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)this.Subject, trans, tight)));

		/// <summary>
		/// Gets a point on this geometry that is as far as possible in a given direction, given a primary, secondary and
		/// tertiary direction
		/// </summary>
		/// <param name="dirA">
		/// The primary direction.
		/// </param>
		/// <param name="dirB">
		/// The secondary direction.
		/// </param>
		/// <param name="dirC">
		/// The tertiary direction.
		/// </param>
		/// <returns>
		/// The extreme point on this body.
		/// </returns>
		/// <exception cref="ArgumentException">A direction is zero, or the directions are not perpendicular.</exception>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
		{
			Argument.DirectionIsNotZero("dirA", dirA);
			Argument.DirectionIsNotZero("dirB", dirB);
			Argument.DirectionIsNotZero("dirC", dirC);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
			Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Point>(delegate()
				{
					OblaLio.Geometry.Point3D extremePoint;
					if (!((OblaLio.Geometry.IHasExtremePoints)this.Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out extremePoint))
						throw Error.OperationFailed;
					return Point.Wrap(extremePoint);
				}));
		}

		/// <summary>
		/// Gets the projection of a point onto this geometry.
		/// </summary>
		/// <param name="point">
		/// The point to project onto this geometry.
		/// </param>
		/// <returns>
		/// The closest point on this geometry to the input point.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public Point ProjectPoint(Point point)
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<Point>(() => SpatialHelper.ProjectPoint(this.Subject, point)));

		/// <summary>
		/// Determines whether a point lies within this geometry.
		/// </summary>
		/// <param name="point">
		/// The point to test.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if point is within this geometry.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public bool ContainsPoint(Point point)
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<bool>(delegate()
				{
					if (!((IBodyWithFacesInternal)this.Subject).IsClosedBody)
					{
						OblaLio.Geometry.Point3D p = Point.Unwrap(nameof(point), point);
						// An open body has no inside, so it contains a point only when some face
						// contains it.
						return ((IBodyWithFacesInternal)this.Subject).Faces.Any<OblaLio.Modeler.IFace>((Func<OblaLio.Modeler.IFace, bool>)(face => ((OblaLio.Geometry.ISpatial)face).ContainsPoint(p)));
					}
					return SpatialHelper.ContainsPoint(this.Subject, point);
				}));

		/// <summary>
		/// Releases all resources used by this topology.
		/// </summary>
		/// <exception cref="OblaLio.Api.V23.ExpiredException">This dispose fails because this topology has expired.</exception>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public void Dispose()
			=> RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(this.RawSubject);
					if (nominalBody != null)
					{
						// A design body that is already deleted makes Dispose a no-op. Otherwise
						// the design body is deleted rather than the raw modeler body.
						if (((IDeleteStateProvider)nominalBody).IsDeleted)
							return;
						((IEvaluation)nominalBody).Delete();
					}
					else
						((IDisposable)this.RawSubject).Dispose();
				});

		/// <summary>
		/// Modify the basis of this geometry.
		/// </summary>
		/// <param name="trans">
		/// Transformation composed of a scale, rotation and translation.</param>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public void Transform(Matrix trans)
			=> RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					OblaLio.Geometry.Matrix internalMatrix = Matrix.Unwrap("trans", trans);
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(inner);
					// A design body is transformed through its design body so that the design
					// stays in step with the modeler body.
					if (nominalBody != null)
						((OblaLio.Geometry.ITransformable)nominalBody).Transform(internalMatrix);
					else
						((OblaLio.Geometry.ITransformable)inner).Transform(internalMatrix);
				});

		/// <summary>
		/// The underlying transformed data.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		TransformedData<OblaLio.Modeler.ISolidBody> IHasCollisionData.TransformedData
			=> new TransformedData<OblaLio.Modeler.ISolidBody>() {
				Transform = OblaLio.Geometry.Matrix.Identity,
				Data = this.Subject
			};

		/// <summary>
		/// The underlying transformed data.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
			=> new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>() {
				Transform = OblaLio.Geometry.Matrix.Identity,
				Data = this.Subject
			};

		/// <summary>
		/// This method returns the mass properties of the body.
		/// </summary>
		/// <returns>
		/// Returns the <see cref="OblaLio.Api.V23.MassProperties"/> of the body.
		/// </returns>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public MassProperties MassProperties
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<MassProperties>(() => OblaLio.Api.V23.MassProperties.Wrap(OblaLio.MassProperties.Properties.TryCreate((OblaLio.Modeler.IBody)this.Subject, true))));

		/// <summary>
		/// Unite this body with other bodies.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to unite with the target body.
		/// </param>
		public void Unite(ICollection<Body> toolBodies)
			=> RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate() { this.Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Unite); });

		/// <summary>
		/// Unite this body with other bodies.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to unite with the target body.
		/// </param>
		public void Unite(params Body[] toolBodies)
		{
			Argument.ObjectIsNotNull(nameof(toolBodies), (object)toolBodies);
			this.Unite((ICollection<Body>)toolBodies);
		}

		/// <summary>
		/// Subtract other bodies from this body.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to subtract from the target body.
		/// </param>
		public void Subtract(ICollection<Body> toolBodies)
			=> RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate() { this.Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Subtract); });

		/// <summary>
		/// Subtract other bodies from this body.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to subtract from the target body.
		/// </param>
		public void Subtract(params Body[] toolBodies)
		{
			Argument.ObjectIsNotNull(nameof(toolBodies), (object)toolBodies);
			this.Subtract((ICollection<Body>)toolBodies);
		}

		/// <summary>
		/// Intersect this body with another body.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to intersect with the target body.
		/// </param>
		public void Intersect(ICollection<Body> toolBodies)
			=> RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate() { this.Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Intersect); });

		/// <summary>
		/// Intersect this body with another body.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to intersect with the target body.
		/// </param>
		public void Intersect(params Body[] toolBodies)
		{
			Argument.ObjectIsNotNull(nameof(toolBodies), (object)toolBodies);
			this.Intersect((ICollection<Body>)toolBodies);
		}

		/// <summary>
		/// Performs a boolean operation of this body with the tool bodies.
		/// </summary>
		/// <param name="toolBodies">
		/// The tool bodies.
		/// </param>
		/// <param name="operation">
		/// Type of operation on the body with the tools.
		/// </param>
		void Boolean(ICollection<Body> toolBodies, OblaLio.Modeler.BooleanOperation operation)
		{
			Argument.ObjectIsNotNull(nameof(toolBodies), (object)toolBodies);
			ISolidBody subject = this.Subject;
			// Duplicate tools and this body itself are removed before the operation.
			ICollection<OblaLio.Modeler.ISolidBody> internalToolBodies = CollectionHelper.GetUniqueMembers<OblaLio.Modeler.ISolidBody>(Body.Unwrap(nameof(toolBodies), toolBodies));
			CollectionHelper.Remove<OblaLio.Modeler.ISolidBody>(ref internalToolBodies, subject);
			OblaLio.UserInterface.BodyAppearanceHelper bodyAppearanceHelper;
			BodyTracker combinedTracker;
			INominalBody nominalBody = NominalBodyHelper.GetNominalBody(subject);
			if (nominalBody != null)
			{
				OblaLio.IPart parent = nominalBody.Parent;
				List<INominalBody> nominalTools = new List<INominalBody>(internalToolBodies.Count);
				foreach (OblaLio.Modeler.ISolidBody isolidBody in (IEnumerable<OblaLio.Modeler.ISolidBody>)internalToolBodies)
				{
					INominalBody internalToolBody = NominalBodyHelper.GetNominalBody(isolidBody);
					// Tools must all be design bodies if the target is, and they must share its
					// part.
					if (internalToolBody == null)
						throw Body.InconsistentBodies;
					if (internalToolBody.Parent != parent)
						throw Body.DifferentParts;
					nominalTools.Add(internalToolBody);
				}
				bodyAppearanceHelper = new OblaLio.UserInterface.BodyAppearanceHelper(nominalBody);
				combinedTracker = new BodyTracker(nominalBody, (ICollection<INominalBody>)nominalTools, (INominalBodyTracker)null);
			}
			else
			{
				// A plain target cannot take design-body tools.
				if (Enumerable.Any(internalToolBodies, (tool => NominalBodyHelper.GetNominalBody(tool) != null)))
					throw Body.InconsistentBodies;
				bodyAppearanceHelper = null;
				combinedTracker = null;
			}
			if (combinedTracker != null)
			{
				using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock((ITracker)combinedTracker))
				{
					// Tracker events are buffered and committed only after every tool has been
					// applied.
					Body.DoBoolean(subject, internalToolBodies, operation, trackerBlock.Tracker);
					trackerBlock.Commit();
				}
				// If the boolean consumed the design body, there is nothing to restyle.
				if (((IDeleteStateProvider)nominalBody).IsDeleted)
					return;
				bodyAppearanceHelper.Apply(nominalBody);
				// Surface design bodies keep the pieces produced by the operation unstyled.
				if (((OblaLio.IDesignBody)nominalBody).Type == DesignBodyType.Surface)
					return;
				// Solid pieces split off by the operation get the target's appearance.
				bodyAppearanceHelper.Apply((IEnumerable<INominalBody>)combinedTracker.SeparateBodies());
			}
			else
				Body.DoBoolean(subject, internalToolBodies, operation, (ITracker)null);
		}

		internal static Exception InconsistentBodies
			=> new ArgumentException("Some modeler bodies belong to design bodies and some do not.");

		internal static Exception DifferentParts
			=> new ArgumentException("Design bodies do not belong to the same part.");

		static void DoBoolean(ISolidBody target, ICollection<ISolidBody> tools, OblaLio.Modeler.BooleanOperation operation, ITracker tracker)
		{
			// With no tools, the transaction is never opened.
			if (tools.Count == 0)
				return;
			using (ModelerTransaction modelerTransaction = new ModelerTransaction())
			{
				OblaLio.Modeler.BooleanOptions options = new OblaLio.Modeler.BooleanOptions() {
					NeedsClosedBody = false,
					AcceptOpenBody = true,
					AllowDisjoint = true
				};
				foreach (ISolidBody tool in (IEnumerable<ISolidBody>)tools)
				{
					BooleanFailureInfo info = new BooleanFailureInfo();
					if (!((IBodyOperations<ISolidBody>)target).Boolean(tool, operation, options, tracker, (IModelerStatus)null, ref info))
						BooleanException.Throw(info);
					// A tool that survives the boolean is reported as not closed.
					if (!tool.IsDeleted)
					{
						info = new BooleanFailureInfo();
						info.ErrorType = BooleanFailure.NotClosed;
						BooleanException.Throw(info);
					}
					// A target that has been consumed is reported as not closed.
					if (target.IsDeleted)
					{
						info = new BooleanFailureInfo();
						info.ErrorType = BooleanFailure.TargetNotClosed;
						BooleanException.Throw(info);
					}
					// Once subtract or intersect leaves nothing, further tools cannot change the
					// result, so the loop stops.
					if (operation != OblaLio.Modeler.BooleanOperation.Unite && ((IBodyInternal)target).IsEmpty)
						break;
				}
				((Transaction)modelerTransaction).Commit();
			}
		}

		/// <summary>
		/// Fuse this body with the given bodies.
		/// </summary>
		/// <param name="toolBodies">
		/// Bodies to fuse into the target body.
		/// </param>
		/// <param name="skipProblemBodies">
		/// Skip invalid bodies and fuse valid ones.
		/// </param>
		/// <param name="tracker">
		/// Optional tracking of attributes on topologies and geometries of the source.
		/// </param>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public void Fuse(ICollection<Body> toolBodies, bool skipProblemBodies, Tracker tracker)
		{
			Argument.ObjectIsNotNull("toolBodies", (object)toolBodies);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					ICollection<OblaLio.Modeler.ISolidBody> internalBodies = Body.Unwrap("toolBodies", toolBodies);
					// The target and every tool are checked; any design body refuses the merge.
					bool hasDesignBodies = Enumerable.Any<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>) Walk.Over<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>) internalBodies, inner), (Func<OblaLio.Modeler.ISolidBody, bool>) (body => NominalBodyHelper.GetNominalBody(body) != null));
					if (hasDesignBodies)
						throw Body.ModelerBodyBelongsToDesignBody;
					ITracker internaltracker = tracker == null ? (ITracker)null : tracker.InternalTracker;
					OblaLio.Modeler.MergeBodiesOptions options = new OblaLio.Modeler.MergeBodiesOptions();
					options.AllowDisjoint = true;
					options.AllowNonManifold = true;
					options.AllowNonManifoldSTOperation = true;
					// With skipProblemBodies, invalid tools are skipped instead of failing the
					// whole merge.
					options.AllowPartialSuccess = skipProblemBodies;
					OblaLio.Modeler.MergeBodiesOptions mergebodiesoptions = options;
					if (!((IBodyOperations<OblaLio.Modeler.ISolidBody>)inner).Merge(internalBodies, mergebodiesoptions, internaltracker, (IModelerStatus)null))
						throw Error.OperationFailed;
				});
		}

		/// <summary>
		/// Stitch this body with the given tool bodies, allowing non-manifold results.
		/// </summary>
		/// <param name="toolBodies">
		/// The body is stitched together with these.
		/// </param>
		/// <param name="tolerance">
		/// Maximum distance between stitch target edges.
		/// </param>
		/// <param name="tracker">
		/// Optional tracking of attributes on topologies and geometries of the source.
		/// </param>
		public void Stitch(ICollection<Body> toolBodies, double tolerance, Tracker tracker)
			=> this.Stitch(toolBodies, tolerance, tracker, true);

		/// <summary>
		/// Stitch this body with the given tool bodies.
		/// </summary>
		/// <param name="toolBodies">
		/// The body is stitched together with these.
		/// </param>
		/// <param name="tolerance">
		/// Maximum distance between stitch target edges.
		/// </param>
		/// <param name="tracker">
		/// Optional tracking of attributes on topologies and geometries of the source.
		/// </param>
		/// <param name="allowNonManifold">
		/// <see langword="true"/> to allow complex results as edge-edge, or vertex-edge contacts; otherwise, <see langword="false"/>.
		/// </param>
		public void Stitch(
		  ICollection<Body> toolBodies,
		  double tolerance,
		  Tracker tracker,
		  bool allowNonManifold)
		{
			Argument.ObjectIsNotNull("toolBodies", (object)toolBodies);
			Argument.LengthIsPositive("tolerance", tolerance);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					ICollection<OblaLio.Modeler.ISolidBody> internalBodies = Body.Unwrap("toolBodies", toolBodies);
					bool hasDesignBodies = Enumerable.Any<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>) Walk.Over<OblaLio.Modeler.ISolidBody>((IEnumerable<OblaLio.Modeler.ISolidBody>) internalBodies, inner), (Func<OblaLio.Modeler.ISolidBody, bool>) (body => NominalBodyHelper.GetNominalBody(body) != null));
					if (hasDesignBodies)
						throw Body.ModelerBodyBelongsToDesignBody;
					using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock(tracker == null ? (ITracker) null : tracker.InternalTracker))
					{
						using (Transaction transaction = new Transaction())
						{
							// The transaction and the tracker are committed only after a
							// successful sew.
							if (((ISolidBodyInternal)inner).Sew(internalBodies, tolerance, allowNonManifold, (ITracker)trackerBlock.Tracker, (IProgressTrackerTask)null))
							{
								transaction.Commit();
								trackerBlock.Commit();
							}
							else
								throw new Exception("Stitch operation failed");
							// Tools not absorbed by the sew are still added to this body as
							// disjoint pieces.
							foreach (OblaLio.Modeler.ISolidBody isolidBody in (IEnumerable<OblaLio.Modeler.ISolidBody>)internalBodies)
							{
								if (!isolidBody.IsDeleted)
									((IBodyOperations<OblaLio.Modeler.ISolidBody>)inner).CombineDisjoint((ICollection<OblaLio.Modeler.ISolidBody>)ListHelper.List<OblaLio.Modeler.ISolidBody>(isolidBody), false, (OblaLio.Modeler.ITracker)null);
							}
						}
					}
				});
		}

		static Exception ModelerBodyBelongsToDesignBody
			=> new ArgumentException("The modeler body belongs to a design body.");

		/// <summary>
		/// Whether the body is manifold.
		/// </summary>
		/// <version version="210" date="2019-01-30">
		/// Initial version.
		/// </version>
		public bool IsManifold
			=> RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<bool>(() => ((IBodyInternal)this.Subject).IsManifold));

		/// <summary>
		/// Imprints the other body onto this body.
		/// </summary>
		/// <param name="other">
		/// Other.
		/// </param>
		/// <version version="211" date="2019-02-28">
		/// Initial version.
		/// </version>
		public void Imprint(Body other)
		{
			Argument.ObjectIsNotNull(nameof(other), (object)other);
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					OblaLio.Modeler.ISolidBody internalOther = Body.Unwrap(nameof(other), other);
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(inner);
					INominalBody nominalOther = NominalBodyHelper.GetNominalBody(internalOther);
					// Both bodies must be design bodies, or neither may be.
					if ((nominalBody == null) != (nominalOther == null))
						throw Body.InconsistentBodies;
					BodyTracker tracker;
					if (nominalBody != null)
					{
						if (nominalBody.Parent != nominalOther.Parent)
							throw Body.DifferentParts;
						tracker = new BodyTracker(nominalBody, new INominalBody[] { nominalOther }) {
							// The tool is expected to survive the imprint.
							ExpectLiveTool = true
						};
					}
					else
						tracker = (BodyTracker)null;
					((IBodyWithFacesInternal)inner).ImprintBodies((IBodyWithFaces)internalOther, (OblaLio.Modeler.ITracker)tracker);
				});
		}

		/// <summary>
		/// Imprint planar curves onto the faces of this body.
		/// </summary>
		/// <param name="segments">
		/// The curves to imprint.
		/// </param>
		/// <param name="faces">
		/// The faces to imprint onto.
		/// </param>
		/// <returns>
		/// A map from the new edges to the curves they were imprinted from.
		/// </returns>
		/// <version version="211" date="2019-02-28">
		/// Initial version.
		/// </version>
		public IDictionary<Edge, ITrimmedCurve> ImprintCurves(ICollection<ITrimmedCurve> segments, ICollection<Face> faces)
		{
			Argument.ObjectIsNotNull(nameof(segments), (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<Dictionary<Edge, ITrimmedCurve>>(delegate()
				{
					ISolidBody inner = this.Subject;
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(inner);
					BodyTracker tracker = nominalBody == null ? (BodyTracker)null : new BodyTracker(nominalBody, Array.Empty<INominalBody>());
					IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IEdge> edgeToCurveMap = ((IBodyWithFacesInternal)inner).ImprintCurves((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)TrimmedCurve.Unwrap(nameof (segments), segments), Face.Unwrap(nameof (faces), faces), (OblaLio.Modeler.ITracker)tracker);
					Dictionary<Edge, ITrimmedCurve> retVal = new Dictionary<Edge, ITrimmedCurve>(edgeToCurveMap.ValueCount);
					foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> keyValuePair in (IEnumerable<KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>>>)edgeToCurveMap)
					{
						foreach (OblaLio.Modeler.IEdge edge in keyValuePair.Value)
						{
							// Each new edge maps back to its source curve; a curve may yield many
							// edges.
							retVal.Add(Edge.Wrap(edge), TrimmedCurve.Wrap(keyValuePair.Key));
						}
					}
					return retVal;
				}));
		}

		/// <summary>
		/// Get the curves that have been imprinted onto the given faces of this body.
		/// </summary>
		/// <param name="segments">
		/// The curves to look up.
		/// </param>
		/// <param name="faces">
		/// The faces to search for the imprinted curves.
		/// </param>
		/// <returns>
		/// The imprinted curves that were found.
		/// </returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.ITrimmedCurve"/>
		/// <version version="211" date="2019-02-28">
		/// Initial version.
		/// </version>
		public ICollection<ITrimmedCurve> GetImprintedCurves(
		  ICollection<ITrimmedCurve> segments,
		  ICollection<Face> faces)
		{
			Argument.ObjectIsNotNull(nameof(segments), (object)segments);
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<ITrimmedCurve>>(() => TrimmedCurve.Wrap(((IBodyWithFacesInternal)this.Subject).GetImprintedCurves((IEnumerable<OblaLio.Geometry.ITrimmedCurve>)TrimmedCurve.Unwrap(nameof (segments), segments), Face.Unwrap(nameof (faces), faces)))));
		}

		/// <summary>
		/// Gets the results of intersecting the bodies.
		/// </summary>
		/// <param name="other">
		/// The other body to intersect with.
		/// </param>
		/// <returns>
		/// The intersections between the bodies.
		/// </returns>
		/// <version version="211" date="2019-02-28">
		/// Initial version.
		/// </version>
		public ICollection<BodyIntersection> GetIntersections(Body other)
		{
			Argument.ObjectIsNotNull(nameof(other), (object)other);
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<BodyIntersection[]>(delegate()
				{
					OblaLio.Modeler.ISolidBody subject = Body.Unwrap("other", other);
					return ((IBodyWithFacesInternal)this.Subject).GetIntersections((OblaLio.Geometry.Matrix)null, (ICollection<OblaLio.Modeler.IFace>)null, (IBodyWithFaces)subject, (OblaLio.Geometry.Matrix)null, (ICollection<OblaLio.Modeler.IFace>)null, 0.0).Select<IBodyIntersectionResult, BodyIntersection>((Func<IBodyIntersectionResult, BodyIntersection>)(result => new BodyIntersection(result))).ToArray<BodyIntersection>();
				}));
		}

		/// <summary>
		/// Copy body without the original.
		/// </summary>
		/// <version version="213" date="2019-07-22">
		/// Initial version.
		/// </version>
		public Body Copy()
			=> RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<Body>(delegate()
				{
					OblaLio.Modeler.ISolidBody result = ((IBodyOperations<OblaLio.Modeler.ISolidBody>)this.Subject).Copy((OblaLio.Modeler.ITracker)null);
					NewBodies.Add(result);
					return Body.Wrap(result);
				}));

		/// <summary>
		/// Copy body without the original returns mapping of old faces and edges to new, but is slightly slower than the non-mapping function.
		/// </summary>
		/// <param name="oldFaceToNewFace">
		/// Source Face to target face collection.
		/// </param>
		/// <param name="oldEdgeToNewEdge">
		/// Source Edge to target edge collection.
		/// </param>
		/// <version version="231" date="2022-07-05">
		/// Initial version.
		/// </version>
		public Body Copy(out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
		{
			return this.CopyFacesWithMapping(null, out oldFaceToNewFace, out oldEdgeToNewEdge);
		}

		/// <summary>
		/// Copy faces from body into a new body.
		/// </summary>
		/// <remarks>
		/// Copying faces on this body will make a copy of only the faces given. Faces must be
		/// on the same body.
		/// </remarks>
		/// <param name="faces">
		/// The target faces to copy.
		/// </param>
		/// <version version="213" date="2019-07-22">
		/// Initial version.
		/// </version>
		public Body CopyFaces(ICollection<Face> faces)
		{
			Argument.ObjectIsNotNull(nameof(faces), (object)faces);
			// An empty face list is rejected rather than producing an empty body.
			Argument.CollectionIsNotEmpty<Face>(nameof(faces), faces);
			ISolidBody inner = this.Subject;
			ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap(nameof(faces), faces);
			if (internalFaces.Any((Func<OblaLio.Modeler.IFace, bool>)(internalFace => internalFace.Body != inner)))
				throw Body.FacesFromWrongBody;
			return RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<Body>(delegate()
				{
					OblaLio.Modeler.ISolidBody body = ((ISolidBodyInternal)inner).CopyFaces(internalFaces, (OblaLio.Modeler.ITracker)null);
					NewBodies.Add(body);
					return Body.Wrap(body);
				}));
		}

		/// <summary>
		/// Copy faces from body into a new body.
		/// </summary>
		/// <remarks>
		/// Copying faces on this body will make a copy of only the faces given. Faces must be
		/// on the same body.
		/// </remarks>
		/// <param name="faces">
		/// The target faces to copy.
		/// </param>
		/// <param name="oldFaceToNewFace">
		/// Source Face to target face collection.
		/// </param>
		/// <param name="oldEdgeToNewEdge">
		/// Source Edge to target edge collection.
		/// </param>
		/// <version version="231" date="2022-07-05">
		/// Initial version.
		/// </version>
		public Body CopyFaces(ICollection<Face> faces, out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
		{
			Argument.ObjectIsNotNull(nameof(faces), (object)faces);
			Argument.CollectionIsNotEmpty<Face>(nameof(faces), faces);
			ISolidBody inner = this.Subject;
			ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap(nameof(faces), faces);
			if (internalFaces.Any((Func<OblaLio.Modeler.IFace, bool>)(internalFace => internalFace.Body != inner)))
				throw Body.FacesFromWrongBody;
			return this.CopyFacesWithMapping(internalFaces, out oldFaceToNewFace, out oldEdgeToNewEdge);
		}

		/// <summary>
		/// Implements the copy with mapping.
		/// </summary>
		/// <returns>
		/// The copied body.
		/// </returns>
		/// <param name='internalFaces'>
		/// Internal faces, or null to copy the whole body.
		/// </param>
		/// <param name='oldFaceToNewFace'>
		/// Old face to new face.
		/// </param>
		/// <param name='oldEdgeToNewEdge'>
		/// Old edge to new edge.
		/// </param>
		/// <version version="231" date="2022-07-05">
		/// Initial version. Refactored off of Copy.
		/// </version>
		private Body CopyFacesWithMapping(ICollection<OblaLio.Modeler.IFace> internalFaces, out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
		{
			Dictionary<Face, Face> faceTable = null;
			Dictionary<Edge, Edge> edgeTable = null;
			var retVal = RemoteObject.Result(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				new GetValue<Body>(delegate()
				{
					// The tracker keeps internal and cross-evaluation links, so each copied face
					// and edge can be traced to its source.
					CopyTracker tracker = new CopyTracker(TrackerOptions.IncludeInternal | TrackerOptions.IncludeAccrossEvaluation);
					OblaLio.Modeler.ISolidBody body = internalFaces == null ?
					((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)this.Subject).Copy((OblaLio.Modeler.ITracker)tracker) :
					((OblaLio.Modeler.ISolidBodyInternal)this.Subject).CopyFaces(internalFaces, (OblaLio.Modeler.ITracker)tracker);

					ICollection<OblaLio.Modeler.IFace> bodyFaces = ((IBodyWithFacesInternal)body).Faces;
					faceTable = new Dictionary<Face, Face>(bodyFaces.Count);
					foreach(var face in bodyFaces)
					{
						// Duplicate source faces would throw on Add.
						faceTable.Add(Face.Wrap(tracker.GetOldFace(face)), Face.Wrap(face));
					}
					
					ICollection<OblaLio.Modeler.IEdge> bodyEdges = ((IBodyWithEdgesInternal)body).Edges;
					edgeTable = new Dictionary<Edge, Edge>(bodyEdges.Count);
					foreach(var edge in bodyEdges)
					{
						edgeTable.Add(Edge.Wrap(tracker.GetOldEdge(edge)), Edge.Wrap(edge));
					}
					
					NewBodies.Add(body);
					return Body.Wrap(body);
				}));
			// The tables are filled inside the delegate and handed out only after it returns.
			oldFaceToNewFace = faceTable;
			oldEdgeToNewEdge = edgeTable;
			return retVal;
		}

		/// <summary>
		/// Gets the tessellation of the faces.
		/// </summary>
		/// <param name="faces">
		/// Faces to tessellate.
		/// </param>
		/// <param name="options">
		/// Tessellation options.
		/// </param>
		/// <version version="220" date="2020-10-15">
		/// Initial version.
		/// </version>
		public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces, TessellationOptions options)
			=> this.GetTessellation(faces, options, false, false);

		/// <summary>
		/// Gets the tessellation of the faces.
		/// </summary>
		/// <param name="faces">
		/// Faces to tessellate.
		/// </param>
		/// <param name="options">
		/// Tessellation options.
		/// </param>
		/// <param name="parallel">
		/// Parallel.
		/// </param>
		/// <param name="showProgress">
		/// Show progress.
		/// </param>
		/// <version version="220" date="2020-10-15">
		/// Initial version.
		/// </version>
		public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces, TessellationOptions options, bool parallel, bool showProgress)
		{
			Argument.ObjectIsNotNull(nameof(options), options);
			ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
			// Null faces skip the ownership check and tessellate the whole body.
			if (internalFaces != null)
			{
				ISolidBody subject = this.Subject;
				if (internalFaces.Any((Func<OblaLio.Modeler.IFace, bool>)(internalFace => internalFace.Body != subject)))
					throw Body.FacesFromWrongBody;
			}
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<IDictionary<Face, FaceTessellation>>(delegate()
				{
					OblaLio.Geometry.TessellationInfo info = TessellationOptionsHelper.ToInternal(options);
					if (parallel)
						info.UseMultipleThreads = true;
					IBodyRendering bodyRendering;
					if (showProgress)
					{
						int threads = 0;
						if (parallel && DefaultModeler.Modeler.ThreadCount > 0)
							threads = DefaultModeler.Modeler.ThreadCount - 1;
						ProgressPopupOptions popupOptions = new ProgressPopupOptions() {
							Show = true,
							Button = ProgressPopupButton.Cancel,
							Transparent = false
						};
						ProgressTrackerTask.Options ops = new ProgressTrackerTask.Options() {
							PopupOptions = popupOptions,
							Delay = true,
							NumParallelTasks = threads
						};
						using (ProgressTrackerTask bar = new ProgressTrackerTask(OblaLio.UserInterface.GraphicsSceneContext.ProgressTrackerFacetingCaption, 100, ops))
						{
							// Per-face progress is hooked up only in parallel mode.
							if (threads > 0)
							{
								info.ProgressTracker = bar;
								info.ProgressTrackerText = OblaLio.UserInterface.GraphicsSceneContext.ProgressTrackerFacetingFaceCaption;
							}
							bodyRendering = ((IBodyWithFacesInternal)this.Subject).GetFacetRendering(internalFaces, info);
						}
					}
					else
						bodyRendering = ((IBodyWithFacesInternal)this.Subject).GetFacetRendering(internalFaces, info);
					Dictionary<Face, FaceTessellation> result = new Dictionary<Face, FaceTessellation>();
					foreach (KeyValuePair<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceRendering> keyValuePair in (IEnumerable<KeyValuePair<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceRendering>>)bodyRendering.FaceRendering)
						result[Face.Wrap(keyValuePair.Key)] = new FaceTessellation(keyValuePair.Value);
					return result;
				}));
		}

		/// <summary>
		/// Directly sets the geometry of one or more faces and has an automatic repair operation that regenerates shared edges and vertices.
		/// </summary>
		/// <param name="faceToGeometry">
		/// A map from faces on this body to the new geometry.
		/// </param>
		/// <version version="221" date="2021-07-09">
		/// Initial version.
		/// </version>
		public void SetFaceGeometry(IDictionary<Face, FaceGeometry> faceToGeometry)
		{
			Argument.ObjectIsNotNull(nameof(faceToGeometry), (object)faceToGeometry);
			// Always succeed for an empty map.
			if (faceToGeometry.Count == 0)
				return;
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					List<OblaLio.Modeler.IFaceGeometry> faceGeometry = new List<OblaLio.Modeler.IFaceGeometry>();
					foreach (KeyValuePair<Face, FaceGeometry> pair in (IEnumerable<KeyValuePair<Face, FaceGeometry>>)faceToGeometry)
					{
						// 1. Validate the target face.
						OblaLio.Modeler.IFace face = Face.Unwrap("face", pair.Key);
						// Each face must belong to this body.
						if(face.Body != inner)
							throw Body.FacesFromWrongBody;
						// 2. Unwrap the new geometry.
						OblaLio.Geometry.ISurface surface = Surface.Unwrap("Surface", pair.Value.Surface);
						faceGeometry.Add((OblaLio.Modeler.IFaceGeometry)new OblaLio.Modeler.FaceGeometry(face, surface, pair.Value.IsReversed));
					}
					// 3. Replace the Face geometry.
					if (!((IBodyWithFacesInternal)inner).ReplaceFaceGeometry((ICollection<OblaLio.Modeler.IFaceGeometry>)faceGeometry, (ICollection<OblaLio.Modeler.IEdgeGeometry>)null, (ICollection<OblaLio.Modeler.IVertexGeometry>)null, (ReplaceGeometryHints)null, (RepairOptions)null, (OblaLio.Modeler.ITracker)Body.GetBodyTracker(inner), (IModelerStatus)null))
						throw Error.OperationFailed;
				});
		}

		/// <summary>
		/// Reverses this body.
		/// </summary>
		/// <version version="221" date="2021-07-09">
		/// Initial version.
		/// </version>
		public void Reverse() => RemoteObject.Execute(
			RemoteObject.Access.Write,
			RemoteObject.UseThread.Any,
			delegate()
			{
				ISolidBody body = this.Subject;
				((IBodyWithFacesInternal)body).Reverse((OblaLio.Modeler.ITracker)Body.GetBodyTracker(body));
			});

		static BodyTracker GetBodyTracker(OblaLio.Modeler.ISolidBody body)
		{
			INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
			return nominalBody != null ? new BodyTracker(nominalBody, Array.Empty<INominalBody>()) : (BodyTracker)null;
		}

		internal static Exception FacesFromWrongBody => new ArgumentException("Faces must belong to this body.");

		/// <summary>
		/// Deletes the faces.
		/// </summary>
		/// <param name="faces">
		/// Faces of this body to delete.
		/// </param>
		/// <param name="repairAction">
		/// How the gap left by the deleted faces is repaired.
		/// </param>
		/// <version version="221" date="2021-07-09">
		/// Initial version.
		/// </version>
		public void DeleteFaces(ICollection<Face> faces, RepairAction repairAction)
		{
			Argument.ObjectIsNotNull(nameof(faces), (object)faces);
			if (faces.Count == 0)
				return;
			RemoteObject.Execute(
				RemoteObject.Access.Write,
				RemoteObject.UseThread.Any,
				delegate()
				{
					ISolidBody inner = this.Subject;
					ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
					if (internalFaces.Any((Func<OblaLio.Modeler.IFace, bool>)(internalFace => internalFace.Body != inner)))
						throw Body.FacesFromWrongBody;
					INominalBody nominalBody = NominalBodyHelper.GetNominalBody(inner);
					OblaLio.UserInterface.BodyAppearanceHelper bodyAppearanceHelper = null;
					BodyTracker bodyTracker = null;
					if (nominalBody != null)
					{
						bodyAppearanceHelper = new OblaLio.UserInterface.BodyAppearanceHelper(nominalBody);
						bodyTracker = new BodyTracker(nominalBody, Array.Empty<INominalBody>());
						using (BufferedTrackerBlock trackerBlock = new BufferedTrackerBlock((OblaLio.Modeler.ITracker)bodyTracker))
						{
							try
							{
								using (Transaction transaction = new Transaction())
								{
									// The deletion runs in a transaction inside the buffered
									// tracker, so a failure cancels the tracked changes before
									// rethrowing.
									Body.doDeleteFaces(inner, internalFaces, repairAction, (OblaLio.Modeler.ITracker)bodyTracker);
									transaction.Commit();
								}
								trackerBlock.Commit();
								bodyAppearanceHelper.Apply(nominalBody);
							}
							catch (Exception)
							{
								trackerBlock.Cancel();
								throw;
							}
						}
					}
					else
						Body.doDeleteFaces(inner, internalFaces, repairAction, (OblaLio.Modeler.ITracker)null);
				});
		}

		static void doDeleteFaces(OblaLio.Modeler.ISolidBody subject, ICollection<OblaLio.Modeler.IFace> internalFaces, RepairAction repairAction, OblaLio.Modeler.ITracker bodyTracker)
		{
			switch (repairAction)
			{
				case RepairAction.None:
				// Unknown repair actions behave like None.
				default:
					if (!((IBodyWithFacesInternal)subject).DeleteFaces(internalFaces, bodyTracker, (IModelerStatus)null))
						throw Error.OperationFailed;
					break;
				case RepairAction.GrowSurrounding:
					if (!((IBodyWithFacesInternal)subject).DeleteFaces(internalFaces, HealAction.Continue, bodyTracker, (IModelerStatus)null))
						throw Error.OperationFailed;
					break;
				case RepairAction.CapAcross:
					if (!((IBodyWithFacesInternal)subject).DeleteFaces(internalFaces, HealAction.Discard, bodyTracker, (IModelerStatus)null))
						throw Error.OperationFailed;
					break;
			}
		}

		/// <summary>
		/// Intersects this body with a curve.
		/// </summary>
		/// <param name="curve">
		/// The curve to intersect with.
		/// </param>
		/// <returns>
		/// The intersection points.
		/// </returns>
		public virtual ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
		{
			Argument.ObjectIsNotNull("curve", (object)curve);
			return RemoteObject.Result(
				RemoteObject.Access.Read,
				RemoteObject.UseThread.Any,
				new GetValue<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>(() => BodyHelper.IntersectWithCurve(this.Subject, Curve.Unwrap("curve", curve))));
		}

		[Extension(typeof(OblaLio.Modeler.ISolidBody))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
				=> new Body((OblaLio.Modeler.ISolidBody)subject);
		}
	}
}
