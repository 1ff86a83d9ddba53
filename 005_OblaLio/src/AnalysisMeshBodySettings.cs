/*
 * Exposes the mesh settings for a group of nominal bodies as typed, nullable properties, each
 * backed by one entry in a flexible parameter map held through the inherited parameter helpers and
 * the settings definition. Every nullable setting setter except ElementShape rejects null, skips a
 * value equal to the current one, writes the parameter and then flags it as modified by the user.
 * UpdateDefaults and the private revert routine write through those same setters and clear the
 * flag afterwards, so applied defaults never count as user edits. Static helpers create settings
 * on master parts and bodies, register them with the document's mesh inputs, look them up per
 * body, detach bodies, and keep the inputs' body-to-settings mappings in step. Body, face and edge
 * collections are kept as monikers on the definition and resolved against this object's context on
 * every read.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;

    /// <summary>
    /// Represents the settings used to mesh one or more bodies, or mesh regions.
    /// </summary>
    public class AnalysisMeshBodySettings : ObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IAnalysisMeshBodySettings
    {
        /// <summary>
        /// Per-instance cached-data state; CheckUpdate hands this instance to it and holds no other
        /// logic.
        /// </summary>
        CachedDataState cachedDataState;

        /// <summary>
        /// Creates an AnalysisMeshBodySettings object.
        /// </summary>
        protected internal AnalysisMeshBodySettings(IEvalContext context, IAnalysisMeshBodySettingsDef def) : base(context, def) { }

        /// <inheritdoc cref="IOccurrence.CreateOccurrence(IInstance)" />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance is cast to ITransformInstance, so passing any other IInstance
            // implementation throws InvalidCastException before an occurrence is built; the new
            // occurrence wraps this settings object.
            return new AnalysisMeshBodySettingsOcc((ITransformInstance)instance, this);
        }

        #region IUpdatableEvaluation Members

        /// <inheritdoc />
        public void RecordUpdateState(IUpdateState state)
        {
            // A null update state is dropped here instead of being handed to the base
            // implementation, so callers may pass null and nothing is recorded.
            if (state is null)
                return;
            base.RecordUpdateState(state);
        }

        #endregion

        #region IHasMoniker<IAnalysisMeshBodySettings> Members

        /// <inheritdoc />
        public IMoniker<IAnalysisMeshBodySettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Builds the moniker relative to the caller's context, whereas Moniker below always
            // uses this object's own Context; the two results can differ whenever sourceContext is
            // not Context.
            return GetMoniker<IAnalysisMeshBodySettings>(sourceContext);
        }

        /// <inheritdoc />
        public IMoniker<IAnalysisMeshBodySettings> Moniker
        {
            get { return GetMoniker<IAnalysisMeshBodySettings>(Context); }
        }

        /// <inheritdoc />
        public new IAnalysisMeshBodySettingsDef Definition
        {
            // Narrows the base definition to the settings definition type; every typed property
            // and map method in this class goes through this cast, which throws if the base holds
            // another definition kind.
            get { return (IAnalysisMeshBodySettingsDef)base.Definition; }
        }

        /// <inheritdoc />
        public new IPart Parent
        {
            // Re-declared with new so the property is typed on this class; both accessors forward
            // unchanged to the base Parent and add no checks.
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion

        #region IEvaluation Members

        /// <inheritdoc />
        protected void CheckUpdate()
        {
            // Delegates the staleness check to the cached-data state and passes this instance to
            // it; no state of its own is read here.
            this.cachedDataState.CheckUpdate(this);
        }

        /// <inheritdoc />
        public new void Update()
        {
            // Hides the base Update only to expose it on this type; all update work happens in the
            // base call.
            base.Update();
        }
        #endregion

        #region IAnalysisMeshBodySettings Members

        /// <inheritdoc />
        public PhysicsType? Physics
        {
            get
            {
                // The stored integer is cast to the enum without a range check, so a number with
                // no named member still comes back as that numeric enum value; a missing parameter
                // reads as null.
                int? physics = this.GetIntegerValue(AnalysisMeshSettingsParameterType.PhysicsType);

                if (!physics.HasValue)
                    return null;

                return (PhysicsType)physics;
            }

            set
            { 
                // Null is rejected with an ArgumentException naming the parameter; the equality
                // test after it makes a repeated assignment of the same value write nothing and
                // leave the user-modified flag as it was.
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.PhysicsType} cannot be set as null.");
                var currentvalue = Physics;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // The value is written before the parameter is flagged as user-modified;
                // UpdateDefaults and the revert routine call this setter and then clear the flag,
                // so the flag reflects only direct assignments.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.PhysicsType, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.PhysicsType, true);
                
            }
        }

        /// <inheritdoc />
        public bool? RetryOnMeshFailure
        {
            get
            {
                // Boolean settings are kept as string parameters; a missing parameter, or one
                // stored as another value kind, reads as null rather than false.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
                // FormatException for other text, so a malformed stored string surfaces as an
                // exception from this getter.
                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.RetryOnMeshFailure} cannot be set as null.");
                var currentvalue = this.RetryOnMeshFailure;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // value is known to be non-null here, so converting the boxed nullable gives the
                // same "True" or "False" text that the other boolean setters produce from
                // value.Value.
                this.SetStringValue(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, Convert.ToString(value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, true);
            }
        }

        /// <inheritdoc />
        public SizeFunctionType? SizeFunction
        {
            get
            {
                // Same integer-to-enum path as Physics: the stored number is the enum's underlying
                // value, cast back on read, and an absent parameter reads as null.
                int? sizeFunction = this.GetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunctionType);

                if (!sizeFunction.HasValue)
                    return null;

                return (SizeFunctionType)sizeFunction;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SizeFunctionType} cannot be set as null.");
                var currentvalue = this.SizeFunction;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // The enum is narrowed to its integer value for storage, the form the getter casts
                // back from.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunctionType, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SizeFunctionType, true);
            }
        }

        /// <inheritdoc />
        public ElementShapeType? ElementShape
        {
            get
            {
                int? elementShape = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ElementShapeType);

                if (!elementShape.HasValue)
                    return null;

                return (ElementShapeType)elementShape;
            }

            set
            {
                // Unlike every other setting setter, null is accepted here: the early return needs
                // both values present and equal, so assigning null always writes and marks the
                // parameter as user-modified, even when it is already absent.
                var currentvalue = this.ElementShape;
                if (currentvalue.HasValue && value.HasValue && currentvalue.Value == value.Value)
                    return;

                // The conditional reduces to converting the nullable enum to int?, so a null value
                // is handed to SetIntegerValue instead of being rejected.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ElementShapeType, value.HasValue ? (int?)value : null);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementShapeType, true);
            }
        }

        /// <inheritdoc />
        public ElementShapeType? SolidElementShape
        {
            get
            {
                // Shares the ElementShapeType enum with ElementShape but is stored under its own
                // key, SolidElementShapeType, so the two shapes are read and set independently.
                int? solidElementShape = this.GetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShapeType);

                if (!solidElementShape.HasValue)
                    return null;

                return (ElementShapeType)solidElementShape;
            }

            set
            {
                // Unlike ElementShape, this setter rejects null, so the solid shape cannot be
                // cleared through the property.
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SolidElementShapeType} cannot be set as null.");
                var currentvalue = this.SolidElementShape;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShapeType, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SolidElementShapeType, true);
            }
        }

        /// <inheritdoc />
        public bool? UseFixedSizeFunctionForSheets
        {
            get
            {
                // Read the same way as the other string-stored booleans: absent or non-string
                // parameters give null, and only valid boolean text gives a value.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets} cannot be set as null.");
                var currentvalue = this.UseFixedSizeFunctionForSheets;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // Stored as Convert.ToString text of the bool, the form the getter parses back
                // with Convert.ToBoolean.
                this.SetStringValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, true);
            }
        }

        /// <inheritdoc />
        public double? MinimumSize
        {
            get
            {
                // Length settings come back from GetLengthValue already as a nullable double; this
                // class adds no conversion of its own.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MinimumSize} cannot be set as null.");
                var currentvalue = this.MinimumSize;
                // Lengths are compared with the geometry length tolerance, not exact equality, so
                // a new value within that tolerance of the current one is dropped and does not
                // flag the parameter as modified.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                // No range check is made on direct assignment; negative lengths are filtered only
                // in UpdateDefaults and the revert routine.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MinimumSize, true);
            }
        }

        /// <inheritdoc />
        public double? ProximityMinimumSize
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximityMinimumSize} cannot be set as null.");
                var currentvalue = this.ProximityMinimumSize;
                // Same tolerance-based comparison as MinimumSize; a change smaller than the length
                // tolerance leaves both the stored value and the user-modified flag untouched.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityMinimumSize, true);
            }
        }

        /// <inheritdoc />
        public double? MaximumFaceSize
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MaximumFaceSize} cannot be set as null.");
                var currentvalue = this.MaximumFaceSize;
                // Compared with EqualLengths like the other size properties, so only a change
                // beyond the length tolerance is written and flagged.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumFaceSize, true);
            }
        }

        /// <inheritdoc />
        public double? MaximumSize
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MaximumSize} cannot be set as null.");
                var currentvalue = this.MaximumSize;
                // Tolerance comparison again decides whether the write happens; the setter itself
                // stores any non-null length, including negative ones.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumSize, true);
            }
        }

        /// <inheritdoc />
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
        {
            get
            {
                // The property name differs from its parameter key, ProximitySizeFunction;
                // UpdateDefaults and the revert switch handle this property under that key.
                int? proximitySizeFunctionSources = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunction);

                if (!proximitySizeFunctionSources.HasValue)
                    return null;

                return (ProximitySizeFunctionSourcesType)proximitySizeFunctionSources;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximitySizeFunction} cannot be set as null.");
                var currentvalue = this.ProximitySizeFunctionSources;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunction, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximitySizeFunction, true);
            }
        }

        /// <inheritdoc />
        public ProximityDirectionType? ProximityDirection
        {
            get
            {
                int? proximityDirection = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection);

                if (!proximityDirection.HasValue)
                    return null;

                return (ProximityDirectionType)proximityDirection;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximityDirection} cannot be set as null.");
                // The current value is read back through the getter, so the comparison is between
                // enum values, not raw stored integers.
                var currentvalue = ProximityDirection;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityDirection, true);
            }
        }

        /// <inheritdoc />
        public double? GrowthRate
        {
            get
            {
                // Read as a plain double through TryGetDoubleValue, not as a length; a missing
                // value reads as null.
                return this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.GrowthRate} cannot be set as null.");
                var currentvalue = this.GrowthRate;
                // Uses the general double tolerance EqualDoubles rather than the length tolerance,
                // since a growth rate is a ratio.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualDoubles(currentvalue.Value, value.Value))
                    return;

                // Any non-null value is stored, including values at or below 1.0 that
                // UpdateDefaults and the revert routine refuse to apply.
                this.SetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthRate, true);
            }
        }

        /// <inheritdoc />
        public double? GrowthHeight
        {
            get
            {
                // A length setting, unlike GrowthRate, so it goes through GetLengthValue and is
                // compared with EqualLengths in the setter.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.GrowthHeight} cannot be set as null.");
                var currentvalue = GrowthHeight;
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthHeight, true);
            }
        }

        /// <inheritdoc />
        public double? CurvatureNormalAngle
        {
            get
            {
                // Angle setting read through TryGetAngleValue; the setter compares with the
                // angular tolerance EqualAngles instead of the length or double tolerance.
                return this.TryGetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CurvatureNormalAngle} cannot be set as null.");
                var currentvalue = this.CurvatureNormalAngle;
                // A new angle within the angular tolerance of the current one is treated as
                // unchanged and leaves the flag alone.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualAngles(currentvalue.Value, value.Value))
                    return;

                this.SetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, true);
            }
        }

        /// <inheritdoc />
        public uint? NumberOfCellsAcrossGap
        {
            get
            {
                // Stored as a signed integer and cast to uint on read; values 0 through
                // int.MaxValue come back unchanged.
                int? numberOfCellsAcrossGap = this.GetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap);

                if (!numberOfCellsAcrossGap.HasValue)
                    return null;

                return (uint)numberOfCellsAcrossGap;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap} cannot be set as null.");
                var currentvalue = NumberOfCellsAcrossGap;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // The uint is narrowed back to int for storage; any count up to int.MaxValue
                // round-trips exactly through the getter.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, true);
            }
        }

        /// <inheritdoc />
        public SmoothingType? Smoothing
        {
            get
            {
                // Integer-to-enum read like the other enum settings; an absent Smoothing parameter
                // reads as null.
                int? smoothing = this.GetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing);

                if (!smoothing.HasValue)
                    return null;

                return (SmoothingType)smoothing;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.Smoothing} cannot be set as null.");
                var currentvalue = Smoothing;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Smoothing, true);
            }
        }

        /// <inheritdoc />
        public double? AdaptiveResolution
        {
            get
            {
                // Read as a plain double; no range is imposed on reads even though the
                // default-handling paths only apply values from 0 to 2.
                return this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AdaptiveResolution} cannot be set as null.");
                var currentvalue = AdaptiveResolution;
                // The double tolerance decides whether the write and the user-modified flag
                // happen.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualDoubles(currentvalue.Value, value.Value))
                    return;

                this.SetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AdaptiveResolution, true);
            }
        }

        /// <inheritdoc />
        public bool? AutomaticElementSize
        {
            get
            {
                // String-stored boolean; a parameter stored as a numeric or integer value kind
                // reads as null here instead of being converted.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AutomaticElementSize} cannot be set as null.");
                var currentvalue = AutomaticElementSize;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // Written as boolean text so the getter's Convert.ToBoolean can read it back.
                this.SetStringValue(AnalysisMeshSettingsParameterType.AutomaticElementSize, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AutomaticElementSize, true);
            }
        }

        /// <inheritdoc />
        public double? ElementSeedSize
        {
            get
            {
                // Length setting with the same tolerance comparison in the setter as the other
                // sizes.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ElementSeedSize} cannot be set as null.");
                var currentvalue = this.ElementSeedSize;
                // A seed size within the length tolerance of the current one is treated as no
                // change.
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementSeedSize, true);
            }
        }

        /// <inheritdoc />
        public ShapeCheckingType? ShapeChecking
        {
            get
            {
                // Integer-to-enum read; the enum value is whatever integer was stored, with no
                // check that it names a member.
                int? shapeChecking = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking);

                if (!shapeChecking.HasValue)
                    return null;

                return (ShapeCheckingType)shapeChecking;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ShapeChecking} cannot be set as null.");
                var currentvalue = this.ShapeChecking;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ShapeChecking, true);
            }
        }

        /// <inheritdoc />
        public MidsideNodesType? SheetMidsideNodes
        {
            get
            {
                // Sheet and solid midside nodes share MidsideNodesType but live under separate
                // keys, MidSideNodesForSheet here and MidSideNodesForSolid for MidsideNodes.
                int? sheetMidsideNodes = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MidSideNodesForSheet);

                if (!sheetMidsideNodes.HasValue)
                    return null;

                return (MidsideNodesType)sheetMidsideNodes;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MidSideNodesForSheet} cannot be set as null.");
                var currentvalue = this.SheetMidsideNodes;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MidSideNodesForSheet, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MidSideNodesForSheet, true);
            }
        }

        /// <inheritdoc />
        public MidsideNodesType? MidsideNodes
        {
            get
            {
                // Solid counterpart of SheetMidsideNodes, read from the MidSideNodesForSolid key.
                int? midsideNodes = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MidSideNodesForSolid);

                if (!midsideNodes.HasValue)
                    return null;

                return (MidsideNodesType)midsideNodes;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MidSideNodesForSolid} cannot be set as null.");
                var currentvalue = this.MidsideNodes;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MidSideNodesForSolid, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MidSideNodesForSolid, true);
            }
        }

        /// <inheritdoc />
        public bool? ForceStraightEdgeSides
        {
            get
            {
                // String-stored boolean; absent or non-string parameters give null.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ForceStraightEdgeSides} cannot be set as null.");
                var currentvalue = this.ForceStraightEdgeSides;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, true);
            }
        }

        /// <inheritdoc />
        public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
        {
            get
            {
                // Integer-to-enum read for the surface mesher choice; null when the parameter is
                // absent.
                int? patchConformingTriangleSurfaceMesher =
                    this.GetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher);

                if (!patchConformingTriangleSurfaceMesher.HasValue)
                    return null;

                return (PatchConformingTriangleSurfaceMesherType)patchConformingTriangleSurfaceMesher;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher} cannot be set as null.");
                var currentvalue = this.PatchConformingTriangleSurfaceMesher;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(
                    AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, true);
            }
        }

        /// <inheritdoc />
        public MeshBasedDefeaturingType? MeshBasedDefeaturing
        {
            get
            {
                // Integer-to-enum read; the setter below writes the enum's integer value and flags
                // the key.
                int? meshBasedDefeaturing = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing);

                if (!meshBasedDefeaturing.HasValue)
                    return null;

                return (MeshBasedDefeaturingType)meshBasedDefeaturing;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MeshBasedDefeaturing} cannot be set as null.");
                var currentvalue = this.MeshBasedDefeaturing;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, true);
            }
        }

        /// <inheritdoc />
        public CartesianSizeType? CartesianSizeType
        {
            get
            {
                // The property shares its name with its enum type; in the cast the name binds to
                // the type, while this.CartesianSizeType in the setter refers to the property.
                int? cartesianSizeType = this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType);

                if (!cartesianSizeType.HasValue)
                    return null;

                return (CartesianSizeType)cartesianSizeType;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianSizeType} cannot be set as null.");
                var currentvalue = this.CartesianSizeType;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSizeType, true);
            }
        }

        /// <inheritdoc />
        public double? DefeaturingTolerance
        {
            get
            {
                // Backed by the DefeatureTolerance key rather than a key matching the property
                // name; UpdateDefaults and the revert switch use that key.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.DefeatureTolerance);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.DefeatureTolerance} cannot be set as null.");
                var currentvalue = this.DefeaturingTolerance;
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.DefeatureTolerance, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.DefeatureTolerance, true);
            }
        }

        /// <inheritdoc />
        public bool? RemoveSmallHoles
        {
            get
            {
                // String-stored boolean read with the same null rules as the other boolean
                // settings.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.RemoveSmallHoles} cannot be set as null.");
                var currentvalue = this.RemoveSmallHoles;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RemoveSmallHoles, true);
            }
        }

        /// <inheritdoc />
        public double? HoleRemovalTolerance
        {
            get
            {
                // Length setting; the setter compares with EqualLengths before writing.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.HoleRemovalTolerance} cannot be set as null.");
                var currentvalue = this.HoleRemovalTolerance;
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, true);
            }
        }

        /// <inheritdoc />
        public bool? UseAllProcessors
        {
            get
            {
                // String-stored boolean; a missing value reads as null, not false.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.UseAllProcessors, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.UseAllProcessors} cannot be set as null.");
                var currentvalue = UseAllProcessors;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;
                
                this.SetStringValue(AnalysisMeshSettingsParameterType.UseAllProcessors, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseAllProcessors, true);
            }
        }

        /// <inheritdoc />
        public uint? ProcessorLimit
        {
            get
            {
                // Stored as a signed integer and cast to uint on read; values 0 through
                // int.MaxValue keep their value.
                int? processorLimit = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit);

                if (!processorLimit.HasValue)
                    return null;

                return (uint)processorLimit;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProcessorLimit} cannot be set as null.");
                var currentvalue = ProcessorLimit;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // Narrowed to int for storage; limits up to int.MaxValue round-trip exactly.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProcessorLimit, true);
            }
        }

        /// <inheritdoc />
        public BlockingDecompositionType? BlockingDecomposition
        {
            get
            {
                int? decompositionType =
                    this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition);

                if (!decompositionType.HasValue)
                    return null;

                // A stored 0 is reported as 1; any other stored number is cast unchanged. Example:
                // stored 0 reads as (BlockingDecompositionType)1, stored 2 reads as
                // (BlockingDecompositionType)2.
                return (BlockingDecompositionType)(
                    decompositionType.Value == 0 ? 1 : decompositionType.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.BlockingDecomposition} cannot be set as null.");
                var currentvalue = BlockingDecomposition;
                // The comparison uses the mapped getter value, so assigning the member whose value
                // is 1 while 0 is stored counts as no change: nothing is written and the flag
                // stays as it was.
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockingDecomposition, true);
            }
        }

        /// <inheritdoc />
        public bool? CreateOGridInflation
        {
            get
            {
                // Backed by the CreateOGrid key; neither UpdateDefaults nor the revert switch has
                // a case for it, so its value changes only through this setter or map-level
                // methods.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.CreateOGrid, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CreateOGrid} cannot be set as null.");
                var currentvalue = CreateOGridInflation;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.CreateOGrid, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CreateOGrid, true);
            }
        }

        /// <inheritdoc />
        public double? ConnectTolerance
        {
            get
            {
                // A double kept as text rather than as a numeric parameter; absent or non-string
                // parameters read as null.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.ConnectionTolerance, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ConnectionTolerance} cannot be set as null.");
                var currentvalue = ConnectTolerance;
                // Compared exactly with ==, not with a tolerance, unlike the length-typed
                // settings; any bit-level difference causes a write.
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // The double is written as culture-formatted text, the form the getter parses
                // back.
                this.SetStringValue(AnalysisMeshSettingsParameterType.ConnectionTolerance, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ConnectionTolerance, true);
            }
        }

        /// <inheritdoc />
        public double? CartesianSize
        {
            get
            {
                // Length setting read through GetLengthValue; the setter uses the length
                // tolerance.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianSize} cannot be set as null.");
                var currentvalue = CartesianSize;
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                // The nullable value is passed on as is; it is known to be non-null at this point.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize, value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSize, true);
            }
        }

        /// <inheritdoc />
        public double? KeyPointTolerance
        {
            get
            {
                // Text-stored double read like ConnectTolerance, parsed with the current culture.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.KeyPointTolerance} cannot be set as null.");
                var currentvalue = KeyPointTolerance;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.KeyPointTolerance, true);
            }
        }

        /// <inheritdoc />
        public CartesianGridSpacingType? CartesianGridSpacing
        {
            get
            {
                // Integer-to-enum read; null when the parameter is absent.
                int? cartesianGridSpacing = this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing);

                if (!cartesianGridSpacing.HasValue)
                    return null;

                return (CartesianGridSpacingType)cartesianGridSpacing;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianGridSpacing} cannot be set as null.");
                var currentvalue = CartesianGridSpacing;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianGridSpacing, true);
            }
        }

        /// <inheritdoc />
        public BlockMaterialOptionType? BlockMaterialOption
        {
            get
            {
                // Integer-to-enum read for the block material option; null when absent.
                int? blockMaterialOption = this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption);

                if (!blockMaterialOption.HasValue)
                    return null;

                return (BlockMaterialOptionType)blockMaterialOption;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.BlockMaterialOption} cannot be set as null.");
                var currentvalue = BlockMaterialOption;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(
                    AnalysisMeshSettingsParameterType.BlockMaterialOption, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockMaterialOption, true);
            }
        }

        /// <inheritdoc />
        public bool? ImproveAssociation
        {
            get
            {
                // String-stored boolean; absent or non-string parameters give null.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.ImproveAssociation, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ImproveAssociation} cannot be set as null.");
                var currentvalue = ImproveAssociation;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.ImproveAssociation, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ImproveAssociation, true);
            }
        }

        /// <inheritdoc />
        public double? Thickness
        {
            get
            {
                // Length setting; like CartesianSize, its setter passes the nullable value
                // straight on after the null check.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.Thickness);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.Thickness} cannot be set as null.");
                var currentvalue = Thickness;
                if (currentvalue.HasValue && Geometry.Accuracy.EqualLengths(currentvalue.Value, value.Value))
                    return;

                this.SetLengthValue(AnalysisMeshSettingsParameterType.Thickness, value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Thickness, true);
            }
        }

        /// <inheritdoc />
        public int? SweepNumDivisions
        {
            get
            {
                // Returned straight from GetIntegerValue without conversion.
                return this.GetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SweepNumDivisions} cannot be set as null.");
                var currentvalue = SweepNumDivisions;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                // No lower bound is enforced, so zero or negative division counts are stored as
                // given.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions, value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SweepNumDivisions, true);
            }
        }

        /// <inheritdoc />
        public MeshMethod? MeshMethod
        {
            get
            {
                // Integer-to-enum read; MeshMethod has no case in UpdateDefaults or the revert
                // switch, so it changes only through this setter or map-level methods.
                int? meshMethod = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod);

                if (!meshMethod.HasValue)
                    return null;

                return (MeshMethod)meshMethod;
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MeshMethod} cannot be set as null.");

                // Current value and new value are compared as enum values; equal values write
                // nothing.
                var currentvalue = MeshMethod;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod, (int)value.Value);
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshMethod, true);
            }
        }

        /// <inheritdoc />
        public bool? AssociateInner
        {
            get
            {
                // String-stored boolean; absent or non-string parameters give null.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.AssociateInner, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AssociateInner} cannot be set as null.");
                var currentvalue = AssociateInner;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.AssociateInner, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AssociateInner, true);
            }
        }

        /// <inheritdoc />
        public bool? NormalProjection
        {
            get
            {
                // Backed by the EdgesAreNormalProjections key; read with the same
                // string-to-boolean rules as the other boolean settings.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.EdgesAreNormalProjections, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.EdgesAreNormalProjections} cannot be set as null.");
                var currentvalue = NormalProjection;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(
                    AnalysisMeshSettingsParameterType.EdgesAreNormalProjections, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.EdgesAreNormalProjections, true);
            }
        }

        /// <inheritdoc />
        public double? SplitAngle
        {
            get
            {
                // Stored as text and compared exactly, unlike CurvatureNormalAngle, which uses
                // angle storage and EqualAngles.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.SplitAngle, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SplitAngle} cannot be set as null.");
                var currentvalue = SplitAngle;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.SplitAngle, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SplitAngle, true);
            }
        }

        /// <inheritdoc />
        public double? CharacteristicLength
        {
            get
            {
                // Backed by the DiagonalsOfChildrenOfPinnedVertex key and stored as
                // culture-formatted text.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.DiagonalsOfChildrenOfPinnedVertex, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.DiagonalsOfChildrenOfPinnedVertex} cannot be set as null.");
                var currentvalue = CharacteristicLength;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(
                    AnalysisMeshSettingsParameterType.DiagonalsOfChildrenOfPinnedVertex, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.DiagonalsOfChildrenOfPinnedVertex, true);
            }
        }

        /// <inheritdoc />
        public double? ElementQuality
        {
            get
            {
                // Backed by the QualityOfResultingTetrahedra key; text-stored double read with the
                // current culture.
                if (!TryGetParameter(AnalysisMeshSettingsParameterType.QualityOfResultingTetrahedra, out IFlexibleParameterValue parameter))
                {
                    return null;
                }

                if (!(parameter is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }

            set
            {
                if (!value.HasValue)
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.QualityOfResultingTetrahedra} cannot be set as null.");
                var currentvalue = ElementQuality;
                if (currentvalue.HasValue && currentvalue.Value == value.Value)
                    return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.QualityOfResultingTetrahedra, Convert.ToString(value.Value));
                this.Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.QualityOfResultingTetrahedra, true);
            }
        }

        /// <summary>
        /// Builds a definition on the master part and master bodies, evaluates it in the master
        /// part's context, registers it with the document's mesh inputs when those exist, and
        /// returns the equivalent occurrence under the parent that was passed, which may itself be
        /// an occurrence.
        /// </summary>
        static public IAnalysisMeshBodySettings Create(
            IPart parent, ICollection<INominalBody> nomBodies, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = null,
            double? diagonal = null, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> defaults = null)
        {
            // Only parent is validated by this guard; the body collection goes straight to
            // GetMasters.
            Argument.IsNotNull(nameof(parent), parent);
            IPart masterParent = parent.GetMaster();
            ICollection<INominalBody> masterNomBodies = nomBodies.GetMasters();
            
            // Missing maps become empty dictionaries so the definition always receives non-null
            // parameter and default maps.
            if (parameterMap == null)
            {
                parameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            }

            if (defaults == null)
            {
                defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            }

            // Example: a diagonal of null gives a definition body diagonal of 0, while 12.5 is
            // passed through as 12.5.
            var diag = diagonal.HasValue ? diagonal.Value : 0;
            IAnalysisMeshBodySettingsDef def = new AnalysisMeshBodySettingsDef(masterParent.Definition, Evaluation.GetMonikers(masterNomBodies), parameterMap, diag, defaults);
            // The evaluation is taken in the master part's context, matching the master bodies'
            // monikers the definition holds.
            IAnalysisMeshBodySettings newSettings = def.GetEvaluation(masterParent.Context);

            // When the document has no mesh inputs, registration is skipped rather than failed;
            // GetSettings, which goes through the same inputs, then returns null for these bodies.
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(def.Document);
            if (inputs != null)
                inputs.AddBodySettings(newSettings);

            // Maps the master-context settings back to the context of the parent passed in, so
            // callers working on an occurrence part get settings in that same context.
            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshBodySettings>(parent, newSettings);
        }

        /// <summary>
        /// Creates settings for the given bodies by copying only the parameter map of another
        /// settings object; the other object must be non-null since its definition is read.
        /// </summary>
        static public IAnalysisMeshBodySettings Create(IPart parent, ICollection<INominalBody> nomBodies, IAnalysisMeshBodySettings other)
        {
            Argument.IsNotNull(nameof(parent), parent);
            IPart masterParent = parent.GetMaster();
            ICollection<INominalBody> masterNomBodies = nomBodies.GetMasters();
            // The copy takes other's parameter map only: the new definition starts with an empty
            // default map and a body diagonal of 0.
            var parameterMap = other.Definition.ParameterMap;
            var newParameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            foreach (var pair in parameterMap)
            {
                // Keys are cast to AnalysisMeshSettingsParameterType while copying; the value
                // objects are the same references as in other's map, not clones.
                newParameterMap[(AnalysisMeshSettingsParameterType)pair.Key] = pair.Value;
            }
            var defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            IAnalysisMeshBodySettingsDef def = new AnalysisMeshBodySettingsDef(masterParent.Definition, Evaluation.GetMonikers(masterNomBodies), newParameterMap, 0, defaults);
            IAnalysisMeshBodySettings newSettings = def.GetEvaluation(masterParent.Context);

            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(def.Document);
            // Registration follows the same rule as in the other Create: skipped when the document
            // has no mesh inputs.
            if (inputs != null)
                inputs.AddBodySettings(newSettings);

            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshBodySettings>(parent, newSettings);
        }
        /// <summary>
        /// Gets the body settings for a given nominal body if one exists.
        /// </summary>
        /// <param name="nomBody">Nominal body should part of the collection of bodies set in body mesh advisor.
        /// Master or an occurrence of a master are both acceptable.</param>
        /// <returns>Returns the body settings or null if none exist for the nominal body provided.</returns>
        static public IAnalysisMeshBodySettings GetSettings(INominalBody nomBody)
        {
            // A null or deleted body yields null instead of throwing, so callers can pass bodies
            // straight from a selection.
            if (null == nomBody || nomBody.IsDeleted)
                return null;


            // Get master nominal body
            INominalBody masterNomBody = nomBody.GetMaster();
            // The master is resolved only to reach the owning document; a body with no master,
            // definition or document yields null.
            if (masterNomBody == null || masterNomBody.Definition == null || masterNomBody.Definition.Document == null)
                return null;

            // The document must be the concrete Document type, because the mesh inputs are looked
            // up per Document; any other implementation yields null.
            Document document = masterNomBody.Definition.Document as Document;

            if (document == null)
                return null;

            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);

            if (inputs == null)
                return null;

            // FindSettings receives the body as passed, master or occurrence, not masterNomBody.
            IAnalysisMeshBodySettings settings = inputs.FindSettings(nomBody);

            // Settings still known to the inputs but marked deleted are reported as absent.
            if (settings != null && !settings.IsDeleted)
                return settings;

            return null;
        }

        /// <summary>
        /// Gets the body settings for given nominal bodies.
        /// </summary>
        /// <param name="nomBodies">List of Nominal bodies for which the body settings need to be fetched.
        /// This method is meant to be used to retrieve settings for multiple nominal bodies. Otherwise, use the version accepting single nominal body (<see cref="GetSettings(INominalBody)"/> )</param>
        /// <returns>Returns a dictionary of nominal bodies and their body mesh settings.
        /// Does not have entries for bodies with no settings.</returns>
        static public IDictionary<INominalBody, IAnalysisMeshBodySettings> GetSettings(ICollection<INominalBody> nomBodies)
        {
            // An empty input returns the shared EmptyDictionary default instead of allocating; a
            // null collection makes Any throw ArgumentNullException.
            if (!nomBodies.Any())
                return OblaLio.Collections.EmptyDictionary<INominalBody, IAnalysisMeshBodySettings>.Default;

            var bodySettingsPairs = new Dictionary<INominalBody, IAnalysisMeshBodySettings>();

            foreach (var nomBody in nomBodies)
            {
                var settings = GetSettings(nomBody);
                if (settings != null)
                {
                    // Keys are the bodies as passed; a body listed twice is looked up twice and
                    // keeps a single entry. Example: three bodies where only the second has live
                    // settings give a one-entry dictionary.
                    bodySettingsPairs[nomBody] = settings;
                }
            }

            return bodySettingsPairs;
        }

        /// <summary>
        /// Removes body settings for a given nominal body if settings exist for it.
        /// </summary>
        /// <param name="nomBody">Nominal body for which the settings should be removed.
        /// Master or an occurrence of a master are both acceptable.</param>
        /// <param name="skipBodyWithUserModifiedSettings">Boolean to check if the nominal body which had user modified
        /// settings should not be removed from body mesh advisor (removed otherwise).</param>
        static public void RemoveSettings(INominalBody nomBody, bool skipBodyWithUserModifiedSettings = false)
        {
            // Null or deleted bodies are ignored, matching GetSettings, so removal of an already
            // deleted body is a no-op.
            if (null == nomBody || nomBody.IsDeleted)
                return;

            // Get master nominal body
            INominalBody masterNomBody = nomBody.GetMaster();
            if (masterNomBody == null || masterNomBody.Definition == null || masterNomBody.Definition.Document == null)
                return;

            // Like GetSettings, only a concrete Document has mesh inputs to search; anything else
            // returns without changes.
            Document document = masterNomBody.Definition.Document as Document;

            if (document == null)
                return;

            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);

            if (inputs == null)
                return;

            //remove this nominal body from the directly associated body settings
            IAnalysisMeshBodySettings directlyAssociatedSettings = inputs.FindSettings(nomBody);

            // Only live settings found directly for this body are considered; deleted ones are
            // left alone.
            if (directlyAssociatedSettings != null && !directlyAssociatedSettings.IsDeleted)
            {
                // The body is detached unless skipping is requested and the settings hold user
                // edits; a null modified list counts as no edits. Example: skip true with
                // MinimumSize modified keeps the body; skip false always removes it.
                if (!skipBodyWithUserModifiedSettings ||
                    !(directlyAssociatedSettings.ListOfPropertiesModifiedByUser?.Any() ?? false))
                {
                    directlyAssociatedSettings.RemoveBodiesFromSettings(
                        new List<INominalBody>() { nomBody.GetMaster() });
                }
            }
            //remove this nominal body from collection of bodies in other body settings (if they are indirectly associated)

            IEnumerable<IAnalysisMeshBodySettings> indirectlyAssociatedSettings =
                nomBody.Parent.GetChildren<IAnalysisMeshBodySettings>();

            // Scans every settings object that is a child of the body's parent, so settings other
            // than the one FindSettings returned are also checked for this body.
            if (indirectlyAssociatedSettings != null)
            {
                foreach (IAnalysisMeshBodySettings settings in indirectlyAssociatedSettings)
                {
                    if (settings != null)
                    {
                        foreach (var body in settings.Bodies)
                        {
                            // == on interface types compares references, so a match needs Bodies
                            // to yield the same object that was passed in.
                            if (body == nomBody)
                            {
                                if (!skipBodyWithUserModifiedSettings ||
                                    !(settings.ListOfPropertiesModifiedByUser?.Any() ?? false))
                                {
                                    // The master body is removed, since the definition's body
                                    // monikers are built from master bodies by Create.
                                    settings.RemoveBodiesFromSettings(
                                        new List<INominalBody>() { body.GetMaster() });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes body settings for given nominal bodies.
        /// </summary>
        /// <param name="nomBodies">List of Nominal bodies for which the body settings need to be removed.
        /// This method is meant to be used to remove settings for multiple nominal bodies. Otherwise, use the version accepting single nominal body.</param>
        /// <param name="skipBodyWithUserModifiedSettings">Boolean to check if the nominal bodies which had user modified
        /// settings should not be removed from body mesh advisor (removed otherwise).</param>
        static public void RemoveSettings(ICollection<INominalBody> nomBodies, bool skipBodyWithUserModifiedSettings = false)
        {
            // An empty collection returns at once; a null collection makes Any throw
            // ArgumentNullException.
            if (!nomBodies.Any())
                return;

            foreach (var nomBody in nomBodies)
            {
                // Each body is handled independently with the same skip rule, so one body's
                // user-modified settings do not stop removal for the others.
                RemoveSettings(nomBody, skipBodyWithUserModifiedSettings);
            }
        }

        /// <summary>
        /// Synchronize the body cache with body settings.
        /// </summary>
        /// <param name="bodySettingsDef">Body settings definition for which to retrieve the evaluation to act upon.</param>
        static public void RemoveSettingsCache(IAnalysisMeshBodySettingsDef bodySettingsDef)
        {
            // Returns silently when the definition's document is not a Document or has no mesh
            // inputs, mirroring the lookup helpers above.
            Document document = bodySettingsDef.Document as Document;
            
            if (document == null)
                return;

            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
            
            if (inputs == null)
                return;

            IEvalContext context = DocManager.Instance.GetContext(document);

            // The definition is evaluated in the document's context obtained from DocManager, and
            // that evaluation is what the inputs drop.
            inputs.RemoveSettings(bodySettingsDef.GetEvaluation(context));
        }

        /// <summary>
        /// Update body cache with body settings.
        /// </summary>
        /// <param name="bodySettingsDef">Body settings definition for which to retrieve the evaluation to act upon.</param>
        /// <param name="bodiesAdded">Collection of nominal body monikers which were added</param>
        /// <param name="bodiesRemoved">Collection of nominal body monikers which were removed</param>
        static public void UpdateSettingsCache(IAnalysisMeshBodySettingsDef bodySettingsDef, ICollection<IMoniker<INominalBody>> bodiesAdded, ICollection<IMoniker<INominalBody>> bodiesRemoved)
        {
            Document document = bodySettingsDef.Document as Document;

            if (document == null)
                return;

            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);

            if (inputs == null)
                return;

            // The context is looked up per document so the monikers below resolve to evaluations
            // in the same context as the settings.
            IEvalContext context = DocManager.Instance.GetContext(document);

            // Monikers that no longer resolve are filtered out before the lists are passed.
            // Example: three added monikers with one unresolvable pass two bodies to
            // UpdateBodySettingsMappings.
            inputs.UpdateBodySettingsMappings(bodySettingsDef.GetEvaluation(context), bodiesAdded.Select(m => m.Resolve(context)).Where(body => !(body is null)).ToList(), bodiesRemoved.Select(m => m.Resolve(context)).Where(body => !(body is null)).ToList());
        }

        /// <inheritdoc />
        public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
        {
            // Bypasses the typed setters, so none of their null checks, equality skips or
            // SetPropertyModifiedByUser calls happen here; any flagging is up to the definition.
            this.Definition.AddPropertyListToMap(propertyList);
        }

        /// <inheritdoc />
        public ICollection<INominalBody> Bodies
        {
            get
            {
                // Re-resolves the definition's body monikers in this object's context on every
                // read, so the collection reflects current evaluations; assignment is not
                // supported.
                return EvalContext.GetEvaluations(Context, Definition.Bodies).CreateNonNull();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc />
        public ICollection<INominalFace> SweepSourceFaces
        {
            get
            {
                // Returns null when no sweep source faces are stored, whereas SuppressedEdges and
                // ProtectedEdges return an empty collection in the same case.
                if (this.Definition.SweepSourceFaces == null)
                    return null;

                return EvalContext.GetEvaluations(Context, this.Definition.SweepSourceFaces).CreateNonNull();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc />
        public double BodyDiagonal
        {
            get
            {
                // Stored on the definition; Create sets it from its diagonal argument, 0 when
                // omitted, and the copying Create always starts it at 0.
                return Definition.BodyDiagonal;
            }
            set
            {
                Definition.BodyDiagonal = value;
            }
        }

        /// <inheritdoc />
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            // Forwards to the definition, which owns both current parameter values and defaults.
            return Definition.GetCurrentValue(parameterType);
        }

        /// <inheritdoc />
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            return Definition.GetAllCurrentValues();
        }

        /// <inheritdoc />
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            // Read by the revert routine to obtain the value a modified property falls back to.
            return Definition.GetDefaultValue(parameterType);
        }

        /// <inheritdoc />
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            return Definition.GetAllDefaultValues();
        }

        /// <inheritdoc />
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            // Stores the new defaults on the definition first, for every key, then applies them to
            // current values; a key rejected below still ends up as a default.
            Definition.UpdateDefaults(newDefaults);
            // Physics defaults are always applied, overriding a user choice; any other key is
            // applied only when not user-modified. Example: with MinimumSize modified and
            // GrowthRate not, only the new GrowthRate default reaches its property.
            foreach (var pair in newDefaults.Where(pair => (pair.Key == AnalysisMeshSettingsParameterType.PhysicsType || !this.GetPropertyModifiedByUser(pair.Key))))
            {
                // Records whether this key's setter was reached, so only applied defaults clear
                // the user-modified flag.
                bool anychange = false;
                switch (pair.Key)
                {
                    case AnalysisMeshSettingsParameterType.PhysicsType:
                        // Each default must be the value kind its case expects; otherwise the
                        // as-cast yields null and reading Value throws NullReferenceException.
                        PhysicsType value = (PhysicsType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        // Nullable.Equals with the boxed enum is an exact comparison; when equal,
                        // nothing is written and the flag is left alone.
                        if (Physics.HasValue && Physics.Equals(value))
                            break;
                        // The setter marks the parameter as user-modified; anychange makes the
                        // loop clear that flag right after, so an applied default does not count
                        // as a user edit.
                        Physics = value;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
                        // Boolean defaults arrive as strings and are parsed with
                        // Convert.ToBoolean, the same form the boolean properties store.
                        bool value2 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (RetryOnMeshFailure.HasValue && RetryOnMeshFailure.Equals(value2))
                            break;
                        RetryOnMeshFailure = value2;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.ElementShapeType:
                        ElementShapeType value4 = (ElementShapeType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (ElementShape.HasValue && ElementShape.Equals(value4))
                            break;
                        ElementShape = value4;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.SolidElementShapeType:
                        ElementShapeType value14 = (ElementShapeType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (SolidElementShape.HasValue && SolidElementShape.Equals(value14))
                            break;
                        SolidElementShape = value14;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.SizeFunctionType:
                        SizeFunctionType value1 = (SizeFunctionType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (SizeFunction.HasValue && SizeFunction.Equals(value1))
                            break;
                        SizeFunction = value1;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
                        bool value2_0 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (UseFixedSizeFunctionForSheets.HasValue && UseFixedSizeFunctionForSheets.Equals(value2_0))
                            break;
                        UseFixedSizeFunctionForSheets = value2_0;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.MinimumSize:
                        double value3 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        // Exact double equality decides the skip here, while the setter uses
                        // EqualLengths; a default within tolerance of the current value passes
                        // this check, is ignored by the setter, yet still clears the flag.
                        if (MinimumSize.HasValue && MinimumSize.Equals(value3))
                            break;
                        // Negative length defaults are not applied. Example: current 2.0, default
                        // 2.5 is written; default -1 leaves 2.0 and its flag unchanged.
                        if (!Geometry.Accuracy.LengthIsNegative(value3))
                        {
                            MinimumSize = value3;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
                        double value4_0 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (ProximityMinimumSize.HasValue && ProximityMinimumSize.Equals(value4_0))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value4_0))
                        {
                            ProximityMinimumSize = value4_0;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.MaximumFaceSize:
                        double value5 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (MaximumFaceSize.HasValue && MaximumFaceSize.Equals(value5))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value5))
                        {
                            MaximumFaceSize = value5;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.MaximumSize:
                        double value6 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (MaximumSize.HasValue && MaximumSize.Equals(value6))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value6))
                        {
                            MaximumSize = value6;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.ProximitySizeFunction:
                        ProximitySizeFunctionSourcesType value7 = (ProximitySizeFunctionSourcesType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (ProximitySizeFunctionSources.HasValue && ProximitySizeFunctionSources.Equals(value7))
                            break;
                        ProximitySizeFunctionSources = value7;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.ProximityDirection:
                        ProximityDirectionType value16 = (ProximityDirectionType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (ProximityDirection.HasValue && ProximityDirection.Equals(value16))
                            break;
                        ProximityDirection = value16;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.GrowthRate:
                        double value8 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (GrowthRate.HasValue && GrowthRate.Equals(value8))
                            break;
                        // Only rates above 1.0 are applied. Example: a default of 1.0 is skipped,
                        // while 1.2 is written.
                        if (!(value8 <= 1.0))
                        {
                            GrowthRate = value8;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.GrowthHeight:
                        double value9 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (GrowthHeight.HasValue && GrowthHeight.Equals(value9))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value9))
                        {
                            GrowthHeight = value9;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
                        double value10 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (CurvatureNormalAngle.HasValue && CurvatureNormalAngle.Equals(value10))
                            break;
                        // Negative angle defaults are not applied, so the current angle and its
                        // flag stay unchanged.
                        if (!Geometry.Accuracy.AngleIsNegative(value10))
                        {
                            CurvatureNormalAngle = value10;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
                        // Negative defaults are skipped, as on revert, so the uint cast cannot wrap.
                        if ((pair.Value as IFlexibleIntegerParameterValue).Value < 0)
                            break;
                        uint value10_0 = (uint)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (NumberOfCellsAcrossGap.HasValue && NumberOfCellsAcrossGap.Equals(value10_0))
                            break;
                        NumberOfCellsAcrossGap = value10_0;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.Smoothing:
                        SmoothingType value11 = (SmoothingType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (Smoothing.HasValue && Smoothing.Equals(value11))
                            break;
                        Smoothing = value11;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.AdaptiveResolution:
                        double value12 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (AdaptiveResolution.HasValue && AdaptiveResolution.Equals(value12))
                            break;
                        // Only resolutions from 0 through 2 inclusive are applied; 2.0 is written,
                        // while 2.5 or -0.1 is skipped.
                        if (value12 >= 0.0 && value12 <= 2)
                        {
                            AdaptiveResolution = value12;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.AutomaticElementSize:
                        bool value13 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (AutomaticElementSize.HasValue && AutomaticElementSize.Equals(value13))
                            break;
                        AutomaticElementSize = value13;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.ElementSeedSize:
                        double value15 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (ElementSeedSize.HasValue && ElementSeedSize.Equals(value15))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value15))
                        {
                            ElementSeedSize = value15;
                            anychange = true;
                        }
                        break;
                    case AnalysisMeshSettingsParameterType.ShapeChecking:
                        ShapeCheckingType value15_0 = (ShapeCheckingType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (ShapeChecking.HasValue && ShapeChecking.Equals(value15_0))
                            break;
                        ShapeChecking = value15_0;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.MidSideNodesForSheet:
                        MidsideNodesType value17 = (MidsideNodesType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (SheetMidsideNodes.HasValue && SheetMidsideNodes.Equals(value17))
                            break;
                        SheetMidsideNodes = value17;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.MidSideNodesForSolid:
                        MidsideNodesType value18 = (MidsideNodesType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (MidsideNodes.HasValue && MidsideNodes.Equals(value18))
                            break;
                        MidsideNodes = value18;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
                        bool value19 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (ForceStraightEdgeSides.HasValue && ForceStraightEdgeSides.Equals(value19))
                            break;
                        ForceStraightEdgeSides = value19;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
                        PatchConformingTriangleSurfaceMesherType value20 = (PatchConformingTriangleSurfaceMesherType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (PatchConformingTriangleSurfaceMesher.HasValue && PatchConformingTriangleSurfaceMesher.Equals(value20))
                            break;
                        PatchConformingTriangleSurfaceMesher = value20;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
                        MeshBasedDefeaturingType value21 = (MeshBasedDefeaturingType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (MeshBasedDefeaturing.HasValue && MeshBasedDefeaturing.Equals(value21))
                            break;
                        MeshBasedDefeaturing = value21;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.DefeatureTolerance:
                        double value22 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (DefeaturingTolerance.HasValue && DefeaturingTolerance.Equals(value22))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value22))
                        {
                            DefeaturingTolerance = value22;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
                        bool value23 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (RemoveSmallHoles.HasValue && RemoveSmallHoles.Equals(value23))
                            break;
                        RemoveSmallHoles = value23;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
                        double value24 = ((pair.Value as IFlexibleNumericParameterValue).Value);
                        if (HoleRemovalTolerance.HasValue && HoleRemovalTolerance.Equals(value24))
                            break;
                        if (!Geometry.Accuracy.LengthIsNegative(value24))
                        {
                            HoleRemovalTolerance = value24;
                            anychange = true;
                        }
                        break;

                    case AnalysisMeshSettingsParameterType.UseAllProcessors:
                        bool value25 = Convert.ToBoolean(((pair.Value as IFlexibleStringParameterValue).Value));
                        if (UseAllProcessors.HasValue && UseAllProcessors.Equals(value25))
                            break;
                        UseAllProcessors = value25;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.ProcessorLimit:
                        uint value25_0 = (uint)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        if (ProcessorLimit.HasValue && ProcessorLimit.Equals(value25_0))
                            break;
                        ProcessorLimit = value25_0;
                        anychange = true;
                        break;

                    case AnalysisMeshSettingsParameterType.BlockingDecomposition:
                        BlockingDecompositionType value27 = (BlockingDecompositionType)((pair.Value as IFlexibleIntegerParameterValue).Value);
                        // The comparison goes through the BlockingDecomposition getter, which
                        // reports a stored 0 as 1, so a default of 1 while 0 is stored is treated
                        // as already applied.
                        if (BlockingDecomposition.HasValue && BlockingDecomposition.Equals(value27))
                            break;
                        BlockingDecomposition = value27;
                        anychange = true;
                        break;

                    // Keys without a case, such as CartesianSizeType, MeshMethod, Thickness or the
                    // text-stored doubles, only update the definition's defaults; current values
                    // and flags stay untouched.
                    default:
                        break;
                }
                // Runs whenever a case reached its assignment, including when the setter's
                // tolerance check skipped the write.
                if (anychange)
                    this.Definition.SetPropertyModifiedByUser(pair.Key, false);
            }
        }

        /// <inheritdoc />
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            return Definition.GetPropertyModifiedByUser(parameterType);
        }

        /// <inheritdoc />
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get
            {
                return Definition.ListOfPropertiesModifiedByUser;
            }
        }

        /// <inheritdoc />
        public void RevertAllModifiedSettingsToDefaults()
        {
            // Reverts each property currently listed as user-modified; each revert ends by
            // clearing that property's flag.
            foreach (AnalysisMeshSettingsParameterType property in this.ListOfPropertiesModifiedByUser)
            {
                RevertModifiedPropertyToItsDefaultValue(property);
            }
        }

        /// <inheritdoc />
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get
            {
                return Definition.ListOfPropertiesForReset;
            }
        }

        /// <inheritdoc />
        public void RemoveBodiesFromSettings(ICollection<INominalBody> nomBodies)
        {
            // Converts the bodies to monikers as given; RemoveSettings passes master bodies,
            // matching the master monikers Create stores.
            Definition.RemoveBodiesFromSettings(Evaluation.GetMonikers(nomBodies));
        }

        /// <inheritdoc />
        public void RevertPropertyListToTheirDefaults (ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            // Works at map level: entries are removed through the definition rather than written
            // through the typed setters, so none of the range guards used by the revert routine
            // apply.
            Definition.RemovePropertyListFromMap(propertyList);
        }

        /// <inheritdoc />
        public void CopyAllSettings(IAnalysisMeshBodySettings other)
        {
            // Copies at the definition level from other's definition; other must be non-null.
            Definition.CopyAllSettings(other.Definition);
        }

        /// <inheritdoc />
        public void AddSweepSourceFaces(ICollection<INominalFace> nomFaces)
        {
            // Each face is mapped to its master before its moniker is taken, so occurrence faces
            // resolve to master face monikers; a null collection throws on enumeration.
            ICollection<IMoniker<INominalFace>> faceMonikers = new List<IMoniker<INominalFace>>();
            foreach (INominalFace face in nomFaces)
            {
                INominalFace masterFace = face.GetMaster();
                faceMonikers.Add(masterFace.Moniker);
            }

            Definition.AddSweepSourceFaces(faceMonikers);
        }

        /// <inheritdoc />
        public ICollection<INominalEdge> SuppressedEdges
        {
            get
            {
                // An absent edge list reads as an empty collection, unlike SweepSourceFaces, which
                // reads as null.
                if (this.Definition.SuppressedEdges == null)
                    return EmptyCollection<INominalEdge>.Default;

                return EvalContext.GetEvaluations(Context, this.Definition.SuppressedEdges).CreateNonNull();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc />
        public void AddSuppressedEdges(ICollection<INominalEdge> nomEdges)
        {
            // Edges are turned into monikers as given, without the master mapping
            // AddSweepSourceFaces applies.
            Definition.AddSuppressedEdges(Evaluation.GetMonikers(nomEdges));
        }

        /// <inheritdoc />
        public void UnsuppressEdges(ICollection<INominalEdge> nomEdges)
        {
            // Uses the same moniker conversion as AddSuppressedEdges, so the edges passed should
            // be of the same kind used when suppressing.
            Definition.UnsuppressEdges(Evaluation.GetMonikers(nomEdges));
        }

        /// <inheritdoc />
        public ICollection<INominalEdge> ProtectedEdges
        {
            get
            {
                // Same empty-collection rule as SuppressedEdges when no protected edges are
                // stored.
                if (this.Definition.ProtectedEdges == null)
                    return EmptyCollection<INominalEdge>.Default;

                return EvalContext.GetEvaluations(Context, this.Definition.ProtectedEdges).CreateNonNull();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc />
        public void AddProtectedEdges(ICollection<INominalEdge> nomEdges)
        {
            Definition.AddProtectedEdges(Evaluation.GetMonikers(nomEdges));
        }

        /// <inheritdoc />
        public void RemoveProtectedEdges(ICollection<INominalEdge> nomEdges)
        {
            // Monikers are built as given, mirroring AddProtectedEdges.
            Definition.RemoveProtectedEdges(Evaluation.GetMonikers(nomEdges));
        }

        /// <summary>
        /// Looks up the default for one property and writes it through the typed setter, applying
        /// the same range guards as UpdateDefaults; a missing default or one of another value kind
        /// is skipped because the as-cast yields null.
        /// </summary>
        private void RevertModifiedPropertyToItsDefaultValue(AnalysisMeshSettingsParameterType property)
        {
            switch (property)
            {
                case AnalysisMeshSettingsParameterType.PhysicsType:
                    // Unlike UpdateDefaults, a default of the wrong value kind is skipped here
                    // instead of throwing.
                    IFlexibleIntegerParameterValue physics = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (physics != null)
                    {
                        this.Physics = (PhysicsType)physics.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
                    IFlexibleStringParameterValue retryOnMeshFailure = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (retryOnMeshFailure != null)
                    {
                        this.RetryOnMeshFailure = Convert.ToBoolean(retryOnMeshFailure.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ElementShapeType:
                    IFlexibleIntegerParameterValue elementType = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (elementType != null)
                    {
                        this.ElementShape = (ElementShapeType)elementType.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.SolidElementShapeType:
                    IFlexibleIntegerParameterValue solidElementType = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (solidElementType != null)
                    {
                        this.SolidElementShape = (ElementShapeType)solidElementType.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.SizeFunctionType:
                    IFlexibleIntegerParameterValue sizeFunction = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (sizeFunction != null)
                    {
                        this.SizeFunction = (SizeFunctionType)sizeFunction.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
                    IFlexibleStringParameterValue useFixedSizeFunctionForSheets = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (useFixedSizeFunctionForSheets != null)
                    {
                        this.UseFixedSizeFunctionForSheets = Convert.ToBoolean(useFixedSizeFunctionForSheets.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MinimumSize:
                    IFlexibleNumericParameterValue minimumSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    // A negative default length is not applied; the stored length stays, while the
                    // flag is still cleared at the end.
                    if (minimumSize != null && !Geometry.Accuracy.LengthIsNegative(minimumSize.Value))
                    {
                        this.MinimumSize = minimumSize.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
                    IFlexibleNumericParameterValue proximityMinimumSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (proximityMinimumSize != null && !Geometry.Accuracy.LengthIsNegative(proximityMinimumSize.Value))
                    {
                        this.ProximityMinimumSize = proximityMinimumSize.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MaximumFaceSize:
                    IFlexibleNumericParameterValue maximumFaceSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (maximumFaceSize != null && !Geometry.Accuracy.LengthIsNegative(maximumFaceSize.Value))
                    {
                        this.MaximumFaceSize = maximumFaceSize.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MaximumSize:
                    IFlexibleNumericParameterValue maximumSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (maximumSize != null && !Geometry.Accuracy.LengthIsNegative(maximumSize.Value))
                    {
                        this.MaximumSize = maximumSize.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ProximitySizeFunction:
                    IFlexibleIntegerParameterValue proximitySizeFunctionSources = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (proximitySizeFunctionSources != null)
                    {
                        this.ProximitySizeFunctionSources = (ProximitySizeFunctionSourcesType)proximitySizeFunctionSources.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ProximityDirection:
                    IFlexibleIntegerParameterValue proximityDirection = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (proximityDirection != null)
                    {
                        this.ProximityDirection = (ProximityDirectionType)proximityDirection.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.GrowthRate:
                    IFlexibleNumericParameterValue growthRate = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    // Only rates above 1 are applied, as in UpdateDefaults; a default of 1.0
                    // leaves the current rate in place.
                    if (growthRate != null && !(growthRate.Value <= 1))
                    {
                        this.GrowthRate = growthRate.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.GrowthHeight:
                    IFlexibleNumericParameterValue growthHeight = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (growthHeight != null && !Geometry.Accuracy.LengthIsNegative(growthHeight.Value))
                    {
                        this.GrowthHeight = growthHeight.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
                    IFlexibleNumericParameterValue curvatureNormalAngle = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (curvatureNormalAngle != null && !Geometry.Accuracy.AngleIsNegative(curvatureNormalAngle.Value))
                    {
                        this.CurvatureNormalAngle = curvatureNormalAngle.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
                    IFlexibleIntegerParameterValue numberOfCellsAcrossGap = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    // Negative counts are skipped, so the uint cast only sees values from 0
                    // upward.
                    if (numberOfCellsAcrossGap != null && numberOfCellsAcrossGap.Value >= 0)
                    {
                        this.NumberOfCellsAcrossGap = (uint)numberOfCellsAcrossGap.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.Smoothing:
                    IFlexibleIntegerParameterValue smoothing = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (smoothing != null)
                    {
                        this.Smoothing = (SmoothingType)smoothing.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.AdaptiveResolution:
                    IFlexibleNumericParameterValue adaptiveResolution = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    // The resolution must lie in 0 through 2 inclusive to be applied; 2.5 is
                    // skipped.
                    if (adaptiveResolution != null && !(adaptiveResolution.Value < 0.0) && !(adaptiveResolution.Value > 2.0))
                    {
                        this.AdaptiveResolution = adaptiveResolution.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.AutomaticElementSize:
                    IFlexibleStringParameterValue automaticElementSize = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (automaticElementSize != null)
                    {
                        this.AutomaticElementSize = Convert.ToBoolean(automaticElementSize.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ElementSeedSize:
                    IFlexibleNumericParameterValue elementSeedSize = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (elementSeedSize != null && !Geometry.Accuracy.LengthIsNegative(elementSeedSize.Value))
                    {
                        this.ElementSeedSize = elementSeedSize.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ShapeChecking:
                    IFlexibleIntegerParameterValue shapeChecking = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (shapeChecking != null)
                    {
                        this.ShapeChecking = (ShapeCheckingType)shapeChecking.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MidSideNodesForSheet:
                    IFlexibleIntegerParameterValue midSideNodesForSheet = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (midSideNodesForSheet != null)
                    {
                        this.SheetMidsideNodes = (MidsideNodesType)midSideNodesForSheet.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MidSideNodesForSolid:
                    IFlexibleIntegerParameterValue midSideNodesForSolid = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (midSideNodesForSolid != null)
                    {
                        this.MidsideNodes = (MidsideNodesType)midSideNodesForSolid.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
                    IFlexibleStringParameterValue forceStraightEdgeSides = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (forceStraightEdgeSides != null)
                    {
                        this.ForceStraightEdgeSides = Convert.ToBoolean(forceStraightEdgeSides.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
                    IFlexibleIntegerParameterValue patchConformingTriangleSurfaceMesher = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (patchConformingTriangleSurfaceMesher != null)
                    {
                        this.PatchConformingTriangleSurfaceMesher = (PatchConformingTriangleSurfaceMesherType)patchConformingTriangleSurfaceMesher.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
                    IFlexibleIntegerParameterValue meshBasedDefeaturing = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (meshBasedDefeaturing != null)
                    {
                        this.MeshBasedDefeaturing = (MeshBasedDefeaturingType)meshBasedDefeaturing.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.DefeatureTolerance:
                    IFlexibleNumericParameterValue defeatureTolerance = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (defeatureTolerance != null && !Geometry.Accuracy.LengthIsNegative(defeatureTolerance.Value))
                    {
                        this.DefeaturingTolerance = defeatureTolerance.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
                    IFlexibleStringParameterValue removeSmallHoles = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (removeSmallHoles != null)
                    {
                        this.RemoveSmallHoles = Convert.ToBoolean(removeSmallHoles.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
                    IFlexibleNumericParameterValue holeRemovalTolerance = GetDefaultValue(property) as IFlexibleNumericParameterValue;
                    if (holeRemovalTolerance != null && !Geometry.Accuracy.LengthIsNegative(holeRemovalTolerance.Value))
                    {
                        this.HoleRemovalTolerance = holeRemovalTolerance.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.UseAllProcessors:
                    IFlexibleStringParameterValue useAllProcessors = GetDefaultValue(property) as IFlexibleStringParameterValue;
                    if (useAllProcessors != null)
                    {
                        this.UseAllProcessors = Convert.ToBoolean(useAllProcessors.Value);
                    }
                    break;

                case AnalysisMeshSettingsParameterType.ProcessorLimit:
                    IFlexibleIntegerParameterValue processorLimit = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (processorLimit != null)
                    {
                        this.ProcessorLimit = (uint)processorLimit.Value;
                    }
                    break;

                case AnalysisMeshSettingsParameterType.BlockingDecomposition:
                    IFlexibleIntegerParameterValue decomposition = GetDefaultValue(property) as IFlexibleIntegerParameterValue;
                    if (decomposition != null)
                    {
                        // Written through the setter, whose comparison uses the getter's mapping
                        // of a stored 0 to 1.
                        this.BlockingDecomposition = (BlockingDecompositionType)decomposition.Value;
                    }
                    break;

                // Properties without a case, such as CreateOGrid, MeshMethod or the text-stored
                // doubles, keep their stored value; only the flag below changes.
                default:
                    break;
            }
            // Runs for every property, including ones with no default, a rejected default or no
            // case, so reverting such a property only clears its user-modified flag.
            Definition.SetPropertyModifiedByUser(property, false);
        }

        #endregion
    }
}
