using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

using OblaLio.Collections;
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
	public class SheetMetalHinge : SheetMetalObjectWithParameters<SheetMetalHingeParameterType>, ISheetMetalHinge
	{
		#region Constructor(s)

		protected internal SheetMetalHinge(IEvalContext context, ISheetMetalHingeDef def)
			: base(context, def)
		{
		}

		#endregion

		#region Public overrides

		/// <summary>
		/// Create a new occurrence using the evaluation as the prototype.
		/// </summary>
		/// <param name="instance">The containing instance</param>
		/// <returns>The new occurrence</returns>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Occurrences are created with this evaluation as their prototype and read its data
			// through Master.
			return new SheetMetalHingeOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Gets the moniker representing this SheetMetalHinge within the evaluation context
		/// <param name="sourceContext">The context for which to generate the moniker</param>
		/// <returns>The SheetMetalHinge inside the context</returns>
		/// </summary>
		public IMoniker<ISheetMetalHinge> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalHinge>(sourceContext);
		}

		#endregion

		#region Public interface

		/// <summary>
		/// Gets the moniker representing this hinge in the root context
		/// </summary>
		public IMoniker<ISheetMetalHinge> Moniker
		{
			get
			{
				return GetMoniker<ISheetMetalHinge>(Context);
			}
		}

		/// <summary>
		/// Gets the definition of this object
		/// </summary>
		public new ISheetMetalHingeDef Definition
		{
			get
			{
				return (ISheetMetalHingeDef)base.Definition;
			}
		}

		/// <summary>
		/// Returns this object's Parent, which is the part that most directly contains this object
		/// </summary>
		public new IPart Parent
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
		/// Computed from the material and geometry on each read; -1 is returned when the
		/// computation fails, so callers must treat negative values as unavailable rather than as a
		/// length.
		/// </summary>
		public double BendAllowance
		{
			get
			{
				double bendAllowance, bendDeduction;
				if (SheetMetalBendGeometry.TryComputeBendAllowance(this, out bendAllowance, out bendDeduction))
				{
					return bendAllowance;
				}
				return -1;
			}
		}

		public double? BendAllowanceOverride
		{
			get
			{
				return Definition.BendAllowanceOverride;
			}
			set
			{
				Definition.BendAllowanceOverride = value;
			}
		}

		public double BendDeduction
		{
			get
			{
				double bendAllowance, bendDeduction;
				if (SheetMetalBendGeometry.TryComputeBendAllowance(this, out bendAllowance, out bendDeduction))
				{
					return bendDeduction;
				}
				return -1;
			}
		}

		/// <summary>
		/// The deduction override is not stored; it is derived from the stored allowance override
		/// and the setback, so the two overrides always describe the same bend and only the
		/// allowance is persisted.
		/// </summary>
		public double? BendDeductionOverride
		{
			get
			{
				if (Definition.BendAllowanceOverride == null)
				{
					return null;
				}
				double setback;
				if (SheetMetalBendGeometry.TryComputeSetback(this, out setback))
				{
					return SheetMetalGeometry.GetBendDeduction(setback, Definition.BendAllowanceOverride.Value);
				}
				// The override exists but the setback could not be computed, so -1 signals failure
				// in the same way as BendAllowance and BendDeduction.
				return -1;
			}
			// Null clears the allowance override. A value is converted to an allowance through the
			// setback; if the setback cannot be computed the assignment is silently dropped and
			// the previous override stays.
			set
			{
				if (!value.HasValue)
				{
					Definition.BendAllowanceOverride = null;
					return;
				}
				double setback;
				if (SheetMetalBendGeometry.TryComputeSetback(this, out setback))
				{
					Definition.BendAllowanceOverride = SheetMetalGeometry.GetBendAllowanceOverride(setback, value.Value);
				}
			}	
		}

		#endregion
		
		#region Static Create methods

		/// <summary>
		/// Create a new hinge in the parent part and return it.
		/// FaceGroup1 and FaceGroup2 must be contained by the part.
		/// </summary>
		/// <param name="parent">The parent part where this hinge will be created</param>
		/// <param name="faceGroup1">The first group of faces for the hinge</param>
		/// <param name="faceGroup2">The second group of faces for the hinge</param>
		/// <param name="frame1">The coordinate frame where faceGroup1 is applied</param>
		/// <param name="frame2">The coordinate frame where faceGroup2 is applied</param>
		/// <param name="pinDiameter">The diameter (in meters) of the hinge pin</param>
		/// <param name="pitch">The pitch (in meters) of the hinge</param>
		/// <param name="knuckleLength">The length (in meters) of the hinge knuckle</param>
		/// <param name="endPlay">The amount of play (in meters) when the hinge is fully assembled</param>
		/// <param name="paintClearance">The amount of clearance (in meters) around the hinge</param>
		/// <param name="bendAllowanceOverride">Optionally specify a bend allowance to use instead of calculating bend allowance based on material and thickness.</param>
		/// <returns>The new hinge</returns>
		public static ISheetMetalHinge Create(IPart parent, ICollection<INominalFace> faceGroup1, ICollection<INominalFace> faceGroup2, IFrame frame1, IFrame frame2, double pinDiameter, double pitch, double knuckleLength, double endPlay, double paintClearance, double? bendAllowanceOverride)
		{
			Argument.IsNotNull("parent", parent);

			var parameters = new Dictionary<SheetMetalHingeParameterType, ISheetMetalObjectParameterValue>();
			parameters.Add(SheetMetalHingeParameterType.PinDiameter, new SheetMetalObjectLengthParameterValue(pinDiameter));
			parameters.Add(SheetMetalHingeParameterType.Pitch, new SheetMetalObjectLengthParameterValue(pitch));
			parameters.Add(SheetMetalHingeParameterType.KnuckleLength, new SheetMetalObjectLengthParameterValue(knuckleLength));
			parameters.Add(SheetMetalHingeParameterType.EndPlay, new SheetMetalObjectLengthParameterValue(endPlay));
			parameters.Add(SheetMetalHingeParameterType.PaintClearance, new SheetMetalObjectLengthParameterValue(paintClearance));
			return Create(parent, faceGroup1, faceGroup2, frame1, frame2, parameters, bendAllowanceOverride);
		}

		/// <summary>
		/// Create a new hinge in the parent part and return it.
		/// FaceGroup1 and FaceGroup2 must be contained by the part.
		/// </summary>
		/// <param name="parent">The parent part where this hinge will be created</param>
		/// <param name="faceGroup1">The first group of faces for the hinge</param>
		/// <param name="faceGroup2">The second group of faces for the hinge</param>
		/// <param name="frame1">The coordinate frame where faceGroup1 is applied</param>
		/// <param name="frame2">The coordinate frame where faceGroup2 is applied</param>
		/// <param name="parameters">The parameters describing this hinge</param>
		/// <param name="bendAllowanceOverride">Optionally specify a bend allowance to use instead of calculating bend allowance based on material and thickness.</param>
		/// <returns>The new hinge</returns>
		private static ISheetMetalHinge Create(IPart parent, ICollection<INominalFace> faceGroup1, ICollection<INominalFace> faceGroup2, IFrame frame1, IFrame frame2, IDictionary<SheetMetalHingeParameterType, ISheetMetalObjectParameterValue> parameters, double? bendAllowanceOverride)
		{
			// The definition is built on the master part using master faces, so every instance of
			// the part shares one hinge; the result is then mapped back to the occurrence
			// equivalent to the caller's parent.
			IPart masterPart = Occurrence.GetMaster(parent);
			ICollection<INominalFace> masterFace1 = Occurrence.GetMasters(faceGroup1);
			ICollection<INominalFace> masterFace2 = Occurrence.GetMasters(faceGroup2);
			var def = new SheetMetalHingeDef(masterPart.Definition, Evaluation.GetMonikers(masterFace1), Evaluation.GetMonikers(masterFace2), frame1, frame2, parameters, bendAllowanceOverride);
			var hinge = def.GetEvaluation(masterPart.Context);
			return Occurrence.GetEquivalentOccurrence<ISheetMetalHinge>(parent, hinge);
		}

