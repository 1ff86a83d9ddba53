/*
 * Implements the miter feature of a folded sheet-metal part in three layers: a definition holding
 * the miter type and monikers of its faces, an evaluation built from that definition in a part's
 * context, and an occurrence that shows an evaluation through a transform instance. Creation
 * reduces the part and faces to masters, builds and evaluates a definition in the master part's
 * context, and maps the result back to the caller's part. Lookups scan the miter children of the
 * master part and map hits back to occurrences. The definition writes a v1 data type for
 * serialization and is filled again through SetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using Frame = OblaLio.Geometry.Frame;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.Collections;
using System.Linq;

namespace OblaLio.SheetMetal
{
	//***************************************************************
	//  SheetMetalMiter: Evaluation
	//***************************************************************
	public class SheetMetalMiter : SheetMetalObjectWithParameters<SheetMetalMiterParameterType>, ISheetMetalMiter
	{
		protected internal SheetMetalMiter(IEvalContext context, ISheetMetalMiterDef def) : base(context, def)
		{
		}
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new SheetMetalMiterOcc((ITransformInstance)instance, this);
		}

		public IMoniker<ISheetMetalMiter> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalMiter>(sourceContext);
		}

		public new IMoniker<ISheetMetalMiter> Moniker
		{
			get => GetMoniker<ISheetMetalMiter>(Context);
		}

		public new ISheetMetalMiterDef Definition
		{
			get => (ISheetMetalMiterDef)base.Definition;
		}

		public new IPart Parent
		{
			get { return base.Parent; }
			// Unlike the occurrence, the evaluation lets its parent be set.
			set { base.Parent = value; }
		}
		public static ISheetMetalMiter Create(IPart parent, SheetMetalMiterType type, ICollection<INominalFace> faces, IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectParameterValue> parameters)
		{
			// Parent and faces may be occurrences; the definition is attached to the master part
			// and refers to master faces by moniker.
			IPart masterParent = Occurrence.GetMaster(parent);
			ICollection<INominalFace> masterFaces = Occurrence.GetMasters(faces);
			ISheetMetalMiterDef def = new SheetMetalMiterDef(masterParent.Definition, type, Evaluation.GetMonikers(masterFaces), parameters);

			// Evaluating in the master part's context yields the master miter, which is then
			// turned into the occurrence matching the caller's parent, so a caller that passed an
			// occurrence gets an occurrence back.
			ISheetMetalMiter evaluation = def.GetEvaluation(((IEvaluation)masterParent).Context);

			return Occurrence.GetEquivalentOccurrence((IEvaluation)parent, evaluation);
		}

		public SheetMetalMiterType Type => Definition.Type;

		public static ICollection<ISheetMetalMiter> GetMiters(INominalFace nomFaceOcc)
		{
			// Faces without sheet-metal behavior have no miters, so an empty collection is
			// returned without scanning.
			if (SheetMetalBehavior.GetBehavior((IEvaluation)nomFaceOcc) == null)
				return EmptyCollection<ISheetMetalMiter>.Default;

			// Miters are children of the master part and list master faces, so the search runs on
			// masters and only the result is mapped back into the face's occurrence context.
			INominalFace nomFace = Occurrence.GetMaster(nomFaceOcc);
			IPart parent = ((IEvaluation)nomFace).GetParent<IPart>();
			List<ISheetMetalMiter> miters = new List<ISheetMetalMiter>();
			foreach (ISheetMetalMiter miter in ((IEvaluation)parent).GetChildren<ISheetMetalMiter>())
			{
				if (miter.Faces.Contains(nomFace))
				{
					miters.Add(miter);
				}
			}

			return Occurrence.GetEquivalentOccurrences((IEvaluation)nomFaceOcc, miters);
		}

		public static bool TryGetMiter(INominalEdge nomEdge, out ISheetMetalMiter foundMiter)
		{
			// Edges without sheet-metal behavior fail at once, with foundMiter set through
			// TryGetHelper.
			if (SheetMetalBehavior.GetBehavior((IEvaluation)nomEdge) == null)
				return TryGetHelper.Failed(out foundMiter);

			INominalEdge nomEdgeMaster = Occurrence.GetMaster(nomEdge);
			IPart parent = ((IEvaluation)nomEdgeMaster).GetParent<IPart>();
			// Returns the first miter, in child order, that has a face bounded by the edge's
			// master; later matches are not looked at.
			foreach (ISheetMetalMiter miter in ((IEvaluation)parent).GetChildren<ISheetMetalMiter>())
			{
				foreach (INominalFace nomFace in miter.Faces)
				{
					if (nomFace.Edges.Contains(nomEdgeMaster))
					{
						foundMiter = Occurrence.GetEquivalentOccurrence((IEvaluation)nomEdge, miter);
						return true;
					}
				}
			}

			return TryGetHelper.Failed(out foundMiter);
		}

		public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			// Miters are carried over only into folded sheet-metal parts; any other target gets
			// null.
			if (toPart.Type != PartType.SheetMetalFolded)
				return null;
			// The miter's faces must be mapped into the copied body; if that fails no miter is
			// made. On success a new miter with the same type and parameters is created on the
			// mapped faces in the target part.
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out ICollection<INominalFace> newFaces))
			{
				return SheetMetalMiter.Create(toPart, this.Type, newFaces, this.Parameters.AsReadOnlyDictionary);
			}
			return null;
		}

		public static bool EqualParameters(ISheetMetalMiter obj1, ISheetMetalMiter obj2)
		{
			// A null on either side yields false, so two null miters do not compare equal.
			if (obj1 == null || obj2 == null)
				return false;

			if (obj1.Type != obj2.Type)
				return false;

			if (obj1.Parameters.Count != obj2.Parameters.Count)
				return false;

			return true;
		}
	}

	//***************************************************************
	//  SheetMetalMiter: Occurrence
	//***************************************************************
	public class SheetMetalMiterOcc : SheetMetalObjectWithParametersOcc<SheetMetalMiterParameterType>, ISheetMetalMiterOcc
	{
		public SheetMetalMiterOcc(ITransformInstance instance, ISheetMetalMiter original) : base(instance, original)
		{
		}

		//***************************************************************
		//  IOccurrence implementation
		//***************************************************************
		public new ISheetMetalMiter Original
		{
			get { return (ISheetMetalMiter)base.Original; }
		}

		//***************************************************************
		//  IEvaluationOccurrence implementation
		//***************************************************************
		public new ISheetMetalMiter Master
		{
			get { return (ISheetMetalMiter)base.Master; }
		}

		public IMoniker<ISheetMetalMiter> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalMiter>(sourceContext);
		}

		//***************************************************************
		//  ISheetMetalMiter implementation
		//***************************************************************
		public new IMoniker<ISheetMetalMiter> Moniker
		{
			get { return GetMoniker<ISheetMetalMiter>(Context); }
		}

		public new ISheetMetalMiterDef Definition
		{
			get { return (ISheetMetalMiterDef)base.Definition; }
		}

		public new IPart Parent
		{
			get { return base.Parent; }
			// Occurrences cannot be re-parented; this setter always throws.
			set { throw Occurrence.ErrorNotSupported; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The new occurrence takes this occurrence as its original, so instances can nest.
			return new SheetMetalMiterOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Read from the master, which reads it from its definition.
		/// </summary>
		public SheetMetalMiterType Type => Master.Type;
	}

	//***************************************************************
	//  SheetMetalMiter: Definition
	//***************************************************************
	[Serializable]
	public class SheetMetalMiterDef : SheetMetalObjectWithParametersDef<SheetMetalMiterParameterType>, ISheetMetalMiterDef
	{
		/// <summary>
		/// Stored as an ExtensibleEnum and cast back to SheetMetalMiterType by the Type property.
		/// </summary>
		private ExtensibleEnum<SheetMetalMiterType> type;
		/// <summary>
		/// Monikers of the faces the miter applies to, set by the constructors, ReplaceFaces,
		/// CopyContents and SetObjectData.
		/// </summary>
		private Set<IMoniker<INominalFace>> faces;

		public SheetMetalMiterDef(IPartDef parent, SheetMetalMiterType type, ICollection<IMoniker<INominalFace>> faceMonikers, IDictionary<SheetMetalMiterParameterType, ISheetMetalObjectParameterValue> parameterMap) : base(parent, parameterMap)
		{
			this.type = type;
			faces = new Set<IMoniker<INominalFace>>();
			// The monikers go one by one into a fresh set, so later changes to the caller's
			// collection do not reach this definition.
			foreach (IMoniker<INominalFace> faceMoniker in faceMonikers)
			{
				faces.Add(faceMoniker);
			}
		}

		/// <summary>
		/// Copy constructor used by Clone; the faces go into a new set so the two face sets can be
		/// changed apart.
		/// </summary>
		protected SheetMetalMiterDef(SheetMetalMiterDef other) : base(other)
		{
			type = other.type;
			faces = new Set<IMoniker<INominalFace>>();
			foreach (IMoniker<INominalFace> faceMoniker in other.Faces)
			{
				faces.Add(faceMoniker);
			}
		}

		public override void CopyContents(IDefinitionWithCopyContents other)
		{
			// Anything other than a miter definition is ignored without error.
			SheetMetalMiterDef def = other as SheetMetalMiterDef;
			if (def == null)
				return;

			// Backup is called while the old type and faces are still in place.
			Backup();
			type = def.type;
			faces = def.faces;
			base.CopyContents(other);
		}

		//***************************************************************
		//  IDefinition implementation
		//***************************************************************
		public new ISheetMetalMiter GetEvaluation(IEvalContext context)
		{
			// Casts the base result to the concrete miter that CreateEvaluation supplies.
			return (SheetMetalMiter)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalMiter(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new SheetMetalMiterDef(this);
		}

		//***************************************************************
		//  ISheetMetalMiterDef implementation
		//***************************************************************
		public SheetMetalMiterType Type => (SheetMetalMiterType)type;

		public override ICollection<IMoniker<INominalFace>> Faces => faces;

		public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
		{
			Backup();
			// Backup first, as in CopyContents, then the whole face set is replaced.
			this.faces = new Set<IMoniker<INominalFace>>(faces);
		}

		//***************************************************************
		//  Serialization support
		//***************************************************************
		protected internal SheetMetalMiterDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// The type and a face array are written under the keys "type" and "faces", and
			// SheetMetalMiterDef_v1 is recorded as the type to read them back with.
			info.AddValue("type", this.type);
			info.AddValue("faces", faces.ToArray<IMoniker<INominalFace>>());
			DeserializationProxy.SetType(info, typeof (SheetMetalMiterDef_v1));
		}

		internal void SetObjectData(SheetMetalMiterDef_v1 data)
		{
			// Rebuilds both fields from the v1 data; the deserialization constructor leaves them
			// for this method to fill.
			type = data.type;
			faces = new Set<IMoniker<INominalFace>>();
			for (int i = 0; i < data.faces.Length; i++)
			{
				faces.Add(data.faces[i]);
			}
		}
	}
}
