namespace OblaLio.SheetMetal {
	using System;
	using System.Runtime.Serialization;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Modeler;
	using OblaLio.Serialization;
	using System.Diagnostics;
	using OblaLio.Geometry;

	//--------------------------------------------------------------------------------------
	// SheetMetalTab - contains tab evaluation.
	// Can't be on a LocalDesign (needs Master)
	public class SheetMetalTab : SheetMetalObjectWithParameters<SheetMetalTabParameterType>, ISheetMetalTab {
		protected internal SheetMetalTab (IEvalContext context, ISheetMetalTabDef def) : base (context, def) {
		}

		/// <summary>
		/// Occurrences of this tab are always created through a transform instance, so the cast
		/// fails if any other IInstance kind is passed.
		/// </summary>
		sealed public override IOccurrence CreateOccurrence (IInstance instance) => new SheetMetalTabOcc ((ITransformInstance) instance, this);

		public IMoniker<ISheetMetalTab> GetTargetMoniker (IEvalContext sourceContext) => GetMoniker<ISheetMetalTab> (sourceContext);

		public IMoniker<ISheetMetalTab> Moniker => GetMoniker<ISheetMetalTab>(Context);

		public new ISheetMetalTabDef Definition => (ISheetMetalTabDef) base.Definition;

		public new IPart Parent {get {return base.Parent;} set {base.Parent = value;}}

		/// <summary>
		/// Creates a new SheetMetalTab and inserts it into the specified <see cref="IPart"/>. See SheetMetalObjectCollection.AddTab for default values.
		/// </summary>
		/// <param name="parent">The part in which the tab will be created.</param>
		/// <param name="faceGroup1">Collection of faces on which to create the first group of tabs.</param>
		/// <param name="faceGroup2">Collection of faces on which to create the second group of tabs.</param>
		/// <param name="frame1">Coordinate system denoting origin for face group 1.</param>
		/// <param name="frame2">Coordinate system denoting origin for face group 2.</param>
		/// <param name="tabType">TabType (Equal, Ideal, Multiple or User) to be used for the tab.</param>
		/// <param name="overlap">Overlap (Center, Overlap, Outside, Full or User) to be used for the tab.</param>
		/// <param name="tabLength">The length of a single tab, in meters.</param>
		/// <param name="tabSpace">The spacing between tabs, in meters.</param>
		/// <param name="tabClearance">Length of flange removed, in meters.</param>
		/// <param name="tabHeight">The height of a tab, in meters. The height is measured from the plane of the face to the root of the tab.</param>
		/// <param name="roundRadius">Radius of the rounded corners on the tabs, in meters.</param>
		/// <param name="chamferDist">The chamfer width used for the tabs that are not tangent to the wall, in meters.</param>
		/// <param name="depthClearance">Length of wall clearance removed, in meters.</param>
		/// <returns>New tab.</returns>
		public static ISheetMetalTab Create(IPart parent, SheetMetalTabType tabType, SheetMetalTabOverlap overlap,
			ICollection<INominalFace> faceGroup1, ICollection<INominalFace> faceGroup2, IFrame frame1, IFrame frame2,
			double tabLength, double tabSpace, double tabClearance, double tabHeight,
			double? roundRadius, double? chamferDist, double? depthClearance) {

			// Only the part is checked here; null face groups or frames surface later in the
			// definition constructor, which enumerates and copies them.
			Argument.IsNotNull("parent", parent);

			var parameterMap = new Dictionary<SheetMetalTabParameterType, ISheetMetalObjectParameterValue>();
			parameterMap.Add(SheetMetalTabParameterType.Length, new SheetMetalObjectLengthParameterValue(tabLength));
			parameterMap.Add(SheetMetalTabParameterType.Space, new SheetMetalObjectLengthParameterValue(tabSpace));
			parameterMap.Add(SheetMetalTabParameterType.Clearance, new SheetMetalObjectLengthParameterValue(tabClearance));
			parameterMap.Add(SheetMetalTabParameterType.Height, new SheetMetalObjectLengthParameterValue(tabHeight));

			if (roundRadius.HasValue) {
				parameterMap.Add(SheetMetalTabParameterType.RoundRadius, new SheetMetalObjectLengthParameterValue(roundRadius.Value));
			} else {
				// A missing round radius is stored as zero rather than omitted, so every tab
				// always carries a RoundRadius entry.
				parameterMap.Add(SheetMetalTabParameterType.RoundRadius, new SheetMetalObjectLengthParameterValue(0));
			}

			if (chamferDist.HasValue) {
				parameterMap.Add(SheetMetalTabParameterType.ChamferDistance, new SheetMetalObjectLengthParameterValue(chamferDist.Value));
			} else {
				// A missing chamfer distance is likewise stored as zero, keeping the parameter map
				// complete.
				parameterMap.Add(SheetMetalTabParameterType.ChamferDistance, new SheetMetalObjectLengthParameterValue(0));
			}

			if (depthClearance.HasValue) {
				parameterMap.Add(SheetMetalTabParameterType.DepthClearance, new SheetMetalObjectLengthParameterValue(depthClearance.Value));
			} else {
				// The default depth clearance derives from the wall thickness of the sheet metal
				// behavior on the part.
				var wall = SheetMetalBehavior.GetBehavior(parent);
				if (wall == null) {
					// Without a sheet metal behavior there is no thickness to default from, so no
					// tab is created and the caller receives null.
					return null;
				}
				var defaultValue = SheetMetalHelper.GetUserDefinedWallClearance(wall.Thickness);
				parameterMap.Add(SheetMetalTabParameterType.DepthClearance, new SheetMetalObjectLengthParameterValue(defaultValue));
			}

			// The map now holds all seven parameter types, which TryGetTabParameters expects when
			// reading them back.
			return Create(parent, tabType, overlap, faceGroup1, faceGroup2, frame1, frame2, parameterMap);
		}
		static ISheetMetalTab Create(IPart parent, SheetMetalTabType tabType, SheetMetalTabOverlap overlap, 
			ICollection<INominalFace> faceGroup1, ICollection<INominalFace> faceGroup2, IFrame frame1, IFrame frame2, 
			IDictionary<SheetMetalTabParameterType, ISheetMetalObjectParameterValue> parameters) {
			// The definition lives on the master part; faces are also reduced to their masters so
			// their monikers resolve in the master context.
			var master = parent.GetMaster<IPart>();
			var group1 = Occurrence.GetMasters<INominalFace>(faceGroup1);
			var group2 = Occurrence.GetMasters<INominalFace>(faceGroup2);
			var eval = new SheetMetalTabDef(master.Definition, tabType, overlap, group1.GetMonikers(), group2.GetMonikers(), frame1, frame2, parameters).GetEvaluation(master.Context);

			// The evaluation is made in the master context, so it is mapped back to the matching
			// occurrence in the caller's part.
			return parent.GetEquivalentOccurrence(eval);
		}

