/*
 * Groups the loops of one lofting section and derives shared properties from them. Face and
 * NominalBody yield a value only when every loop reports the same one, and SolidBody only when all
 * non-deleted profile edges share one body. CapFace and ProfileType first require every loop to be
 * edge-based, then inspect the profile or master edges. AddContinuationCurve and AddNonTangentEdge
 * offer the request to the loops in order, stop at the first loop that accepts it, and limit that
 * loop's continuation. Clone copies each loop, so the new section holds separate loop objects.
 */
#region Using directives

using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

#endregion


namespace OblaLio.Modeler
{
	public class NewLoftSection : ICloneable<NewLoftSection>, ICloneable
	{
		/// <summary>
		/// The constructor copies the given loops into this list, and Loops exposes the list
		/// itself, so changes made through Loops alter this section.
		/// </summary>
		private List<LoftSectionLoop> sectionLoops = new List<LoftSectionLoop>();

		public NewLoftSection(ICollection<LoftSectionLoop> loops)
		{
			sectionLoops.AddRange(loops);
		}

		public NewLoftSection Clone()
		{
			List<LoftSectionLoop> loops = new List<LoftSectionLoop>();
			foreach (LoftSectionLoop loop in sectionLoops)
			{
				// Each loop is cloned so the copy shares no loop objects with this section; the
				// constructor then copies this list once more.
				loops.Add(loop.Clone());
			}
			return new NewLoftSection(loops);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public IList<LoftSectionLoop> Loops
		{
			get { return sectionLoops; }
		}

		public IFace Face
		{
			get
			{
				// An empty section has no face.
				if (sectionLoops.Count == 0)
					return null;
				IFace face = sectionLoops[0].Face;
				foreach (LoftSectionLoop sec in sectionLoops)
				{
					// Faces are compared by reference, so a single loop on a different face makes
					// the result null.
					if
					(
						face != sec.Face
					)
						return null;
				}
				return face;
			}
		}

		/// <summary>
		/// Gets the face for the section only if the capped face is the entire section.
		/// </summary>
		public IFace CapFace
		{
			get
			{
				// if it is a face section, return the face if makes sense.
				IFace face = Face;
				if (face != null)
					return face;
				// Not a face section, so look for an existing face whose boundary is exactly the
				// union of all the loops' profile edges; any loop of another section type rules
				// this out.
				Set<IEdge> edgesOnly = new Set<IEdge>();
				foreach (LoftSectionLoop sec in sectionLoops)
				{
					if
					(
						sec.SectionType != SecType.EdgesOnly &&
						sec.SectionType != SecType.EdgeAndMaster
					)
						return null;
					edgesOnly.AddRange(sec.Profile.Filter<IEdge>());
				}
				// The equal count plus the empty difference means the face has no extra edge and
				// lacks none, e.g. a four-edge face matches only a four-edge section that contains
				// all four of its edges; the first such face is returned.
				foreach (IFace testFace in EdgeHelper.GetCommonFaces(edgesOnly))
				{
					// the face must be bounded by exactly the section edges
					if
					(
						testFace.Edges.Count == edgesOnly.Count &&
						(new Set<IEdge>(testFace.Edges) - edgesOnly).Count == 0
					)
						return testFace;
				}
				return null;
			}
		}

		public ProfileType ProfileType
		{
			get
			{
				// Uses the master profile edges, not the Profile edges that CapFace and SolidBody
				// use.
				Set<IEdge> edges = new Set<IEdge>();
				foreach (LoftSectionLoop sec in sectionLoops)
				{
					if
					(
						sec.SectionType != SecType.EdgesOnly &&
						sec.SectionType != SecType.EdgeAndMaster
					)
						return ProfileType.Unknown;
					edges.AddRange(sec.MasterProfiles.Filter<IEdge>());
				}
				ProfileType? profileType = null;
				foreach (IEdge edge in edges)
				{
					EdgeType edgeType = edge.Type;
					// Edges that are neither laminar nor manifold map to Unknown, and that value
					// must still agree with the other edges.
					ProfileType edgeProfileType = ProfileType.Unknown;
					if (edgeType == EdgeType.Laminar)
						edgeProfileType = ProfileType.AllLarminarEdge;
					else if (edgeType == EdgeType.Manifold)
						edgeProfileType = ProfileType.AllManifoldEdge;

					// The first edge fixes the type, and any later mismatch gives Unknown, e.g.
					// two laminar edges and one manifold edge yield Unknown.
					if (profileType == null)
						profileType = edgeProfileType;
					else if (profileType != edgeProfileType)
						return ProfileType.Unknown;
				}
				// With no master edges the type is never set, so the result is Unknown.
				if (profileType != null)
					return profileType.Value;
				return ProfileType.Unknown;
			}
		}

		public ISolidBody SolidBody
		{
			get
			{
				ISolidBody body = null;
				Set<IEdge> edgesOnly = new Set<IEdge>();
				foreach (LoftSectionLoop sec in sectionLoops)
				{
					if
					(
						sec.SectionType != SecType.EdgesOnly &&
						sec.SectionType != SecType.EdgeAndMaster
					)
						return null;
					edgesOnly.AddRange(sec.Profile.Filter<IEdge>());
				}
				foreach (IEdge edge in edgesOnly)
				{
					// Deleted edges are skipped when matching bodies; profile edges that lie on
					// different bodies give null.
					if (edge.IsDeleted) continue;
					if (body == null)
						body = edge.Body as ISolidBody;
					else if (body != edge.Body)
						return null;
				}
				return body;
			}
		}

		public IBounded NominalBody
		{
			get
			{
				IBounded bounded = null;
				foreach (LoftSectionLoop sec in sectionLoops)
				{
					// The first loop's nominal body must be non-null, and every later loop must
					// report that same object; an empty section also gives null.
					if (bounded == null)
					{
						bounded = sec.NominalBody;
						if (bounded == null)
							return null;
					}
					else if (bounded != sec.NominalBody)
						return null;
				}
				return bounded;
			}
		}

		public void AddTangentFaces(ICollection<IFace> selectedTangentFaces, bool addForceTangentFaces)
		{
			foreach (LoftSectionLoop sec in sectionLoops)
			{
				sec.AddTangentFaces(selectedTangentFaces, addForceTangentFaces);
			}
		}

		public bool AddContinuationCurve
		(
			ITrimmedCurve tCrv, ITrimmedCurve masterEdge, ICollection<Point3D> limitPoints
		)
		{
			foreach (LoftSectionLoop sec in sectionLoops)
			{
				// Only the first loop that accepts the curve is limited by limitPoints, and later
				// loops are not tried.
				if (sec.AddContinuationCurve(tCrv, masterEdge))
				{
					sec.LimitContinuation(limitPoints);
					return true;
				}
			}
			return false;
		}

		public bool AddNonTangentEdge
		(
			IEdge edge, ICollection<Point3D> limitPoints
		)
		{
			// A null edge is rejected before any loop is asked.
			if (edge == null)
				return false;
			foreach (LoftSectionLoop sec in sectionLoops)
			{
				if (sec.AddNonTangentEdge(edge))
				{
					sec.LimitContinuation(limitPoints);
					return true;
				}
			}
			return false;
		}
	}
}