#endregion
		
		#region Convenience Methods

		/// <summary>
		/// Try getting all hinge parameters.
		/// </summary>
		public static bool TryGetHingeParameters(ISheetMetalHinge hinge, out double pinDiameter, out double pitch, out double knuckleLength, out double endPlay, out double paintClearance)
		{
			// All outputs start at -1 so that on an early false return the values not yet read are
			// still recognisable as unset.
			pinDiameter = -1.0;
			pitch = -1.0;
			knuckleLength = -1.0;
			endPlay = -1.0;
			paintClearance = -1.0;

			if (!TryGetHingeParameter(hinge, SheetMetalHingeParameterType.PinDiameter, out pinDiameter))
			{
				return false;
			}
			if (!TryGetHingeParameter(hinge, SheetMetalHingeParameterType.Pitch, out pitch))
			{
				return false;
			}
			if (!TryGetHingeParameter(hinge, SheetMetalHingeParameterType.KnuckleLength, out knuckleLength))
			{
				return false;
			}
			if (!TryGetHingeParameter(hinge, SheetMetalHingeParameterType.EndPlay, out endPlay))
			{
				return false;
			}
			if (!TryGetHingeParameter(hinge, SheetMetalHingeParameterType.PaintClearance, out paintClearance))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fails when the hinge is null, the parameter is absent, or it is not stored as a length
		/// value; in each case value stays -1.
		/// </summary>
		private static bool TryGetHingeParameter(ISheetMetalHinge hinge, SheetMetalHingeParameterType paramType, out double value)
		{
			value = -1.0;
			if (hinge == null)
			{
				return false;
			}
			ISheetMetalObjectParameterValue param;
			if (hinge.TryGetParameter(paramType, out param) == false)
			{
				return false;
			}
			var hingeParam = param as SheetMetalObjectLengthParameterValue;
			if (hingeParam == null)
			{
				return false;
			}
			value = hingeParam.Value;
			return true;
		}

		/// <summary>
		/// Two hinges match only when they hold the same number of parameters and every parameter
		/// type of the first is present in the second with an equal value. A null on either side
		/// gives false, even when both are null.
		/// </summary>
		public static bool EqualParameters(ISheetMetalHinge obj1, ISheetMetalHinge obj2)
		{
			if (obj1 == null || obj2 == null)
			{
				return false;
			}
			if (obj1.Parameters.Count != obj2.Parameters.Count)
			{
				return false;
			}
			foreach (var pair in obj1.Parameters.AsReadOnlyDictionary)
			{
				SheetMetalHingeParameterType paramType1 = pair.Key;
				ISheetMetalObjectParameterValue param1 = pair.Value;
				ISheetMetalObjectParameterValue param2;
				if (obj2.TryGetParameter(paramType1, out param2) == false ||
				    param1.Equals(param2) == false)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region ISheetMetalHinge Members

		/// <summary>
		/// Face monikers are evaluated in this hinge's context each time; the helper guarantees a
		/// non-null collection even when evaluation yields none.
		/// </summary>
		public ICollection<INominalFace> FaceGroup1
		{
			get
			{ 
				return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, Definition.FaceGroup1));
			}
		}

		public ICollection<INominalFace> FaceGroup2
		{
			get
			{ 
				return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, Definition.FaceGroup2));
			}
		}

		public IFrame Frame1
		{
			get
			{
				return Definition.Frame1;
			}
			set
			{
				Definition.Frame1 = value;
			}
		}
		
		public IFrame Frame2
		{
			get
			{
				return Definition.Frame2;
			}
			set
			{
				Definition.Frame2 = value;
			}
		}

		#endregion

		public IFrame Frame
		{
			get
			{
				return Definition.Frame1;
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// An identity matrix returns early, so no Backup or frame reallocation happens for a
		/// no-op. A null seed face moves both frames; otherwise only the frame of the group
		/// containing the seed face moves, and a face found in both groups moves both.
		/// </summary>
		public void TransformFrame(Matrix trans, INominalFace seedNomFace)
		{
			if (trans.IsIdentity)
			{
				return;
			}
			if (seedNomFace == null || FaceGroup1.Contains(seedNomFace))
			{
				Frame1 = new Frame(Frame1, trans);
			}
			if (seedNomFace == null || FaceGroup2.Contains(seedNomFace))
			{
				Frame2 = new Frame(Frame2, trans);
			}
		}

		/// <summary>
		/// Hinges are only copied into folded sheet-metal parts; any other target part type yields
		/// null and the hinge is left out of the copy.
		/// </summary>
		public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			if (toPart.Type != PartType.SheetMetalFolded)
			{
				return null;
			}
			ICollection<INominalFace> newFacesGroup1;
			ICollection<INominalFace> newFacesGroup2;
			// Both groups must map onto faces of the copied body; if either fails, no hinge is
			// created, so a copy never carries a half-mapped hinge.
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, FaceGroup1, out newFacesGroup1) && NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, FaceGroup2, out newFacesGroup2))
			{
				// The original's parameter values and frames are passed unchanged, so the copy
				// keeps the same pin diameter, pitch, knuckle length, end play, clearance and
				// override.
				return Create(toPart, newFacesGroup1, newFacesGroup2, Frame1, Frame2, Parameters.AsReadOnlyDictionary, BendAllowanceOverride);
			}
			return null;
		}
	}

	/// <summary>
	/// SheetMetalHingeOcc
	/// </summary>
	public class SheetMetalHingeOcc : SheetMetalObjectWithParametersOcc<SheetMetalHingeParameterType>, ISheetMetalHingeOcc
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="instance">the containing instance</param>
		/// <param name="original">the original object being instanced</param>
		public SheetMetalHingeOcc(ITransformInstance instance, ISheetMetalHinge original)
			: base(instance, original)
		{
		}

		/// <summary>
		/// Gets the original object for this instance
		/// </summary>
		public new ISheetMetalHinge Original
		{
			get
			{
				return (ISheetMetalHinge)base.Original;
			}
		}

		/// <summary>
		/// Gets the evaluation object on which this is instancing
		/// </summary>
		public new ISheetMetalHinge Master
		{
			get
			{
				return (ISheetMetalHinge)base.Master;
			}
		}

		/// <summary>
		/// Gets the target moniker of this context in the source context
		/// </summary>
		/// <param name="sourceContext">The context for which to generate the moniker</param>
		/// <returns>The occurrence within the context</returns> 
		public IMoniker<ISheetMetalHinge> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalHinge>(sourceContext);
		}

		/// <summary>
		/// Gets the moniker representing this occurrence in the root context
		/// </summary>
		public IMoniker<ISheetMetalHinge> Moniker
		{
			get
			{
				return GetMoniker<ISheetMetalHinge>(Context);
			}
		}

		/// <summary>
		/// Gets the definition of this object
		/// </summary>
		public new ISheetMetalHingeDef Definition
		{
			get
			{
				return (ISheetMetalHingeDef)base.Definition;
			}
		}

		/// <summary>
		/// Returns this object's Parent, which is the part that most directly contains this object
		/// </summary>
		public new IPart Parent
		{
			get
			{
				return base.Parent;
			}
			// An occurrence cannot be moved to another part; its parent follows from the instance.
			set
			{
				throw Occurrence.ErrorNotSupported;
			}
		}

		public double BendAllowance
		{
			get
			{
				return ((IHasBendAllowance)Master).BendAllowance;
			}
		}

		public double? BendAllowanceOverride
		{
			get
			{
				return ((IHasBendAllowance)Master).BendAllowanceOverride;
			}
			// Writes go to the master definition and therefore affect every occurrence that shares
			// it.
			set
			{
				((IHasBendAllowance)Master).BendAllowanceOverride = value;
			}
		}

		public double BendDeduction
		{
			get
			{
				return ((IHasBendAllowance)Master).BendDeduction;
			}
		}

		public double? BendDeductionOverride
		{
			get
			{
				return ((IHasBendAllowance)Master).BendDeductionOverride;
			}
			set
			{
				((IHasBendAllowance)Master).BendDeductionOverride = value;
			}
		}

		/// <summary>
		/// Create a new occurrence using this occurrence as the prototype.
		/// </summary>
		/// <param name="instance">The containing instance</param>
		/// <returns>The new occurrence</returns>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new SheetMetalHingeOcc((ITransformInstance)instance, this);
		}

		public ICollection<INominalFace> FaceGroup1
		{
			get
			{ 
				// Faces are those of the original, mapped into this occurrence's instance.
				return GetOccurrences(Original.FaceGroup1);
			}
		}

		public ICollection<INominalFace> FaceGroup2
		{
			get
			{ 
				return GetOccurrences(Original.FaceGroup2);
			}
		}

		/// <summary>
		/// The frame is stored on the master in master coordinates; reading applies this
		/// occurrence's transform and writing applies the inverse, so the occurrence and master
		/// frames stay consistent. A write changes the master and so every occurrence of it.
		/// </summary>
		public IFrame Frame1
		{
			get
			{
				return Master.Frame1.CreateTransformedCopy(TransformFromMaster);
			}
			set
			{
				Master.Frame1 = value.CreateTransformedCopy(TransformFromMaster.Inverse);
			}
		}

		public IFrame Frame2
		{
			get
			{
				return Master.Frame2.CreateTransformedCopy(TransformFromMaster);				
			}
			set
			{
				Master.Frame2 = value.CreateTransformedCopy(TransformFromMaster.Inverse);
			}
		}

		public IFrame Frame
		{
			get
			{
				return Frame1;
			}
			set
			{
				throw new NotImplementedException();  
			}
		}
        
		public void TransformFrame(Matrix trans, INominalFace seedNomFace)
		{
			if (trans.IsIdentity)
			{
				return;
			}
			if (seedNomFace == null || FaceGroup1.Contains(seedNomFace))
			{
				Frame1 = new Frame(Frame1, trans);
			}
			if (seedNomFace == null || FaceGroup2.Contains(seedNomFace))
			{
				Frame2 = new Frame(Frame2, trans);
			}
		}
	}

	/// <summary>
	/// SheetMetalHingeDef
	/// </summary>
	[Serializable]
	public class SheetMetalHingeDef : SheetMetalObjectWithParametersDef<SheetMetalHingeParameterType>, ISheetMetalHingeDef
	{
		Set<IMoniker<INominalFace>> faceGroup1;
		Set<IMoniker<INominalFace>> faceGroup2;
		IFrame frame1;
		IFrame frame2;
		double? overrideBendAllowance;

		/// <summary>
		/// Constructor 
		/// </summary>
		public SheetMetalHingeDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faceGroup1, ICollection<IMoniker<INominalFace>> faceGroup2, IFrame frame1, IFrame frame2, IDictionary<SheetMetalHingeParameterType, ISheetMetalObjectParameterValue> parameterMap, double? overrideBendAllowance)
			: base(parent, parameterMap)
		{
			this.overrideBendAllowance = overrideBendAllowance;

			// Face monikers are gathered into sets, so a face listed twice in one group is stored
			// once.
			this.faceGroup1 = new Set<IMoniker<INominalFace>>();
			foreach (var face in faceGroup1)
			{
				this.faceGroup1.Add(face);
			}
			
			this.faceGroup2 = new Set<IMoniker<INominalFace>>();
			foreach (var face in faceGroup2)
			{
				this.faceGroup2.Add(face);
			}
			
			// Frames are copied so later changes to the caller's frame objects do not alter this
			// definition.
			this.frame1 = new Frame(frame1);
			this.frame2 = new Frame(frame2);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="other">definition to copy</param>
		protected SheetMetalHingeDef(SheetMetalHingeDef other)
			: base(other)
		{
			overrideBendAllowance = other.overrideBendAllowance;
			
			faceGroup1 = new Set<IMoniker<INominalFace>>();
			foreach (var face in other.faceGroup1)
			{
				faceGroup1.Add(face);
			}
			faceGroup2 = new Set<IMoniker<INominalFace>>();
			foreach (var face in other.faceGroup2)
			{
				faceGroup2.Add(face);
			}
			frame1 = new Frame(other.frame1);
			frame2 = new Frame(other.frame2);
		}

		/// <summary>
		/// Copies all the contents from another instance of this definition class
		/// This is used to do quick backup copies of the definition
		/// </summary>
		/// <param name="other">the other definition, guaranteed to be the same class</param>
		public override void CopyContents(IDefinitionWithCopyContents other)
		{
			SheetMetalHingeDef splitProto = other as SheetMetalHingeDef;
			if (splitProto == null)
				return;

			Backup();

			overrideBendAllowance = splitProto.overrideBendAllowance;
			// These assignments share the other definition's sets and frames rather than copying
			// them, so a later change to one definition's face sets is seen by the other; Backup
			// runs first so the previous state is kept before the fields are replaced.
			faceGroup1 = splitProto.faceGroup1;
			faceGroup2 = splitProto.faceGroup2;
			frame1 = splitProto.frame1;
			frame2 = splitProto.frame2;

			base.CopyContents(other);
		}

		/// <summary>
		/// Returns the evaluation object
		/// </summary>
		/// <param name="context">The context in which to evaluate</param>
		/// <returns>The SheetMetalHinge object</returns>
		public new ISheetMetalHinge GetEvaluation(IEvalContext context)
		{
			return (SheetMetalHinge)base.GetEvaluation(context);
		}

		/// <summary>
		/// Create the evaluation for this definition
		/// This method is called by the DefinitionEvaluation class to create the evaluation
		/// </summary>
		/// <param name="context">the context in which to evaluate</param>
		/// <returns>an instance of SheetMetalHinge</returns>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SheetMetalHinge(context, this);
		}

		/// <summary>
		///	Make a copy of this definition
		///	This method is used by Backup sometimes to make a copy of the definition.
		/// </summary>
		/// <returns>The cloned definition</returns>
		public sealed override IDefinition Clone()
		{
			return new SheetMetalHingeDef(this);
		}

		#region Serialization

		/// <summary>
		/// Internal constructor required by the serialization mechanism.
		/// </summary>
		/// <param name="proxy">A object used develop multiple versions of an IDesignObject class.</param>
		protected internal SheetMetalHingeDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Internal method called by the serialization mechanism to populate the <see cref="System.Runtime.Serialization.SerializationInfo"/> for a SheetMetalHinge object instance.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("overrideBendAllowance", overrideBendAllowance);
			info.AddValue("faceGroup1", faceGroup1.ToArray());
			info.AddValue("faceGroup2", faceGroup2.ToArray());
			info.AddValue("frame1", frame1);
			info.AddValue("frame2", frame2);
			// Data is saved under the versioned type, so loading goes through SetObjectData with
			// the same field names written here.
			DeserializationProxy.SetType(info, typeof(SheetMetalHingeDef_v1));
		}

		/// <summary>
		/// Rebuilds the face sets from the saved arrays; duplicate monikers collapse into one entry
		/// and the frames are taken as loaded without copying.
		/// </summary>
		internal void SetObjectData(SheetMetalHingeDef_v1 data)
		{
			this.overrideBendAllowance = data.overrideBendAllowance;
			faceGroup1 = new Set<IMoniker<INominalFace>>();
			faceGroup2 = new Set<IMoniker<INominalFace>>();
			for (int i = 0; i < data.faceGroup1.Length; i++)
			{
				faceGroup1.Add(data.faceGroup1[i]);
			}
			for (int i = 0; i < data.faceGroup2.Length; i++)
			{
				faceGroup2.Add(data.faceGroup2[i]);
			}
			frame1 = data.frame1;
			frame2 = data.frame2;
		}
		#endregion

		#region Faces

		/// <summary>
		/// Returns a new set each call holding the union of both groups, so a face in both groups
		/// appears once and changes to the result do not reach the definition.
		/// </summary>
		public override ICollection<IMoniker<INominalFace>> Faces
		{
			get
			{
				Set<IMoniker<INominalFace>> faces = new Set<IMoniker<INominalFace>>();
				faces.AddRange(faceGroup1);
				faces.AddRange(faceGroup2);
				return faces;
			}
		}

		#endregion

		public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
		{
			throw new NotImplementedException();
		}

		#region ISheetMetalHingeDef Members

		public ICollection<IMoniker<INominalFace>> FaceGroup1
		{
			get
			{ 
				return faceGroup1;
			}
		}

		public ICollection<IMoniker<INominalFace>> FaceGroup2
		{
			get
			{ 
				return faceGroup2;
			}
		}

		public double? BendAllowanceOverride
		{
			get
			{
				return overrideBendAllowance;
			}
			set
			{
				// Backup runs before the field changes so the earlier value can be restored.
				Backup();
				overrideBendAllowance = value;
			}
		}
		
		public IFrame Frame1
		{
			get
			{
				return frame1;
			}
			set
			{
				Backup();
				// The assigned frame is copied so the caller keeps no reference into the
				// definition.
				frame1 = new Frame(value);
			}
		}
		
		public IFrame Frame2
		{
			get
			{
				return frame2;
			}
			set
			{
				Backup();
				frame2 = new Frame(value);
			}
		}
		#endregion
	}

#region Helper class

	/// <summary>
	/// Helper class.
	/// </summary>
	public struct HingeObject
	{
		public ISheetMetalHinge hinge;
		public KeyValuePair<INominalEdge, INominalEdge>? edgePair;
		public double pinDiameter;
		public double pitch;
		public double knucklelength;
		public double endPlay;
		public double paintClearance;
		public bool sense;

		/// <summary>
		/// Constructor
		/// </summary>
		public HingeObject(ISheetMetalHinge hinge, KeyValuePair<INominalEdge, INominalEdge>? edgePair, double pinDiameter, double pitch, double knucklelength, double endPlay, double paintClearance, bool sense)
		{
			this.hinge = hinge;
			this.edgePair = edgePair;
			this.pinDiameter = pinDiameter;
			this.pitch = pitch;
			this.knucklelength = knucklelength;
			this.endPlay = endPlay;
			this.paintClearance = paintClearance;
			this.sense = sense;
		}
	}

#endregion
}