		/// <summary>
		/// Gets parameters of the tab.
		/// </summary>
		/// <param name="tab">Tab to extract the parameters from.</param>
		/// <param name="parameters">Extracted parameters.</param>
		/// <returns>If successful returns true.</returns>
		public static bool TryGetTabParameters(ISheetMetalTab tab, out SheetMetalTabParameters parameters) {
			// Every field starts at -1 so a caller ignoring a false result sees a sentinel rather
			// than zero.
			parameters = default(SheetMetalTabParameters);
			parameters.tabLength = -1;
			parameters.tabSpace = -1;
			parameters.tabClearance = -1;
			parameters.tabHeight = -1;
			parameters.roundRadius = -1;
			parameters.chamferDist = -1;
			parameters.tabDepthClearance = -1;

			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.Length, out parameters.tabLength)) {
				return false;
			}
			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.Space, out parameters.tabSpace)) {
				return false;
			}
			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.Clearance, out parameters.tabClearance)) {
				return false;
			}
			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.Height, out parameters.tabHeight)) {
				return false;
			}
			// The nullable fields cannot be passed as out arguments directly, so the value goes
			// through a temporary.
			double tempValue;
			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.RoundRadius, out tempValue)) {
				return false;
			}
			parameters.roundRadius = tempValue;

			if (!TryGetTabParameter(tab, SheetMetalTabParameterType.ChamferDistance, out tempValue)) {
				return false;
			}
			parameters.chamferDist = tempValue;

			// Unlike the other parameters, a missing depth clearance is not a failure; it falls
			// back to the wall-thickness default used by Create.
			if (TryGetTabParameter(tab, SheetMetalTabParameterType.DepthClearance, out tempValue)) {
				parameters.tabDepthClearance = tempValue;
			} else {
				var wall = SheetMetalBehavior.GetBehavior(tab);
				if (wall == null) {
					// No sheet metal behavior means no thickness, so the lookup fails and
					// tabDepthClearance stays at -1.
					return false;
				}

				var defaultValue = SheetMetalHelper.GetUserDefinedWallClearance(wall.Thickness);
				parameters.tabDepthClearance = defaultValue;
			}


			return true;
		}

		/// <summary>
		/// Gets the value of a parameter for the specific tab.
		/// </summary>
		/// <param name="tab">Tab for which to get parameter.</param>
		/// <param name="paramType">Type of the parameter.</param>
		/// <param name="value">Value of the requested parameter.</param>
		/// <returns>If successful returns true.</returns>
		public static bool TryGetTabParameter(ISheetMetalTab tab, SheetMetalTabParameterType paramType, out double value) {
			// The out value is -1 on every failure path, including a null tab or a non-length
			// parameter.
			value = -1;
			if (tab == null) {
				return false;
			}
			ISheetMetalObjectParameterValue param;
			if (tab.TryGetParameter(paramType, out param)) {
				// Only length-valued parameters count; a parameter of any other value type makes
				// the lookup fail.
				var lengthParameterValue = param as SheetMetalObjectLengthParameterValue;
				if (lengthParameterValue == null) {
					return false;
				}
				value = lengthParameterValue.Value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the type of this sheet metal tab.
		/// </summary>
		public SheetMetalTabType Type => Definition.Type;

		/// <summary>
		/// Gets how the faces on the flange are overlapping (if tangents) or gapped (if they are directly across from the bend).
		/// </summary>
		public SheetMetalTabOverlap Overlap => Definition.Overlap;

		/// <summary>
		/// The first group of faces on which the tab is defined.
		/// </summary>
		public ICollection<INominalFace> FaceGroup1 => CollectionHelper.CreateNonNull(Context.GetEvaluations(Definition.FaceGroup1));

		/// <summary>
		/// The second group of faces on which the tab is defined.
		/// </summary>
		public ICollection<INominalFace> FaceGroup2 => CollectionHelper.CreateNonNull(Context.GetEvaluations(Definition.FaceGroup2));

		/// <summary>
		/// Coordinate system relative to the first face in the group.
		/// </summary>
		public IFrame Frame1 {get {return Definition.Frame1;} set {Definition.Frame1 = value;}}

		/// <summary>
		/// Coordinate system relative to the second face in the group.
		/// </summary>
		public IFrame Frame2 {get {return Definition.Frame2;} set {Definition.Frame2 = value;}}

		/// <summary>
		/// Gives all tag use only
		/// </summary>
		public IFrame Frame {get { return Definition.Frame1; } set { throw new NotImplementedException(); } }


		/// <summary>
		/// Tag use only
		/// </summary>
		public void TransformFrame(Matrix trans, INominalFace seedNomFace) {
			// An identity transform leaves both frames unchanged, so it returns before any
			// face-group lookup.
			if (trans.IsIdentity) return;
			// A null seed face moves both frames; otherwise only the frame whose group holds the
			// seed face moves, and both move if both groups hold it.
			if (seedNomFace == null || FaceGroup1.Contains(seedNomFace))
				this.Frame1 = new Frame(this.Frame1, trans);
			if (seedNomFace == null || FaceGroup2.Contains(seedNomFace))
				this.Frame2 = new Frame(this.Frame2, trans);
		}

		public override IHasIndirectParentBody CopyForCopiedBody (
			IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			// Tabs are copied only into folded sheet metal parts; any other target drops the tab
			// and returns null.
			if (toPart.Type != PartType.SheetMetalFolded) {
				return null;
			}
			ICollection<INominalFace> faceGroup1;
			ICollection<INominalFace> faceGroup2;
			// Both face groups must map onto faces of the copied body; if either fails, no tab is
			// created.
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, FaceGroup1, out faceGroup1)
			    && NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, FaceGroup2, out faceGroup2)) {
				// The existing parameter map is reused as is, so no defaults are recomputed for
				// the copy.
				return Create(toPart, Type, Overlap, faceGroup1, faceGroup2, Frame1, Frame2, Parameters.AsReadOnlyDictionary);
			}

			return null;
		}

		public static bool EqualParameters(ISheetMetalTab obj1, ISheetMetalTab obj2) {
			// Two nulls are not equal here; a null on either side always gives false.
			if (obj1 == null || obj2 == null) {
				return false;
			}

			if (obj1.Type != obj2.Type) {
				return false;
			}

			if (obj1.Overlap != obj2.Overlap) {
				return false;
			}

			// The count check together with looking up each key of obj1 in obj2 means both tabs
			// hold the same set of parameter types.
			if (obj1.Parameters.Count != obj2.Parameters.Count) {
				return false;
			}

			foreach (var item in obj1.Parameters.AsReadOnlyDictionary) {
				var parameterType = item.Key;
				var param1 = item.Value;

				ISheetMetalObjectParameterValue param2;
				if (!obj2.TryGetParameter(parameterType, out param2) || !param1.Equals(param2)) {
					return false;
				}
			}
			return true;
		}
	}

	//--------------------------------------------------------------------------------------
	// SheetMetalTabOcc - contains occurrence of existing tab.
	// Never can exist on a LocalDesign
	public class SheetMetalTabOcc : SheetMetalObjectWithParametersOcc<SheetMetalTabParameterType>, ISheetMetalTabOcc {
		public SheetMetalTabOcc (ITransformInstance instance, ISheetMetalTab original) : base (instance,original) {
		}
		public new ISheetMetalTab Original => (ISheetMetalTab) base.Original;

		public new ISheetMetalTab Master => (ISheetMetalTab) base.Master;

		public IMoniker<ISheetMetalTab> GetTargetMoniker (IEvalContext sourceContext) => GetMoniker<ISheetMetalTab> (sourceContext);

		public IMoniker<ISheetMetalTab> Moniker => GetMoniker<ISheetMetalTab> (Context);

		public new ISheetMetalTabDef Definition => (ISheetMetalTabDef) base.Definition;

		/// <summary>
		/// An occurrence cannot be moved to another parent; only the master's parent is settable.
		/// </summary>
		public new IPart Parent {get {return base.Parent;} set {throw Occurrence.ErrorNotSupported;}}

		sealed public override IOccurrence CreateOccurrence (IInstance instance) => new SheetMetalTabOcc ((ITransformInstance) instance, this);

		/// <summary>
		/// The type of this sheet metal tab.
		/// </summary>
		public SheetMetalTabType Type => Master.Type;
		/// <summary>
		/// How the faces on the flange are overlapping (if tangents) or gapped (if they are directly across from the bend).
		/// </summary>
		public SheetMetalTabOverlap Overlap => Master.Overlap;
		/// <summary>
		/// The first group of faces on which the tab is defined.
		/// </summary>
		public ICollection<INominalFace> FaceGroup1 => GetOccurrences(Original.FaceGroup1);
		/// <summary>
		/// The second group of faces on which the tab is defined.
		/// </summary>
		public ICollection<INominalFace> FaceGroup2 => GetOccurrences(Original.FaceGroup2);

		/// <summary>
		/// Coordinate system relative to the first face in the group.
		/// </summary>
		public IFrame Frame1 {get {return Master.Frame1.CreateTransformedCopy(TransformFromMaster);} set {Master.Frame1 = value.CreateTransformedCopy(TransformFromMaster.Inverse);}}

		/// <summary>
		/// Coordinate system relative to the second face in the group.
		/// </summary>
		public IFrame Frame2 {get {return Master.Frame2.CreateTransformedCopy(TransformFromMaster);} set {Master.Frame2 = value.CreateTransformedCopy(TransformFromMaster.Inverse);}}
		
		/// <summary>
		/// Tag Use Only
		/// </summary>
		public IFrame Frame {get { return this.Frame1; } set {throw new NotImplementedException(); }}
		
		/// <summary>
		/// Tag use Only
		/// </summary>
		public void TransformFrame(Matrix trans, INominalFace seedNomFace) {
			// Same rules as the master's TransformFrame, but the frames pass through this
			// occurrence's transform on read and write.
			if(trans.IsIdentity) return;
			if(seedNomFace == null || this.FaceGroup1.Contains(seedNomFace))
				this.Frame1 = new Frame(this.Frame1, trans);
			if(seedNomFace == null || this.FaceGroup2.Contains(seedNomFace))
				this.Frame2 = new Frame(this.Frame2, trans);
		}
	}

	//--------------------------------------------------------------------------------------
	// SheetMetalTabDef - contains tab definition.
	[Serializable]
	public class SheetMetalTabDef : SheetMetalObjectWithParametersDef<SheetMetalTabParameterType>, ISheetMetalTabDef {
		//-------------------------------------------------------------------------------------
		// Constructor
		public SheetMetalTabDef(IPartDef parent, SheetMetalTabType tabType, SheetMetalTabOverlap overlap, 
			ICollection<IMoniker<INominalFace>> faceGroup1, ICollection<IMoniker<INominalFace>> faceGroup2, 
			IFrame frame1, IFrame frame2, IDictionary<SheetMetalTabParameterType, ISheetMetalObjectParameterValue> parameterMap) : base(parent, parameterMap) {
			this.type = tabType;
			this.overlap = overlap;

			// The incoming collections are copied into sets, so duplicate monikers collapse and
			// later changes to the caller's collections do not reach the definition.
			this.faceGroup1 = new Set<IMoniker<INominalFace>>();
			foreach (var item in faceGroup1) {
				this.faceGroup1.Add(item);
			}
			this.faceGroup2 = new Set<IMoniker<INominalFace>>();
			foreach (var item in faceGroup2) {
				this.faceGroup2.Add(item);
			}
			// Frames are copied so the caller cannot change the definition through its own frame
			// object.
			this.frame1 = new Frame(frame1);
			this.frame2 = new Frame(frame2);
		}

		//-------------------------------------------------------------------------------------
		// Clone constructor
		protected SheetMetalTabDef(SheetMetalTabDef other) : base(other) {
			this.type = other.Type;
			this.overlap = other.overlap;

			this.faceGroup1 = new Set<IMoniker<INominalFace>>();
			foreach (var item in other.faceGroup1) {
				this.faceGroup1.Add(item);
			}
			this.faceGroup2 = new Set<IMoniker<INominalFace>>();
			foreach (var item in other.faceGroup2) {
				this.faceGroup2.Add(item);
			}
			this.frame1 = new Frame(other.frame1);
			this.frame2 = new Frame(other.frame2);
		}

		//-------------------------------------------------------------------------------------
		public override void CopyContents(IDefinitionWithCopyContents other) {
			var def = other as SheetMetalTabDef;
			if (def == null) {
				return;
			}
			// Backup is taken before any field changes so the prior state can be restored.
			Backup();
			this.type = def.type;
			this.overlap = def.overlap;
			// Unlike the clone constructor, this shares the other definition's sets and frames
			// instead of copying them.
			this.faceGroup1 = def.faceGroup1;
			this.faceGroup2 = def.faceGroup2;
			this.frame1 = def.frame1;
			this.frame2 = def.frame2;

			base.CopyContents(other);
		}

		//---------------------------------------------------------------------------------------
		public new ISheetMetalTab GetEvaluation(IEvalContext context) {
			return (SheetMetalTab) base.GetEvaluation(context);
		}

		//---------------------------------------------------------------------------------------
		sealed public override IEvaluation CreateEvaluation(IEvalContext context) {
			return new SheetMetalTab(context, this);
		}

		//--------------------------------------------------------------------------------------
		sealed public override IDefinition Clone() {
			return new SheetMetalTabDef(this);
		}

		//--------------------------------------------------------------------------------------
		// SetObjectData/Constructor/GetObjectData are Serialization specific
		protected internal SheetMetalTabDef(IDeserializationProxy proxy) : base(proxy) {
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("type", type);
			info.AddValue("overlap", overlap);
			info.AddValue("faceGroup1", faceGroup1.ToArray());
			info.AddValue("faceGroup2", faceGroup2.ToArray());
			info.AddValue("frame1", frame1);
			info.AddValue("frame2", frame2);
			// Data is written under the _v1 type, which SetObjectData reads back on load.
			DeserializationProxy.SetType(info, typeof(SheetMetalTabDef_v1));
		}

		internal void SetObjectData(SheetMetalTabDef_v1 data) {
			// Older data without a type loads as Multiple.
			if (data.type.HasValue) {
				this.type = data.type.Value;
			} else {
				this.type = SheetMetalTabType.Multiple;
			}
			if (data.overlap.HasValue) {
				this.overlap = data.overlap.Value;
			} else {
				// Older data without an overlap loads as PartialOneSided.
				this.overlap = SheetMetalTabOverlap.PartialOneSided;
			}
			this.faceGroup1 = new Set<IMoniker<INominalFace>>();
			this.faceGroup2 = new Set<IMoniker<INominalFace>>();
			for (int i = 0; i < data.faceGroup1.Length; i++) {
				this.faceGroup1.Add(data.faceGroup1[i]);
			}
			for (int i = 0; i < data.faceGroup2.Length; i++) {
				this.faceGroup2.Add(data.faceGroup2[i]);
			}
			this.frame1 = data.frame1;
			this.frame2 = data.frame2;
		}

		//-------------------------------------------------------------------------------------
		public override ICollection<IMoniker<INominalFace>> Faces {
			get {
				// A face in both groups appears only once in the combined set.
				var faces = new Set<IMoniker<INominalFace>>();
				faces.AddRange(faceGroup1);
				faces.AddRange(faceGroup2);
				return faces;
			}
		}

		public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces) {
			throw new NotImplementedException();
		}

		public SheetMetalTabType Type => (SheetMetalTabType) type;

		public SheetMetalTabOverlap Overlap => (SheetMetalTabOverlap) overlap;

		public ICollection<IMoniker<INominalFace>> FaceGroup1 => faceGroup1;

		public ICollection<IMoniker<INominalFace>> FaceGroup2 => faceGroup2;

		/// <summary>
		/// Setters back up first and store a copy, so later changes to the passed frame do not
		/// alter the definition.
		/// </summary>
		public IFrame Frame1 {get {return frame1;} set {Backup(); frame1 = new Frame(value);}}

		public IFrame Frame2 {get {return frame2;} set {Backup(); frame2 = new Frame(value);}}

		private ExtensibleEnum<SheetMetalTabType> type;
		private ExtensibleEnum<SheetMetalTabOverlap> overlap;
		private Set<IMoniker<INominalFace>> faceGroup1;
		private Set<IMoniker<INominalFace>> faceGroup2;
		private IFrame frame1;
		private IFrame frame2;
	}

	//---------------------------------------------------------------------------------------
	// Extra interface for HybridModeling access
	//---------------------------------------------------------------------------------------
	public struct SheetMetalTabParameters {
		public double tabLength;
		public double tabSpace;
		public double tabClearance;
		public double tabHeight;
		public double? roundRadius;
		public double? chamferDist;
		public double? tabDepthClearance;

		/// <summary>
		/// A parameter type not listed here leaves every field unchanged.
		/// </summary>
		public void SetValue(SheetMetalTabParameterType type, ISheetMetalObjectNumericParameterValue value) {
			switch (type) {
				case SheetMetalTabParameterType.Length:
					tabLength = value.Value;
					break;
				case SheetMetalTabParameterType.Space:
					tabSpace = value.Value;
					break;
				case SheetMetalTabParameterType.Clearance:
					tabClearance = value.Value;
					break;
				case SheetMetalTabParameterType.Height:
					tabHeight = value.Value;
					break;
				case SheetMetalTabParameterType.RoundRadius:
					roundRadius = value.Value;
					break;
				case SheetMetalTabParameterType.ChamferDistance:
					chamferDist = value.Value;
					break;
				case SheetMetalTabParameterType.DepthClearance:
					tabDepthClearance = value.Value;
					break;
			}
		}

		/// <summary>
		/// The assertions run only in DEBUG builds; release builds drop calls to this method.
		/// </summary>
		[Conditional("DEBUG")]
		public void AssertValid() {
			// After a successful TryGetTabParameters all three nullable fields are set, which
			// these assertions expect.
			Debug.Assert(roundRadius.HasValue);
			if (roundRadius.HasValue) {
				Debug.Assert(chamferDist.HasValue);
			}
			Debug.Assert(chamferDist.HasValue);
			Debug.Assert(tabDepthClearance.HasValue);
		}
	}
}
