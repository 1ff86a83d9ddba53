/*
 * Helpers for radial offset and related face relationships on a nominal body: they widen the set
 * of faces to move, build offset surfaces, adjust smooth imprinted edges, and find mirror and
 * offset partner faces. AddRadialFacesIntoFaceTransforms and UpdatePatternFaces grow caller-owned
 * collections in place, adding only faces of the given body that are not yet present.
 * CreateRadialOffsetSurface builds analytic surfaces with a changed radius and passes revolved
 * surfaces to RadialOffsetRevolvedSurface, which sweeps a shifted generatrix around the axis.
 * CheckMirroring and CheckThin pair entries of a face geometry list through FindGermaneFaceNo and
 * return dictionaries keyed by face geometry.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
	public abstract partial class FaceRelationship : Evaluation, IFaceRelationship
	{
		/// <summary>
		/// Adds each radial offset face of nomBody that has no entry yet, with an identity
		/// transform, so it is kept in place while the other faces move; faces of other bodies are
		/// ignored.
		/// </summary>
		static void AddRadialFacesIntoFaceTransforms(INominalBody nomBody, ICollection<KeyValuePair<INominalFace, Matrix>> nomFaceTransforms, ICollection<INominalFace> radialOffsetFaces)
		{
			if (radialOffsetFaces == null || radialOffsetFaces.Count == 0)
			{
				return;
			}
			// Keys are gathered into a set so membership checks do not scan the collection; the
			// set is also updated inside the loop, so a face listed twice in radialOffsetFaces is
			// added only once.
			var existingFaces = new Set<INominalFace>();
			foreach (var key in nomFaceTransforms)
			{
				existingFaces.Add(key.Key);
			}
			foreach (var face in radialOffsetFaces)
			{
				if (face.Parent == nomBody && !existingFaces.Contains(face))
				{
					nomFaceTransforms.Add(new KeyValuePair<INominalFace, Matrix>(face, Matrix.Identity));
					existingFaces.Add(face);
				}
			}
		}

		/// <summary>
		/// Extends nomFaces with every patterned counterpart of its faces that lies in the same
		/// body, looked up through the part's face-to-member table.
		/// </summary>
		static void UpdatePatternFaces(INominalBody nomBody, ICollection<INominalFace> nomFaces)
		{
			if (nomBody == null || nomBody.IsDeleted || nomFaces == null)
			{
				return;
			}
			var faceToMemberTable = Pattern.GetFaceToMemberTable(nomBody.GetParent<IPart>());
			// Iterates a copy because nomFaces grows inside the loop; faces added here are not
			// expanded again, since the copy is taken once before the loop.
			foreach (var nomFace in CollectionHelper.Copy(nomFaces))
			{
				foreach (var otherNomFace in Pattern.GetAllOtherPatternedFaces(faceToMemberTable, nomFace, Matrix.Identity, null, null).Keys)
				{
					if (!nomFaces.Contains(otherNomFace) && nomBody == otherNomFace.Parent)
					{
						nomFaces.Add(otherNomFace);
					}
				}
			}
		}

		/// <summary>
		/// Builds a concentric circle or ellipse from the edge curve with the offset added to each
		/// radius; for an ellipse both radii grow by the same amount, e.g. 6 and 4 with offset 1
		/// give 7 and 5. Any other curve type yields null.
		/// </summary>
		static ICurve GetRadialOffsetCurve(IEdge edge, double radialOffset, ISurface newSurface)
		{
			var circle = edge.GetCurve<ICircle>();
			if (circle != null)
			{
				return new Circle(circle.Origin, circle.DirX, circle.DirY, circle.Radius + radialOffset);
			}
			var ellipse = edge.GetCurve<IEllipse>();
			if (ellipse != null)
			{
				return new Ellipse(ellipse.Origin, ellipse.DirX, ellipse.DirY, ellipse.MajorRadius + radialOffset, ellipse.MinorRadius + radialOffset);
			}
			return null;
		}

		/// <summary>
		/// The return value says whether the surface type is handled, not whether a surface was
		/// made: for cone, cylinder, torus and sphere it returns true even when newSurface stays
		/// null because the new radius is not positive.
		/// </summary>
		public static bool CreateRadialOffsetSurface(IFace face, double radialOffset, out ISurface newSurface)
		{
			newSurface = null;
			switch (face.SurfaceType)
			{
				case SurfaceType.Cone:
					{
						var geomSurf = face.GetSurface<ICone>();
						var radius = geomSurf.Radius + radialOffset;
						if (Accuracy.LengthIsPositive(radius))
						{
							newSurface = new Cone(geomSurf.Origin, geomSurf.DirX, geomSurf.DirY, radius, geomSurf.HalfAngle);
						}
						return true;
					}
				case SurfaceType.Cylinder:
					{
						var geomSurf = face.GetSurface<ICylinder>();
						// Example: a cylinder of radius 5 with offset -5 gives 0, which fails
						// LengthIsPositive, so newSurface stays null while the method still
						// returns true.
						var radius = geomSurf.Radius + radialOffset;
						if (Accuracy.LengthIsPositive(radius))
						{
							newSurface = new Cylinder(geomSurf.Origin, geomSurf.DirX, geomSurf.DirY, radius);
						}
						return true;
					}
				case SurfaceType.Torus:
					{
						var geomSurf = face.GetSurface<ITorus>();
						var majorRadius = geomSurf.MajorRadius + radialOffset;
						// The torus keeps its minor radius, so the major radius must stay above
						// it; major 10, minor 3 and offset -8 give 2, which is rejected.
						if (Accuracy.LengthIsPositive(majorRadius) && majorRadius > geomSurf.MinorRadius)
						{
							newSurface = new Torus(geomSurf.Origin, geomSurf.DirX, geomSurf.DirY, majorRadius, geomSurf.MinorRadius);
						}
						return true;
					}
				case SurfaceType.Sphere:
					{
						var geomSurf = face.GetSurface<ISphere>();
						var radius = geomSurf.Radius + radialOffset;
						if (Accuracy.LengthIsPositive(radius))
						{
							newSurface = new Sphere(geomSurf.Origin, geomSurf.DirX, geomSurf.DirY, radius);
						}
						return true;
					}
				case SurfaceType.Revolve:
					// Revolved faces return true only when a revolved surface is obtained; the
					// result of RadialOffsetRevolvedSurface can still be null, and other revolved
					// cases fall through to false.
					if (face.IsRotational)
					{
						var revolvedSurface = face.GetSurface<IRevolvedSurface>();
						if (revolvedSurface != null)
						{
							newSurface = RadialOffsetRevolvedSurface(revolvedSurface, radialOffset);
							return true;
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Finds the outward direction from the axis to the generatrix, translates the whole
		/// generatrix along it by radialOffset, then sweeps the shifted curve around a circle about
		/// the axis and takes the resulting face's surface. Returns null when no direction or
		/// radius can be found or the sweep does not give one body with one face.
		/// </summary>
		public static ISurface RadialOffsetRevolvedSurface(IRevolvedSurface revolvedSurface, double radialOffset)
		{
			// The midpoint is tried first, then the ends, because a sample lying on the axis
			// projects onto itself and gives a zero direction.
			var samplePoints = new Point3D[] {revolvedSurface.Generatrix.MidPoint,
				revolvedSurface.Generatrix.StartPoint, revolvedSurface.Generatrix.EndPoint};
			var dirToCurve = Direction.Zero;
			foreach (var samplePoint in samplePoints)
			{
				var projPoint = revolvedSurface.Axis.ProjectPoint(samplePoint).Point;
				dirToCurve = (samplePoint - projPoint).Direction;
				if (!dirToCurve.IsZero)
				{
					break;
				}
			}
			ISurface newRevolvedSurface = null;
			if (!dirToCurve.IsZero)
			{
				// A single translation moves every point of the generatrix by the same vector, so
				// the radial change equals radialOffset only along dirToCurve.
				var offsetTransform = Matrix.CreateTranslation(dirToCurve * radialOffset);
				var offsetCurve = TrimmedCurve.Create(revolvedSurface.Generatrix, offsetTransform);
				samplePoints = new Point3D[] { offsetCurve.MidPoint, offsetCurve.StartPoint, offsetCurve.EndPoint };
				// The sweep circle uses the largest axis distance among the three samples of the
				// offset curve, e.g. 9, 12 and 11 give a circle of radius 12.
				var maxRadius = 0.0;
				foreach (var samplePoint in samplePoints)
				{
					var radius = (samplePoint - revolvedSurface.Axis.ProjectPoint(samplePoint).Point).Magnitude;
					if (radius > maxRadius)
					{
						maxRadius = radius;
					}
				}
				if (Accuracy.LengthIsPositive(maxRadius))
				{
					var curve = TrimmedCurve.Create(new Circle(revolvedSurface.Origin, revolvedSurface.Direction, maxRadius));
					var loftEdges = new List<IEdge>();
					var bodies = ModelerPullHelper.SweepCurves(CollectionHelper.Collection(offsetCurve), CollectionHelper.Collection(curve), loftEdges, true);
					ISolidBody body = null;
					IFace temp = null;
					// The surface is kept only when exactly one body with exactly one face is
					// produced; all swept bodies are disposed afterwards, including when none is
					// kept.
					if (CollectionHelper.TryGetSingleMember(bodies, out body) && CollectionHelper.TryGetSingleMember(body.Faces, out temp))
					{
						newRevolvedSurface = temp.Surface;
					}
					foreach (var b in bodies)
					{
						b.Dispose();
					}
				}
			}
			return newRevolvedSurface;
		}

		/// <summary>
		/// Only under the ACIS modeler. Returns every smooth edge of faces that have an entry in
		/// totalTransforms. For such faces flagged allOuter, smooth edges whose adjacent faces are
		/// all planes get a transformed edge geometry, the hints are cleared, and their end
		/// vertices are moved when that fits the edges outside the moving faces.
		/// </summary>
		public static Set<IEdge> SetSmoothImprintedEdges(INominalBody nomBody, IList<IFaceGeometry> faceGeomList, IDictionary<INominalFace, Matrix> totalTransforms, ref IList<IEdgeGeometry> edgeGeomList, ref IList<IVertexGeometry> vertexGeomList, ref ReplaceGeometryHints hints)
		{
			var imprintedEdges = new Set<IEdge>();
			if (DefaultModeler.IsAcis)
			{
				// Edges of all live faces in the list move with those faces, so the vertex check
				// below ignores them.
				var existingEdges = new Set<IEdge>();
				var allFaces = new List<IFace>(faceGeomList.Count);
				foreach (var faceGeom in faceGeomList)
				{
					if (!faceGeom.Face.IsDeleted)
					{
						allFaces.Add(faceGeom.Face);
						existingEdges.AddRange(faceGeom.Face.Edges);
					}
				}
				foreach (var faceGeom in CollectionHelper.Copy(faceGeomList))
				{
					var allOuter = false;
					var connectedVertices = new Set<IVertex>();
					var clampSurf = faceGeom.Surface as IPlane;
					var faceNom = nomBody.Form.GetDesignFace(faceGeom.Face);
					Matrix transform = null;
					if (totalTransforms.ContainsKey(faceNom))
					{
						transform = totalTransforms[faceNom];
						if (clampSurf != null)
						{
							// allOuter is set for a plane with a single loop, or when the first
							// smooth edge of its outer loop lies only between planes; the scan
							// stops at the first smooth edge whatever it finds.
							if (faceGeom.Face.Loops.Count == 1)
							{
								allOuter = true;
							}
							else
							{
								ILoop outerLoop = null;
								foreach (var loop in faceGeom.Face.Loops)
								{
									if (loop.IsOuter)
									{
										outerLoop = loop;
										break;
									}
								}
								if (outerLoop != null)
								{
									foreach (var edge in outerLoop.Edges)
									{
										if (edge.IsSmooth)
										{
											var hasNonPlanar = false;
											foreach (var face in edge.Faces)
											{
												if (face.SurfaceType != SurfaceType.Plane)
												{
													hasNonPlanar = true;
													break;
												}
											}
											if (hasNonPlanar)
											{
												break;
											}
											else
											{
												allOuter = true;
												break;
											}
										}
									}
								}
							}
						}
						foreach (var edge in faceGeom.Face.Edges)
						{
							if (edge.IsSmooth)
							{
								imprintedEdges.Add(edge);
								if (allOuter)
								{
									// Despite its name, allPlanar becomes true once a non-planar
									// adjacent face is found, so the block below runs only when
									// every adjacent face is a plane.
									var allPlanar = false;
									foreach (var adjacentFace in edge.Faces)
									{
										if (adjacentFace.SurfaceType != SurfaceType.Plane)
										{
											allPlanar = true;
											break;
										}
									}
									if (allPlanar == false)
									{
										//This edge must be unsmoothed along with the clamped one
										hints = null;
										var geom = edge.CurveCreateTransformedCopy(transform);
										edgeGeomList.Add(new EdgeGeometry(edge, geom, edge.IsReversed));
										// vertexGeomList is created on demand here, so the vertex
										// loop below can add to it.
										if (vertexGeomList == null)
										{
											vertexGeomList = new List<IVertexGeometry>();
										}
										if (edge.Start != null)
										{
											connectedVertices.Add(edge.Start);
										}
										if (edge.End != null)
										{
											connectedVertices.Add(edge.End);
										}
									}
								}
							}
						}
						// A vertex gets its transformed position only if every edge at it that is
						// not in existingEdges still passes through that position; otherwise the
						// vertex is left unchanged.
						foreach (var vertex in connectedVertices)
						{
							var pos = transform * vertex.Position;
							var ok = true;
							foreach (var edge in vertex.Edges)
							{
								if (!existingEdges.Contains(edge))
								{
									if (!edge.Curve.ContainsPoint(pos))
									{
										ok = false;
										break;
									}
								}
							}
							if (ok)
							{
								vertexGeomList.Add(new VertexGeometry(vertex, pos));
							}
						}
					}
				}
			}
			return imprintedEdges;
		}

		/// <summary>
		/// Pairs each face with another face in the list whose surface matches the opposite side of
		/// a mirror relationship. Returns true when any pair was found.
		/// </summary>
		static bool CheckMirroring(INominalBody nomBody, IList<IFaceGeometry> faceGeomList, out IDictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>> mirroredFaces)
		{
			// Both flags are reset per relationship, and the first relationship whose either face
			// has the same surface ends the search for this face, even if no partner index was
			// found.
			var matchedPlane = false;
			var matchedMirror = false;
			mirroredFaces = new Dictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>>();
			var mirroringRelationships = nomBody.Parent.GetChildren<IMirrorRelationship>();

			for (int i = 0; i < faceGeomList.Count; ++i)
			{
				var face = faceGeomList[i].Face;
				foreach (var relationship in mirroringRelationships)
				{
					int faceNo = -1;
					var nomFace1 = relationship.FirstFace;
					var nomFace2 = relationship.SecondFace;
					if (nomFace1 != null && !nomFace1.IsDeleted && nomFace2 != null && !nomFace2.IsDeleted)
					{
						var mirroredFace = nomFace1.ModelerFace;
						var mirroringFace = nomFace2.ModelerFace;
						if (mirroredFace != null && !mirroredFace.IsDeleted && mirroringFace != null && !mirroringFace.IsDeleted)
						{
							var surface = face.Surface;
							var compareMirrored = surface.CompareTo(mirroredFace.Surface);
							var compareMirroring = surface.CompareTo(mirroringFace.Surface);
							matchedPlane = false;
							matchedMirror = false;
							if (compareMirrored.Equals(GeometryComparison.Same))
							{
								matchedPlane = true;
								if (!mirroredFaces.ContainsKey(faceGeomList[i]))
								{
									// A face matching the mirrored side is paired with the list
									// entry matching the mirroring side, and the reverse in the
									// other branch.
									faceNo = FindGermaneFaceNo(faceGeomList, i, nomFace2);
								}
							}
							else if (compareMirroring.Equals(GeometryComparison.Same))
							{
								matchedMirror = true;
								if (!mirroredFaces.ContainsKey(faceGeomList[i]))
								{
									faceNo = FindGermaneFaceNo(faceGeomList, i, nomFace1);
								}
							}
							if (faceNo >= 0)
							{
								mirroredFaces.Add(faceGeomList[i], new Pair<IFaceGeometry, IFaceRelationship>(faceGeomList[faceNo], relationship));
							}
							if (matchedPlane | matchedMirror)
							{
								break;
							}
						}
					}
				}
			}
			return mirroredFaces.Count > 0;
		}

		/// <summary>
		/// Returns the index of the first entry other than toSkip whose face geometry is the same
		/// as nomFace's modeler surface, or -1 when there is none; skipping toSkip keeps a face
		/// from pairing with itself.
		/// </summary>
		static int FindGermaneFaceNo(IList<IFaceGeometry> faceGeomList, int toSkip, INominalFace nomFace)
		{
			var design = nomFace.ModelerFace;
			if (design == null || design.IsDeleted)
				return -1;
			var surface = design.Surface;
			if (surface == null)
				return -1;
			for (int i = 0; i < faceGeomList.Count; ++i)
			{
				if (i != toSkip)
				{
					if (faceGeomList[i].Face.CompareGeometry(surface).Equals(GeometryComparison.Same))
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// For each face, only the first offset relationship naming its design face is used:
		/// whether or not a partner entry is found, the loop over relationships stops there.
		/// </summary>
		static bool CheckThin(INominalBody nomBody, IList<IFaceGeometry> faceGeomList, out IDictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>> offsetFaces)
		{
			var form = nomBody.Form;
			offsetFaces = new Dictionary<IFaceGeometry, Pair<IFaceGeometry, IFaceRelationship>>();
			var thinningRelationships = nomBody.Parent.GetChildren<IOffsetRelationship>();
			for (int i = 0; i < faceGeomList.Count; ++i)
			{
				var face = faceGeomList[i].Face;
				var nomFace = form.GetDesignFace(face);
				int faceNo = -1;
				foreach (var relationship in thinningRelationships)
				{
					var nomFace1 = relationship.FirstFace;
					var nomFace2 = relationship.SecondFace;
					if (nomFace1 != null && nomFace2 != null)
					{
						if (nomFace1 == nomFace)
						{
							if (offsetFaces.ContainsKey(faceGeomList[i]))
							{
								break;
							}
							faceNo = FindGermaneFaceNo(faceGeomList, i, nomFace2);
							if (faceNo < 0)
							{
								break;
							}
							offsetFaces.Add(faceGeomList[i], new Pair<IFaceGeometry, IFaceRelationship>(faceGeomList[faceNo], relationship));
							break;
						}
						else if (nomFace2 == nomFace)
						{
							if (offsetFaces.ContainsKey(faceGeomList[i]))
							{
								break;
							}
							faceNo = FindGermaneFaceNo(faceGeomList, i, nomFace1);
							if (faceNo < 0)
							{
								break;
							}
							offsetFaces.Add(faceGeomList[i], new Pair<IFaceGeometry, IFaceRelationship>(faceGeomList[faceNo], relationship));
							break;
						}
					}
				}
			}
			return offsetFaces.Count > 0;
		}

		/// <summary>
		/// Maps the modeler face on the other side of each offset relationship that names this face
		/// to that relationship; if two relationships lead to the same face, the later one
		/// overwrites the earlier.
		/// </summary>
		static bool FindThin(INominalBody nomBody, INominalForm form, IFaceGeometry faceGeom, out IDictionary<IFace, IOffsetRelationship> offsetFaces)
		{
			offsetFaces = new Dictionary<IFace, IOffsetRelationship>();

			var nomFace = form.GetDesignFace(faceGeom.Face);
			if (nomFace == null)
				return false;

			var thinningRelationships = nomBody.Parent.GetChildren<IOffsetRelationship>();
			foreach (var relationship in thinningRelationships)
			{
				var nomFace1 = relationship.FirstFace;
				var nomFace2 = relationship.SecondFace;
				if (nomFace1 != null && nomFace2 != null)
				{
					var face1 = form.GetModelerFace(nomFace1);
					var face2 = form.GetModelerFace(nomFace2);
					if (face1 != null && face2 != null)
					{
						if (nomFace1 == nomFace)
							offsetFaces[face2] = relationship;
						else if (nomFace2 == nomFace)
							offsetFaces[face1] = relationship;
					}
				}
			}
			return offsetFaces.Count > 0;
		}

		static bool CanMoveAsWhole(ICollection<KeyValuePair<INominalFace, Matrix>> nomFaceTransforms)
		{
			return true;
		}
	}
}
