/*
 * Defines sheet metal gussets and how they are created, evaluated, viewed through occurrences and
 * stored. SheetMetalGussetInfo carries a nullable type and nullable dimensions. Create checks that
 * info against the type, builds a parameter map, evaluates a new SheetMetalGussetDef in the master
 * part's context, and maps the result back to the caller's occurrence. SheetMetalGusset reads its
 * type and frame from its definition and its dimensions from the inherited parameter map.
 * SheetMetalGussetOcc forwards every value to its master, mapping the frame between the two
 * spaces. SheetMetalGussetDef saves a backup before each change and serializes through a
 * SheetMetalGussetDef_v1 proxy type.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
	public class SheetMetalGussetInfo
	{
		/// <summary>
		/// Copies all six values; each is a nullable value type, so later changes to either object
		/// do not reach the other.
		/// </summary>
		public SheetMetalGussetInfo(SheetMetalGussetInfo other)
		{
			GussetType = other.GussetType;
			Width = other.Width;
			Radius = other.Radius;
			Angle = other.Angle;
			Depth = other.Depth;
			RoundRadius = other.RoundRadius;
		}
		/// <summary>
		/// Any argument may be null; Create decides which values the chosen type needs.
		/// </summary>
		public SheetMetalGussetInfo(SheetMetalGussetType? type, double? width, double? radius, double? angle, double? depth, double? roundRadius)
		{
			GussetType = type;
			Width = width;
			Radius = radius;
			Angle = angle;
			Depth = depth;
			RoundRadius = roundRadius;
		}
		/// <summary>
		/// Reads the gusset's parameter map, leaving null every property whose parameter kind is
		/// absent; each value found is cast to the numeric interface, so a non-numeric entry throws
		/// InvalidCastException.
		/// </summary>
		public SheetMetalGussetInfo(ISheetMetalGusset gusset)
		{
			GussetType = gusset.Type;
			// Walks every parameter kind in the enum, so each kind is looked up at most once.
			foreach (SheetMetalGussetParameterType type in Enum.GetValues(typeof(SheetMetalGussetParameterType)))
			{
				ISheetMetalObjectParameterValue value;
				if (gusset.Parameters.TryGetValue(type, out value))
				{
					ISheetMetalObjectNumericParameterValue par = (ISheetMetalObjectNumericParameterValue)value;
					switch (type)
					{
						case SheetMetalGussetParameterType.Angle:
							Angle = par.Value;
							break;
						case SheetMetalGussetParameterType.Depth:
							Depth = par.Value;
							break;
						case SheetMetalGussetParameterType.Radius:
							Radius = par.Value;
							break;
						case SheetMetalGussetParameterType.RoundRadius:
							RoundRadius = par.Value;
							break;
						case SheetMetalGussetParameterType.Width:
							Width = par.Value;
							break;
					}
				}
			}
		}
		public SheetMetalGussetType? GussetType { get; set; }
		public double? Width { get; set; }
		public double? Radius { get; set; }
		public double? Angle { get; set; }
		public double? Depth { get; set; }
		public double? RoundRadius { get; set; }
	}
	/// <summary>
	/// An evaluated gusset in one evaluation context: type and frame live on the definition, and
	/// the numeric dimensions live in the inherited parameter map.
	/// </summary>
	public class SheetMetalGusset : SheetMetalObjectWithParameters<SheetMetalGussetParameterType>, ISheetMetalGusset, ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IHasMoniker<ISheetMetalGusset>, ISheetMetalHasFrame
	{
		protected internal SheetMetalGusset(IEvalContext context, ISheetMetalGussetDef def) : base(context, def) { }
		/// <summary>
		/// Casts the instance to ITransformInstance, so other kinds of instance throw
		/// InvalidCastException.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance){ return new SheetMetalGussetOcc((ITransformInstance)instance, this); }
		public IMoniker<ISheetMetalGusset> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ISheetMetalGusset>(sourceContext); }
		public IMoniker<ISheetMetalGusset> Moniker
		{
			get
			{
				return GetMoniker<ISheetMetalGusset>(Context);
			}
		}
		public ISheetMetalGussetDef Definition
		{
			get
			{
				return (ISheetMetalGussetDef)base.Definition;
			}
		}
		public IPart Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}
		/// <summary>
		/// A Basic gusset needs no dimensions, so Create adds nothing to the parameter map and the
		/// definition gets an empty map.
		/// </summary>
		public static ISheetMetalGusset CreateBasic(IPart parent, IFrame frame, ICollection<INominalFace> faces)
		{
			SheetMetalGussetInfo info = new SheetMetalGussetInfo(SheetMetalGussetType.Basic, null, null, null, null, null);
			return Create(parent, frame, faces, info);
		}
		/// <summary>
		/// Returns null instead of throwing when the info, its type or a required dimension is
		/// missing. For example, Flat with Angle 30, Depth 5, RoundRadius 1 and Width 10 yields
		/// four parameters, while Flat with a null Width yields null. The definition is built on
		/// the master part with master face monikers, and the evaluation is then mapped back to the
		/// occurrence under the given parent.
		/// </summary>
		public static ISheetMetalGusset Create(IPart parent, IFrame frame, ICollection<INominalFace> faces, SheetMetalGussetInfo creationInfo)
		{
			if (creationInfo == null || creationInfo.GussetType == null)
				return null;
			IPart partMaster = Occurrence.GetMaster<IPart>(parent);
			ICollection<INominalFace> facesMaster = faces.GetMasters();
			IDictionary<SheetMetalGussetParameterType, ISheetMetalObjectParameterValue> dict = new Dictionary<SheetMetalGussetParameterType, ISheetMetalObjectParameterValue>();
			// Every non-Basic type needs Angle, Depth and RoundRadius; Angle is stored as an angle
			// value and the other two as lengths.
			if (creationInfo.GussetType != SheetMetalGussetType.Basic)
			{
				if (creationInfo.Angle == null || creationInfo.Depth == null || creationInfo.RoundRadius == null)
					return null;
				dict.Add(SheetMetalGussetParameterType.Angle, new SheetMetalObjectAngleParameterValue(creationInfo.Angle.Value));
				dict.Add(SheetMetalGussetParameterType.Depth, new SheetMetalObjectLengthParameterValue(creationInfo.Depth.Value));
				dict.Add(SheetMetalGussetParameterType.RoundRadius, new SheetMetalObjectLengthParameterValue(creationInfo.RoundRadius.Value));
			}
			// Flat adds Width and Cylindrical adds Radius; all other types add nothing in this
			// step.
			switch (creationInfo.GussetType)
			{
				case SheetMetalGussetType.Flat:
					if (creationInfo.Width == null)
						return null;
					dict.Add(SheetMetalGussetParameterType.Width, new SheetMetalObjectLengthParameterValue(creationInfo.Width.Value));
					break;
				case SheetMetalGussetType.Cylindrical:
					if (creationInfo.Radius == null)
						return null;
					dict.Add(SheetMetalGussetParameterType.Radius, new SheetMetalObjectLengthParameterValue(creationInfo.Radius.Value));
					break;
			}
			ISheetMetalGusset master = new SheetMetalGussetDef(partMaster.Definition, creationInfo.GussetType.Value, frame, facesMaster.GetMonikers(), dict).GetEvaluation(partMaster.Context);
			return Occurrence.GetEquivalentOccurrence<ISheetMetalGusset>(parent, master);
		}
		/// <summary>
		/// Copies the curve of each edge of the folded face that touches one of this gusset's
		/// faces. The break makes each edge count once even when several of its faces belong to the
		/// gusset, and the Set drops duplicate curves.
		/// </summary>
		public ICollection<ITrimmedCurve> FindGussetOutLine(INominalFace foldedNomFace)
		{
			Set<ITrimmedCurve> result = new Set<ITrimmedCurve>();
			foreach (INominalEdge nomEdge in foldedNomFace.Edges)
			{
				foreach (INominalFace face in nomEdge.Faces)
				{
					if (Faces.Contains(face))
					{
						result.Add(TrimmedCurve.Copy((ITrimmedCurve)((IDesignEdge)nomEdge).ModelerEdge));
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// For each gusset face, files each edge curve under the first neighbouring face outside
		/// the gusset set. Edges shared only by gusset faces add nothing. For example, if face A's
		/// edge also borders outside face B, the result gains a copy of that edge's curve under key
		/// B.
		/// </summary>
		public static MultiValueDictionary<INominalFace, ITrimmedCurve> FindGussetOutLines(ICollection<INominalFace> gussetFaces)
		{
			MultiValueDictionary<INominalFace, ITrimmedCurve> result = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
			foreach (INominalFace foldedFace in gussetFaces)
			{
				foreach (INominalEdge nomEdge in foldedFace.Edges)
				{
					foreach (INominalFace face in nomEdge.Faces)
					{
						if (!gussetFaces.Contains(face))
						{
							result.Add(face, TrimmedCurve.Copy((ITrimmedCurve)((IDesignEdge)nomEdge).ModelerEdge));
							break;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Reading and writing both go through the definition, whose setter saves a backup before
		/// the change.
		/// </summary>
		public SheetMetalGussetType Type
		{
			get
			{
				return Definition.Type;
			}
			set
			{
				Definition.Type = value;
			}
		}
		public IFrame Frame
		{
			get
			{
				return Definition.Frame;
			}
			set
			{
				Definition.Frame = value;
			}
		}
		/// <summary>
		/// An identity matrix changes nothing, so it returns early. The frame moves only when no
		/// seed face is given or the seed face belongs to this gusset.
		/// </summary>
		public void TransformFrame(Matrix trans, INominalFace seedNomFace)
		{
			if (trans.IsIdentity)
				return;
			if (seedNomFace == null || Faces.Contains(seedNomFace))
			{
				Frame = new Frame(Frame,trans);
			}
		}

		/// <summary>
		/// Returns a value only for the angle-specific parameter type, while the other getters
		/// accept any numeric value. All five setters ignore null, so these properties cannot clear
		/// a parameter.
		/// </summary>
		public double? Angle
		{
			get
			{
				ISheetMetalObjectParameterValue parameterValue;
				if (TryGetParameter(SheetMetalGussetParameterType.Angle, out parameterValue))
				{
					if (parameterValue is SheetMetalObjectAngleParameterValue par)
						return par.Value;
				}
				return null;
			}
			set
			{
				if (value != null)
					SetParameter(SheetMetalGussetParameterType.Angle, new SheetMetalObjectAngleParameterValue(value.Value));
			}
		}
		public double? Depth
		{
			get
			{
				ISheetMetalObjectParameterValue parameterValue;
				if (TryGetParameter(SheetMetalGussetParameterType.Depth, out parameterValue))
				{
					if (parameterValue is ISheetMetalObjectNumericParameterValue par)
						return par.Value;
				}
				return null;
			}
			set
			{
				if (value != null)
					SetParameter(SheetMetalGussetParameterType.Depth, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}
		public double? Radius
		{
			get
			{
				ISheetMetalObjectParameterValue parameterValue;
				if (TryGetParameter(SheetMetalGussetParameterType.Radius, out parameterValue))
				{
					if (parameterValue is ISheetMetalObjectNumericParameterValue par)
						return par.Value;
				}
				return null;
			}
			set
			{
				if (value != null)
					SetParameter(SheetMetalGussetParameterType.Radius, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}
		public double? RoundRadius
		{
			get
			{
				ISheetMetalObjectParameterValue parameterValue;
				if (TryGetParameter(SheetMetalGussetParameterType.RoundRadius, out parameterValue))
				{
					if (parameterValue is ISheetMetalObjectNumericParameterValue par)
						return par.Value;
				}
				return null;
			}
			set
			{
				if (value != null)
					SetParameter(SheetMetalGussetParameterType.RoundRadius, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}
		public double? Width
		{
			get
			{
				ISheetMetalObjectParameterValue parameterValue;
				if (TryGetParameter(SheetMetalGussetParameterType.Width, out parameterValue))
				{
					if (parameterValue is ISheetMetalObjectNumericParameterValue par)
						return par.Value;
				}
				return null;
			}
			set
			{
				if (value != null)
					SetParameter(SheetMetalGussetParameterType.Width, new SheetMetalObjectLengthParameterValue(value.Value));
			}
		}

		/// <summary>
		/// Resolves the face to its master, scans the gussets of the master face's part, and
		/// returns the first one whose faces contain it, mapped to the occurrence of the given
		/// face. Returns null for a null, deleted or unowned face.
		/// </summary>
		public static ISheetMetalGusset GetGusset(INominalFace nomFace)
		{
			if (nomFace == null || nomFace.IsDeleted)
				return null;
			INominalFace nomFaceM = Occurrence.GetMaster<INominalFace>(nomFace);
			foreach (ISheetMetalGusset gusset in nomFaceM.GetParent<IPart>().GetChildren<ISheetMetalGusset>())
			{
				if (gusset.Faces.Contains(nomFaceM))
					return Occurrence.GetEquivalentOccurrence<ISheetMetalGusset>(nomFace, gusset);
			}
			return null;
		}
		/// <summary>
		/// Acts only when the target part is folded sheet metal and the gusset faces map onto the
		/// copied body. The copy is always created as Basic with the same frame, so the original
		/// type and dimensions are not carried over.
		/// </summary>
		public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			if (toPart.Type != PartType.SheetMetalFolded)
				return null;
			ICollection<INominalFace> nomFaces;
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out nomFaces))
			{
				return CreateBasic(toPart, Frame, nomFaces);
			}
			return null;
		}
		/// <summary>
		/// Returns false if either argument is null, including when both are. Two null dimensions
		/// compare equal, and a null against a number compares unequal. Equal counts plus every
		/// obj1 key being found in obj2 with an equal value means both maps hold the same keys.
		/// </summary>
		public static bool EqualParameters(ISheetMetalGusset obj1, ISheetMetalGusset obj2)
		{
			if (obj1 == null || obj2 == null)
				return false;
			if (obj1.Type != obj2.Type)
				return false;
			if (obj1.Width != obj2.Width)
				return false;
			if (obj1.Radius != obj2.Radius)
				return false;
			if (obj1.Angle != obj2.Angle)
				return false;
			if (obj1.Depth != obj2.Depth)
				return false;
			if (obj1.RoundRadius != obj2.RoundRadius)
				return false;
			if (obj1.Parameters.Count != obj2.Parameters.Count)
				return false;
			foreach (KeyValuePair<SheetMetalGussetParameterType, ISheetMetalObjectParameterValue> pair in obj1.Parameters.AsReadOnlyDictionary)
			{
				SheetMetalGussetParameterType parameterType = pair.Key;
				ISheetMetalObjectParameterValue par1 = pair.Value;
				ISheetMetalObjectParameterValue par2;
				if (!obj2.TryGetParameter(parameterType, out par2) || !par1.Equals(par2))
				{
					return false;
				}
			}

			return true;
		}
	}
	/// <summary>
	/// Occurrence view of a gusset. Every value is read from and written to Master, and assigning
	/// Parent throws.
	/// </summary>
	public class SheetMetalGussetOcc : SheetMetalObjectWithParametersOcc<SheetMetalGussetParameterType>, ISheetMetalGussetOcc, ISheetMetalGusset, ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IHasMoniker<ISheetMetalGusset>, ISheetMetalHasFrame, IOccurrence<ISheetMetalGusset>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalGussetParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>
	{
		public SheetMetalGussetOcc(ITransformInstance instance, ISheetMetalGusset original) : base(instance, original) { }
		public new ISheetMetalGusset Original
		{
			get
			{
				return (ISheetMetalGusset)base.Original;
			}
		}
		public new ISheetMetalGusset Master
		{
			get
			{
				return (ISheetMetalGusset)base.Master;
			}
		}
		public IMoniker<ISheetMetalGusset> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ISheetMetalGusset>(sourceContext); }
		public IMoniker<ISheetMetalGusset> Moniker
		{
			get
			{
				return GetMoniker<ISheetMetalGusset>(Context);
			}
		}
		public ISheetMetalGussetDef Definition
		{
			get
			{
				return (ISheetMetalGussetDef)base.Definition;
			}
		}
		public IPart Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				throw Occurrence.ErrorNotSupported;
			}
		}
		sealed public override IOccurrence CreateOccurrence(IInstance instance){ return new SheetMetalGussetOcc((ITransformInstance)instance, this); }
		public SheetMetalGussetType Type
		{
			get
			{
				return Master.Type;
			}
			set
			{
				Master.Type = value;
			}
		}
		/// <summary>
		/// The getter maps the master frame into occurrence space, and the setter applies the
		/// inverse so the master keeps master-space data. With a translation of +10 in x, setting a
		/// frame at x = 15 stores x = 5 on the master, and reading it back gives 15.
		/// </summary>
		public IFrame Frame
		{
			get
			{
				return Master.Frame.CreateTransformedCopy(TransformFromMaster);
			}
			set
			{
				Master.Frame = value.CreateTransformedCopy(TransformFromMaster.Inverse);
			}
		}
		/// <summary>
		/// Same rule as the master version; assigning Frame converts the result back into master
		/// space.
		/// </summary>
		public void TransformFrame(Matrix trans, INominalFace seedNomFace)
		{
			if (trans.IsIdentity)
				return;
			if (seedNomFace == null || Faces.Contains(seedNomFace))
			{
				Frame = new Frame(Frame, trans);
			}
		}
		public double? Angle
		{
			get
			{
				return Master.Angle;
			}
			set
			{
				Master.Angle = value;
			}
		}
		public double? Width
		{
			get
			{
				return Master.Width;
			}
			set
			{
				Master.Width = value;
			}
		}
		public double? Radius
		{
			get
			{
				return Master.Radius;
			}
			set
			{
				Master.Radius = value;
			}
		}
		public double? Depth
		{
			get
			{
				return Master.Depth;
			}
			set
			{
				Master.Depth = value;
			}
		}
		public double? RoundRadius
		{
			get
			{
				return Master.RoundRadius;
			}
			set
			{
				Master.RoundRadius = value;
			}
		}
		/// <summary>
		/// Always throws on occurrences; call FindGussetOutLine on the master instead.
		/// </summary>
		public ICollection<ITrimmedCurve> FindGussetOutLine(INominalFace foldedFace)
		{
			throw Error.NotImplementedException(this);
		}
	}
	/// <summary>
	/// Persistent definition holding the gusset type, its frame and the monikers of its faces; its
	/// parameters are handled by the base class.
	/// </summary>
	[Serializable]
	public class SheetMetalGussetDef : SheetMetalObjectWithParametersDef<SheetMetalGussetParameterType>, ISheetMetalGussetDef, ISheetMetalObjectWithParametersDef<SheetMetalGussetParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable, System.Runtime.Serialization.ISerializable
	{
		ExtensibleEnum<SheetMetalGussetType> type;
		IFrame frame;
		Set<IMoniker<INominalFace>> faces;

		/// <summary>
		/// Copies the monikers into a set owned by the definition, so later changes to the caller's
		/// collection do not affect it and duplicate monikers collapse into one entry.
		/// </summary>
		public SheetMetalGussetDef(IPartDef parent, SheetMetalGussetType type, IFrame frame, ICollection<IMoniker<INominalFace>> faceMonikers, IDictionary<SheetMetalGussetParameterType, ISheetMetalObjectParameterValue> parameterMap) : base(parent, parameterMap)
		{
			this.type = type;
			this.frame = frame;

			faces = new Set<IMoniker<INominalFace>>();
			foreach (IMoniker<INominalFace> f in faceMonikers)
				faces.Add(f);
		}

		/// <summary>
		/// Used by Clone. It creates a new face set holding the same moniker objects and shares the
		/// frame reference.
		/// </summary>
		protected SheetMetalGussetDef(SheetMetalGussetDef other) : base(other)
		{
			type = other.type;
			frame = other.frame;

			faces = new Set<IMoniker<INominalFace>>();
			foreach (IMoniker<INominalFace> f in other.Faces)
				faces.Add(f);
		}

		/// <summary>
		/// Ignores definitions of other types. Backup runs before anything is overwritten so the
		/// previous state is recorded. The face set is assigned by reference, so both definitions
		/// then hold the same set object.
		/// </summary>
		public override void CopyContents(IDefinitionWithCopyContents other)
		{
			SheetMetalGussetDef otherDef = other as SheetMetalGussetDef;
			if (otherDef == null)
				return;
			Backup();
			type = otherDef.type;
			frame = otherDef.frame;
			faces = otherDef.faces;
			base.CopyContents(other);
		}

		/// <summary>
		/// The cast assumes the base returns the object built by CreateEvaluation below.
		/// </summary>
		public new ISheetMetalGusset GetEvaluation(IEvalContext context)
		{
			return (SheetMetalGusset)base.GetEvaluation(context);
		}
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalGusset(context, this);
		}
		public sealed override IDefinition Clone()
		{
			return new SheetMetalGussetDef(this);
		}
		protected internal SheetMetalGussetDef(IDeserializationProxy proxy) : base(proxy) { }
		/// <summary>
		/// Writes the faces as an array and sets the proxy type to SheetMetalGussetDef_v1;
		/// deserialization then restores the fields through SetObjectData.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("type", type);
			info.AddValue("frame", frame);
			info.AddValue("faces", faces.ToArray());
			DeserializationProxy.SetType(info, typeof(SheetMetalGussetDef_v1));
		}
		/// <summary>
		/// Rebuilds the face set from the saved array, collapsing any duplicate monikers.
		/// </summary>
		internal void SetObjectData(SheetMetalGussetDef_v1 data)
		{
			type = data.type;
			frame = data.frame;
			faces = new Set<IMoniker<INominalFace>>();
			for (int i = 0; i < data.faces.Length; i++)
			{
				faces.Add(data.faces[i]);
			}

		}

		public SheetMetalGussetType Type
		{
			get
			{
				return type;
			}
			set
			{
				Backup();
				type = value;
			}
		}
		/// <summary>
		/// The setter stores a new Frame built from the value rather than the caller's object,
		/// after saving a backup.
		/// </summary>
		public IFrame Frame
		{
			get
			{
				return frame;
			}
			set
			{
				Backup();
				frame = new Frame(value);
			}
		}
		public override ICollection<IMoniker<INominalFace>> Faces
		{
			get
			{
				return faces;
			}
		}
		/// <summary>
		/// Saves a backup, then replaces the face set with a new set built from the given monikers.
		/// </summary>
		public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
		{
			Backup();
			this.faces = new Set<IMoniker<INominalFace>>(faces);
		}
	}

	/// <summary>
	/// Collects definitions for later processing under one static lock. TryGetOldGussetDefs hands
	/// over the whole list and resets it to null, so each batch is returned only once. After two
	/// additions, the first call returns true with two items and a second call returns false with
	/// the empty default list.
	/// </summary>
	public static class SheetMetalGussetPostReadContainer
	{
		internal static object oldGussetDefsForPostReadLock = new object();
		static IList<ISheetMetalGussetDef> oldGussetDefsForPostRead = null;
		public static void AddOldGussetForPostReadProcessing(ISheetMetalGussetDef gussetDef)
		{
			lock (oldGussetDefsForPostReadLock)
			{
				if (oldGussetDefsForPostRead == null)
					oldGussetDefsForPostRead = new List<ISheetMetalGussetDef>();
				oldGussetDefsForPostRead.Add(gussetDef);
			}
		}
		public static bool TryGetOldGussetDefs(out IList<ISheetMetalGussetDef> oldDefs)
		{
			lock (oldGussetDefsForPostReadLock)
			{
				oldDefs = EmptyList<ISheetMetalGussetDef>.Default;
				if (oldGussetDefsForPostRead == null)
					return false;
				oldDefs = oldGussetDefsForPostRead;
				oldGussetDefsForPostRead = null;
				return oldDefs.Count > 0;
			}
		}
	}
	/// <summary>
	/// Holds one gusset with its frame, info, new bend and old bend points. matrix starts as
	/// identity.
	/// </summary>
	public class GussetObject
	{
		public ISheetMetalGusset gusset;
		public IFrame frame;
		public SheetMetalGussetInfo gussetInfo;
		public ISheetMetalJunction newBend;
		public IDictionary<ISheetMetalJunction, Point3D> oldBendToPts;
		public Matrix matrix = Matrix.Identity;
		public double? ratio;
		/// <summary>
		/// ratio is Angle divided by oldBendAngle, null when Angle is null: an Angle of 45 with an
		/// old bend of 90 gives 0.5. A zero old bend angle produces an infinite or NaN ratio
		/// through double division.
		/// </summary>
		public GussetObject(ISheetMetalGusset gusset, IFrame frame, SheetMetalGussetInfo gussetInfo, ISheetMetalJunction newBend, IDictionary<ISheetMetalJunction, Point3D> oldBendToPts, double oldBendAngle)
		{
			this.gusset = gusset;
			this.frame = frame;
			this.gussetInfo = gussetInfo;
			this.newBend = newBend;
			this.oldBendToPts = oldBendToPts;
			ratio = gussetInfo.Angle / oldBendAngle;
		}

	}
	/// <summary>
	/// Plain holder for bend geometry, thickness face and sheet faces; each property is null until
	/// assigned.
	/// </summary>
	public class HemGeomInfo
	{
		public SheetMetalBendGeometry BendGeom { get; set; }
		public INominalFace ThicknessFace { get; set; }
		public ICollection<INominalFace> SheetFaces { get; set; }
		public HemGeomInfo() { }
	}
}
