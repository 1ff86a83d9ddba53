/*
 * Implements the notch feature of a folded sheet-metal part as a definition, an evaluation and an
 * occurrence. Four factory methods build the parameter map for square, rectangular, bevel and
 * radius notches and pass it to Create, which reduces the part and faces to masters, evaluates a
 * new definition in the master part's context and maps the result back to the caller's part.
 * EqualParameters compares the type and every parameter value. The definition stores the type and
 * face monikers and serializes them through a v1 data type.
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
	//  SheetMetalNotch: Evaluation
	//***************************************************************
	public class SheetMetalNotch : SheetMetalObjectWithParameters<SheetMetalNotchParameterType>, ISheetMetalNotch
	{
		protected internal SheetMetalNotch(IEvalContext context, ISheetMetalNotchDef def) : base(context, def)
		{
		}

		public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			// Notches are carried over only into folded sheet-metal parts; other targets get null.
			if (toPart.Type != PartType.SheetMetalFolded)
				return null;
			// Null is also returned when TryGetNewFaces finds no mapping; otherwise a notch of the
			// same type and parameters is made on the new faces in the target part.
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out ICollection<INominalFace> newFaces))
			{
				return SheetMetalNotch.Create(toPart, this.Type, newFaces, this.Parameters.AsReadOnlyDictionary);
			}
			return null;
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new SheetMetalNotchOcc((ITransformInstance)instance, this);
		}

		public IMoniker<ISheetMetalNotch> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalNotch>(sourceContext);
		}

		public new IMoniker<ISheetMetalNotch> Moniker
		{
			get => GetMoniker<ISheetMetalNotch>(Context);
		}

		public new ISheetMetalNotchDef Definition
		{
			get => (ISheetMetalNotchDef)base.Definition;
		}

		public new IPart Parent
		{
			get { return base.Parent; }
			// The evaluation's parent can be set, unlike an occurrence's.
			set { base.Parent = value; }
		}

		public static ISheetMetalNotch CreateSquareNotch(IPart parent, ICollection<INominalFace> faces, double width)
		{
			// A square notch has one parameter, Width, stored as a length value.
			var parameterMap = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
			parameterMap.Add(SheetMetalNotchParameterType.Width, new SheetMetalObjectLengthParameterValue(width));
			return Create(parent, SheetMetalNotchType.Square, faces, parameterMap);
		}

		public static ISheetMetalNotch CreateRectangularNotch(IPart parent, ICollection<INominalFace> faces, double l1, double l2)
		{
			// A rectangle takes two lengths, L1 and L2, kept as given even when they are equal.
			var parameterMap = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
			parameterMap.Add(SheetMetalNotchParameterType.L1, new SheetMetalObjectLengthParameterValue(l1));
			parameterMap.Add(SheetMetalNotchParameterType.L2, new SheetMetalObjectLengthParameterValue(l2));
			return Create(parent, SheetMetalNotchType.Rectangle, faces, parameterMap);
		}

		public static ISheetMetalNotch CreateBevelNotch(IPart parent, ICollection<INominalFace> faces, double l1, double l2)
		{
			var parameterMap = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
			parameterMap.Add(SheetMetalNotchParameterType.L1, new SheetMetalObjectLengthParameterValue(l1));
			// Lengths equal within Accuracy's tolerance give a symmetric bevel with L1 only;
			// otherwise both are stored. For example l1 = 2, l2 = 3 gives AsymmetricBevel with L1
			// = 2 and L2 = 3, while l1 = l2 = 2 gives SymmetricBevel with just L1 = 2.
			if (!Accuracy.EqualLengths(l1, l2))
			{
				parameterMap.Add(SheetMetalNotchParameterType.L2, new SheetMetalObjectLengthParameterValue(l2));
				return Create(parent, SheetMetalNotchType.AsymmetricBevel, faces, parameterMap);
			}
			else
				return Create(parent, SheetMetalNotchType.SymmetricBevel, faces, parameterMap);
		}

		public static ISheetMetalNotch CreateRadiusNotch(IPart parent, ICollection<INominalFace> faces, double radius)
		{
			var parameterMap = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
			// A radius notch stores its single Radius parameter as a length.
			parameterMap.Add(SheetMetalNotchParameterType.Radius, new SheetMetalObjectLengthParameterValue(radius));
			return Create(parent, SheetMetalNotchType.Radius, faces, parameterMap);
		}

		public static ISheetMetalNotch Create(IPart parent, SheetMetalNotchType type, ICollection<INominalFace> faces, IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> parameters)
		{
			// Part and faces are reduced to masters because the definition is attached to the
			// master part and names master faces by moniker.
			IPart masterParent = Occurrence.GetMaster(parent);
			ICollection<INominalFace> masterFaces = Occurrence.GetMasters(faces);
			ISheetMetalNotchDef def = new SheetMetalNotchDef(masterParent.Definition, type, Evaluation.GetMonikers(masterFaces), parameters);

			// The evaluation comes from the master part's context and is then mapped to the
			// occurrence that matches the caller's parent, so an occurrence passed in gives an
			// occurrence back.
			ISheetMetalNotch evaluation = def.GetEvaluation(((IEvaluation)masterParent).Context);

			return Occurrence.GetEquivalentOccurrence((IEvaluation)parent, evaluation);
		}

		public static bool EqualParameters(ISheetMetalNotch obj1, ISheetMetalNotch obj2)
		{
			// Nulls give false, so two null notches do not compare equal.
			if (obj1 == null || obj2 == null)
				return false;

			if (obj1.Type != obj2.Type)
				return false;

			// With equal counts, finding every key of obj1 in obj2 below means both hold the same
			// keys.
			if (obj1.Parameters.Count != obj2.Parameters.Count)
				return false;

			foreach (KeyValuePair<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> parameter in obj1.Parameters.AsReadOnlyDictionary)
			{
				SheetMetalNotchParameterType parameterType = parameter.Key;
				ISheetMetalObjectParameterValue value1 = parameter.Value;

				// A key missing from obj2, or a value that Equals rejects, ends the comparison
				// with false. For example, two symmetric bevels hold only L1, so they match
				// exactly when their L1 values are Equal.
				if (!obj2.TryGetParameter(parameterType, out ISheetMetalObjectParameterValue value2) ||
					!value1.Equals(value2))
				{
					return false;
				}
			}

			return true;
		}

		public SheetMetalNotchType Type => this.Definition.Type;
	}

	//***************************************************************
	//  SheetMetalNotch: Occurrence
	//***************************************************************
	public class SheetMetalNotchOcc : SheetMetalObjectWithParametersOcc<SheetMetalNotchParameterType>, ISheetMetalNotchOcc
	{
		public SheetMetalNotchOcc(ITransformInstance instance, ISheetMetalNotch original) : base(instance, original)
		{
		}

		//***************************************************************
		//  IOccurrence implementation
		//***************************************************************
		public new ISheetMetalNotch Original
		{
			get { return (ISheetMetalNotch)base.Original; }
		}

		//***************************************************************
		//  IEvaluationOccurrence implementation
		//***************************************************************
		public new ISheetMetalNotch Master
		{
			get { return (ISheetMetalNotch)base.Master; }
		}

		public IMoniker<ISheetMetalNotch> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalNotch>(sourceContext);
		}

		//***************************************************************
		//  ISheetMetalNotch implementation
		//***************************************************************
		public new IMoniker<ISheetMetalNotch> Moniker
		{
			get { return GetMoniker<ISheetMetalNotch>(Context); }
		}

		public new ISheetMetalNotchDef Definition
		{
			get { return (ISheetMetalNotchDef)base.Definition; }
		}

		public new IPart Parent
		{
			get { return base.Parent; }
			// Occurrences cannot be re-parented; this setter throws.
			set { throw Occurrence.ErrorNotSupported; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// This occurrence becomes the original of the new one, allowing nested instances; the
			// cast throws for instances that are not transform instances.
			return new SheetMetalNotchOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Read through the master, which takes it from its definition.
		/// </summary>
		public SheetMetalNotchType Type => Master.Type;
	}

	//***************************************************************
	//  SheetMetalNotch: Definition
	//***************************************************************
	[Serializable]
	public class SheetMetalNotchDef : SheetMetalObjectWithParametersDef<SheetMetalNotchParameterType>, ISheetMetalNotchDef
	{
		/// <summary>
		/// Stored as an ExtensibleEnum; the Type property casts it back to SheetMetalNotchType.
		/// </summary>
		private ExtensibleEnum<SheetMetalNotchType> type;
		/// <summary>
		/// Monikers of the notched faces, replaced as a whole by ReplaceFaces, CopyContents and
		/// SetObjectData.
		/// </summary>
		private Set<IMoniker<INominalFace>> faces;

		public SheetMetalNotchDef(IPartDef parent, SheetMetalNotchType type, ICollection<IMoniker<INominalFace>> faceMonikers, IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> parameterMap) : base(parent, parameterMap)
		{
			this.type = type;
			faces = new Set<IMoniker<INominalFace>>();
			// Copying into a new set keeps later changes to the caller's collection out of the
			// definition.
			foreach (IMoniker<INominalFace> faceMoniker in faceMonikers)
			{
				faces.Add(faceMoniker);
			}
		}

		/// <summary>
		/// Used by Clone; the copy gets its own face set.
		/// </summary>
		protected SheetMetalNotchDef(SheetMetalNotchDef other) : base(other)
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
			SheetMetalNotchDef def = other as SheetMetalNotchDef;
			// Definitions that are not notch definitions are ignored with no error.
			if (def == null)
				return;

			// Backup is called while the previous type and faces are still in place.
			Backup();
			type = def.type;
			faces = def.faces;
			base.CopyContents(other);
		}

		//***************************************************************
		//  IDefinition implementation
		//***************************************************************
		public new ISheetMetalNotch GetEvaluation(IEvalContext context)
		{
			// Casts the base result to the concrete notch that CreateEvaluation produces.
			return (SheetMetalNotch)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalNotch(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new SheetMetalNotchDef(this);
		}

		//***************************************************************
		//  ISheetMetalNotchDef implementation
		//***************************************************************
		public SheetMetalNotchType Type => (SheetMetalNotchType)type;

		public override ICollection<IMoniker<INominalFace>> Faces => faces;

		public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
		{
			// Backup first, then a new set built from the given monikers replaces the old one.
			Backup();
			this.faces = new Set<IMoniker<INominalFace>>(faces);
		}

		//***************************************************************
		//  Serialization support
		//***************************************************************
		protected internal SheetMetalNotchDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Writes the type and a face array under "type" and "faces" and records
			// SheetMetalNotchDef_v1 as the type to read them back with.
			info.AddValue("type", this.type);
			info.AddValue("faces", faces.ToArray<IMoniker<INominalFace>>());
			DeserializationProxy.SetType(info, typeof (SheetMetalNotchDef_v1));
		}

		internal void SetObjectData(SheetMetalNotchDef_v1 data)
		{
			// Rebuilds the fields from the v1 data; the deserialization constructor leaves them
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
