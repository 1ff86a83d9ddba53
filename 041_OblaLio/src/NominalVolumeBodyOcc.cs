/*
 * Places a volume body through a transform instance, holding no volume data of its own and
 * deferring to its master. Queries that take faces, edges or bodies map their arguments to masters
 * with Occurrence.GetMaster, call the master, and map results back through GetOccurrences.
 * Association setters store their maps on the master after converting both sides to masters. The
 * cap inputs, source bodies, seed data, the Parent setter and ReplaceContents throw
 * Occurrence.ErrorNotSupported, while the flags and CanAutoUpdate are read from the master.
 */
#pragma warning disable 1591

namespace OblaLio
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using OblaLio.Collections;
	using OblaLio.Geometry;
	

	public class NominalVolumeBodyOcc : NominalBodyOcc, INominalVolumeBodyOcc
	{
		public NominalVolumeBodyOcc(ITransformInstance instance, INominalVolumeBody original) : base(instance, original)
		{
		}

		#region Class members


		/// <summary>
		/// Throws InvalidCastException if the base original is not a volume body; Master is cast
		/// the same way.
		/// </summary>
		public new INominalVolumeBody Original { get { return (INominalVolumeBody)base.Original; } }

		public new INominalVolumeBody Master { get { return (INominalVolumeBody)base.Master; } }

		#endregion

		#region Moniker access
		public IMoniker<INominalVolumeBody> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<INominalVolumeBody>(sourceContext);
		}

		public new IMoniker<INominalVolumeBody> Moniker
		{
			get { return GetMoniker<INominalVolumeBody>(this.Context); }
		}

		public new INominalVolumeBodyDef Definition { get { return (INominalVolumeBodyDef)base.Definition; } }

		public new IPart Parent
		{
			get { return base.Parent; }
			// An occurrence cannot be reparented; every set throws.
			set { throw Occurrence.ErrorNotSupported; }
		}
		#endregion

		/// <summary>
		/// Nesting passes this occurrence as the original, so an occurrence of an occurrence is
		/// built on this one.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new NominalVolumeBodyOcc((ITransformInstance)instance, this);
		}


		#region INominalVolumeBodyInfo Members

		/// <summary>
		/// The input sets are not available through an occurrence; this and the cap, source and
		/// seed getters below throw on every read.
		/// </summary>
		public ICollection<INominalEdge> CapEdges
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public ICollection<INominalFace> CapFaces
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public ICollection<INominalBody> CapBodies
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public ICollection<INominalBody> ContributingBodies
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public ICollection<INominalBody> AllSourceBodies
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public INominalFace SeedFace
		{
			get { throw Occurrence.ErrorNotSupported; }
		}

		public Point3D? SeedPoint { get { throw Occurrence.ErrorNotSupported; } }

		/// <summary>
		/// Flags are copied from the master, so every occurrence of one master reports the same
		/// values.
		/// </summary>
		public bool Merge { get { return ((INominalVolumeBody)base.Master).Merge; } }

		public bool ImprintEdges { get { return ((INominalVolumeBody)base.Master).ImprintEdges; } }

		public bool CreateShareTopology { get { return ((INominalVolumeBody)base.Master).CreateShareTopology; } }


		/// <summary>
		/// Both key and value are converted to masters before storing, because the master's
		/// definition maps master faces and edges. Passing occurrence objects directly would record
		/// entries its lookups could not match.
		/// </summary>
		public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> faceOccMap, IAssociation<INominalEdge, INominalEdge> edgeOccMap)
		{
			var faceMap = new Association<INominalFace, INominalFace>();
			foreach (var kvp in faceOccMap)
			{
				faceMap.Add(Occurrence.GetMaster<INominalFace>(kvp.Key), Occurrence.GetMaster<INominalFace>(kvp.Value));
			}

			var edgeMap = new Association<INominalEdge, INominalEdge>();
			foreach (var kvp in edgeOccMap)
			{
				edgeMap.Add(Occurrence.GetMaster<INominalEdge>(kvp.Key), Occurrence.GetMaster<INominalEdge>(kvp.Value));
			}
			((INominalVolumeBody)base.Master).SetFaceEdgeAssociations(faceMap, edgeMap);
		}

		/// <summary>
		/// Each multi-valued entry is flattened into single adds. Example: key K with values {V1,
		/// V2} becomes two adds, (master of K, master of V1) and (master of K, master of V2).
		/// </summary>
		public void SetFaceEdgeAssociations(IMultiValueDictionary<INominalFace, INominalFace> faceOccMap, IMultiValueDictionary<INominalEdge, INominalEdge> edgeOccMap)
		{
			var faceMap = new MultiValueDictionary<INominalFace, INominalFace>();
			foreach (KeyValuePair<INominalFace, ICollection<INominalFace>> kvp in faceOccMap)
			{
				foreach (var nomFace in kvp.Value)
				{
					faceMap.Add(Occurrence.GetMaster<INominalFace>(kvp.Key), Occurrence.GetMaster<INominalFace>(nomFace));
				}
			}

			var edgeMap = new MultiValueDictionary<INominalEdge, INominalEdge>();
			foreach (KeyValuePair<INominalEdge, ICollection<INominalEdge>> kvp in edgeOccMap)
			{
				foreach (var nomEdge in kvp.Value)
				{
					edgeMap.Add(Occurrence.GetMaster<INominalEdge>(kvp.Key), Occurrence.GetMaster<INominalEdge>(nomEdge));
				}
			}
			((INominalVolumeBody)base.Master).SetFaceEdgeAssociations(faceMap, edgeMap);
		}

		public ICollection<INominalFace> GetOriginalFaces()
		{
			return this.GetOccurrences<INominalFace>(((INominalVolumeBody)base.Master).GetOriginalFaces());
		}

		/// <summary>
		/// The argument is converted to its master first. The master's filter keeps only faces
		/// whose Parent is the master, and the results are then mapped back through this
		/// occurrence.
		/// </summary>
		public ICollection<INominalFace> GetVolumeFaces(INominalFace originalNomFace)
		{
			return this.GetOccurrences<INominalFace>(((INominalVolumeBody)base.Master).GetVolumeFaces(Occurrence.GetMaster<INominalFace>(originalNomFace)));
		}

		public ICollection<INominalEdge> GetOriginalEdges()
		{
			return this.GetOccurrences<INominalEdge>(((INominalVolumeBody)base.Master).GetOriginalEdges());
		}

		public ICollection<INominalEdge> GetVolumeEdges(INominalEdge originalNomEdge)
		{
			return this.GetOccurrences<INominalEdge>(((INominalVolumeBody)base.Master).GetVolumeEdges(Occurrence.GetMaster<INominalEdge>(originalNomEdge)));
		}

		/// <summary>
		/// Not supported on occurrences; every call throws.
		/// </summary>
		public void ReplaceContents(INominalVolumeBody sourceNomBody, IDictionary<INominalFace, INominalFace> sourceToThis)
		{
			throw Occurrence.ErrorNotSupported;
		}

		/// <summary>
		/// The master's type check (face, then edge, else empty) runs on the master of
		/// originalEval, and any results are mapped back to occurrences.
		/// </summary>
		public ICollection<IEvaluation> GetVolumeEvalsForOriginalEval(IEvaluation originalEval)
		{
			return this.GetOccurrences<IEvaluation>(((INominalVolumeBodyInfo)base.Master).GetVolumeEvalsForOriginalEval(Occurrence.GetMaster<IEvaluation>(originalEval)));
		}

		/// <summary>
		/// Works even though AllSourceBodies throws here, because it reads the master's list and
		/// compares against the master of nomBody.
		/// </summary>
		public bool IsSourceBody(INominalBody nomBody)
		{
			return ((INominalVolumeBody)base.Master).AllSourceBodies.Contains(Occurrence.GetMaster<INominalBody>(nomBody));
		}

		#endregion

		#region IHasAutoUpdateState Members

		/// <summary>
		/// Forwards to the master instead of returning true directly.
		/// </summary>
		public bool CanAutoUpdate => ((IHasAutoUpdateState)base.Master).CanAutoUpdate;

		#endregion
	}
}
