/*
 * Exposes the mesh settings of one part as typed, nullable properties over a parameter store keyed
 * by AnalysisMeshSettingsParameterType, and keeps a per-parameter "modified by user" flag on the
 * definition in step with writes. Each setter rejects null, returns early when the new value
 * equals the current one, stores the value by its kind (integer, length, angle, double or string)
 * and then sets the parameter's user-modified flag. UpdateDefaults and the revert methods write
 * through those same setters and afterwards clear the flag, so the order setter-then-clear decides
 * the final flag state. Static helpers build a settings definition for a parent part, register the
 * evaluation with the document's mesh inputs, look settings up for a part, and unregister them.
 * Defaults, current values, flags, the part list and the meshing-context calls are all forwarded
 * to the definition object.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using System;
	using System.Linq;

	 /// <summary>
	 /// Evaluated settings object whose state lives in the definition passed to the constructor;
	 /// each property maps to one parameter key and uses exactly one storage kind, integer for
	 /// enums and counts, length, angle or double accessors for measures, and string for booleans
	 /// and a few doubles.
	 /// </summary>
	 public class AnalysisMeshPartSettings : ObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IAnalysisMeshPartSettings, IMelmedexMeshSettingsParameters
	{
			/// <summary>
			/// Used only by CheckUpdate, which passes this object to it.
			/// </summary>
			CachedDataState cachedDataState;

/// <summary>
/// Only forwards context and definition to the base, and stores nothing of its own; the Definition
/// property later casts the base definition back, so def must be an IAnalysisMeshPartSettingsDef
/// for any property to work.
/// </summary>
protected internal AnalysisMeshPartSettings(IEvalContext context, IAnalysisMeshPartSettingsDef def) : base (context, def)
{
}

/// <summary>
/// Being a sealed override, this cannot be overridden further; the instance must be an
/// ITransformInstance, otherwise the cast throws InvalidCastException before any occurrence is
/// built.
/// </summary>
public sealed override IOccurrence CreateOccurrence(IInstance instance)
{
	return new AnalysisMeshPartSettingsOcc((ITransformInstance)instance, this);
}

	
		/// <summary>
		/// A null state returns at once instead of being passed on to the base recording.
		/// </summary>
		public void RecordUpdateState(IUpdateState state)
{
	if (state == null)
		return;
	base.RecordUpdateState(state);
}

/// <summary>
/// Builds the moniker relative to the caller's context, whereas Moniker below always uses this
/// object's own Context.
/// </summary>
public IMoniker<IAnalysisMeshPartSettings> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IAnalysisMeshPartSettings>(sourceContext);

public IMoniker<IAnalysisMeshPartSettings> Moniker => GetMoniker<IAnalysisMeshPartSettings>(Context);
/// <summary>
/// Narrows the base definition to the settings definition; every flag update, default lookup and
/// meshing-context call in this class goes through this cast.
/// </summary>
public IAnalysisMeshPartSettingsDef Definition => (IAnalysisMeshPartSettingsDef)base.Definition;
/// <summary>
/// Hides the base Parent with a part-typed view: the getter casts the stored parent and throws if
/// it is not an IPart, and the setter stores any IPart in the base.
/// </summary>
public new IPart Parent
{
	get { return (IPart)base.Parent; }
	set { base.Parent = value; }
}
/// <summary>
/// Forwards this object to the cached state so it can decide whether an update is due.
/// </summary>
protected void CheckUpdate() => cachedDataState.CheckUpdate(this);
/// <summary>
/// Uses new to expose the base Update under this class's public surface without adding any work.
/// </summary>
public new void Update() => base.Update();
/// <summary>
/// The getter casts the stored integer to the enum, so an absent parameter reads as null. The
/// setter shows the pattern every property below follows: null throws ArgumentException naming the
/// parameter, a value equal to the current one returns without writing or touching the flag,
/// otherwise the value is stored and the definition marks the parameter as modified by the user.
/// </summary>
public PhysicsType? Physics
{
	get => (PhysicsType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.Physics);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.Physics));
		var oldVal = this.Physics;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.Physics, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Physics, true);
	}
}
/// <summary>
/// Booleans are kept as text: the getter returns null when the parameter is missing or is not a
/// string value, and otherwise parses with Convert.ToBoolean, which accepts "True" or "False" in
/// any letter case and throws FormatException for other text. The setter writes Convert.ToString of
/// the bool, giving "True" or "False", so whatever it writes parses back.
/// </summary>
public bool? RetryOnMeshFailure
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.RetryOnMeshFailure));
		var oldVal = this.RetryOnMeshFailure;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, true);
	}
}
/// <summary>
/// An integer cast to an enum is not checked against the named members, so any stored integer comes
/// back as some SizeFunctionType value rather than as null.
/// </summary>
public SizeFunctionType? SizeFunction
{
	get => (SizeFunctionType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.SizeFunction));
		var oldVal = this.SizeFunction;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SizeFunction, true);
	}
}
/// <summary>
/// Stored under its own key; the equality test is plain enum equality, so only an identical member
/// skips the write.
/// </summary>
public ElementShapeType? ElementShape
{
	get => (ElementShapeType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ElementShape));
		var oldVal = this.ElementShape;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementShape, true);
	}
}
/// <summary>
/// Uses the same enum type as ElementShape but a separate parameter key, so the two values are
/// independent.
/// </summary>
public ElementShapeType? SolidElementShape
{
	get => (ElementShapeType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.SolidElementShape));
		var oldVal = this.SolidElementShape;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SolidElementShape, true);
	}
}
/// <summary>
/// A stored value that is not a string parameter reads as null, not false, so callers cannot tell
/// it from a missing parameter.
/// </summary>
public bool? UseFixedSizeFunctionForSheets
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets));
		var oldVal = this.UseFixedSizeFunctionForSheets;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, true);
	}
}
/// <summary>
/// Lengths are compared with Accuracy.EqualLengths instead of ==, so a new value within that
/// tolerance of the current one is treated as unchanged and is neither stored nor flagged.
/// </summary>
public double? MinimumSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MinimumSize));
		var oldVal = this.MinimumSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MinimumSize, true);
	}
}
/// <summary>
/// Stored through the same length accessors as MinimumSize; the setter itself performs no range
/// check, while UpdateDefaults and revert skip negative default lengths for this key.
/// </summary>
public double? ProximityMinimumSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ProximityMinimumSize));
		var oldVal = this.ProximityMinimumSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityMinimumSize, true);
	}
}
/// <summary>
/// Length-backed like the other sizes; the tolerance comparison means writing a value that differs
/// only within that tolerance leaves the user-modified flag untouched.
/// </summary>
public double? MaximumFaceSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MaximumFaceSize));
		var oldVal = this.MaximumFaceSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumFaceSize, true);
	}
}
/// <summary>
/// Same length pattern; no relation to MinimumSize or MaximumFaceSize is checked here, so the three
/// can be set in any order.
/// </summary>
public double? MaximumSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MaximumSize));
		var oldVal = this.MaximumSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumSize, true);
	}
}
/// <summary>
/// Enum kept as its integer value, with exact enum equality deciding whether the write is skipped.
/// </summary>
public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
{
	get => (ProximitySizeFunctionSourcesType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources));
		var oldVal = this.ProximitySizeFunctionSources;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, true);
	}
}
/// <summary>
/// Integer-backed enum under its own key, following the Physics setter pattern.
/// </summary>
public ProximityDirectionType? ProximityDirection
{
	get => (ProximityDirectionType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ProximityDirection));
		var oldVal = this.ProximityDirection;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityDirection, true);
	}
}
/// <summary>
/// A plain double read through TryGetDoubleValue and compared with Accuracy.EqualDoubles rather
/// than the length tolerance; the setter accepts any value, while UpdateDefaults and revert only
/// apply defaults above 1.0.
/// </summary>
public double? GrowthRate
{
	get => (double?) this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.GrowthRate));
		var oldVal = this.GrowthRate;
		if (oldVal.HasValue && Accuracy.EqualDoubles(oldVal.Value, value.Value))
			return;
		this.SetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthRate, true);
	}
}
/// <summary>
/// Length-backed; negative default heights are skipped by both UpdateDefaults and revert, but a
/// direct set is not range-checked.
/// </summary>
public double? GrowthHeight
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.GrowthHeight));
		var oldVal = this.GrowthHeight;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthHeight, true);
	}
}
/// <summary>
/// Stored with the angle accessors and compared with Accuracy.EqualAngles; defaults that
/// Accuracy.AngleIsNegative reports as negative are not applied by UpdateDefaults or revert.
/// </summary>
public double? CurvatureNormalAngle
{
	get => (double?) this.TryGetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CurvatureNormalAngle));
		var oldVal = this.CurvatureNormalAngle;
		if (oldVal.HasValue && Accuracy.EqualAngles(oldVal.Value, value.Value))
			return;
		this.SetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, true);
	}
}
/// <summary>
/// An unsigned count kept in the integer store: the setter casts to int and the getter casts the
/// stored int back to uint.
/// </summary>
public uint? NumberOfCellsAcrossGap
{
	get => (uint?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap));
		var oldVal = this.NumberOfCellsAcrossGap;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, true);
	}
}
/// <summary>
/// Integer-backed enum; UpdateDefaults applies any smoothing default without a range check.
/// </summary>
public SmoothingType? Smoothing
{
	get => (SmoothingType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.Smoothing));
		var oldVal = this.Smoothing;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Smoothing, true);
	}
}
/// <summary>
/// Double compared with EqualDoubles; the default paths only apply values in the closed range 0.0
/// to 2.0, so a default of 2.0 is applied and 2.5 is skipped.
/// </summary>
public double? AdaptiveResolution
{
	get => (double?) this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.AdaptiveResolution));
		var oldVal = this.AdaptiveResolution;
		if (oldVal.HasValue && Accuracy.EqualDoubles(oldVal.Value, value.Value))
			return;
		this.SetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AdaptiveResolution, true);
	}
}
/// <summary>
/// String-backed boolean; UpdateDefaults reads its default the same way, with Convert.ToBoolean on
/// the string value.
/// </summary>
public bool? AutomaticElementSize
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.AutomaticElementSize));
		var oldVal = this.AutomaticElementSize;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.AutomaticElementSize, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AutomaticElementSize, true);
	}
}
/// <summary>
/// Length-backed seed size; defaults that Accuracy.LengthIsNegative flags are ignored by the
/// default paths.
/// </summary>
public double? ElementSeedSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ElementSeedSize));
		var oldVal = this.ElementSeedSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementSeedSize, true);
	}
}
/// <summary>
/// Integer-backed enum handled by both UpdateDefaults and revert.
/// </summary>
public ShapeCheckingType? ShapeChecking
{
	get => (ShapeCheckingType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ShapeChecking));
		var oldVal = this.ShapeChecking;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ShapeChecking, true);
	}
}
/// <summary>
/// Shares MidsideNodesType with MidsideNodes but has its own key, so sheet and general settings are
/// flagged and reverted separately.
/// </summary>
public MidsideNodesType? SheetMidsideNodes
{
	get => (MidsideNodesType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.SheetMidsideNodes));
		var oldVal = this.SheetMidsideNodes;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SheetMidsideNodes, true);
	}
}
/// <summary>
/// The general midside-node setting, independent of SheetMidsideNodes.
/// </summary>
public MidsideNodesType? MidsideNodes
{
	get => (MidsideNodesType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MidsideNodes));
		var oldVal = this.MidsideNodes;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MidsideNodes, true);
	}
}
/// <summary>
/// String-backed boolean; the early return compares the parsed current value, so "true" stored in
/// lower case still counts as equal to true.
/// </summary>
public bool? ForceStraightEdgeSides
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ForceStraightEdgeSides));
		var oldVal = this.ForceStraightEdgeSides;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, true);
	}
}
/// <summary>
/// Integer-backed enum under its own key.
/// </summary>
public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
{
	get => (PatchConformingTriangleSurfaceMesherType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher));
		var oldVal = this.PatchConformingTriangleSurfaceMesher;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, true);
	}
}
/// <summary>
/// Integer-backed enum; UpdateDefaults and revert both cast the default integer straight to this
/// enum.
/// </summary>
public MeshBasedDefeaturingType? MeshBasedDefeaturing
{
	get => (MeshBasedDefeaturingType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MeshBasedDefeaturing));
		var oldVal = this.MeshBasedDefeaturing;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, true);
	}
}
/// <summary>
/// The property and its enum share the name CartesianSizeType, which C# resolves so that the cast
/// in the getter names the enum type. Neither UpdateDefaults nor the revert switch has a case for
/// this key, so those methods never write it.
/// </summary>
public CartesianSizeType? CartesianSizeType
{
	get => (CartesianSizeType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CartesianSizeType));
		var oldVal = this.CartesianSizeType;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSizeType, true);
	}
}
/// <summary>
/// Length-backed tolerance; negative defaults are skipped by UpdateDefaults and revert.
/// </summary>
public double? DefeaturingTolerance
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.DefeaturingTolerance));
		var oldVal = this.DefeaturingTolerance;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.DefeaturingTolerance, true);
	}
}
/// <summary>
/// String-backed boolean handled by both default paths.
/// </summary>
public bool? RemoveSmallHoles
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.RemoveSmallHoles));
		var oldVal = this.RemoveSmallHoles;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RemoveSmallHoles, true);
	}
}
/// <summary>
/// Length-backed; like DefeaturingTolerance, negative defaults are not applied.
/// </summary>
public double? HoleRemovalTolerance
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.HoleRemovalTolerance));
		var oldVal = this.HoleRemovalTolerance;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, true);
	}
}
/// <summary>
/// String-backed boolean; its value is independent of ProcessorLimit here, as no code in this class
/// links the two.
/// </summary>
public bool? UseAllProcessors
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.UseAllProcessors, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.UseAllProcessors));
		var oldVal = this.UseAllProcessors;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.UseAllProcessors, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseAllProcessors, true);
	}
}
/// <summary>
/// Unsigned count stored as int. UpdateDefaults and revert cast the default integer to uint without
/// the sign check that NumberOfCellsAcrossGap gets.
/// </summary>
public uint? ProcessorLimit
{
	get => (uint?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ProcessorLimit));
		var oldVal = this.ProcessorLimit;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProcessorLimit, true);
	}
}
/// <summary>
/// Integer-backed enum and the last key that UpdateDefaults and revert handle.
/// </summary>
public BlockingDecompositionType? BlockingDecomposition
{
	get => (BlockingDecompositionType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.BlockingDecomposition));
		var oldVal = this.BlockingDecomposition;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockingDecomposition, true);
	}
}
/// <summary>
/// String-backed boolean with no case in UpdateDefaults or revert.
/// </summary>
public bool? CreateOGridInflation
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.CreateOGridInflation, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CreateOGridInflation));
		var oldVal = this.CreateOGridInflation;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.CreateOGridInflation, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CreateOGridInflation, true);
	}
}
public double? ConnectTolerance
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.ConnectTolerance, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToDouble(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ConnectTolerance));
		var oldVal = this.ConnectTolerance;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.ConnectTolerance, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ConnectTolerance, true);
	}
}
/// <summary>
/// Length-backed; (double) value unwraps the nullable and is equivalent to value.Value once the
/// null check has passed.
/// </summary>
public double? CartesianSize
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CartesianSize));
		var oldVal = this.CartesianSize;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize, (double) value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSize, true);
	}
}
/// <summary>
/// Text-backed double like ConnectTolerance, so 0.1 and a value differing from it only in the last
/// bits count as different and are stored again.
/// </summary>
public double? KeyPointTolerance
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToDouble(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.KeyPointTolerance));
		var oldVal = this.KeyPointTolerance;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.KeyPointTolerance, true);
	}
}
/// <summary>
/// Integer-backed enum not covered by the default or revert paths.
/// </summary>
public CartesianGridSpacingType? CartesianGridSpacing
{
	get => (CartesianGridSpacingType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CartesianGridSpacing));
		var oldVal = this.CartesianGridSpacing;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianGridSpacing, true);
	}
}
/// <summary>
/// Integer-backed enum under its own key.
/// </summary>
public BlockMaterialOptionType? BlockMaterialOption
{
	get => (BlockMaterialOptionType?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.BlockMaterialOption));
		var oldVal = this.BlockMaterialOption;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockMaterialOption, true);
	}
}
/// <summary>
/// String-backed boolean.
/// </summary>
public bool? ImproveAssociation
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.ImproveAssociation, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ImproveAssociation));
		var oldVal = this.ImproveAssociation;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.ImproveAssociation, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ImproveAssociation, true);
	}
}
/// <summary>
/// Length-backed like CartesianSize, using the same (double) unwrap after the null check.
/// </summary>
public double? Thickness
{
	get => this.GetLengthValue(AnalysisMeshSettingsParameterType.Thickness);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.Thickness));
		var oldVal = this.Thickness;
		if (oldVal.HasValue && Accuracy.EqualLengths(oldVal.Value, value.Value))
			return;
		this.SetLengthValue(AnalysisMeshSettingsParameterType.Thickness, (double) value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Thickness, true);
	}
}
/// <summary>
/// GetIntegerValue already yields int?, so the getter needs no cast, and (int) value unwraps the
/// nullable for the store.
/// </summary>
public int? SweepNumDivisions
{
	get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.SweepNumDivisions));
		var oldVal = this.SweepNumDivisions;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions, (int) value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SweepNumDivisions, true);
	}
}
/// <summary>
/// Property and enum share the name MeshMethod; the getter's cast names the enum type and stores it
/// as an integer.
/// </summary>
public MeshMethod? MeshMethod
{
	get => (MeshMethod?) this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod);
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.MeshMethod));
		var oldVal = this.MeshMethod;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod, (int) value.Value);
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshMethod, true);
	}
}
/// <summary>
/// String-backed boolean without a default-path case.
/// </summary>
public bool? AssociateInner
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.AssociateInner, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.AssociateInner));
		var oldVal = this.AssociateInner;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.AssociateInner, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AssociateInner, true);
	}
}
/// <summary>
/// String-backed boolean without a default-path case.
/// </summary>
public bool? NormalProjection
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.NormalProjection, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToBoolean(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.NormalProjection));
		var oldVal = this.NormalProjection;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.NormalProjection, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.NormalProjection, true);
	}
}
/// <summary>
/// Kept as text rather than through SetAngleValue, so EqualAngles does not apply and the comparison
/// is exact.
/// </summary>
public double? SplitAngle
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.SplitAngle, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToDouble(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.SplitAngle));
		var oldVal = this.SplitAngle;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.SplitAngle, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SplitAngle, true);
	}
}
/// <summary>
/// Text-backed double; culture-dependent conversion applies in both directions.
/// </summary>
public double? CharacteristicLength
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.CharacteristicLength, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToDouble(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.CharacteristicLength));
		var oldVal = this.CharacteristicLength;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.CharacteristicLength, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CharacteristicLength, true);
	}
}
/// <summary>
/// Text-backed double and the last stored property.
/// </summary>
public double? ElementQuality
{
	get
	{
		IFlexibleParameterValue parameterValue;
		if (!TryGetParameter(AnalysisMeshSettingsParameterType.ElementQuality, out parameterValue))
			return null;
		IFlexibleStringParameterValue stringParameterValue = parameterValue as IFlexibleStringParameterValue;
		if (stringParameterValue == null)
			return null;
		return Convert.ToDouble(stringParameterValue.Value);
	}
	set
	{
		if (!value.HasValue)
			throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", AnalysisMeshSettingsParameterType.ElementQuality));
		var oldVal = this.ElementQuality;
		if (oldVal.HasValue && oldVal.Value == value.Value)
			return;
		this.SetStringValue(AnalysisMeshSettingsParameterType.ElementQuality, Convert.ToString(value.Value));
		this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementQuality, true);
	}
}

#region Public Methods

/// <summary>
/// Creates and registers settings for nomParts under parent. Both parent and parts are reduced to
/// their masters, null maps become empty dictionaries, and a null diagonal becomes 0.0, so
/// Create(p, parts) builds a definition with no explicit values, no defaults and diagonal 0.0. The
/// definition is evaluated in the parent master's context, added to the document's mesh inputs when
/// that container exists, and the result is mapped back to the occurrence that matches parent.
/// </summary>
public static IAnalysisMeshPartSettings Create(IPart parent,
							   ICollection<IPart> nomParts,
		IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = null,
		double? diagonal = null, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> defaults=null)
{
	// Only parent is checked; nomParts is passed on to GetMasters without a null check here.
	Argument.IsNotNull("parent", parent);
	IPart parentMaster = Occurrence.GetMaster<IPart>(parent);
	ICollection<IPart> masters = Occurrence.GetMasters<IPart>(nomParts);
	if (parameterMap == null) parameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
	if (defaults == null) defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
	double parDiag = diagonal.HasValue ? diagonal.Value : 0.0;
	// The definition holds the parts as monikers rather than object references; Parts re-evaluates
	// them on each read.
	IAnalysisMeshPartSettingsDef partSettingsDef = new AnalysisMeshPartSettingsDef(parentMaster.Definition,
		masters.GetMonikers(), parameterMap, parDiag,defaults);
	// Evaluates in the master's context, not the parent's, so the registered object and the
	// returned object can be different instances when parent is an occurrence.
	IAnalysisMeshPartSettings partSettings = partSettingsDef.GetEvaluation(parentMaster.Context);
	IAnalysisMeshInputs meshInputs = AnalysisMeshDataContainer.GetInputs(partSettingsDef.Document);
	// Without mesh inputs for the document, the settings are still created and returned but
	// FindSettings cannot find them later.
	if (meshInputs != null)
		meshInputs.AddPartSettings(partSettings);
	// Converts the master-level settings into the equivalent occurrence under the passed parent,
	// so callers get an object in their own context.
	return Occurrence.GetEquivalentOccurrence<IAnalysisMeshPartSettings>(parent, partSettings);
}

/// <summary>
/// Returns null at the first missing link: null or deleted part, missing master, definition or
/// document, a document that is not a Document, or no mesh inputs. Settings that are found but
/// marked deleted also give null.
/// </summary>
public static IAnalysisMeshPartSettings GetSettings(IPart nomPart)
{
	if (nomPart == null || nomPart.IsDeleted)
		return null;
	IPart nomMaster = Occurrence.GetMaster<IPart>(nomPart);
	if (nomMaster == null || nomMaster.Definition == null || nomMaster.Definition.Document == null)
		return null;
	Document doc = nomMaster.Definition.Document as Document;
	if (doc == null)
		return null;
	IAnalysisMeshInputs meshInputs = AnalysisMeshDataContainer.GetInputs(doc);
	if (meshInputs == null)
		return null;
	// The lookup uses the part as passed, not its master; the master is only used to reach the
	// document.
	IAnalysisMeshPartSettings settings = meshInputs.FindSettings(nomPart);
	if (settings != null && !(settings.IsDeleted))
		return settings;
	return null;
}

/// <summary>
/// Removes from the document's mesh inputs the evaluation of partSettingsDef in the document's own
/// context; it returns quietly when the document is not a Document or has no mesh inputs.
/// </summary>
public static void RemoveSettingsCache(IAnalysisMeshPartSettingsDef partSettingsDef)
{
	// partSettingsDef itself must be non-null, since it is dereferenced before any check.
	Document doc = partSettingsDef.Document as Document;
	if (doc == null)
		return;
	IAnalysisMeshInputs analMeshInputs = AnalysisMeshDataContainer.GetInputs(doc);
	if (analMeshInputs == null)
		return;

	// The context comes from DocManager for the document, so removal targets the document-level
	// evaluation and not an occurrence in another context.
	IEvalContext ctx = DocManager.Instance.GetContext(doc);
	analMeshInputs.RemoveSettings(partSettingsDef.GetEvaluation(ctx));
}
#endregion
/// <summary>
/// Evaluates the definition's stored parts in this object's context on every read, so the result
/// reflects the current context; assigning Parts always throws NotSupportedException.
/// </summary>
public ICollection<IPart> Parts
{
	get
	{
		return EvalContext.GetEvaluations(Context, this.Definition.Parts).CreateNonNull();
	}
	set
	{
		throw new NotSupportedException();
	}
}
/// <summary>
/// Reads and writes straight through to the definition, so the value is shared with every
/// evaluation of the same definition.
/// </summary>
public double PartDiagonal
{
	get { return Definition.PartDiagonal; }
	set { Definition.PartDiagonal = value; }
}
	#region IMelmedexMeshingSettings
	/// <summary>
	/// The getters in this region return the definition's results unchanged; this class adds no
	/// caching.
	/// </summary>
	public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
	{
		return Definition.GetCurrentValue(parameterType);
	}
	public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
	{
		return Definition.GetAllCurrentValues();
	}
	public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
	{
		return Definition.GetDefaultValue(parameterType);
	}
	public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
	{
		return Definition.GetAllDefaultValues();
	}
	/// <summary>
	/// Stores the new defaults on the definition first, then applies to the live values every entry
	/// whose key is Physics or whose value is not user-modified; Physics is thus reset even over a
	/// user edit. Each applied value goes through its setter, which marks it user-modified, and the
	/// final step clears that flag again. Example: a MinimumSize default of 2.0 over an unmodified
	/// 1.0 is written, flagged, then unflagged. Integer, numeric and string entries must be the
	/// matching value interface, or the as-cast yields null and reading .Value throws
	/// NullReferenceException.
	/// </summary>
	public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
	{
		Definition.UpdateDefaults(newDefaults);
		// The filter reads the flags before any write in this loop, for each pair as it is
		// enumerated.
		foreach (var newDef in newDefaults.Where(pair => pair.Key == AnalysisMeshSettingsParameterType.Physics || !GetPropertyModifiedByUser(pair.Key)))
		{
			// Stays false for keys without a case and for skipped values, which leaves their flag
			// as it was.
			var updated = false;
			switch (newDef.Key)
			{
				case AnalysisMeshSettingsParameterType.Physics:
					// Casts the default integer straight to the enum, without checking that it
					// names a member.
					var newEnumVal = ((PhysicsType)(newDef.Value as IFlexibleIntegerParameterValue).Value);
					if (Physics.HasValue && Physics.Equals(newEnumVal))
						break;
					Physics = newEnumVal;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
					// Boolean defaults arrive as string values and are parsed the same way the
					// getters parse stored text.
					var newBoolString = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (RetryOnMeshFailure.HasValue && RetryOnMeshFailure.Equals(newBoolString))
						break;
					RetryOnMeshFailure = newBoolString;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ElementShape:
					var newEShapeVal = ((ElementShapeType)(newDef.Value as IFlexibleIntegerParameterValue).Value);
					if (ElementShape.HasValue && ElementShape.Equals(newEShapeVal))
						break;
					ElementShape = newEShapeVal;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.SolidElementShape:
					var newSolidEShapeVal = ((ElementShapeType)(newDef.Value as IFlexibleIntegerParameterValue).Value);
					if (SolidElementShape.HasValue && SolidElementShape.Equals(newSolidEShapeVal))
						break;
					SolidElementShape = newSolidEShapeVal;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.SizeFunction:
					var newSizeFunctionVal = ((SizeFunctionType)(newDef.Value as IFlexibleIntegerParameterValue).Value);
					if (SizeFunction.HasValue && SizeFunction.Equals(newSizeFunctionVal))
						break;
					SizeFunction = newSizeFunctionVal;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
					var newSheetFixedSizeFunc = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (UseFixedSizeFunctionForSheets.HasValue && UseFixedSizeFunctionForSheets.Equals(newSheetFixedSizeFunc))
						break;
					UseFixedSizeFunctionForSheets = newSheetFixedSizeFunc;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.MinimumSize:
					// Numeric defaults for lengths must be IFlexibleNumericParameterValue even
					// though the property stores them through the length accessors.
					var newMinSize = (newDef.Value as IFlexibleNumericParameterValue).Value;
					// Nullable Equals here is exact equality, stricter than the EqualLengths test
					// in the setter; a default within tolerance passes this check, the setter then
					// skips the write, and the flag is still cleared below.
					if (MinimumSize.HasValue && MinimumSize.Equals(newMinSize))
						break;
					// A negative length default is skipped with updated left false, so the current
					// value and its flag both stay as they were.
					if (Accuracy.LengthIsNegative(newMinSize))
						break;
					MinimumSize = newMinSize;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
					var newProxMinSize = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (ProximityMinimumSize.HasValue && ProximityMinimumSize.Equals(newProxMinSize))
						break;
					if (Accuracy.LengthIsNegative(newProxMinSize))
						break;
					ProximityMinimumSize = newProxMinSize;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.MaximumFaceSize:
					var newMaxFaceSize = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (MaximumFaceSize.HasValue && MaximumFaceSize.Equals(newMaxFaceSize))
						break;
					if (Accuracy.LengthIsNegative(newMaxFaceSize))
						break;
					MaximumFaceSize = newMaxFaceSize;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.MaximumSize:
					var newMaxSize = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (MaximumSize.HasValue && MaximumSize.Equals(newMaxSize))
						break;
					if (Accuracy.LengthIsNegative(newMaxSize))
						break;
					MaximumSize = newMaxSize;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources:
					var newPSFS = (ProximitySizeFunctionSourcesType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (ProximitySizeFunctionSources.HasValue && ProximitySizeFunctionSources.Equals(newPSFS))
						break;
					ProximitySizeFunctionSources = newPSFS;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ProximityDirection:
					var newPD = (ProximityDirectionType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (ProximityDirection.HasValue && ProximityDirection.Equals(newPD))
						break;
					ProximityDirection = newPD;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.GrowthRate:
					var newGRate = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (GrowthRate.HasValue && GrowthRate.Equals(newGRate))
						break;
					// Growth rate defaults must exceed 1.0: 1.0 itself is skipped, while 1.2 is
					// applied.
					if (newGRate <= 1.0)
						break;
					GrowthRate = newGRate;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.GrowthHeight:
					var newGH = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (GrowthHeight.HasValue && GrowthHeight.Equals(newGH))
						break;
					if (Accuracy.LengthIsNegative(newGH))
						break;
					GrowthHeight = newGH;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
					var newCurvNormAngle = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (CurvatureNormalAngle.HasValue && CurvatureNormalAngle.Equals(newCurvNormAngle))
						break;
					if (Accuracy.AngleIsNegative(newCurvNormAngle))
						break;
					CurvatureNormalAngle = newCurvNormAngle;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
					// Negative defaults are skipped, as on revert, so the uint cast cannot wrap.
					if ((newDef.Value as IFlexibleIntegerParameterValue).Value < 0)
						break;
					var newNCells = (uint)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (NumberOfCellsAcrossGap.HasValue && NumberOfCellsAcrossGap.Equals(newNCells))
						break;
					NumberOfCellsAcrossGap = newNCells;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.Smoothing:
					var newSmooth = (SmoothingType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (Smoothing.HasValue && Smoothing.Equals(newSmooth))
						break;					
					Smoothing = newSmooth;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.AdaptiveResolution:
					var newAR = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (AdaptiveResolution.HasValue && AdaptiveResolution.Equals(newAR))
						break;
					// Skips defaults outside 0.0 to 2.0, the same range that revert enforces.
					if (newAR < 0.0 || newAR > 2.0)
						break;							
					AdaptiveResolution = newAR;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.AutomaticElementSize:
					var newAutoElem = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (AutomaticElementSize.HasValue && AutomaticElementSize.Equals(newAutoElem))
						break;
					AutomaticElementSize = newAutoElem;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ElementSeedSize:
					var newESeed = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (ElementSeedSize.HasValue && ElementSeedSize.Equals(newESeed))
						break;
					if (Accuracy.LengthIsNegative(newESeed))
						break;
					ElementSeedSize = newESeed;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ShapeChecking:
					var newSCheck = (ShapeCheckingType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (ShapeChecking.HasValue && ShapeChecking.Equals(newSCheck))
						break;
					ShapeChecking =newSCheck;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.SheetMidsideNodes:
					var newSheetMDNodes = (MidsideNodesType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (SheetMidsideNodes.HasValue && SheetMidsideNodes.Equals(newSheetMDNodes))
						break;
					SheetMidsideNodes = newSheetMDNodes;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.MidsideNodes:
					var newMDNodes = (MidsideNodesType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (MidsideNodes.HasValue && MidsideNodes.Equals(newMDNodes))
						break;
					MidsideNodes = newMDNodes;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
					var newFSESides = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (ForceStraightEdgeSides.HasValue && ForceStraightEdgeSides.Equals(newFSESides))
						break;
					ForceStraightEdgeSides = newFSESides;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
					var newPCTSMesher = (PatchConformingTriangleSurfaceMesherType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (PatchConformingTriangleSurfaceMesher.HasValue && PatchConformingTriangleSurfaceMesher.Equals(newPCTSMesher))
						break;
					PatchConformingTriangleSurfaceMesher = newPCTSMesher;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
					var newMBD = (MeshBasedDefeaturingType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (MeshBasedDefeaturing.HasValue && MeshBasedDefeaturing.Equals(newMBD))
						break;
					MeshBasedDefeaturing = newMBD;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
					var newDT = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (DefeaturingTolerance.HasValue && DefeaturingTolerance.Equals(newDT))
						break;
					if (Accuracy.LengthIsNegative(newDT))
						break;
					DefeaturingTolerance = newDT;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
					var newRSH = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (RemoveSmallHoles.HasValue && RemoveSmallHoles.Equals(newRSH))
						break;
					RemoveSmallHoles = newRSH;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
					var newHRT = (newDef.Value as IFlexibleNumericParameterValue).Value;
					if (HoleRemovalTolerance.HasValue && HoleRemovalTolerance.Equals(newHRT))
						break;
					if (Accuracy.LengthIsNegative(newHRT))
						break;
					HoleRemovalTolerance = newHRT;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.UseAllProcessors:
					var newUAP = Convert.ToBoolean((newDef.Value as IFlexibleStringParameterValue).Value);
					if (UseAllProcessors.HasValue && UseAllProcessors.Equals(newUAP))
						break;
					UseAllProcessors = newUAP;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.ProcessorLimit:
					// The default integer is cast to uint with no sign check, unlike
					// NumberOfCellsAcrossGap above.
					var newPL = (uint)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (ProcessorLimit.HasValue && ProcessorLimit.Equals(newPL))
						break;
					ProcessorLimit = newPL;
					updated = true;
					break;
				case AnalysisMeshSettingsParameterType.BlockingDecomposition:
					var newBDOption = (BlockingDecompositionType)(newDef.Value as IFlexibleIntegerParameterValue).Value;
					if (BlockingDecomposition.HasValue && BlockingDecomposition.Equals(newBDOption))
						break;
					BlockingDecomposition = newBDOption;
					updated = true;
					break;
			}
			// Runs after the setter has flagged the parameter as user-modified, so a default
			// applied here ends up unflagged.
			if (updated)
				Definition.SetPropertyModifiedByUser(newDef.Key, false);
		}
	}
	/// <summary>
	/// Reads the flag kept on the definition, which the setters set and the default and revert
	/// paths clear.
	/// </summary>
	public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
	{
		return Definition.GetPropertyModifiedByUser(parameterType);
	}
	public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
	{
		get
		{
			return Definition.ListOfPropertiesModifiedByUser;
		}
	}
	/// <summary>
	/// Reverts each property the definition lists as user-modified; each revert clears its flag
	/// while the loop is running.
	/// </summary>
	public void RevertAllModifiedSettingsToDefaults()
	{
		foreach (var property in ListOfPropertiesModifiedByUser)
			RevertModifiedPropertyToItsDefaultValue(property);
	}
	/// <summary>
	/// Only properties that are currently flagged as user-modified are reverted; unflagged entries
	/// in propertyList are skipped.
	/// </summary>
	public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
	{
		foreach (var property in propertyList.Where(GetPropertyModifiedByUser))
			RevertModifiedPropertyToItsDefaultValue(property);
	}
	/// <summary>
	/// Writes the stored default through the property setter, then always clears the flag, even
	/// when no default exists, the default has the wrong kind or fails its range check. A key
	/// without a case here keeps its value and is only unflagged. Example: a GrowthRate default of
	/// 0.9 is not applied, but the flag is still cleared.
	/// </summary>
	private void RevertModifiedPropertyToItsDefaultValue(AnalysisMeshSettingsParameterType property)
	{
		switch (property)
		{
			case AnalysisMeshSettingsParameterType.Physics:
				// GetDefaultValue may return a value of another kind; the as-cast then gives null
				// and the property keeps its current value.
				var curEnumVal = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curEnumVal != null)
					Physics = (PhysicsType)curEnumVal.Value;
				break;
			case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
				var curRetryOnMeshFail = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curRetryOnMeshFail != null)
					RetryOnMeshFailure = Convert.ToBoolean(curRetryOnMeshFail.Value);
				break;
			case AnalysisMeshSettingsParameterType.ElementShape:
				var curEShape = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curEShape != null)
					ElementShape = (ElementShapeType)curEShape.Value;
				break;
			case AnalysisMeshSettingsParameterType.SolidElementShape:
				var curSolidEShape = GetDefaultValue(property) as IFlexibleIntegerParameterValue; ;
				if (curSolidEShape != null)
					SolidElementShape = (ElementShapeType)curSolidEShape.Value;
				break;
			case AnalysisMeshSettingsParameterType.SizeFunction:
				var curSizeFunc = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curSizeFunc != null)
					SizeFunction = (SizeFunctionType)curSizeFunc.Value;
				break;
			case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
				var curUseFixedSizeFunForSheets = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curUseFixedSizeFunForSheets != null)
					UseFixedSizeFunctionForSheets = Convert.ToBoolean(curUseFixedSizeFunForSheets.Value);
				break;
			case AnalysisMeshSettingsParameterType.MinimumSize:
				var curMinSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				// Uses the same negativity test as UpdateDefaults, so both paths accept the same
				// set of length defaults.
				if (curMinSize != null && !Accuracy.LengthIsNegative(curMinSize.Value))
					MinimumSize = curMinSize.Value;
				break;
			case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
				var curProxMinSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curProxMinSize != null && !Accuracy.LengthIsNegative(curProxMinSize.Value))
					ProximityMinimumSize = curProxMinSize.Value;
				break;
			case AnalysisMeshSettingsParameterType.MaximumFaceSize:
				var curMaxFaceSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curMaxFaceSize != null && !Accuracy.LengthIsNegative(curMaxFaceSize.Value))
					MaximumFaceSize = curMaxFaceSize.Value;
				break;
			case AnalysisMeshSettingsParameterType.MaximumSize:
				var curMaxSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curMaxSize != null && !Accuracy.LengthIsNegative(curMaxSize.Value))
					MaximumSize = curMaxSize.Value;
				break;
			case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources:
				var curPSFSources = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curPSFSources != null)
					ProximitySizeFunctionSources = (ProximitySizeFunctionSourcesType)curPSFSources.Value;
				break;
			case AnalysisMeshSettingsParameterType.ProximityDirection:
				var curPD = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curPD != null)
					ProximityDirection = (ProximityDirectionType)curPD.Value;
				break;
			case AnalysisMeshSettingsParameterType.GrowthRate:
				var curGRate = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				// Requires a default strictly above 1.0, matching UpdateDefaults.
				if (curGRate != null && curGRate.Value > 1.0)
					GrowthRate = curGRate.Value;
				break;
			case AnalysisMeshSettingsParameterType.GrowthHeight:
				var curGH = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				// As in UpdateDefaults, reverting GrowthHeight rejects a negative default.
				if (curGH != null && !Accuracy.LengthIsNegative(curGH.Value))
					GrowthHeight = curGH.Value;
				break;
			case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
				var curCurvNormAngle = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curCurvNormAngle != null && !Accuracy.AngleIsNegative(curCurvNormAngle.Value))
					CurvatureNormalAngle = curCurvNormAngle.Value;
				break;
			case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
				var curNCellsAcrGap = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				// A negative integer is not applied, so the uint cast only ever sees 0 or more.
				if (curNCellsAcrGap != null && curNCellsAcrGap.Value >=0)
					NumberOfCellsAcrossGap = (uint)curNCellsAcrGap.Value;
				break;
			case AnalysisMeshSettingsParameterType.Smoothing:
				var curSmooth = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curSmooth != null)
					Smoothing = (SmoothingType)curSmooth.Value;
				break;
			case AnalysisMeshSettingsParameterType.AdaptiveResolution:
				var curAR = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				// Accepts only defaults in 0.0 to 2.0 inclusive.
				if (curAR != null && curAR.Value >= 0.0 && curAR.Value <= 2.0)
					AdaptiveResolution = curAR.Value;
				break;
			case AnalysisMeshSettingsParameterType.AutomaticElementSize:
				var curAutoElemSize = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curAutoElemSize != null)
					AutomaticElementSize = Convert.ToBoolean(curAutoElemSize.Value);
				break;
			case AnalysisMeshSettingsParameterType.ElementSeedSize:
				var curElemSeedSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curElemSeedSize != null && !Accuracy.LengthIsNegative(curElemSeedSize.Value))
					ElementSeedSize = curElemSeedSize.Value;
				break;
			case AnalysisMeshSettingsParameterType.ShapeChecking:
				var curSChecking = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curSChecking != null)
					ShapeChecking = (ShapeCheckingType)curSChecking.Value;
				break;
			case AnalysisMeshSettingsParameterType.SheetMidsideNodes:
				var curSMidsideNodes = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curSMidsideNodes != null)
					SheetMidsideNodes = (MidsideNodesType)curSMidsideNodes.Value;
				break;
			case AnalysisMeshSettingsParameterType.MidsideNodes:
				var curMidsideNodes = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curMidsideNodes != null)
					MidsideNodes = (MidsideNodesType)curMidsideNodes.Value;
				break;
			case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
				var curFSES = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curFSES != null)
					ForceStraightEdgeSides = Convert.ToBoolean(curFSES.Value);
				break;
			case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
				var curPCTSMesher = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curPCTSMesher != null)
					PatchConformingTriangleSurfaceMesher = (PatchConformingTriangleSurfaceMesherType)curPCTSMesher.Value;
				break;
			case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
				var curMdDefeaturing = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curMdDefeaturing != null)
					MeshBasedDefeaturing = (MeshBasedDefeaturingType)curMdDefeaturing.Value;
				break;
			case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
				var curDTolerance = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curDTolerance != null && !Accuracy.LengthIsNegative(curDTolerance.Value))
					DefeaturingTolerance = curDTolerance.Value;
				break;
			case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
				var curRSH = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curRSH != null)
					RemoveSmallHoles = Convert.ToBoolean(curRSH.Value);
				break;
			case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
				var curHRT = GetDefaultValue(property) as IFlexibleNumericParameterValue;
				if (curHRT != null && !Accuracy.LengthIsNegative(curHRT.Value))
					HoleRemovalTolerance = curHRT.Value;
				break;
			case AnalysisMeshSettingsParameterType.UseAllProcessors:
				var curUseAllProcs = GetDefaultValue(property) as IFlexibleStringParameterValue;
				if (curUseAllProcs != null)
					UseAllProcessors = Convert.ToBoolean(curUseAllProcs.Value);
				break;
			case AnalysisMeshSettingsParameterType.ProcessorLimit:
				var curProcLimit = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				// Casts to uint without the sign check used for NumberOfCellsAcrossGap.
				if (curProcLimit != null)
					ProcessorLimit = (uint)curProcLimit.Value;
				break;
			case AnalysisMeshSettingsParameterType.BlockingDecomposition:
				var curBDOption = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
				if (curBDOption != null)
					BlockingDecomposition = (BlockingDecompositionType)curBDOption.Value;
				break;
		}
		// Clears the flag set by the setter above; without it, every revert would leave the
		// property marked as user-modified.
		Definition.SetPropertyModifiedByUser(property, false);
	}
		#endregion
	#region IMultizoneMeshingContainer functions
	
	/// <summary>
	/// The meshing-context members only forward to the definition; this class holds no context
	/// state.
	/// </summary>
	public OblaLio.MeshContext CurrentMeshContext
	{
		get { return Definition.CurrentMeshContext; }
	}
	/// <summary>
	/// Passes both the old and the new context to the definition, which does the whole switch.
	/// </summary>
	public void SwitchMeshingContext(OblaLio.MeshContext oldContext, OblaLio.MeshContext newContext)
	{
		Definition.SwitchMeshingContext(oldContext, newContext);
	}
	/// <summary>
	/// Hands the current context to the definition for caching; ResumeCachedMeshingContext reads
	/// from that same definition.
	/// </summary>
	public void CacheMeshingContext(OblaLio.MeshContext currentContext)
	{
		Definition.CacheMeshingContext(currentContext);
	}
	/// <summary>
	/// Resumes a context from the definition's cache, so it works only with what
	/// CacheMeshingContext stored on the same definition.
	/// </summary>
	public void ResumeCachedMeshingContext(OblaLio.MeshContext cachedContext)
	{
		Definition.ResumeCachedMeshingContext(cachedContext);
	}
	#endregion IMultizoneMeshingContainer functions
	}
}
