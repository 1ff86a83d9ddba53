/*
 * Holds the meshing parameters for a group of beams. The values live in a definition object that
 * keeps the parameter map, the default values, the beam monikers and a user-modified flag for each
 * parameter. Typed properties read values from the flexible parameter store and write them through
 * SetParameter, which rejects null, skips unchanged values and marks the parameter as modified by
 * the user. Static helpers build a definition, evaluate it in the master part's context, register
 * it with the document's mesh inputs, and find or detach the settings of single beams.
 * UpdateDefaults and the revert methods push defaults through the same setters and then clear the
 * modified flag, so applied defaults are not left marked as user edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// AnalysisMeshBeamBodySettings object, contains all settings for a specific set of beams
	/// </summary>
	public class AnalysisMeshBeamBodySettings : ObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IAnalysisMeshBeamBodySettings
	{
		/// <summary>
		/// Cached-data state for this evaluation. CheckUpdate hands this object to it, and no other
		/// member of this class reads or writes the field.
		/// </summary>
		private CachedDataState cachedDataState;

		#region Protected internals

		#region Class methods

		/// <summary>
		/// Only wraps the base constructor, which receives the evaluation context and the
		/// definition. Outside code is expected to go through the static Create methods, which also
		/// register the new settings with the document's mesh inputs.
		/// </summary>
		protected internal AnalysisMeshBeamBodySettings(IEvalContext context, IAnalysisMeshBeamBodySettingsDef def) : base(context, def)
		{
		}

		#endregion

		#endregion

		#region Evaluation

		/// <summary>
		/// The instance is cast directly to ITransformInstance, so passing any other kind of
		/// instance throws InvalidCastException instead of returning null.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new AnalysisMeshBeamBodySettingsOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Because this member hides the base member with new instead of overriding it, the null
		/// guard only applies when the call is made through a reference typed as this class. Calls
		/// through the base type go straight to the base method.
		/// </summary>
		public new void RecordUpdateState(IUpdateState state)
		{
			if (state == null)
			{
				return;
			}

			// Reached only with a non-null state, so the base method never receives null from this
			// path.
			base.RecordUpdateState(state);
		}

		/// <summary>
		/// The moniker is built for this evaluation's own Context. GetTargetMoniker does the same
		/// for a caller-supplied context.
		/// </summary>
		public IMoniker<IAnalysisMeshBeamBodySettings> Moniker
		{
			get { return GetMoniker<IAnalysisMeshBeamBodySettings>(Context); }
		}

		/// <summary>
		/// The base definition is cast to the beam-settings interface, so the typed members of this
		/// class (parameter map, defaults, modified flags, beams) all work on this one object.
		/// </summary>
		public new IAnalysisMeshBeamBodySettingsDef Definition
		{
			get { return (IAnalysisMeshBeamBodySettingsDef)base.Definition; }
		}

		/// <summary>
		/// Redeclared with new only to expose the base Parent as IPart. Reads and writes both go
		/// straight to the base property.
		/// </summary>
		public new IPart Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		/// <summary>
		/// Delegates the up-to-date check to the cached-data state, passing this evaluation as the
		/// object to check.
		/// </summary>
		protected void CheckUpdate()
		{
			cachedDataState.CheckUpdate(this);
		}

		/// <summary>
		/// Hides the base Update without adding behaviour, so calling it through this type or
		/// through the base type has the same effect.
		/// </summary>
		public new void Update()
		{
			base.Update();
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Each parameter property follows one pattern. The getter reads from the flexible store
		/// and casts to the property's type, and a null result means the parameter is absent or of
		/// another kind. The setter passes a lambda that calls this same getter, so SetParameter
		/// can compare the stored value before writing. Enum properties are stored as integers.
		/// </summary>
		public PhysicsType? Physics
		{
			get { return (PhysicsType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.Physics); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.Physics, (int?)value, () => (int?)Physics); }
		}

		/// <summary>
		/// Boolean parameters are stored as strings. They are written with Convert.ToString and
		/// read back with Convert.ToBoolean, which accepts "True" and "False" in any letter case.
		/// </summary>
		public bool? RetryOnMeshFailure
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, value, () => RetryOnMeshFailure); }
		}

		public SizeFunctionType? SizeFunction
		{
			get { return (SizeFunctionType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.SizeFunction); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.SizeFunction, (int?)value, () => (int?)SizeFunction); }
		}

		public ElementShapeType? ElementShape
		{
			get { return (ElementShapeType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.ElementShape); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.ElementShape, (int?)value, () => (int?)ElementShape); }
		}

		public ElementShapeType? SolidElementShape
		{
			get { return (ElementShapeType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.SolidElementShape); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.SolidElementShape, (int?)value, () => (int?)SolidElementShape); }
		}

		public bool? UseFixedSizeFunctionForSheets
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, value, () => UseFixedSizeFunctionForSheets); }
		}

		/// <summary>
		/// The public name differs from the storage key. The value is kept under the InitialSize
		/// key, and UpdateDefaults and the revert path also reach this property through that key.
		/// </summary>
		public double? MinimumSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.InitialSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.InitialSize, value, () => MinimumSize); }
		}

		public double? ProximityMinimumSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.ProximityMinimumSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.ProximityMinimumSize, value, () => ProximityMinimumSize); }
		}

		public double? MaximumFaceSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.MaximumFaceSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.MaximumFaceSize, value, () => MaximumFaceSize); }
		}

		public double? MaximumSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.MaximumSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.MaximumSize, value, () => MaximumSize); }
		}

		public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
		{
			get { return (ProximitySizeFunctionSourcesType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, (int?)value, () => (int?)ProximitySizeFunctionSources); }
		}

		public ProximityDirectionType? ProximityDirection
		{
			get { return (ProximityDirectionType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.ProximityDirection); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.ProximityDirection, (int?)value, () => (int?)ProximityDirection); }
		}

		/// <summary>
		/// Stored as a plain double instead of a length. Equality on write therefore uses
		/// Accuracy.EqualDoubles, not the length comparison.
		/// </summary>
		public double? GrowthRate
		{
			get { return FlexibleParameterExtensionMethods.TryGetDoubleValue(this, AnalysisMeshSettingsParameterType.GrowthRate); }
			set { SetDoubleParameter(AnalysisMeshSettingsParameterType.GrowthRate, value, () => GrowthRate); }
		}

		public double? GrowthHeight
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.GrowthHeight); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.GrowthHeight, value, () => GrowthHeight); }
		}

		/// <summary>
		/// Stored as an angle value. Writes are compared with Accuracy.EqualAngles, and
		/// UpdateDefaults skips negative angles before calling this setter.
		/// </summary>
		public double? CurvatureNormalAngle
		{
			get { return FlexibleParameterExtensionMethods.TryGetAngleValue(this, AnalysisMeshSettingsParameterType.CurvatureNormalAngle); }
			set { SetAngleParameter(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, value, () => CurvatureNormalAngle); }
		}

		/// <summary>
		/// Kept under the RefinementFactor key. The stored value is an integer that is cast to uint
		/// on read and back to int on write.
		/// </summary>
		public uint? NumberOfCellsAcrossGap
		{
			get { return (uint?)GetIntegerParameter(AnalysisMeshSettingsParameterType.RefinementFactor); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.RefinementFactor, (int?)value, () => (int?)NumberOfCellsAcrossGap); }
		}

		public SmoothingType? Smoothing
		{
			get { return (SmoothingType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.Smoothing); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.Smoothing, (int?)value, () => (int?)Smoothing); }
		}

		public double? AdaptiveResolution
		{
			get { return FlexibleParameterExtensionMethods.TryGetDoubleValue(this, AnalysisMeshSettingsParameterType.AdaptiveResolution); }
			set { SetDoubleParameter(AnalysisMeshSettingsParameterType.AdaptiveResolution, value, () => AdaptiveResolution); }
		}

		public bool? AutomaticElementSize
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize, value, () => AutomaticElementSize); }
		}

		public double? ElementSeedSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.ElementSeedSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.ElementSeedSize, value, () => ElementSeedSize); }
		}

		public ShapeCheckingType? ShapeChecking
		{
			get { return (ShapeCheckingType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.ShapeChecking); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.ShapeChecking, (int?)value, () => (int?)ShapeChecking); }
		}

		public MidsideNodesType? SheetMidsideNodes
		{
			get { return (MidsideNodesType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.SheetMidsideNodes); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.SheetMidsideNodes, (int?)value, () => (int?)SheetMidsideNodes); }
		}

		public MidsideNodesType? MidsideNodes
		{
			get { return (MidsideNodesType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.MidsideNodes); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.MidsideNodes, (int?)value, () => (int?)MidsideNodes); }
		}

		public bool? ForceStraightEdgeSides
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, value, () => ForceStraightEdgeSides); }
		}

		public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
		{
			get { return (PatchConformingTriangleSurfaceMesherType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, (int?)value, () => (int?)PatchConformingTriangleSurfaceMesher); }
		}

		public MeshBasedDefeaturingType? MeshBasedDefeaturing
		{
			get { return (MeshBasedDefeaturingType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, (int?)value, () => (int?)MeshBasedDefeaturing); }
		}

		/// <summary>
		/// The property name matches its enum type's name. The this. qualifier in the lambda makes
		/// the name refer to the property, not to the type.
		/// </summary>
		public CartesianSizeType? CartesianSizeType
		{
			get { return (CartesianSizeType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.CartesianSizeType); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.CartesianSizeType, (int?)value, () => (int?)this.CartesianSizeType); }
		}

		public double? DefeaturingTolerance
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.DefeaturingTolerance); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.DefeaturingTolerance, value, () => DefeaturingTolerance); }
		}

		public bool? RemoveSmallHoles
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles, value, () => RemoveSmallHoles); }
		}

		public double? HoleRemovalTolerance
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.HoleRemovalTolerance); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, value, () => HoleRemovalTolerance); }
		}

		public bool? UseAllProcessors
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.UseAllProcessors); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.UseAllProcessors, value, () => UseAllProcessors); }
		}

		public uint? ProcessorLimit
		{
			get { return (uint?)GetIntegerParameter(AnalysisMeshSettingsParameterType.ProcessorLimit); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.ProcessorLimit, (int?)value, () => (int?)ProcessorLimit); }
		}

		public BlockingDecompositionType? BlockingDecomposition
		{
			get { return (BlockingDecompositionType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.BlockingDecomposition); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.BlockingDecomposition, (int?)value, () => (int?)BlockingDecomposition); }
		}

		public bool? CreateOGridInflation
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.CreateOGridInflation); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.CreateOGridInflation, value, () => CreateOGridInflation); }
		}

		public double? ConnectTolerance
		{
			get { return GetStringDoubleParameter(AnalysisMeshSettingsParameterType.ConnectTolerance); }
			set { SetStringDoubleParameter(AnalysisMeshSettingsParameterType.ConnectTolerance, value, () => ConnectTolerance); }
		}

		public double? CartesianSize
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.CartesianSize); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.CartesianSize, value, () => CartesianSize); }
		}

		public double? KeyPointTolerance
		{
			get { return GetStringDoubleParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance); }
			set { SetStringDoubleParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance, value, () => KeyPointTolerance); }
		}

		public CartesianGridSpacingType? CartesianGridSpacing
		{
			get { return (CartesianGridSpacingType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.CartesianGridSpacing); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.CartesianGridSpacing, (int?)value, () => (int?)CartesianGridSpacing); }
		}

		public BlockMaterialOptionType? BlockMaterialOption
		{
			get { return (BlockMaterialOptionType?)GetIntegerParameter(AnalysisMeshSettingsParameterType.BlockMaterialOption); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.BlockMaterialOption, (int?)value, () => (int?)BlockMaterialOption); }
		}

		public bool? ImproveAssociation
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.ImproveAssociation); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.ImproveAssociation, value, () => ImproveAssociation); }
		}

		public double? Thickness
		{
			get { return FlexibleParameterExtensionMethods.GetLengthValue(this, AnalysisMeshSettingsParameterType.Thickness); }
			set { SetLengthParameter(AnalysisMeshSettingsParameterType.Thickness, value, () => Thickness); }
		}

		/// <summary>
		/// The only integer property stored and returned without any cast.
		/// </summary>
		public int? SweepNumDivisions
		{
			get { return GetIntegerParameter(AnalysisMeshSettingsParameterType.SweepNumDivisions); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.SweepNumDivisions, value, () => SweepNumDivisions); }
		}

		/// <summary>
		/// As with CartesianSizeType, this. selects the property, because the property and its enum
		/// type share a name.
		/// </summary>
		public MeshMethod? MeshMethod
		{
			get { return (MeshMethod?)GetIntegerParameter(AnalysisMeshSettingsParameterType.MeshMethod); }
			set { SetIntegerParameter(AnalysisMeshSettingsParameterType.MeshMethod, (int?)value, () => (int?)this.MeshMethod); }
		}

		public bool? AssociateInner
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.AssociateInner); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.AssociateInner, value, () => AssociateInner); }
		}

		public bool? NormalProjection
		{
			get { return GetBooleanParameter(AnalysisMeshSettingsParameterType.NormalProjection); }
			set { SetBooleanParameter(AnalysisMeshSettingsParameterType.NormalProjection, value, () => NormalProjection); }
		}

		public double? SplitAngle
		{
			get { return GetStringDoubleParameter(AnalysisMeshSettingsParameterType.SplitAngle); }
			set { SetStringDoubleParameter(AnalysisMeshSettingsParameterType.SplitAngle, value, () => SplitAngle); }
		}

		public double? CharacteristicLength
		{
			get { return GetStringDoubleParameter(AnalysisMeshSettingsParameterType.CharacteristicLength); }
			set { SetStringDoubleParameter(AnalysisMeshSettingsParameterType.CharacteristicLength, value, () => CharacteristicLength); }
		}

		public double? ElementQuality
		{
			get { return GetStringDoubleParameter(AnalysisMeshSettingsParameterType.ElementQuality); }
			set { SetStringDoubleParameter(AnalysisMeshSettingsParameterType.ElementQuality, value, () => ElementQuality); }
		}

		#endregion

		#region Parameter helpers

		/// <summary>
		/// Thin wrapper so the enum, uint and int properties all read through one call.
		/// </summary>
		private int? GetIntegerParameter(AnalysisMeshSettingsParameterType parameterType)
		{
			return FlexibleParameterExtensionMethods.GetIntegerValue(this, parameterType);
		}

		/// <summary>
		/// Returns null both when the parameter is missing and when it is stored as something other
		/// than a string value. The boolean and string-double readers treat those two cases the
		/// same.
		/// </summary>
		private IFlexibleStringParameterValue GetStringParameterValue(AnalysisMeshSettingsParameterType parameterType)
		{
			IFlexibleParameterValue value;
			if (!TryGetParameter(parameterType, out value))
			{
				return null;
			}

			return value as IFlexibleStringParameterValue;
		}

		/// <summary>
		/// Returns null only when no string value exists. Convert.ToBoolean returns false for a
		/// null string and throws FormatException for text other than "True" or "False".
		/// </summary>
		private bool? GetBooleanParameter(AnalysisMeshSettingsParameterType parameterType)
		{
			IFlexibleStringParameterValue stringValue = GetStringParameterValue(parameterType);
			if (stringValue == null)
			{
				return null;
			}

			return Convert.ToBoolean(stringValue.Value);
		}

		private double? GetStringDoubleParameter(AnalysisMeshSettingsParameterType parameterType)
		{
			IFlexibleStringParameterValue stringValue = GetStringParameterValue(parameterType);
			if (stringValue == null)
			{
				return null;
			}

			return Convert.ToDouble(stringValue.Value);
		}

		/// <summary>
		/// All typed setters go through this method. A null value throws ArgumentException, so a
		/// parameter cannot be cleared through a property. An equal value leaves both the store and
		/// the modified flag untouched. Any other value is stored and marked as modified by the
		/// user.
		/// </summary>
		private void SetParameter<T>(AnalysisMeshSettingsParameterType parameterType, T? value, Func<T?> getCurrentValue, Func<T, T, bool> areEqual, Action<T> store) where T : struct
		{
			if (!value.HasValue)
			{
				throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", parameterType));
			}

			// The current value is read through the property getter, so it is converted the same
			// way the caller would see it.
			T? currentValue = getCurrentValue();
			// When nothing is stored yet, the comparison is skipped and the value is always
			// written. For example, MinimumSize holding 0.002 and set to 0.002 returns here,
			// because EqualLengths reports them equal.
			if (currentValue.HasValue && areEqual(currentValue.Value, value.Value))
			{
				return;
			}

			// The value is stored before the flag is set. UpdateDefaults and the revert path
			// depend on this setter raising the flag, and they clear it again afterwards.
			store(value.Value);
			Definition.SetPropertyModifiedByUser(parameterType, true);
		}

		/// <summary>
		/// Integer and enum values are compared with exact == and stored as integers.
		/// </summary>
		private void SetIntegerParameter(AnalysisMeshSettingsParameterType parameterType, int? value, Func<int?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => current == next, next => FlexibleParameterExtensionMethods.SetIntegerValue(this, parameterType, (int?)next));
		}

		/// <summary>
		/// Booleans are compared exactly and stored as their Convert.ToString text, "True" or
		/// "False", which GetBooleanParameter parses back.
		/// </summary>
		private void SetBooleanParameter(AnalysisMeshSettingsParameterType parameterType, bool? value, Func<bool?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => current == next, next => FlexibleParameterExtensionMethods.SetStringValue(this, parameterType, Convert.ToString(next)));
		}

		/// <summary>
		/// Doubles stored as text are compared with exact ==, so a value that differs only in the
		/// last bit is still written and flagged.
		/// </summary>
		private void SetStringDoubleParameter(AnalysisMeshSettingsParameterType parameterType, double? value, Func<double?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => current == next, next => FlexibleParameterExtensionMethods.SetStringValue(this, parameterType, Convert.ToString(next)));
		}

		/// <summary>
		/// Lengths are compared with Accuracy.EqualLengths, so a new value that counts as equal to
		/// the stored one is not written and does not set the modified flag.
		/// </summary>
		private void SetLengthParameter(AnalysisMeshSettingsParameterType parameterType, double? value, Func<double?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => Accuracy.EqualLengths(current, next), next => FlexibleParameterExtensionMethods.SetLengthValue(this, parameterType, (double?)next));
		}

		/// <summary>
		/// Plain doubles use Accuracy.EqualDoubles for the no-change check before being stored as
		/// double values.
		/// </summary>
		private void SetDoubleParameter(AnalysisMeshSettingsParameterType parameterType, double? value, Func<double?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => Accuracy.EqualDoubles(current, next), next => FlexibleParameterExtensionMethods.SetDoubleValue(this, parameterType, (double?)next));
		}

		/// <summary>
		/// Angles use Accuracy.EqualAngles for the no-change check and are stored through
		/// SetAngleValue.
		/// </summary>
		private void SetAngleParameter(AnalysisMeshSettingsParameterType parameterType, double? value, Func<double?> getCurrentValue)
		{
			SetParameter(parameterType, value, getCurrentValue, (current, next) => Accuracy.EqualAngles(current, next), next => FlexibleParameterExtensionMethods.SetAngleValue(this, parameterType, (double?)next));
		}

		#endregion

		#region Creator

		/// <summary>
		/// Builds a new settings definition on the master of parent, holding monikers of the beams'
		/// masters, then evaluates it and registers it with the document's mesh inputs when they
		/// exist. It returns the occurrence that matches parent. Only parent is null-checked.
		/// </summary>
		public static IAnalysisMeshBeamBodySettings Create(IPart parent, ICollection<IBeam> beamBodies, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = null, double? diagonal = null, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> defaults = null)
		{
			Argument.IsNotNull("parent", parent);

			// The definition is always attached to the master part and refers to master beams, so
			// settings made through different occurrences of the same part end up on the same
			// master data.
			IPart master = parent.GetMaster();
			var beamMasters = beamBodies.GetMasters();
			// A missing parameter map or defaults map is replaced with an empty dictionary, so the
			// definition always receives non-null maps.
			if (parameterMap == null)
			{
				parameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
			}

			if (defaults == null)
			{
				defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
			}

			// A missing diagonal is stored as 0.0.
			double diag = diagonal.HasValue ? diagonal.Value : 0.0;

			AnalysisMeshBeamBodySettingsDef def = new AnalysisMeshBeamBodySettingsDef(master.Definition, beamMasters.GetMonikers<IBeam>(), parameterMap, diag, defaults);

			// The evaluation is taken in the master's context, matching where the definition was
			// attached.
			IAnalysisMeshBeamBodySettings beamSettings = def.GetEvaluation(master.Context);
			// When the document has no mesh inputs container, the settings are created but not
			// registered. Later lookups through GetSettings then cannot find them.
			IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(def.Document);
			if (inputs != null)
			{
				inputs.AddBeamSettings(beamSettings);
			}

			// The caller gets the equivalent occurrence in parent's context, not the master
			// evaluation.
			return parent.GetEquivalentOccurrence(beamSettings);
		}

		/// <summary>
		/// Creates settings for the given beams with the same parameter values as other. No
		/// defaults are copied and the diagonal is 0.0, and the result is registered and returned
		/// in the same way as in the other Create.
		/// </summary>
		public static IAnalysisMeshBeamBodySettings Create(IPart parent, ICollection<IBeam> beamBodies, IAnalysisMeshBeamBodySettings other)
		{
			Argument.IsNotNull("parent", parent);

			IPart master = parent.GetMaster();
			var beamMasters = beamBodies.GetMasters();
			var parametersFromOtherSettings = other.Definition.ParameterMap;
			IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
			// The source map's keys are cast to AnalysisMeshSettingsParameterType and the entries
			// are put into a new dictionary, so the new definition does not share the source's
			// dictionary object.
			foreach (var parameter in parametersFromOtherSettings)
			{
				parameterMap[(AnalysisMeshSettingsParameterType)parameter.Key] = parameter.Value;
			}

			// Defaults start empty, so GetDefaultValue and the revert methods find nothing on the
			// copy until UpdateDefaults supplies defaults.
			IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();

			AnalysisMeshBeamBodySettingsDef def = new AnalysisMeshBeamBodySettingsDef(master.Definition, beamMasters.GetMonikers<IBeam>(), parameterMap, 0.0, defaults);

			IAnalysisMeshBeamBodySettings beamSettings = def.GetEvaluation(master.Context);
			IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(def.Document);
			if (inputs != null)
			{
				inputs.AddBeamSettings(beamSettings);
			}

			return parent.GetEquivalentOccurrence(beamSettings);
		}

		#endregion

		#region Getter/Setters

		/// <summary>
		/// Returns null for a null or deleted beam, for any missing link on the way from its master
		/// to the document, and for settings that are missing or deleted. Only live settings are
		/// returned.
		/// </summary>
		public static IAnalysisMeshBeamBodySettings GetSettings(IBeam beamBody)
		{
			if (beamBody == null || beamBody.IsDeleted)
			{
				return null;
			}

			// The master's definition is used only to reach the document. The lookup itself is
			// made with the beam that was passed in.
			IBeam master = beamBody.GetMaster();
			if (master == null || master.Definition == null || master.Definition.Document == null)
			{
				return null;
			}

			// The document must be the concrete Document type that
			// AnalysisMeshDataContainer.GetInputs accepts. Any other document type leads to null.
			Document document = master.Definition.Document as Document;
			if (document == null)
			{
				return null;
			}

			IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
			if (inputs == null)
			{
				return null;
			}

			IAnalysisMeshBeamBodySettings settings = inputs.FindSettings(beamBody);
			if (settings != null && !settings.IsDeleted)
			{
				return settings;
			}
			return null;
		}

		/// <summary>
		/// Empty input returns the shared EmptyDictionary default instead of a new dictionary. A
		/// null collection throws from Any.
		/// </summary>
		public static IDictionary<IBeam, IAnalysisMeshBeamBodySettings> GetSettings(ICollection<IBeam> beamBodies)
		{
			if (!beamBodies.Any())
			{
				return EmptyDictionary<IBeam, IAnalysisMeshBeamBodySettings>.Default;
			}

			Dictionary<IBeam, IAnalysisMeshBeamBodySettings> result = new Dictionary<IBeam, IAnalysisMeshBeamBodySettings>();
			foreach (IBeam beam in beamBodies)
			{
				IAnalysisMeshBeamBodySettings settings = GetSettings(beam);
				if (settings != null)
				{
					// Beams without live settings are left out. A beam that appears twice in the
					// input appears once in the result, because the indexer overwrites the entry.
					result[beam] = settings;
				}
			}
			return result;
		}

		/// <summary>
		/// Detaches one beam from whatever live settings currently hold it. A deleted beam, a
		/// missing document or inputs, or a beam without settings leads to no change.
		/// </summary>
		public static void RemoveSettings(IBeam beambody)
		{
			if (beambody == null || beambody.IsDeleted)
			{
				return;
			}

			IBeam master = beambody.GetMaster();
			if (master == null || master.Definition == null || master.Definition.Document == null)
			{
				return;
			}

			Document document = master.Definition.Document as Document;
			if (document == null)
			{
				return;
			}

			IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
			if (inputs == null)
			{
				return;
			}

			IAnalysisMeshBeamBodySettings settings = inputs.FindSettings(beambody);
			if (settings != null && !settings.IsDeleted)
			{
				// The beam's master is removed, matching Create, which stores monikers of master
				// beams.
				settings.RemoveBeamBodiesFromSettings(new List<IBeam> { beambody.GetMaster() });
			}
		}

		/// <summary>
		/// Returns early on empty input, then handles each beam on its own. A beam that cannot be
		/// resolved to live settings is skipped without stopping the rest.
		/// </summary>
		public static void RemoveSettings(ICollection<IBeam> beamBodies)
		{
			if (!beamBodies.Any())
			{
				return;
			}

			foreach (IBeam beam in beamBodies)
			{
				RemoveSettings(beam);
			}
		}

		/// <summary>
		/// Removes the evaluation of the given definition from the document's mesh inputs. Nothing
		/// happens when the document is not a Document or has no inputs.
		/// </summary>
		public static void RemoveSettingsCache(IAnalysisMeshBeamBodySettingsDef beamSettingsDef)
		{
			Document doc = beamSettingsDef.Document as Document;
			if (doc == null)
			{
				return;
			}

			IAnalysisMeshInputs inputContainer = AnalysisMeshDataContainer.GetInputs(doc);
			if (inputContainer == null)
			{
				return;
			}

			// The evaluation is taken in the document's context from DocManager, so the object
			// removed is the one the inputs container holds for that context.
			IEvalContext context = DocManager.Instance.GetContext(doc);
			inputContainer.RemoveSettings(beamSettingsDef.GetEvaluation(context));
		}

		/// <summary>
		/// Applies beam additions and removals of a definition to the document's lookup cache, so
		/// that later GetSettings calls map those beams to these settings or drop them.
		/// </summary>
		public static void UpdateSettingsCache(IAnalysisMeshBeamBodySettingsDef beamSettingsDef, ICollection<IMoniker<IBeam>> beamsAdded, ICollection<IMoniker<IBeam>> beamsRemoved)
		{
			Document doc = beamSettingsDef.Document as Document;
			if (doc == null)
			{
				return;
			}

			IAnalysisMeshInputs inputContainer = AnalysisMeshDataContainer.GetInputs(doc);
			if (inputContainer == null)
			{
				return;
			}

			IEvalContext context = DocManager.Instance.GetContext(doc);
			// Monikers are resolved in the document context, and any that do not resolve are
			// dropped. For example, three added monikers with one unresolvable lead to a list of
			// two beams.
			inputContainer.UpdateBeamSettingsMappings(beamSettingsDef.GetEvaluation(context), beamsAdded.Select(m => m.Resolve(context)).Where(beam => beam != null).ToList(), beamsRemoved.Select(m => m.Resolve(context)).Where(beam => beam != null).ToList());
		}

		#endregion

		#region IAnalysisMeshBeamBodySettings

		/// <summary>
		/// Resolves the definition's beam monikers in the current context and keeps only the
		/// non-null results. Beams that no longer resolve simply drop out. Assigning the property
		/// throws, so beams change only through the definition.
		/// </summary>
		public ICollection<IEvaluation> Bodies
		{
			get
			{
				return Context.GetEvaluations(Definition.Beams).CreateNonNull<IEvaluation>();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Same resolution as Bodies, but typed as beams. Assigning it also throws
		/// NotSupportedException.
		/// </summary>
		public ICollection<IBeam> Beams
		{
			get
			{
				return Context.GetEvaluations(Definition.Beams).CreateNonNull();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Unlike Moniker, which always uses this evaluation's context, the moniker here is built
		/// for the context the caller passes in.
		/// </summary>
		public IMoniker<IAnalysisMeshBeamBodySettings> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IAnalysisMeshBeamBodySettings>(sourceContext);
		}

		/// <summary>
		/// Reads and writes go straight to the definition, so the value set by Create, or 0.0 when
		/// none was given, is what is read here.
		/// </summary>
		public double BodyDiagonal {get {return Definition.BodyDiagonal;} set {Definition.BodyDiagonal = value;} }

		/// <summary>
		/// Returns the definition's current value for one parameter. GetCurrentValue,
		/// GetAllCurrentValues, GetDefaultValue and GetAllDefaultValues all read the definition and
		/// keep no copy here.
		/// </summary>
		public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
		{
			return Definition.GetCurrentValue(parameterType);
		}

		public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
		{
			return Definition.GetAllCurrentValues();
		}

		/// <summary>
		/// This is the default value the revert path reads. A missing default, or one of an
		/// unexpected kind, makes the revert skip the assignment.
		/// </summary>
		public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
		{
			return Definition.GetDefaultValue(parameterType);
		}

		public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
		{
			return Definition.GetAllDefaultValues();
		}

		/// <summary>
		/// Stores the new defaults on the definition first, then copies each one into the live
		/// value when the parameter is Physics or has not been modified by the user. Keys without a
		/// case in the switch only update the stored defaults.
		/// </summary>
		public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
		{
			// Defaults are stored before any live value changes, so a later revert finds these new
			// values even for parameters the loop skips.
			Definition.UpdateDefaults(newDefaults);

			// Physics is always applied, even when the user changed it. The filter runs lazily, so
			// each key's modified flag is read just before that key is handled.
			foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> pair in newDefaults.Where(pair => pair.Key == AnalysisMeshSettingsParameterType.Physics || (!GetPropertyModifiedByUser(pair.Key))))
			{
				// Set only when a value was actually applied. It decides whether the modified flag
				// raised by the property setter is cleared again.
				bool exchangeUpdate = false;
				switch (pair.Key)
				{
					// The default value is cast to the kind that key requires, such as integer,
					// string or numeric. A default of another kind throws InvalidCastException.
					// The live value is replaced when it is missing or not exactly equal to the
					// default.
					case AnalysisMeshSettingsParameterType.Physics: var newPhysics = (PhysicsType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.Physics == null || !this.Physics.Equals(newPhysics)) {this.Physics = newPhysics;exchangeUpdate = true;} break;
					// Boolean defaults arrive as strings and are parsed with Convert.ToBoolean
					// before they are compared with the live value.
					case AnalysisMeshSettingsParameterType.RetryOnMeshFailure: var newRetryOnMeshFail = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.RetryOnMeshFailure == null || !this.RetryOnMeshFailure.Equals(newRetryOnMeshFail)) {this.RetryOnMeshFailure = newRetryOnMeshFail;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.ElementShape: var newElementShape = (ElementShapeType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.ElementShape == null || !this.ElementShape.Equals(newElementShape)) {this.ElementShape = newElementShape;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.SolidElementShape: var newSolidElementShape = (ElementShapeType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.SolidElementShape == null || !this.SolidElementShape.Equals(newSolidElementShape)) {this.SolidElementShape = newSolidElementShape;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.SizeFunction: var newSizeFunction = (SizeFunctionType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.SizeFunction == null || !this.SizeFunction.Equals(newSizeFunction)) {this.SizeFunction = newSizeFunction;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets: var newUseFixedSizeFunctionForSheets = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.UseFixedSizeFunctionForSheets == null || !this.UseFixedSizeFunctionForSheets.Equals(newUseFixedSizeFunctionForSheets)) {this.UseFixedSizeFunctionForSheets = newUseFixedSizeFunctionForSheets;exchangeUpdate = true;} break;
					// Negative lengths are rejected before assignment. In that case exchangeUpdate
					// stays false and the modified flag is left unchanged.
					case AnalysisMeshSettingsParameterType.InitialSize: var newInitialSize = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.MinimumSize == null || !this.MinimumSize.Equals(newInitialSize)) {if (!Accuracy.LengthIsNegative(newInitialSize)) {this.MinimumSize = newInitialSize;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.ProximityMinimumSize: var newProximityMinimumSize = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.ProximityMinimumSize == null || !this.ProximityMinimumSize.Equals(newProximityMinimumSize)) {if (!Accuracy.LengthIsNegative(newProximityMinimumSize)) {this.ProximityMinimumSize = newProximityMinimumSize;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.MaximumFaceSize: var newMaximumFaceSize = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.MaximumFaceSize == null || !this.MaximumFaceSize.Equals(newMaximumFaceSize)) {if (!Accuracy.LengthIsNegative(newMaximumFaceSize)) {this.MaximumFaceSize = newMaximumFaceSize;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.MaximumSize: var newMaximumSize = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.MaximumSize == null || !this.MaximumSize.Equals(newMaximumSize)) {if (!Accuracy.LengthIsNegative(newMaximumSize)) {this.MaximumSize = newMaximumSize;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources: var newProximitySizeFunctionSources = (ProximitySizeFunctionSourcesType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.ProximitySizeFunctionSources == null || !this.ProximitySizeFunctionSources.Equals(newProximitySizeFunctionSources)) {this.ProximitySizeFunctionSources = newProximitySizeFunctionSources;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.ProximityDirection: var newProximityDirection = (ProximityDirectionType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.ProximityDirection == null || !this.ProximityDirection.Equals(newProximityDirection)) {this.ProximityDirection = newProximityDirection;exchangeUpdate = true;} break;
					// Only growth rates above 1 are applied. For example, 1.2 replaces a current
					// 1.0, while a default of 1.0 or 0.8 leaves the current value as it is.
					case AnalysisMeshSettingsParameterType.GrowthRate: var newGrowthRate = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.GrowthRate == null || !this.GrowthRate.Equals(newGrowthRate)) {if (!(newGrowthRate <= 1)) {this.GrowthRate = newGrowthRate;exchangeUpdate = true;}} break;
					// As with the other lengths and the revert path, negative values are skipped.
					case AnalysisMeshSettingsParameterType.GrowthHeight: var newGrowthHeight = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.GrowthHeight == null || !this.GrowthHeight.Equals(newGrowthHeight)) {if (!Accuracy.LengthIsNegative(newGrowthHeight)) {this.GrowthHeight = newGrowthHeight;exchangeUpdate = true;}} break;
					// Negative angles are skipped, in the same way negative lengths are skipped.
					case AnalysisMeshSettingsParameterType.CurvatureNormalAngle: var newCurvatureNormalAngle = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.CurvatureNormalAngle == null || !this.CurvatureNormalAngle.Equals(newCurvatureNormalAngle)) {if (!Accuracy.AngleIsNegative(newCurvatureNormalAngle)) {this.CurvatureNormalAngle = newCurvatureNormalAngle;exchangeUpdate = true;}} break;
					// The integer default is cast to uint. Negative defaults are skipped before
					// the cast, in the same way as the revert path, so they cannot wrap.
					case AnalysisMeshSettingsParameterType.RefinementFactor: var newRefinementFactorValue = ((IFlexibleIntegerParameterValue)pair.Value).Value; if (newRefinementFactorValue >= 0) {var newRefinementFactor = (uint)newRefinementFactorValue; if (this.NumberOfCellsAcrossGap == null || !this.NumberOfCellsAcrossGap.Equals(newRefinementFactor)) {this.NumberOfCellsAcrossGap = newRefinementFactor;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.Smoothing: var newSmoothing = (SmoothingType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.Smoothing == null || !this.Smoothing.Equals(newSmoothing)) {this.Smoothing = newSmoothing;exchangeUpdate = true;} break;
					// Only values from 0 to 2 inclusive are applied. For example, 2.5 and -0.1 are
					// ignored, while 2.0 is accepted.
					case AnalysisMeshSettingsParameterType.AdaptiveResolution: var newAdaptiveResolution = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.AdaptiveResolution == null || !this.AdaptiveResolution.Equals(newAdaptiveResolution)) {if (!(newAdaptiveResolution < 0) && !(newAdaptiveResolution > 2)) {this.AdaptiveResolution = newAdaptiveResolution;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.AutomaticElementSize: var newAutomaticElementSize = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.AutomaticElementSize == null || !this.AutomaticElementSize.Equals(newAutomaticElementSize)) {this.AutomaticElementSize = newAutomaticElementSize;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.ElementSeedSize: var newElementSeedSize = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.ElementSeedSize == null || !this.ElementSeedSize.Equals(newElementSeedSize)) {if (!Accuracy.LengthIsNegative(newElementSeedSize)) {this.ElementSeedSize = newElementSeedSize;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.ShapeChecking: var newShapeChecking = (ShapeCheckingType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.ShapeChecking == null || !this.ShapeChecking.Equals(newShapeChecking)) {this.ShapeChecking = newShapeChecking;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.SheetMidsideNodes: var newSheetMidsideNodes = (MidsideNodesType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.SheetMidsideNodes == null || !this.SheetMidsideNodes.Equals(newSheetMidsideNodes)) {this.SheetMidsideNodes = newSheetMidsideNodes;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.MidsideNodes: var newMidsideNodes = (MidsideNodesType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.MidsideNodes == null || !this.MidsideNodes.Equals(newMidsideNodes)) {this.MidsideNodes = newMidsideNodes;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides: var newForceStraightEdgeSides = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.ForceStraightEdgeSides == null || !this.ForceStraightEdgeSides.Equals(newForceStraightEdgeSides)) {this.ForceStraightEdgeSides = newForceStraightEdgeSides;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher: var newPatchConformingTriangleSurfaceMesher = (PatchConformingTriangleSurfaceMesherType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.PatchConformingTriangleSurfaceMesher == null || !this.PatchConformingTriangleSurfaceMesher.Equals(newPatchConformingTriangleSurfaceMesher)) {this.PatchConformingTriangleSurfaceMesher = newPatchConformingTriangleSurfaceMesher;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing: var newMeshBasedDefeaturing = (MeshBasedDefeaturingType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.MeshBasedDefeaturing == null || !this.MeshBasedDefeaturing.Equals(newMeshBasedDefeaturing)) {this.MeshBasedDefeaturing = newMeshBasedDefeaturing;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.DefeaturingTolerance: var newDefeaturingTolerance = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.DefeaturingTolerance == null || !this.DefeaturingTolerance.Equals(newDefeaturingTolerance)) {if (!Accuracy.LengthIsNegative(newDefeaturingTolerance)) {this.DefeaturingTolerance = newDefeaturingTolerance;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.RemoveSmallHoles: var newRemoveSmallHoles = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.RemoveSmallHoles == null || !this.RemoveSmallHoles.Equals(newRemoveSmallHoles)) {this.RemoveSmallHoles = newRemoveSmallHoles;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.HoleRemovalTolerance: var newHoleRemovalTolerance = ((IFlexibleNumericParameterValue)pair.Value).Value; if (this.HoleRemovalTolerance == null || !this.HoleRemovalTolerance.Equals(newHoleRemovalTolerance)) {if (!Accuracy.LengthIsNegative(newHoleRemovalTolerance)) {this.HoleRemovalTolerance = newHoleRemovalTolerance;exchangeUpdate = true;}} break;
					case AnalysisMeshSettingsParameterType.UseAllProcessors: var newUseAllProcessors = Convert.ToBoolean(((IFlexibleStringParameterValue)pair.Value).Value); if (this.UseAllProcessors == null || !this.UseAllProcessors.Equals(newUseAllProcessors)) {this.UseAllProcessors = newUseAllProcessors;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.ProcessorLimit: var newProcessorLimit = (uint)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.ProcessorLimit == null || !this.ProcessorLimit.Equals(newProcessorLimit)) {this.ProcessorLimit = newProcessorLimit;exchangeUpdate = true;} break;
					case AnalysisMeshSettingsParameterType.BlockingDecomposition: var newBlockingDecomposition = (BlockingDecompositionType)((IFlexibleIntegerParameterValue)pair.Value).Value; if (this.BlockingDecomposition == null || !this.BlockingDecomposition.Equals(newBlockingDecomposition)) {this.BlockingDecomposition = newBlockingDecomposition;exchangeUpdate = true;} break;

				}

				// The setter has just raised the flag through SetParameter. Clearing it here
				// records the value as coming from defaults, so later calls to UpdateDefaults can
				// still replace it.
				if (exchangeUpdate)
				{
					Definition.SetPropertyModifiedByUser(pair.Key, false);
				}
			}
		}

		/// <summary>
		/// Reads the per-parameter flag kept on the definition. UpdateDefaults filters on it, and
		/// SetParameter, UpdateDefaults and the revert path write it.
		/// </summary>
		public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
		{
			return Definition.GetPropertyModifiedByUser(parameterType);
		}

		/// <summary>
		/// The list of parameters currently flagged as modified comes straight from the definition.
		/// RevertAllModifiedSettingsToDefaults walks this list.
		/// </summary>
		public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
		{
			get
			{ 
				return Definition.ListOfPropertiesModifiedByUser;
			}
		}

		/// <summary>
		/// Reverts each parameter currently flagged as modified, one at a time, through
		/// RevertModifiedPropertyToItsDefaultValue. That method clears each flag when it finishes
		/// with the parameter.
		/// </summary>
		public void RevertAllModifiedSettingsToDefaults()
		{
			foreach (AnalysisMeshSettingsParameterType property in ListOfPropertiesModifiedByUser)
			{
				RevertModifiedPropertyToItsDefaultValue(property);
			}
		}

		/// <summary>
		/// The set of parameters meant for resetting is supplied by the definition, not worked out
		/// here.
		/// </summary>
		public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
		{
			get { return Definition.ListOfPropertiesForReset; }
		}

		/// <summary>
		/// Unlike the value-by-value revert, this removes the listed parameters from the
		/// definition's map. No property setter runs, and no modified flag is touched here.
		/// </summary>
		public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
		{
			Definition.RemovePropertyListFromMap(propertyList);
		}

		/// <summary>
		/// Beams are turned into monikers before the definition removes them, matching the monikers
		/// Create stored.
		/// </summary>
		public void RemoveBeamBodiesFromSettings(ICollection<IBeam> beamBodies)
		{
			Definition.RemoveBeamBodiesFromSettings(beamBodies.GetMonikers<IBeam>());
		}

		/// <summary>
		/// Adds the pairs directly to the definition's map. The typed setters are bypassed, so
		/// there is no null check, no equality check and no modified flag.
		/// </summary>
		public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
		{
			Definition.AddPropertyListToMap(propertyList);
		}
	
		#region UpdateComponents
		/// <summary>
		/// Sets one parameter back to its stored default through its typed property, then clears
		/// its modified flag. Keys without a case only have the flag cleared.
		/// </summary>
		private void RevertModifiedPropertyToItsDefaultValue(AnalysisMeshSettingsParameterType property)
		{
			switch (property)
			{
				// The default is read with an as cast, so a missing default or one of another kind
				// skips the assignment instead of throwing.
				case AnalysisMeshSettingsParameterType.Physics: IFlexibleIntegerParameterValue valuePhysics = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valuePhysics != null) {this.Physics = (PhysicsType)valuePhysics.Value;} break;
				case AnalysisMeshSettingsParameterType.RetryOnMeshFailure: IFlexibleStringParameterValue valueRetryOnMeshFail = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueRetryOnMeshFail != null) {this.RetryOnMeshFailure = Convert.ToBoolean(valueRetryOnMeshFail.Value);} break;
				case AnalysisMeshSettingsParameterType.ElementShape: IFlexibleIntegerParameterValue valueElementShape = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueElementShape != null) {this.ElementShape = (ElementShapeType)valueElementShape.Value;} break;
				case AnalysisMeshSettingsParameterType.SolidElementShape: IFlexibleIntegerParameterValue valueSolidElementShape = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueSolidElementShape != null) {this.SolidElementShape = (ElementShapeType)valueSolidElementShape.Value;} break;
				case AnalysisMeshSettingsParameterType.SizeFunction: IFlexibleIntegerParameterValue valueSizeFunction = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueSizeFunction != null) {this.SizeFunction = (SizeFunctionType)valueSizeFunction.Value;} break;
				case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets: IFlexibleStringParameterValue valueUseFixedSizeFunctionForSheets = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueUseFixedSizeFunctionForSheets != null) {this.UseFixedSizeFunctionForSheets = Convert.ToBoolean(valueUseFixedSizeFunctionForSheets.Value);} break;
				// Negative length defaults are not applied, but the flag is still cleared at the
				// end of the method.
				case AnalysisMeshSettingsParameterType.InitialSize: IFlexibleNumericParameterValue valueInitialSize = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueInitialSize != null) {if (!Accuracy.LengthIsNegative(valueInitialSize.Value)) {this.MinimumSize = valueInitialSize.Value;}} break;
				case AnalysisMeshSettingsParameterType.ProximityMinimumSize: IFlexibleNumericParameterValue valueProximityMinimumSize = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueProximityMinimumSize != null) {if (!Accuracy.LengthIsNegative(valueProximityMinimumSize.Value)) {this.ProximityMinimumSize = valueProximityMinimumSize.Value;}} break;
				case AnalysisMeshSettingsParameterType.MaximumFaceSize: IFlexibleNumericParameterValue valueMaximumFaceSize = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueMaximumFaceSize != null) {if (!Accuracy.LengthIsNegative(valueMaximumFaceSize.Value)) {this.MaximumFaceSize = valueMaximumFaceSize.Value;}} break;
				case AnalysisMeshSettingsParameterType.MaximumSize: IFlexibleNumericParameterValue valueMaximumSize = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueMaximumSize != null) {if (!Accuracy.LengthIsNegative(valueMaximumSize.Value)) {this.MaximumSize = valueMaximumSize.Value;}} break;
				case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources: IFlexibleIntegerParameterValue valueProximitySizeFunctionSources = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueProximitySizeFunctionSources != null) {this.ProximitySizeFunctionSources = (ProximitySizeFunctionSourcesType)valueProximitySizeFunctionSources.Value;} break;
				case AnalysisMeshSettingsParameterType.ProximityDirection: IFlexibleIntegerParameterValue valueProximityDirection = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueProximityDirection != null) {this.ProximityDirection = (ProximityDirectionType)valueProximityDirection.Value;} break;
				// As in UpdateDefaults, a growth rate default is applied only when it is above 1.
				case AnalysisMeshSettingsParameterType.GrowthRate: IFlexibleNumericParameterValue valueGrowthRate = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueGrowthRate != null) {if (!(valueGrowthRate.Value <= 1)) {this.GrowthRate = valueGrowthRate.Value;}} break;
				case AnalysisMeshSettingsParameterType.GrowthHeight: IFlexibleNumericParameterValue valueGrowthHeight = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueGrowthHeight != null) {if (!Accuracy.LengthIsNegative(valueGrowthHeight.Value)) {this.GrowthHeight = valueGrowthHeight.Value;}} break;
				case AnalysisMeshSettingsParameterType.CurvatureNormalAngle: IFlexibleNumericParameterValue valueCurvatureNormalAngle = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueCurvatureNormalAngle != null) {if (!Accuracy.AngleIsNegative(valueCurvatureNormalAngle.Value)) {this.CurvatureNormalAngle = valueCurvatureNormalAngle.Value;}} break;
				// A negative integer default is skipped before the uint cast.
				case AnalysisMeshSettingsParameterType.RefinementFactor: IFlexibleIntegerParameterValue valueRefinementFactory = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueRefinementFactory != null) {if (valueRefinementFactory.Value >= 0) {this.NumberOfCellsAcrossGap = (uint)valueRefinementFactory.Value;}} break;
				case AnalysisMeshSettingsParameterType.Smoothing: IFlexibleIntegerParameterValue valueSmoothing = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueSmoothing != null) {this.Smoothing = (SmoothingType)valueSmoothing.Value;} break;
				// Only defaults from 0 to 2 inclusive are applied, the same range UpdateDefaults
				// accepts.
				case AnalysisMeshSettingsParameterType.AdaptiveResolution: IFlexibleNumericParameterValue valueAdaptiveResolution = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueAdaptiveResolution != null) {if (!(valueAdaptiveResolution.Value < 0) && !(valueAdaptiveResolution.Value > 2)) {this.AdaptiveResolution = valueAdaptiveResolution.Value;}} break;
				case AnalysisMeshSettingsParameterType.AutomaticElementSize: IFlexibleStringParameterValue valueAutomaticElementSize = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueAutomaticElementSize != null) {this.AutomaticElementSize = Convert.ToBoolean(valueAutomaticElementSize.Value);} break;
				case AnalysisMeshSettingsParameterType.ElementSeedSize: IFlexibleNumericParameterValue valueElementSeedSize = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueElementSeedSize != null) {if (!Accuracy.LengthIsNegative(valueElementSeedSize.Value)) {this.ElementSeedSize = valueElementSeedSize.Value;}} break;
				case AnalysisMeshSettingsParameterType.ShapeChecking: IFlexibleIntegerParameterValue valueShapeChecking = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueShapeChecking != null) {this.ShapeChecking = (ShapeCheckingType)valueShapeChecking.Value;} break;
				case AnalysisMeshSettingsParameterType.SheetMidsideNodes: IFlexibleIntegerParameterValue valueSheetMidsideNodes = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueSheetMidsideNodes != null) {this.SheetMidsideNodes = (MidsideNodesType)valueSheetMidsideNodes.Value;} break;
				case AnalysisMeshSettingsParameterType.MidsideNodes: IFlexibleIntegerParameterValue valueMidsideNodes = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueMidsideNodes != null) {this.MidsideNodes = (MidsideNodesType)valueMidsideNodes.Value;} break;
				case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides: IFlexibleStringParameterValue valueForceStraightEdgeSides = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueForceStraightEdgeSides != null) {this.ForceStraightEdgeSides = Convert.ToBoolean(valueForceStraightEdgeSides.Value);} break;
				case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher: IFlexibleIntegerParameterValue valuePatchConformingTriangleSurfaceMesher = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valuePatchConformingTriangleSurfaceMesher != null) {this.PatchConformingTriangleSurfaceMesher = (PatchConformingTriangleSurfaceMesherType)valuePatchConformingTriangleSurfaceMesher.Value;} break;
				case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing: IFlexibleIntegerParameterValue valueMeshBasedDefeaturing = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueMeshBasedDefeaturing != null) {this.MeshBasedDefeaturing = (MeshBasedDefeaturingType)valueMeshBasedDefeaturing.Value;} break;
				case AnalysisMeshSettingsParameterType.DefeaturingTolerance: IFlexibleNumericParameterValue valueDefeaturingTolerance = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueDefeaturingTolerance != null) {if (!Accuracy.LengthIsNegative(valueDefeaturingTolerance.Value)) {this.DefeaturingTolerance = valueDefeaturingTolerance.Value;}} break;
				case AnalysisMeshSettingsParameterType.RemoveSmallHoles: IFlexibleStringParameterValue valueRemoveSmallHoles = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueRemoveSmallHoles != null) {this.RemoveSmallHoles = Convert.ToBoolean(valueRemoveSmallHoles.Value);} break;
				case AnalysisMeshSettingsParameterType.HoleRemovalTolerance: IFlexibleNumericParameterValue valueHoleRemovalTolerance = GetDefaultValue(property) as IFlexibleNumericParameterValue; if (valueHoleRemovalTolerance != null) {if (!Accuracy.LengthIsNegative(valueHoleRemovalTolerance.Value)) {this.HoleRemovalTolerance = valueHoleRemovalTolerance.Value;}} break;
				case AnalysisMeshSettingsParameterType.UseAllProcessors: IFlexibleStringParameterValue valueUseAllProcessors = GetDefaultValue(property) as IFlexibleStringParameterValue; if (valueUseAllProcessors != null) {this.UseAllProcessors = Convert.ToBoolean(valueUseAllProcessors.Value);} break;
				// The integer default is cast straight to uint and assigned with no range check.
				case AnalysisMeshSettingsParameterType.ProcessorLimit: IFlexibleIntegerParameterValue valueProcessorLimit = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueProcessorLimit != null) {this.ProcessorLimit = (uint)valueProcessorLimit.Value;} break;
				case AnalysisMeshSettingsParameterType.BlockingDecomposition: IFlexibleIntegerParameterValue valueBlockingDecomposition = GetDefaultValue(property) as IFlexibleIntegerParameterValue; if (valueBlockingDecomposition != null) {this.BlockingDecomposition = (BlockingDecompositionType)valueBlockingDecomposition.Value;} break;
			}
			// The flag is cleared even when no assignment happened, for example when the default
			// was missing or out of range. The parameter then counts as not modified while it
			// keeps its earlier value.
			Definition.SetPropertyModifiedByUser(property, false);
		}
		#endregion

	#endregion
	}
}
