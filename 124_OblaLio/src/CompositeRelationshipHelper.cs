/*
 * Looks up and rebuilds composite face and edge relationships that tie together faces and edges of
 * nominal bodies held by a part. The lookup helpers first resolve an occurrence to its master,
 * then search the relationships stored as children of the part that owns the body. The conversion
 * helpers take a CopyTracker that maps old modeler faces and edges to new ones after a modeling
 * operation, and move, split or rebuild relationships from the old body onto the resulting bodies.
 * ConvertEdgeRelationships drives the private helpers in a fixed order: map old faces to new
 * faces, find created faces, recreate edge relationships, then group created faces into new face
 * relationships.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Collections;
	using Geometry;
	using Modeler;

	/// <summary>
	/// Stateless helper class; every method works only on the arguments it is given and on the
	/// relationship children of the parts they reach.
	/// </summary>
	public static class CompositeRelationshipHelper
	{
		#region Get Relationships

		/// <summary>
		/// Gets the relationships.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <returns></returns>
		public static ICollection<ICompositeRelationship> GetRelationships(IPart part)
		{
			// Relationships are stored on masters, so an occurrence is resolved first; a null
			// master yields an empty result rather than an exception.
			IPart master = Occurrence.GetMaster(part);

			LazyList<ICompositeRelationship> relationships = new LazyList<ICompositeRelationship>();

			if (master != null)
			{
				// Gathers relationships from every part master reached by WalkPartMasters from
				// this master, so relationships of nested parts are included alongside the part's
				// own.
				foreach (IPart nestedPart in master.WalkPartMasters)
				{
					relationships.AddRange(nestedPart.GetChildren<ICompositeRelationship>());
				}
			}

			return relationships.List;
		}

		#endregion

		#region Find Relationships

		/// <summary>
		/// Finds the face relationship.
		/// </summary>
		/// <param name="nomFace">The nom face.</param>
		/// <returns></returns>
		public static ICompositeFaceRelationship FindFaceRelationship(INominalFace nomFace)
		{
			// Non-generic convenience overload that asks for any face relationship type.
			return FindFaceRelationship<ICompositeFaceRelationship>(nomFace);
		}

		/// <summary>
		/// Finds the face relationship.
		/// </summary>
		/// <typeparam name="TCompositeFaceRelationship">The type of the composite face relationship.</typeparam>
		/// <param name="nomFace">The nom face.</param>
		/// <returns></returns>
		public static TCompositeFaceRelationship FindFaceRelationship<TCompositeFaceRelationship>(INominalFace nomFace)
			where TCompositeFaceRelationship : class, ICompositeFaceRelationship
		{
			// A null or deleted face has no relationship, so null is returned before any parent
			// lookup that would need a live face.
			if (nomFace == null || nomFace.IsDeleted)
			{
				return null;
			}

			// The face's Parent is its body and the body's Parent is the owning part, which holds
			// the relationship children; the query therefore runs against the master part, never
			// the occurrence.
			nomFace = Occurrence.GetMaster(nomFace);

			return nomFace.Parent.Parent.GetCompositeFaceRelationship<TCompositeFaceRelationship>(nomFace);
		}

		/// <summary>
		/// Finds the edge relationship.
		/// </summary>
		/// <param name="nomEdge">The nom edge.</param>
		/// <returns></returns>
		public static ICompositeEdgeRelationship FindEdgeRelationship(INominalEdge nomEdge)
		{
			// An edge without a trimmed curve is rejected up front, because the fallback search
			// below compares curves geometrically and needs one.
			if (nomEdge == null || nomEdge.IsDeleted || nomEdge.TrimmedCurve == null)
			{
				return null;
			}

			nomEdge = Occurrence.GetMaster(nomEdge);

			IPart part = nomEdge.Parent.Parent;

			// Direct lookup first; only when the part has no relationship that references this
			// exact edge does the slower geometric scan run.
			ICompositeEdgeRelationship relationship = part.GetCompositeEdgeRelationship<ICompositeEdgeRelationship>(nomEdge);

			if (relationship != null)
			{
				return relationship;
			}

			// Fallback scan over all edge relationships of the part: a relationship matches when
			// any of its live edges has a curve coincident with this edge's curve, so an edge
			// rebuilt with the same geometry still finds its relationship. The first match in
			// child order wins.
			foreach (ICompositeEdgeRelationship r in part.GetChildren<ICompositeEdgeRelationship>())
			{
				foreach (INominalEdge edge in r.Edges)
				{
					if (edge != null && !edge.IsDeleted && edge.TrimmedCurve != null)
					{
						if (Geometry.TrimmedCurve.AreCoincident(edge.TrimmedCurve, nomEdge.TrimmedCurve))
						{
							return r;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the edge relationships.
		/// </summary>
		/// <param name="nomFace">The nom face.</param>
		/// <returns></returns>
		public static ICollection<ICompositeEdgeRelationship> FindEdgeRelationships(INominalFace nomFace)
		{
			if (nomFace == null || nomFace.IsDeleted)
			{
				// A null or deleted face gets a shared empty collection rather than a new list.
				return EmptyCollection<ICompositeEdgeRelationship>.Default;
			}

			List<ICompositeEdgeRelationship> relationships = new List<ICompositeEdgeRelationship>();

			nomFace = Occurrence.GetMaster(nomFace);

			// Each edge of the master face is resolved through FindEdgeRelationship, including its
			// geometric fallback; the Contains check keeps every relationship once, in the order
			// of the face's edges, even when several edges share one relationship.
			foreach (INominalEdge nomEdge in nomFace.Edges)
			{
				ICompositeEdgeRelationship relationship = FindEdgeRelationship(nomEdge);

				if (relationship != null)
				{
					if (!relationships.Contains(relationship))
					{
						relationships.Add(relationship);
					}
				}
			}

			return relationships;
		}

		/// <summary>
		/// Finds the body relationships.
		/// </summary>
		/// <param name="body">The body.</param>
		/// <returns></returns>
		public static ICollection<ICompositeRelationship> FindBodyRelationships(INominalBody body)
		{
			// Unlike the other lookups, the body is used as given and not resolved to its master,
			// and matching compares parents by reference, so the body must be the same instance
			// the relationships point to.
			List<ICompositeRelationship> relationships = new List<ICompositeRelationship>();

			foreach (ICompositeRelationship relationship in body.Parent.GetChildren<ICompositeRelationship>())
			{
				bool match = false;

				// A relationship that is a face relationship is tested only on its faces; the
				// else-if means the edge checks run only for relationships that are not face
				// relationships.
				ICompositeFaceRelationship faceRelationship = relationship as ICompositeFaceRelationship;
				ICompositeEdgeRelationship edgeRelationship = relationship as ICompositeEdgeRelationship;

				if (faceRelationship != null)
				{
					foreach (INominalFace nomFace in faceRelationship.Faces)
					{
						if (nomFace != null && ReferenceEquals(nomFace.Parent, body))
						{
							match = true;
							break;
						}
					}
				}
				else if (edgeRelationship != null)
				{
					// An edge relationship matches through its own Face when that face lies on the
					// body; only otherwise are its individual edges checked, and one edge on the
					// body is enough.
					if (edgeRelationship.Face != null && ReferenceEquals(edgeRelationship.Face.Parent, body))
					{
						match = true;
					}
					else
					{
						foreach (INominalEdge nomEdge in edgeRelationship.Edges)
						{
							if (nomEdge != null && ReferenceEquals(nomEdge.Parent, body))
							{
								match = true;
								break;
							}
						}
					}
				}

				if (match)
				{
					relationships.Add(relationship);
				}
			}

			return relationships;
		}

		#endregion

		#region TransformBodyRelationships

		/// <summary>
		/// Transforms the body relationships.
		/// </summary>
		/// <param name="body">The body.</param>
		/// <param name="transform">The transform.</param>
		public static void TransformBodyRelationships(INominalBody body, Matrix transform)
		{
			// The full list of matching relationships is built before any transform is applied, so
			// transforming one relationship cannot change which others are found.
			foreach (ICompositeRelationship relationship in FindBodyRelationships(body))
			{
				relationship.Transform(transform);
			}
		}

		#endregion

		#region Convert Edge Relationships

		/// <summary>
		/// Returns the faces of the new bodies that count as newly created: a face qualifies only
		/// if its geometry is not coincident with any old face and the tracker cannot map it back
		/// to an old face. The old-face comparison is a nested loop, so cost grows with old faces
		/// times new faces.
		/// </summary>
		private static ICollection<INominalFace> GetCreatedFaces(
			CopyTracker tracker,
			INominalBody oldBody,
			ICollection<INominalBody> newBodies)
		{
			List<INominalFace> createdFaces = new List<INominalFace>();

			foreach (INominalBody newBody in newBodies)
			{
				foreach (INominalFace newFace in newBody.Faces)
				{
					bool coincides = false;

					foreach (INominalFace oldFace in oldBody.Faces)
					{
						if (GeometryComparisonHelper.CoincidentForms(oldFace.ModelerFace, newFace.ModelerFace))
						{
							coincides = true;
							break;
						}
					}

					if (!coincides)
					{
						IFace oldModelerFace;

						// Coincident faces are already skipped above; a face that is not
						// coincident but that the tracker reports as coming from an old face is a
						// modified face, not a created one.
						if (!tracker.TryGetOldFace(newFace.ModelerFace, out oldModelerFace))
						{
							createdFaces.Add(newFace);
						}
					}
				}
			}

			// newFaces is empty. Some of the edge relationships are probably not related to faces we're looking at.
			// Relationships will be broken by associative modeler operators if the body is split/divided, etc..
			// This leaves us no reference to a relationship because the API checks if the face is touching the relationship.
			if (createdFaces.Count == 0)
			{
				// The fallback treats every face of every new body as created, so later steps
				// still have candidates; the result is empty only when the new bodies have no
				// faces at all.
				foreach (INominalBody newBody in newBodies)
				{
					createdFaces.AddRange(newBody.Faces);
				}
			}

			return createdFaces;
		}

		/// <summary>
		/// Builds a map from each old nominal face found in the tracker to the nominal face its
		/// tracked successor has in the new bodies. A value may be null when no new body knows the
		/// successor face, and callers check for that.
		/// </summary>
		private static IDictionary<INominalFace, INominalFace> GetOldFacesToNewFaces(
			CopyTracker tracker,
			INominalBody oldBody,
			ICollection<INominalBody> newBodies)
		{
			Dictionary<INominalFace, INominalFace> oldFacesToNewFaces = new Dictionary<INominalFace, INominalFace>();

			foreach (IFace face in tracker.OldFaces)
			{
				INominalFace oldNomFace;

				try
				{
					// GetDesignFace may throw for faces that do not belong to this form; such
					// faces are skipped instead of aborting the whole mapping.
					oldNomFace = oldBody.Form.GetDesignFace(face);
				}
				catch (Exception)
				{
					continue;
				}

				if (oldNomFace != null)
				{
					IFace newFace;

					if (tracker.TryGetNewFace(face, out newFace))
					{
						// When the first tracked face is already deleted, one more tracker step is
						// taken; if that also fails, the face is dropped. Only a single extra step
						// is followed here.
						if (newFace.IsDeleted && !tracker.TryGetNewFace(newFace, out newFace))
						{
							continue;
						}

						INominalFace newNomFace = null;

						try
						{
							// The new bodies are searched in order and the first one that resolves
							// the face wins; an exception on any body skips this old face
							// entirely.
							foreach (INominalBody newBody in newBodies)
							{
								newNomFace = newBody.Form.GetDesignFace(newFace);

								if (newNomFace != null)
								{
									break;
								}
							}
						}
						catch (Exception)
						{
							continue;
						}

						oldFacesToNewFaces.Add(oldNomFace, newNomFace);
					}
				}
			}

			return oldFacesToNewFaces;
		}

		/// <summary>
		/// Returns a map from each old edge relationship to the new edge relationships created for
		/// it. Three passes feed it: tracked edges of mapped faces, new edges coincident with old
		/// relationship edges, and tracked edges of every edge relationship on the old part. A new
		/// relationship is created only when at least two edges back it.
		/// </summary>
		private static IMultiValueDictionary<ICompositeEdgeRelationship, ICompositeEdgeRelationship> RecreateEdgeRelationships(
			INominalBody oldBody,
			ICollection<INominalBody> newBodies,
			CopyTracker tracker,
			IDictionary<INominalFace, INominalFace> oldFacesToNewFaces)
		{
			IMultiValueDictionary<ICompositeEdgeRelationship, INominalEdge> newEdgeRelationshipToNewEdges = new MultiValueDictionary<ICompositeEdgeRelationship, INominalEdge>();

			IMultiValueDictionary<ICompositeEdgeRelationship, ICompositeEdgeRelationship> oldEdgeRelationshipsMaps =
				new MultiValueDictionary<ICompositeEdgeRelationship, ICompositeEdgeRelationship>();

			foreach (KeyValuePair<INominalFace, INominalFace> pair in oldFacesToNewFaces)
			{
				if (pair.Value != null)
				{
					// The per-face grouping is reused and cleared for each face pair, so edge
					// groups never mix edges from different old faces.
					newEdgeRelationshipToNewEdges.Clear();

					foreach (INominalEdge nomEdge in pair.Key.Edges)
					{
						if (nomEdge != null)
						{
							ICompositeEdgeRelationship relationship = FindEdgeRelationship(nomEdge);

							if (relationship != null)
							{
								if (nomEdge.ModelerEdge != null && tracker.TryGetNewEdge(nomEdge.ModelerEdge, out IEdge newEdge))
								{
									// Same one-step recovery as for faces: a deleted new edge is
									// replaced by its own successor, or skipped if it has none.
									if (newEdge.IsDeleted && !tracker.TryGetNewEdge(newEdge, out newEdge))
									{
										continue;
									}

									INominalEdge newNomEdge;

									try
									{
										// The new edge is resolved against the body of the mapped
										// new face only, so edges that moved to another body are
										// not picked up in this pass.
										newNomEdge = pair.Value.Parent.Form.GetDesignEdge(newEdge);
									}
									catch (Exception)
									{
										continue;
									}

									if (newNomEdge != null)
									{
										newEdgeRelationshipToNewEdges.Add(relationship, newNomEdge);
									}
								}
							}
						}
					}

					// There are multiple new edges that (collectively) model the old relationship
					// Maintain the relationship with these new edges

					foreach (KeyValuePair<ICompositeEdgeRelationship, ICollection<INominalEdge>> map in newEdgeRelationshipToNewEdges)
					{
						// A relationship whose edges map to a single new edge is left alone here;
						// only relationships now spread over several new edges get a new
						// relationship.
						if (map.Value.Count > 1)
						{
							Point3D origin = map.Key.Origin;

							// Empty boxes are seeded and united with each edge box, so boxOld
							// spans the old relationship's live edges and boxNew spans the new
							// edges.
							Box boxOld = Box.Empty;

							foreach (INominalEdge relableEdge in map.Key.Edges)
							{
								if (relableEdge != null)
								{
									boxOld = Box.Unite(boxOld, relableEdge.GetBoundingBox(Matrix.Identity));
								}
							}

							Box boxNew = Box.Empty;

							foreach (INominalEdge nomEdge in map.Value)
							{
								boxNew = Box.Unite(boxNew, nomEdge.GetBoundingBox(Matrix.Identity));
							}

							origin = map.Key.Origin;

							// The origin is shifted by how far the edges' box centre moved.
							// Example: origin (1, 2, 3), old centre (0, 0, 0), new centre (10, 0,
							// 0) gives a new origin of (11, 2, 3).
							double x = origin.X + (boxNew.Center.X - boxOld.Center.X);
							double y = origin.Y + (boxNew.Center.Y - boxOld.Center.Y);
							double z = origin.Z + (boxNew.Center.Z - boxOld.Center.Z);

							origin = new Point3D(x, y, z);

							// The new relationship is created on the part that owns the new face's
							// body, and recorded against the old relationship it replaces.
							oldEdgeRelationshipsMaps.Add(map.Key, CompositeEdgeRelationship.Create(pair.Value.Parent.Parent, map.Value, origin));
						}
					}

					// Consider the following scenario:
					//
					// 1) Create a Wall
					// 2) Add a Door Frame to the Wall
					// 3) Select the three faces of the Wall that don't have the Door Frame and use the Pull tool to create openings for doors.
					// 4) Select the edges of the openings that don't have the Door Frame and use Blend to create fillets.
					//
					// With respect to the Door Frame, the relationship is to the outside edges of the Door Frame.  The openings we created are 
					// coincident to these edges, but not identical and thus, the relationship doesn't get maintained.  Let's try again...
					// We need to create a new relationship that references the new edges of the Wall openings that coincide with the edges of the Frame.

					foreach (ICompositeEdgeRelationship edgeReleationship in newEdgeRelationshipToNewEdges.Keys)
					{
						ICollection<INominalEdge> newRelationshipEdges = new List<INominalEdge>();

						// For every edge of the old relationship, all edges of the new body that
						// have no relationship yet and whose curves coincide with it are
						// collected; at least two are required before a relationship is created,
						// and it keeps the old origin unchanged.
						foreach (INominalEdge edge in edgeReleationship.Edges)
						{
							if (edge == null)
							{
								continue;
							}

							foreach (INominalEdge newEdge in pair.Value.Parent.Edges)
							{
								if (FindEdgeRelationship(newEdge) == null && Geometry.TrimmedCurve.AreCoincident(newEdge.TrimmedCurve, edge.TrimmedCurve))
								{
									newRelationshipEdges.Add(newEdge);
								}
							}
						}

						if (newRelationshipEdges.Count > 1)
						{
							oldEdgeRelationshipsMaps.Add(edgeReleationship, CompositeEdgeRelationship.Create(pair.Value.Parent.Parent, newRelationshipEdges, edgeReleationship.Origin));
						}
					}
				}
			}

			// In addition to only checking the incoming copy tracker information, we also need edges relationships that don't have a destination.
			// That is, a node/edge that was removed. In this case, new edges need to be looked at to join relationships that are then separated or moved.

			foreach (ICompositeEdgeRelationship relationship in oldBody.Parent.GetChildren<ICompositeEdgeRelationship>())
			{
				// Third pass over every edge relationship of the old part, not only those reached
				// through mapped faces, so relationships whose edges were tracked without a face
				// mapping are also carried over.
				ICollection<INominalEdge> newEdges = new List<INominalEdge>();

				foreach (INominalEdge nomEdge in relationship.Edges)
				{
					if (nomEdge != null && nomEdge.ModelerEdge != null)
					{
						// Only edges the tracker recorded as old edges are followed; edges that
						// already have a relationship on the new side are left out so no edge ends
						// up in two relationships.
						if (tracker.OldEdges.Contains(nomEdge.ModelerEdge))
						{
							if (tracker.TryGetNewEdge(nomEdge.ModelerEdge, out IEdge newEdge))
							{
								if (newEdge.IsDeleted && !tracker.TryGetNewEdge(newEdge, out newEdge))
								{
									continue;
								}

								INominalEdge newNomEdge = null;

								try
								{
									foreach (INominalBody newBody in newBodies)
									{
										newNomEdge = newBody.Form.GetDesignEdge(newEdge);

										if (newNomEdge != null)
										{
											break;
										}
									}
								}
								catch (Exception)
								{
									continue;
								}

								if (newNomEdge != null)
								{
									if (FindEdgeRelationship(newNomEdge) == null)
									{
										newEdges.Add(newNomEdge);
									}
								}
							}
						}
					}
				}

				if (newEdges.Count > 1)
				{
					// The owning part is taken from the body of the first collected edge, so all
					// edges are assumed to lie in bodies of that part.
					INominalBody parent = newEdges.GetFirstMember().Parent;

					oldEdgeRelationshipsMaps.Add(relationship, CompositeEdgeRelationship.Create(parent.Parent, newEdges, relationship.Origin));
				}
			}

			return oldEdgeRelationshipsMaps;
		}

		/// <summary>
		/// Only four-sided faces are handled; any other edge count returns null. The method returns
		/// the first edge that is neither the given edge nor shares a vertex with it, which on a
		/// quad is the opposite side. Example: for a loop a, b, c, d with a given, b and d touch a
		/// and are skipped, so c is returned.
		/// </summary>
		private static INominalEdge GetOtherEdge(INominalFace nomFace, INominalEdge nomEdge)
		{
			if (nomFace.Edges.Count == 4)
			{
				// New faces created from splits/tears don't have a direction.
				// We need to look at how the edges are connected.
				foreach (INominalEdge otherEdge in nomFace.Edges)
				{
					if (!ReferenceEquals(otherEdge, nomEdge))
					{
						// Two edges are treated as connected when either end vertex of the other
						// edge lists the given edge among its edges; a missing start or end vertex
						// simply fails that half of the test.
						if ((otherEdge.ModelerEdge.Start != null && otherEdge.ModelerEdge.Start.Edges.Contains(nomEdge.ModelerEdge)) || (otherEdge.ModelerEdge.End != null && otherEdge.ModelerEdge.End.Edges.Contains(nomEdge.ModelerEdge)))
						{
							continue;
						}

						return otherEdge;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Converts the edge relationships.
		/// </summary>
		/// <param name="tracker">The tracker.</param>
		/// <param name="oldBody">The old body.</param>
		/// <param name="newBodies">The new bodies.</param>
		/// <returns></returns>
		public static ICollection<ICompositeFaceRelationship> ConvertEdgeRelationships(
			CopyTracker tracker,
			INominalBody oldBody,
			ICollection<INominalBody> newBodies)
		{
			// Moves edge relationships of an old body onto the bodies produced from it and returns
			// the face relationships it creates. It returns the shared empty collection early when
			// there are no new bodies, no edge relationships on the old part, or no created faces.
			Argument.IsNotNull("oldBody", oldBody);
			Argument.IsNotNull("newBodies", newBodies);

			if (newBodies.Count == 0)
			{
				return EmptyCollection<ICompositeFaceRelationship>.Default;
			}

			// Relationships live on the master, so all lookups below use the master body and its
			// part.
			oldBody = Occurrence.GetMaster(oldBody);

			if (oldBody.Parent.GetChildren<ICompositeEdgeRelationship>().Count == 0)
			{
				return EmptyCollection<ICompositeFaceRelationship>.Default;
			}

			IDictionary<INominalFace, INominalFace> oldFacesToNewFaces = GetOldFacesToNewFaces(tracker, oldBody, newBodies);

			// The face map is computed before created faces, and both before edge relationships
			// are recreated, so these lookups see only relationships that existed before this
			// call.
			ICollection<INominalFace> newFaces = GetCreatedFaces(tracker, oldBody, newBodies);

			if (newFaces.Count == 0)
			{
				return EmptyCollection<ICompositeFaceRelationship>.Default;
			}

			IMultiValueDictionary<ICompositeEdgeRelationship, ICompositeEdgeRelationship> oldEdgeRelMap =
				RecreateEdgeRelationships(oldBody, newBodies, tracker, oldFacesToNewFaces);

			List<ICompositeEdgeRelationship> faceEdgeRelationships = new List<ICompositeEdgeRelationship>();

			// A face with multiple edges that are part of an edge relationship happens when copying a wall without the top face.
			// In this case, we need to remove the faces that only copied one edge and leave the faces that copied two (coincident/coplanar faces) or more.
			using (CollectionModifier<INominalFace> modifier = newFaces.GetModifier())
			{
				// A created face is dropped when two or more of its edges resolve to the same edge
				// relationship; faces whose related edges each belong to different relationships
				// stay candidates.
				foreach (INominalFace nomFace in newFaces)
				{
					bool hasDupilcateRelationship = false;

					faceEdgeRelationships.Clear();

					foreach (INominalEdge nomEdge in nomFace.Edges)
					{
						ICompositeEdgeRelationship relationship = FindEdgeRelationship(nomEdge);

						if (relationship != null)
						{
							if (faceEdgeRelationships.Contains(relationship))
							{
								hasDupilcateRelationship = true;
							}

							faceEdgeRelationships.Add(relationship);
						}
					}

					if (hasDupilcateRelationship)
						modifier.Remove(nomFace);
				}
			}

			IMultiValueDictionary<ICompositeEdgeRelationship, INominalFace> newEdgeRelToNewFaces = new MultiValueDictionary<ICompositeEdgeRelationship, INominalFace>();

			List<INominalEdge> otherEdges = new List<INominalEdge>();

			// Each created face that contains an edge of a recreated relationship is claimed for
			// the old relationship; its opposite edge is remembered in otherEdges so neighbouring
			// faces can be chained to it later. Only the first such face per edge is claimed.
			foreach (ICompositeEdgeRelationship oldRelationship in oldEdgeRelMap.Keys)
			{
				foreach (ICompositeEdgeRelationship newRelationship in oldEdgeRelMap.GetValues(oldRelationship))
				{
					foreach (INominalEdge nomEdge in newRelationship.Edges)
					{
						using (CollectionModifier<INominalFace> newFacesModifier = newFaces.GetModifier())
						{
							foreach (INominalFace newFace in newFaces)
							{
								if (newFace.Edges.Contains(nomEdge))
								{
									INominalEdge otherEdge = GetOtherEdge(newFace, nomEdge);

									if (otherEdge != null && !otherEdges.Contains(otherEdge))
									{
										otherEdges.Add(otherEdge);
									}

									newFacesModifier.Remove(newFace);

									newEdgeRelToNewFaces.Add(oldRelationship, newFace);

									break;
								}
							}
						}
					}
				}
			}

			// The old relationships that were not recreated are kept, so the loop below can match
			// created faces to them by geometry.
			ICollection<ICompositeRelationship> oldRelationships = GetRelationships(oldBody.Parent);

			foreach (ICompositeEdgeRelationship relationship in oldEdgeRelMap.Keys)
			{
				oldRelationships.Remove(relationship);
			}

			bool contains = true;

			// Repeats until a pass claims nothing. A face is claimed when a midpoint of an edge of
			// a remaining old edge relationship lies on its surface and inside its bounding box;
			// each pass claims at most one face and then starts a fresh enumeration with a new
			// modifier.
			while (contains)
			{
				contains = false;

				using (CollectionModifier<INominalFace> newFacesModifier = newFaces.GetModifier())
				{
					foreach (INominalFace newFace in newFaces)
					{
						foreach (ICompositeRelationship oldRelationship in oldRelationships)
						{
							ICompositeEdgeRelationship edgeRelationship = oldRelationship as ICompositeEdgeRelationship;

							if (edgeRelationship != null)
							{
								foreach (INominalEdge nomEdge in edgeRelationship.Edges)
								{
									if (nomEdge != null)
									{
										// The surface test alone would accept points on the
										// surface's extension beyond the face; the bounding box
										// test keeps only points near the face itself.
										if (newFace.ModelerFace.Surface.ContainsPoint(nomEdge.ModelerEdge.MidPoint))
										{
											Box box = newFace.ModelerFace.GetBoundingBox(Matrix.Identity);

											if (box.Contains(nomEdge.ModelerEdge.MidPoint))
											{
												newFacesModifier.Remove(newFace);
												newEdgeRelToNewFaces.Add(edgeRelationship, newFace);

												contains = true;

												// For the same face, they can be only two relationship-less edges
												// We've found a relationship for this face and need to look further at
												// top two/bottom two edges.

												foreach (INominalEdge otherEdge in newFace.Edges)
												{
													// Edges of the claimed face that touch neither end
													// point of the matched edge are added to otherEdges,
													// making them candidates for chaining the next face.
													if (!otherEdge.ModelerEdge.Curve.ContainsPoint(nomEdge.ModelerEdge.EndPoint) && !otherEdge.ModelerEdge.Curve.ContainsPoint(nomEdge.ModelerEdge.StartPoint))
													{
														otherEdges.Add(otherEdge);
													}
												}

												break;
											}
										}
									}
								}

								if (contains)
								{
									break;
								}
							}
						}

						if (contains)
						{
							break;
						}
					}
				}
			}

			contains = true;

			// Chains further created faces onto relationships through otherEdges: a face sharing a
			// remembered edge with a claimed face joins that face's relationship. Each success
			// adds the face's opposite edge, so a strip of quads can join one after another; the
			// loop repeats until a pass adds nothing.
			while (contains)
			{
				contains = false;

				using (CollectionModifier<INominalFace> newFacesModifier = newFaces.GetModifier())
				{
					foreach (INominalFace newFace in newFaces)
					{
						faceEdgeRelationships.Clear();

						bool hasDupilcateRelationship = false;

						foreach (INominalEdge nomEdge in newFace.Edges)
						{
							if (otherEdges.Contains(nomEdge))
							{
								// For a remembered edge, both the relationship of a claimed face
								// containing it and the relationship of a claimed face containing
								// the opposite edge are searched; both searches stop once both are
								// found.
								INominalEdge otherNomEdge = GetOtherEdge(newFace, nomEdge);

								ICompositeEdgeRelationship relationship = null;
								ICompositeEdgeRelationship otherRelationship = null;

								foreach (KeyValuePair<ICompositeEdgeRelationship, ICollection<INominalFace>> face in newEdgeRelToNewFaces)
								{
									foreach (INominalFace f in face.Value)
									{
										if (relationship == null)
										{
											if (f.Edges.Contains(nomEdge))
											{
												relationship = face.Key;
											}
										}

										if (otherRelationship == null)
										{
											if (f.Edges.Contains(otherNomEdge))
											{
												otherRelationship = face.Key;
											}
										}

										if (otherRelationship != null && relationship != null)
										{
											break;
										}
									}

									if (otherRelationship != null && relationship != null)
									{
										break;
									}
								}

								if (relationship != null)
								{
									// A relationship met twice on the same face counts as a
									// conflict only if the opposite edge leads to a different
									// relationship; a conflicting face is not chained in this
									// pass.
									if (faceEdgeRelationships.Contains(relationship) && !ReferenceEquals(otherRelationship, relationship))
									{
										hasDupilcateRelationship = true;
									}
									else if (!faceEdgeRelationships.Contains(relationship))
									{
										faceEdgeRelationships.Add(relationship);
									}
								}
							}
						}

						if (!hasDupilcateRelationship)
						{
							foreach (INominalEdge nomEdge in newFace.Edges)
							{
								if (otherEdges.Contains(nomEdge))
								{
									ICompositeEdgeRelationship relationship = null;
									INominalEdge otherEdge;

									foreach (KeyValuePair<ICompositeEdgeRelationship, ICollection<INominalFace>> face in newEdgeRelToNewFaces)
									{
										foreach (INominalFace f in face.Value)
										{
											if (f.Edges.Contains(nomEdge))
											{
												relationship = face.Key;
												break;
											}
										}

										if (relationship != null)
										{
											break;
										}
									}

									if (relationship != null)
									{
										newEdgeRelToNewFaces.Add(relationship, newFace);

										contains = true;

										otherEdge = GetOtherEdge(newFace, nomEdge);

										if (otherEdge != null && !otherEdges.Contains(otherEdge))
										{
											otherEdges.Add(otherEdge);
										}

										// The used edge is removed from otherEdges and the face
										// from the candidates, so the same link cannot be used
										// again and the loop ends once no new links appear.
										otherEdges.Remove(nomEdge);

										newFacesModifier.Remove(newFace);

										break;
									}
								}
							}

							if (contains)
							{
								break;
							}
						}
					}
				}
			}

			List<ICompositeFaceRelationship> newFaceRelationships = new List<ICompositeFaceRelationship>();

			foreach (KeyValuePair<ICompositeEdgeRelationship, ICollection<INominalFace>> pair in newEdgeRelToNewFaces)
			{
				// Faces already in a face relationship are left out; at least two remaining faces
				// are needed for a new one.
				ICollection<INominalFace> relationshipFaces = pair.Value.Filter(
					delegate (INominalFace nomFace)
					{
						return FindFaceRelationship(nomFace) == null;
					});

				if (relationshipFaces.Count > 1)
				{
					// The faces qualify only if every face is adjacent to at least one other face
					// of the group. Example: faces A and B adjacent but C touching neither gives
					// false, because the loop stops at C with adjacent still false.
					bool adjacent = false;

					foreach (INominalFace nomFace in relationshipFaces)
					{
						adjacent = false;

						foreach (INominalFace otherNomFace in relationshipFaces)
						{
							if (!ReferenceEquals(nomFace, otherNomFace) && nomFace.AdjacentFaces.Contains(otherNomFace))
							{
								adjacent = true;
								break;
							}
						}

						if (!adjacent)
						{
							break;
						}
					}

					if (adjacent)
					{
						INominalFace oldNomBodyFace = null;
						INominalFace newNomBodyFace = null;

						foreach (KeyValuePair<INominalFace, INominalFace> newFace in oldFacesToNewFaces)
						{
							// Finds the first mapped old face whose edge relationships include
							// this old relationship and removes that pair from the map, so a later
							// group cannot reuse the same face pair for its normal.
							if (FindEdgeRelationships(newFace.Key).Contains(pair.Key))
							{
								oldNomBodyFace = newFace.Key;
								newNomBodyFace = newFace.Value;
								break;
							}
						}

						if (oldNomBodyFace != null)
						{
							oldFacesToNewFaces.Remove(oldNomBodyFace);
						}

						Direction normal = Direction.DirZ;

						if (oldNomBodyFace != null && newNomBodyFace != null)
						{
							// With both faces known, the normal points from the old face's
							// midpoint towards the centre of the new face's edges that belong to
							// relationships recreated from this one, or towards the new face's
							// midpoint when there are no such edges.
							Point3D start = oldNomBodyFace.ModelerFace.MidPoint();
							Point3D end = Point3D.Origin;

							Box boxEdges = Box.Empty;

							foreach (INominalEdge edge in newNomBodyFace.Edges)
							{
								ICompositeEdgeRelationship edgeRelationship = FindEdgeRelationship(edge);

								if (edgeRelationship != null && oldEdgeRelMap.GetValues(pair.Key).Contains(edgeRelationship))
								{
									boxEdges = Box.Unite(boxEdges, edge.GetBoundingBox(Matrix.Identity));
								}
							}

							if (boxEdges.IsEmpty)
							{
								end = newNomBodyFace.ModelerFace.MidPoint();
							}
							else
							{
								end = boxEdges.Center;
							}

							normal = new Direction(start, end);
						}
						else if (oldNomBodyFace != null)
						{
							normal = oldNomBodyFace.ModelerFace.Normal();
						}
						else if (newNomBodyFace != null)
						{
							normal = newNomBodyFace.ModelerFace.Normal();
						}
						else
						{
							// With no mapped face, the normal is taken from a plane through the
							// relationship's live edge curves; if no plane is found the default Z
							// direction stays.
							IPlane plane = GeometryHelper.GetPlane(
								pair.Key.Edges.Filter(
									delegate (INominalEdge edge)
									{
										if (edge == null || edge.IsDeleted)
										{
											return false;
										}

										return true;
									}).ConvertAll<INominalEdge, ITrimmedCurve>(
									delegate (INominalEdge edge)
									{
										return edge.TrimmedCurve;
									}));

							if (plane != null)
							{
								normal = plane.DirZ;
							}
						}

						// A zero direction cannot serve as a normal, so it falls back to the Z
						// axis.
						if (normal == Direction.Zero)
						{
							normal = Direction.DirZ;
						}

						// Faces are coincident, but not the same; use original info so the face direction can be found again.
						INominalBody parent = relationshipFaces.GetFirstMember().Parent;

						// The relationship is created on the part owning the first face's body and
						// keeps the origin of the old edge relationship.
						newFaceRelationships.Add(CompositeFaceRelationship.Create(parent.Parent, relationshipFaces, pair.Key.Origin, normal));
					}
				}
			}

			return newFaceRelationships;
		}

		#endregion

		#region Replace Relationship Faces

		/// <summary>
		/// Moves each original face that is in a face relationship onto its tracked successor face,
		/// and returns true if at least one relationship was changed.
		/// </summary>
		public static bool ReplaceRelationshipFaces(ICollection<INominalFace> originalFaces, CopyTracker tracker, ICollection<INominalBody> newBodies)
		{
			bool modified = false;

			foreach (INominalFace originalFace in originalFaces)
			{
				ICompositeFaceRelationship relationship = FindFaceRelationship(originalFace);

				if (relationship != null)
				{
					IFace originalModelerFace = originalFace.ModelerFace;

					if (originalModelerFace != null)
					{
						IFace originalNewModelerFace = null;

						// Follows the tracker chain while the current successor is deleted,
						// stopping at the first live face or when the tracker has no further
						// entry; the null check below then decides whether a face was found.
						for (bool workingBackwards = tracker.TryGetNewFace(originalModelerFace, out originalNewModelerFace);
							workingBackwards && originalNewModelerFace.IsDeleted;
							workingBackwards = tracker.TryGetNewFace(originalNewModelerFace, out originalNewModelerFace)) ;

						if (originalNewModelerFace != null)
						{
							INominalFace newNomFace = null;

							foreach (INominalBody newBody in newBodies)
							{
								newNomFace = newBody.Form.GetDesignFace(originalNewModelerFace);

								if (newNomFace != null)
								{
									break;
								}
							}

							// Might need to be pushed up one level in the hierarchy
							if (newNomFace == null)
							{
								// When no new body resolves the face, the original face's own body
								// is tried; if that also fails this face is skipped and its
								// relationship keeps the original face.
								newNomFace = originalFace.Parent.Form.GetDesignFace(originalNewModelerFace);

								if (newNomFace == null)
								{
									continue;
								}
							}

							// The original face is removed before the new face is added, so the
							// relationship never holds both at once.
							relationship.RemoveFace(originalFace);
							relationship.AddFace(newNomFace);

							modified = true;
						}
					}
				}
			}

			return modified;
		}
		#endregion

		#region Create Relationship Faces

		/// <summary>
		/// Recreates the relationship faces.
		/// </summary>
		/// <param name="originalFaces">The original nom faces.</param>
		/// <param name="tracker">The tracker.</param>
		/// <param name="newBodies">The new bodies.</param>
		public static void CreateRelationshipFaces(ICollection<INominalFace> originalFaces, CopyTracker tracker, ICollection<INominalBody> newBodies)
		{
			// Builds new relationships for tracked copies of original faces. The origin and
			// direction kept for creation are those of the last original face found in a
			// relationship, since each match overwrites them.
			MultiValueDictionary<ICompositeEdgeRelationship, INominalEdge> edgeRelToEdges = new MultiValueDictionary<ICompositeEdgeRelationship, INominalEdge>();

			List<IFace> newModelerFaces = new List<IFace>();

			Point3D origin = Point3D.Origin;
			Direction direction = Direction.Zero;

			foreach (INominalFace originalFace in originalFaces)
			{
				ICompositeFaceRelationship relationship = FindFaceRelationship(originalFace);

				if (relationship != null)
				{
					origin = relationship.Origin;
					direction = relationship.Direction;

					if (tracker.TryGetNewFace(originalFace.ModelerFace, out IFace newModelerFace))
					{
						// Follows tracker successors until a face that is not deleted is reached
						// or the chain yields null.
						while (newModelerFace != null && newModelerFace.IsDeleted)
						{
							tracker.TryGetNewFace(newModelerFace, out newModelerFace);
						}

						if (newModelerFace != null)
						{
							newModelerFaces.Add(newModelerFace);

							// relationship with other faces will be handled by individual faces
							foreach (INominalEdge nomEdge in originalFace.Edges)
							{
								ICompositeEdgeRelationship edgeRelationship = FindEdgeRelationship(nomEdge);

								if (edgeRelationship != null)
								{
									// Only edges recorded as old edges by the tracker are
									// followed; their copies are grouped per old edge
									// relationship, and copies already in a relationship are left
									// out.
									if (tracker.OldEdges.Contains(nomEdge.ModelerEdge))
									{
										IEdge newModelerEdge = tracker.GetNewEdge(nomEdge.ModelerEdge);

										INominalEdge newNomEdge = null;

										foreach (INominalBody newBody in newBodies)
										{
											newNomEdge = newBody.Form.GetDesignEdge(newModelerEdge);

											if (newNomEdge != null)
											{
												break;
											}
										}

										if (newNomEdge != null && FindEdgeRelationship(newNomEdge) == null)
										{
											edgeRelToEdges.Add(edgeRelationship, newNomEdge);
										}
									}
								}
							}
						}
					}
				}
			}

			// Create a relationship if the users created a parallel plane on top of another
			if (newModelerFaces.Count > 0)
			{
				// At most one face relationship is created per new body, from that body's nominal
				// faces for the tracked faces, minus any face already in a face relationship.
				foreach (INominalBody nomBody in newBodies)
				{
					ICollection<INominalFace> nomFaces = NominalHelper.GetNominalFaces(nomBody, newModelerFaces);

					if (nomFaces.Count == 0)
					{
						continue;
					}

					using (CollectionModifier<INominalFace> modifier = nomFaces.GetModifier())
					{
						foreach (INominalFace newNomFace in nomFaces)
						{
							if (FindFaceRelationship(newNomFace) != null)
							{
								modifier.Remove(newNomFace);
							}
						}
					}

					if (nomFaces.Count > 0)
					{
						CompositeFaceRelationship.Create(nomBody.Parent, nomFaces, origin, direction);
					}
				}
			}

			// Edge relationships can be recreated separately.  A section might be removed from an edge and a new relationship
			// could (would normally) be needed.
			foreach (KeyValuePair<ICompositeEdgeRelationship, ICollection<INominalEdge>> pair in edgeRelToEdges)
			{
				// One new edge relationship per old edge relationship, created on the part owning
				// the first copied edge's body and keeping the old origin.
				CompositeEdgeRelationship.Create(pair.Value.GetFirstMember().Parent.Parent, pair.Value, pair.Key.Origin);
			}
		}

		#endregion

		#region Create Relationship Edges

		/// <summary>
		/// Groups the edges produced from a curve into one edge relationship on the body's part. It
		/// does nothing when the curve has at most one sub curve or no edges are given, and edges
		/// that already have a relationship are left out.
		/// </summary>
		public static void CreateRelationshipEdges(
			INominalBody nomBody,
			ITrimmedCurve originalCurve,
			ICollection<IEdge> edges)
		{
			if (originalCurve.SubCurves.Count <= 1 || edges.Count == 0)
			{
				return;
			}

			Point3D origin = Point3D.Origin;

			// The origin comes from the curve's geometry when it exposes one; otherwise
			// Point3D.Origin is used.
			if (originalCurve.GetGeometry<IHasOriginGeometry>() is IHasOrigin originGeo)
			{
				origin = originGeo.Origin;
			}

			List<INominalEdge> newEdges = new List<INominalEdge>(
				NominalHelper.GetNominalEdges(nomBody, edges).Filter(delegate (INominalEdge e)
				   {
					   return FindEdgeRelationship(e) == null;
				   }));

			if (newEdges.Count > 0)
			{
				CompositeEdgeRelationship.Create(nomBody.Parent, newEdges, origin);
			}
		}
		#endregion

		public static void UpdateRelationships(IPart part)
		{

		}
	}
}
