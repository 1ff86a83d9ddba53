/*
 * Wraps a stored set of edge and vertex mesh parameters as an evaluation, and exposes each
 * parameter as a typed nullable property that reads and writes the flexible parameter storage of
 * the base class. Every property setter rejects null and skips a write that would not change the
 * value. Otherwise it writes the value and flags the parameter as user-modified on the definition.
 * UpdateDefaults and the private revert path reuse those setters and then clear the flag again.
 * Static helpers create settings on a part's master, register them with the document's mesh inputs
 * workspace, and find, remove or remap settings per edge, reaching a vertex through its parent
 * edge. Edge and vertex lists are kept as monikers on the definition and are resolved in this
 * evaluation's context on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Evaluation for nominal edge mesh settings
    /// </summary>
    public class AnalysisMeshEdgeSettings :
        ObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>,
        IAnalysisMeshEdgeSettings
    {
        /// <summary>
        /// State object that CheckUpdate hands this evaluation to; this class has no other path to
        /// an update check.
        /// </summary>
        private CachedDataState cachedDataState;

        #region Evaluation Implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisMeshEdgeSettings"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="def">The definition.</param>
        protected internal AnalysisMeshEdgeSettings(IEvalContext context, IAnalysisMeshEdgeSettingsDef def)
            : base(context, def) {}

        /// <summary>
        /// Creates the occurrence.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns></returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance is cast directly to ITransformInstance, so passing an IInstance of any
            // other kind throws InvalidCastException here instead of yielding an occurrence. This
            // evaluation is handed to the new occurrence along with the instance.
            return new AnalysisMeshEdgeSettingsOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Record the update state in an <see cref="IUpdateState"/>.
        /// </summary>
        /// <param name="state">The state to fill in.</param>
        public void RecordUpdateState(IUpdateState state)
        {
            // A null state is ignored instead of being forwarded, so callers may pass null and the
            // base recorder never receives it.
            if (state == null)
            {
                return;
            }
            // Nothing specific to edge settings is recorded; for a non-null state the work is
            // entirely the base class's recording.
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Get the source context.
        /// </summary>
        /// <param name="sourceContext">The source context.</param>
        /// <returns></returns>
        public IMoniker<IAnalysisMeshEdgeSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is built relative to the caller's context, unlike Moniker below, which
            // always uses this evaluation's own Context; use this overload when the reference must
            // later be resolved from that other context.
            return base.GetMoniker<IAnalysisMeshEdgeSettings>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker.
        /// </summary>
        /// <value>The moniker.</value>
        public IMoniker<IAnalysisMeshEdgeSettings> Moniker => base.GetMoniker<IAnalysisMeshEdgeSettings>(Context);

        /// <summary>
        /// Gets the definition.
        /// </summary>
        /// <value>The definition.</value>
        public new IAnalysisMeshEdgeSettingsDef Definition => (IAnalysisMeshEdgeSettingsDef)base.Definition;

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public new IPart Parent
        {
            // The new modifier hides the base Parent, so a caller holding a base-typed reference
            // gets the base value. The as-cast makes this property read null, not throw, when the
            // base parent is not an IPart.
            get => base.Parent as IPart;
            // Writes straight through to the base parent. Because the declared type is IPart, only
            // parts can be assigned through this member, though the base setter stays reachable
            // through a base-typed reference.
            set => base.Parent = value;
        }

        /// <summary>
        /// Checks the update.
        /// </summary>
        protected void CheckUpdate()
        {
            // Delegates the check to the cached-state field and passes this evaluation so that the
            // state object has the instance it is checking.
            this.cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        public new void Update()
        {
            // Because new hides the base Update, a call through a base-typed reference runs the
            // base method directly. Both paths end in base.Update, so the behavior is the same
            // either way.
            base.Update();
        }

        #endregion Evaluation Implementation

        #region Parameters access

        #region General Parameters

        /// <summary>
        /// Create and mesh the model using:
        /// Patch Conforming – surface mesh followed by volume mesh
        /// Patch Independent – tetrahedral volume mesh
        /// </summary>
        public PhysicsType? Physics
        {
            get
            {
                // Integer-backed enum parameter: the stored int is the enum's underlying value.
                // When the base lookup gives no value the property reads null, which lets callers
                // tell an unset parameter apart from any enum member.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.Physics);

                if (!ret.HasValue)
                {
                    return null;
                }

                // Casting an int to an enum never fails in C#, so a stored number with no named
                // member still comes back as a PhysicsType value and is not rejected here.
                return (PhysicsType)ret.Value;
            }
            set
            {
                // Null is refused with ArgumentException because this path has no way to store an
                // unset value. Every setter in the class keeps this rule, and UpdateDefaults and
                // the revert path always pass a value.
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.Physics} cannot be set as null.");
                }

                // Reading the getter first makes an equal assignment a no-op: nothing is written
                // and the user-modified flag keeps its old state. For example, assigning Physics
                // its current value neither marks it as user-set nor clears an existing mark.
                if (this.Physics.HasValue && this.Physics.Value == value.Value) return;

                // The enum is stored as its underlying int, the same form the getter casts back
                // from, so a write followed by a read returns the same member.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.Physics, (int)value.Value);

                // This flag is what makes UpdateDefaults skip the parameter and what
                // RevertAllModifiedSettingsToDefaults walks. Any code that sets a value on the
                // user's behalf through this setter must clear the flag afterwards, as
                // UpdateDefaults and the revert method do.
                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Physics, true);
            }
        }

        /// <summary>
        /// Model geometry and meshing is done by using an algorithm, reduce the aggressiveness of the algorithm and mesh model.
        /// </summary>
        public bool? RetryOnMeshFailure
        {
            get
            {
                // Booleans in this class are stored as string parameters, not integers. A
                // parameter that cannot be found reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, out IFlexibleParameterValue mesher))
                {
                    return null;
                }

                // A parameter that exists but is not a string parameter also reads as null instead
                // of throwing, so a value of the wrong kind looks the same as an unset one to
                // callers.
                if (!(mesher is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Convert.ToBoolean accepts "True" or "False" in any letter case with surrounding
                // whitespace and returns false for a null string. Other text, such as "Yes" or
                // "1", throws FormatException from this getter.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.RetryOnMeshFailure} cannot be set as null.");
                }

                // Equality is tested through the getter. If the stored parameter is of the wrong
                // kind the getter reads null, so the write goes ahead and replaces it with a
                // string value.
                if (this.RetryOnMeshFailure.HasValue && this.RetryOnMeshFailure.Value == value.Value) return;

                // Convert.ToString of a boxed true gives "True" and of false gives "False", which
                // the getter's Convert.ToBoolean parses back. The nullable itself is passed here;
                // it holds a value because null was rejected above, so the text matches that of
                // the other boolean setters.
                this.SetStringValue(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, Convert.ToString(value));

                // The flag is raised only after a successful write, so it never marks a value that
                // was left unchanged.
                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, true);
            }
        }

        /// <summary>
        /// Parameter used to generate mesh element distribution
        /// </summary>
        public SizeFunctionType? SizeFunction
        {
            get
            {
                // Same integer-backed pattern as Physics: no value reads as null, and any stored
                // int converts to SizeFunctionType without a range check.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (SizeFunctionType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SizeFunction} cannot be set as null.");
                }

                // Enum values compare exactly, so only a different member causes a write and sets
                // the user-modified flag.
                if (this.SizeFunction.HasValue && this.SizeFunction.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SizeFunction, true);
            }
        }

        /// <summary>
        /// Mesh contacting edges on adjacent faces with the same number of elements
        /// </summary>
        public ElementShapeType? ElementShape
        {
            get
            {
                // ElementShape and SolidElementShape share ElementShapeType but are kept under
                // separate parameter keys, so setting one never changes or flags the other.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (ElementShapeType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ElementShape} cannot be set as null.");
                }

                // An equal member returns early without touching storage or the flag; any other
                // member is written as its underlying int.
                if (this.ElementShape.HasValue && this.ElementShape.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementShape, true);
            }
        }

        /// <summary>
        /// Mesh contacting edges on adjacent faces with the same number of elements
        /// </summary>
        public ElementShapeType? SolidElementShape
        {
            get
            {
                // Reads the solid variant's own key; when that key has no value this reads null
                // even if ElementShape is set.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (ElementShapeType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SolidElementShape} cannot be set as null.");
                }

                // Comparison and write are on the solid key only, so the two shape properties can
                // hold different members.
                if (this.SolidElementShape.HasValue && this.SolidElementShape.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SolidElementShape, true);
            }
        }

        /// <summary>
        /// If set to 'Yes', this parameter uses a fixed size functionon sheets.
        /// </summary>
        public bool? UseFixedSizeFunctionForSheets
        {
            get
            {
                // String-backed boolean like RetryOnMeshFailure: a missing parameter reads as
                // null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, out var param))
                {
                    return null;
                }

                // A parameter of any kind other than string reads as null rather than being
                // converted.
                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Only "True" or "False" text, in any case, converts; other text throws
                // FormatException.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets} cannot be set as null.");
                }

                // An assignment equal to the current value leaves both storage and the
                // user-modified flag untouched.
                if (this.UseFixedSizeFunctionForSheets.HasValue && this.UseFixedSizeFunctionForSheets.Value == value.Value) return;

                // value.Value is converted, so "True" or "False" is stored, the same text the
                // getter expects.
                this.SetStringValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, true);
            }
        }

        /// <summary>
        /// Minimum edge length
        /// </summary>
        public double? MinimumSize
        {
            get
            {
                //Note that if the client does not use mesh inputs, this will never return true. We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize);
            }
            set
            {
                // The setter accepts any non-null length, negative ones included; negative lengths
                // are filtered only when defaults are applied in UpdateDefaults or restored by the
                // revert method.
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MinimumSize} cannot be set as null.");
                }

                // Lengths are compared with Accuracy.EqualLengths rather than ==, so a new value
                // that differs from the stored one by less than that tolerance is treated as
                // unchanged and is neither written nor flagged.
                if (this.MinimumSize.HasValue && Accuracy.EqualLengths(this.MinimumSize.Value, value.Value)) return;

                // Stored through the length-typed parameter path, which is separate from the plain
                // double path used by GrowthRate and AdaptiveResolution and from the string path
                // used by ConnectTolerance.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MinimumSize, true);
            }
        }

        /// <summary>
        /// Local minimum edge length value
        /// The edge length is calculated as the sum of the values specified in proximity minimum size and in proximity resolution fields.
        /// </summary>
        public double? ProximityMinimumSize
        {
            get
            {
                // Note that if the client does not use mesh inputs, this will never return true. We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximityMinimumSize} cannot be set as null.");
                }

                // The same tolerant length comparison as MinimumSize keeps near-equal values from
                // being written and flagged.
                if (this.ProximityMinimumSize.HasValue && Accuracy.EqualLengths(this.ProximityMinimumSize.Value, value.Value)) return;

                // Stored on its own key through the length path; no relation to MinimumSize is
                // checked here.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityMinimumSize, true);
            }
        }

        /// <summary>
        /// Maximum edge length on the model faces
        /// </summary>
        public double? MaximumFaceSize
        {
            get
            {
                // Note that if the client does not use mesh inputs, this will never return true. We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MaximumFaceSize} cannot be set as null.");
                }

                // Tolerant length comparison; only a change beyond Accuracy's length tolerance is
                // written.
                if (this.MaximumFaceSize.HasValue && Accuracy.EqualLengths(this.MaximumFaceSize.Value, value.Value)) return;

                // Any non-null length is written; no check against MinimumSize or MaximumSize is
                // made here.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumFaceSize, true);
            }
        }

        /// <summary>
        /// Maximum edge length in global coordinates
        /// </summary>
        public double? MaximumSize
        {
            get
            {
                // Note that if the client does not use mesh inputs, this will never return true. We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MaximumSize} cannot be set as null.");
                }

                // As with the other sizes, a change within Accuracy's length tolerance returns
                // early.
                if (this.MaximumSize.HasValue && Accuracy.EqualLengths(this.MaximumSize.Value, value.Value)) return;

                // No ordering with MinimumSize or MaximumFaceSize is enforced; each size is stored
                // on its own key.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MaximumSize, true);
            }
        }

        /// <summary>
        /// Size function to be used for all sources of sizing
        /// </summary>
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
        {
            get
            {
                // Integer-backed enum: a missing value reads as null, and any stored int converts
                // to ProximitySizeFunctionSourcesType.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (ProximitySizeFunctionSourcesType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources} cannot be set as null.");
                }

                // Only a different enum member is written and flagged; an equal member returns
                // early.
                if (this.ProximitySizeFunctionSources.HasValue && this.ProximitySizeFunctionSources.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, true);
            }
        }

        /// <summary>
        /// Size function to be used for all sources of sizing
        /// </summary>
        public ProximityDirectionType? ProximityDirection
        {
            get
            {
                // Integer-backed enum; a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (ProximityDirectionType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProximityDirection} cannot be set as null.");
                }

                // Only a different member is written and marks the parameter as user-modified.
                if (this.ProximityDirection.HasValue && this.ProximityDirection.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximityDirection, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProximityDirection, true);
            }
        }

        /// <summary>
        /// Rate of size growth in the direction of maximum size
        /// </summary>
        public double? GrowthRate
        {
            get
            {
                // Read through the plain double path rather than the length path used by the size
                // properties, so no length handling applies to this value.
                return this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.GrowthRate} cannot be set as null.");
                }

                // Compared with Accuracy.EqualDoubles, a tolerance comparison for plain numbers,
                // rather than the length tolerance the size properties use.
                if (this.GrowthRate.HasValue && Accuracy.EqualDoubles(this.GrowthRate.Value, value.Value)) return;

                // The setter writes any non-null number; the rule that the value must exceed 1.0
                // is applied only in UpdateDefaults and the revert method.
                this.SetDoubleValue(AnalysisMeshSettingsParameterType.GrowthRate, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthRate, true);
            }
        }

        /// <summary>
        /// The height to limit the growth to
        /// </summary>
        public double? GrowthHeight
        {
            get
            {
                // Unlike GrowthRate, this value goes through the length path and so is handled
                // like the size properties.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.GrowthHeight} cannot be set as null.");
                }

                // Length tolerance comparison, so near-equal heights are neither written nor
                // flagged.
                if (this.GrowthHeight.HasValue && Accuracy.EqualLengths(this.GrowthHeight.Value, value.Value)) return;

                // Any non-null height is written here; negative heights are skipped only when
                // defaults are applied or restored.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.GrowthHeight, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.GrowthHeight, true);
            }
        }

        /// <summary>
        /// Maximum angle between normals of neighboring elements
        /// double value between 0 deg and 136 deg
        /// </summary>
        public double? CurvatureNormalAngle
        {
            get
            {
                // Read through the angle-typed path, separate from both the length and plain
                // double paths.
                return this.TryGetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CurvatureNormalAngle} cannot be set as null.");
                }

                // Accuracy.EqualAngles decides equality, so an angle within that tolerance of the
                // stored one is not written.
                if (CurvatureNormalAngle.HasValue && Accuracy.EqualAngles(CurvatureNormalAngle.Value, value.Value)) return;

                // No range check is made in this setter; only the default and revert paths skip
                // negative angles.
                this.SetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, true);
            }
        }

        /// <summary>
        /// The number of layers of elements to create on slivers of material that are within the specified gap
        /// Uint value between 0 and 100
        /// </summary>
        public uint? NumberOfCellsAcrossGap
        {
            get
            {
                // The count is stored as an int and exposed as uint.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap);

                if (!ret.HasValue)
                {
                    return null;
                }

                // The cast back to uint keeps the stored number unchanged only for 0 through
                // int.MaxValue, which is why the default and revert paths refuse negative stored
                // defaults.
                return (uint)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap} cannot be set as null.");
                }

                if (this.NumberOfCellsAcrossGap.HasValue && this.NumberOfCellsAcrossGap.Value == value.Value) return;

                // The uint is stored as an int, so values up to int.MaxValue round-trip through
                // the getter unchanged.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, true);
            }
        }

        /// <summary>
        /// Smoothing for nodes
        /// </summary>
        public SmoothingType? Smoothing
        {
            get
            {
                // Integer-backed enum; a missing value reads as null and any int converts to
                // SmoothingType.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (SmoothingType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.Smoothing} cannot be set as null.");
                }

                // An equal member returns early, so storage and flag are left as they were.
                if (this.Smoothing.HasValue && this.Smoothing.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Smoothing, true);
            }
        }

        /// <summary>
        /// The desirable resolution of the capture of small model features when generating elements with High Order
        /// </summary>
        public double? AdaptiveResolution
        {
            get
            {
                // Read through the plain double path, like GrowthRate.
                return this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AdaptiveResolution} cannot be set as null.");
                }

                // Compared with Accuracy.EqualDoubles; a new value within that tolerance is
                // treated as unchanged.
                if (this.AdaptiveResolution.HasValue && Accuracy.EqualDoubles(this.AdaptiveResolution.Value, value.Value)) return;

                // Any non-null number is written here; the 0.0 to 2.0 window is applied only in
                // UpdateDefaults and the revert method.
                this.SetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AdaptiveResolution, true);
            }
        }

        /// <summary>
        /// Specifies an element length that you use as a “seed” for global mesh generation. If set to ‘Yes’, the Seed field is populated automatically using a small fraction of maximum dimension. The default value is recommended.
        /// </summary>
        public bool? AutomaticElementSize
        {
            get
            {
                // String-backed boolean; missing parameters and non-string parameters both read as
                // null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parses "True" or "False" text; other text throws FormatException.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AutomaticElementSize} cannot be set as null.");
                }

                if (this.AutomaticElementSize.HasValue && this.AutomaticElementSize.Value == value.Value) return;

                // Stores "True" or "False", the text the getter parses back.
                this.SetStringValue(AnalysisMeshSettingsParameterType.AutomaticElementSize, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AutomaticElementSize, true);
            }
        }

        /// <summary>
        /// When "Automatic Element Size" set to 'No', this parameter specifies an element length
        /// that you use as a “seed” for global mesh generation.
        /// </summary>
        public double? ElementSeedSize
        {
            get
            {
                //Note that if the client does not use mesh inputs, this will never return true. 
                //We may need to return an arbitrary value instead.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ElementSeedSize} cannot be set as null.");
                }

                // Length tolerance comparison; the write happens only for a change beyond
                // Accuracy's length tolerance.
                if (this.ElementSeedSize.HasValue && Accuracy.EqualLengths(this.ElementSeedSize.Value, value.Value)) return;

                // Any non-null seed length is written, whatever AutomaticElementSize currently
                // holds; the two are not cross-checked here.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementSeedSize, true);
            }
        }

        /// <summary>
        /// Geometry checks can be performed on the element.
        /// </summary>
        public ShapeCheckingType? ShapeChecking
        {
            get
            {
                // Integer-backed enum; a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (ShapeCheckingType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ShapeChecking} cannot be set as null.");
                }

                // Only a different member is written and flagged.
                if (this.ShapeChecking.HasValue && this.ShapeChecking.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ShapeChecking, true);
            }
        }

        /// <summary>
        /// Specifies if the midside nodes are kept or dropped from the imported mesh. Useful when transferring a second order mesh from one solver to another. Values 'No', 'Yes' and 'Program Controlled'.
        /// </summary>
        public MidsideNodesType? SheetMidsideNodes
        {
            get
            {
                // Shares MidsideNodesType with MidsideNodes but reads its own key, so the two can
                // hold different members.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (MidsideNodesType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SheetMidsideNodes} cannot be set as null.");
                }

                // Comparison and write touch only the sheet key.
                if (this.SheetMidsideNodes.HasValue && this.SheetMidsideNodes.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SheetMidsideNodes, true);
            }
        }

        /// <summary>
        /// Specifies if the midside nodes are kept or dropped from the imported mesh. Useful when transferring a second order mesh from one solver to another. Values 'No', 'Yes' and 'Program Controlled'.
        /// </summary>
        public MidsideNodesType? MidsideNodes
        {
            get
            {
                // Reads the general midside key, independent of SheetMidsideNodes.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (MidsideNodesType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MidsideNodes} cannot be set as null.");
                }

                // Only a different member is written; the sheet variant is untouched.
                if (this.MidsideNodes.HasValue && this.MidsideNodes.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MidsideNodes, true);
            }
        }

        /// <summary>
        /// Forces elements straight sides
        /// </summary>
        public bool? ForceStraightEdgeSides
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parses "True" or "False"; other text throws FormatException.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ForceStraightEdgeSides} cannot be set as null.");
                }

                if (this.ForceStraightEdgeSides.HasValue && this.ForceStraightEdgeSides.Value == value.Value) return;

                // Stores "True" or "False" text.
                this.SetStringValue(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, true);
            }
        }

        /// <summary>
        /// Type of surface mesh algorithm
        /// </summary>
        public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
        {
            get
            {
                // Integer-backed enum; a missing value reads as null and any stored int converts.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (PatchConformingTriangleSurfaceMesherType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher} cannot be set as null.");
                }

                // An equal member returns early without writing or flagging.
                if (this.PatchConformingTriangleSurfaceMesher.HasValue && this.PatchConformingTriangleSurfaceMesher.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, true);
            }
        }

        /// <summary>
        /// Defeaturing size control type
        /// </summary>
        public MeshBasedDefeaturingType? MeshBasedDefeaturing
        {
            get
            {
                // Integer-backed enum; a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (MeshBasedDefeaturingType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MeshBasedDefeaturing} cannot be set as null.");
                }

                // Only a different member is written and marks the key as user-modified.
                if (this.MeshBasedDefeaturing.HasValue && this.MeshBasedDefeaturing.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, true);
            }
        }

        /// <summary>
        /// When Cartesian Grid Spacing is selected as the body influence type, use the fixed cell size
        /// </summary>
        public CartesianSizeType? CartesianSizeType
        {
            get
            {
                // In the cast the name denotes the enum type, elsewhere in the class it denotes
                // this property. This key has no case in UpdateDefaults or the revert switch, so
                // only the definition's own default update and flag clearing reach it.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (CartesianSizeType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianSizeType} cannot be set as null.");
                }

                // Only a different member is written and flagged.
                if (this.CartesianSizeType.HasValue && this.CartesianSizeType.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSizeType, true);
            }
        }

        /// <summary>
        /// Tolerance when simplifying geometry
        /// </summary>
        public double? DefeaturingTolerance
        {
            get
            {
                //Note that if the client does not use mesh inputs, this will never return true.
                //We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.DefeaturingTolerance} cannot be set as null.");
                }

                // Length tolerance comparison, as for the size properties.
                if (this.DefeaturingTolerance.HasValue && Accuracy.EqualLengths(this.DefeaturingTolerance.Value, value.Value)) return;

                // The nullable itself is handed to the length writer; it holds a value because
                // null was rejected above.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance, value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.DefeaturingTolerance, true);
            }
        }

        /// <summary>
        /// Defeaturing holes during mesh generation
        /// </summary>
        public bool? RemoveSmallHoles
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parses "True" or "False"; other text throws FormatException.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.RemoveSmallHoles} cannot be set as null.");
                }

                if (this.RemoveSmallHoles.HasValue && this.RemoveSmallHoles.Value == value.Value) return;

                // Stores "True" or "False" text; HoleRemovalTolerance is not changed or checked
                // when this flag changes.
                this.SetStringValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.RemoveSmallHoles, true);
            }
        }

        /// <summary>
        /// Distance from surface for which holes in the mesh will be removed if they are smaller than this value
        /// </summary>
        public double? HoleRemovalTolerance
        {
            get
            {
                //Note that if the client does not use mesh inputs, this will never return true.
                //We may need to return an arbitrary value instead
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.HoleRemovalTolerance} cannot be set as null.");
                }

                // Length tolerance comparison; near-equal tolerances are neither written nor
                // flagged.
                if (this.HoleRemovalTolerance.HasValue && Accuracy.EqualLengths(this.HoleRemovalTolerance.Value, value.Value)) return;

                // Any non-null length is written here; negative values are skipped only when
                // defaults are applied or restored.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, true);
            }
        }

        /// <summary>
        /// Use all available cores
        /// </summary>
        public bool? UseAllProcessors
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.UseAllProcessors, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.UseAllProcessors} cannot be set as null.");
                }

                if (this.UseAllProcessors.HasValue && this.UseAllProcessors.Value == value.Value) return;

                // Stores "True" or "False"; ProcessorLimit is not changed or checked here.
                this.SetStringValue(AnalysisMeshSettingsParameterType.UseAllProcessors, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.UseAllProcessors, true);
            }
        }

        /// <summary>
        /// Maximum number of cores used
        /// </summary>
        public uint? ProcessorLimit
        {
            get
            {
                // The limit is stored as an int and exposed as uint.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit);

                if (!ret.HasValue)
                {
                    return null;
                }

                // The stored number survives the cast unchanged only in the range 0 through
                // int.MaxValue.
                return (uint)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ProcessorLimit} cannot be set as null.");
                }

                if (this.ProcessorLimit.HasValue && this.ProcessorLimit.Value == value.Value) return;

                // Values up to int.MaxValue are stored unchanged and read back the same.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ProcessorLimit, true);
            }
        }

        /// <summary>
        /// Blocking Decomposition
        /// </summary>
        public BlockingDecompositionType? BlockingDecomposition
        {
            get
            {
                // Integer-backed enum; a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (BlockingDecompositionType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.BlockingDecomposition} cannot be set as null.");
                }

                // Only a different member is written and flagged.
                if (this.BlockingDecomposition.HasValue && this.BlockingDecomposition.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockingDecomposition, true);
            }
        }

        #endregion General Parameters

        #region Advanced Parameters

        /// <summary>
        /// Create o-grid cells for an o-block topology around the edge
        /// </summary>
        public bool? CreateOGridInflation
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null. This key
                // has no case in UpdateDefaults or the revert switch.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.CreateOGridInflation, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parses "True" or "False"; other text throws FormatException.
                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CreateOGridInflation} cannot be set as null.");
                }

                if (this.CreateOGridInflation.HasValue && this.CreateOGridInflation.Value == value.Value) return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.CreateOGridInflation, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CreateOGridInflation, true);
            }
        }

        /// <summary>
        /// Tolerance for connecting parts of a patch conforming surface mesh
        /// </summary>
        public double? ConnectTolerance
        {
            get
            {
                // Numbers in this group are stored as string parameters rather than through the
                // numeric or length paths; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.ConnectTolerance, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ConnectTolerance} cannot be set as null.");
                }

                // An exact == comparison is used, not an Accuracy tolerance, so any difference at
                // all counts as a change and is written and flagged.
                if (this.ConnectTolerance.HasValue && this.ConnectTolerance.Value == value.Value) return;

                // The number is written as culture-formatted text, the form the getter parses
                // back.
                this.SetStringValue(AnalysisMeshSettingsParameterType.ConnectTolerance, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ConnectTolerance, true);
            }
        }

        /// <summary>
        /// When Cartesian Grid Spacing is selected as the body influence type, use the fixed cell size value
        /// </summary>
        public double? CartesianSize
        {
            get
            {
                // Length-backed like the other sizes; this key has no case in UpdateDefaults or
                // the revert switch.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianSize} cannot be set as null.");
                }

                if (this.CartesianSize.HasValue && Accuracy.EqualLengths(this.CartesianSize.Value, value.Value)) return;

                // The nullable itself is handed to the length writer; it holds a value because
                // null was rejected above.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize, value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianSize, true);
            }
        }

        /// <summary>
        /// Minimum distance between two nodes used for the creation of a mesh edge.
        /// </summary>
        public double? KeyPointTolerance
        {
            get
            {
                // String-stored number; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance, out IFlexibleParameterValue param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parsed with the current culture; non-numeric text throws FormatException.
                return Convert.ToDouble(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.KeyPointTolerance} cannot be set as null.");
                }

                // Exact comparison, so even a tiny difference is written and flagged.
                if (this.KeyPointTolerance.HasValue && this.KeyPointTolerance.Value == value.Value) return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.KeyPointTolerance, true);
            }
        }

        /// <summary>
        /// Indicates whether to Use fixed cell size per axis or fixed number of cells per axis for cartesian grid spacing.
        /// </summary>
        public CartesianGridSpacingType? CartesianGridSpacing
        {
            get
            {
                // Integer-backed enum; a missing value reads as null and any stored int converts
                // to CartesianGridSpacingType.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing);
                if (!ret.HasValue)
                {
                    return null;
                }
                return (CartesianGridSpacingType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CartesianGridSpacing} cannot be set as null.");
                }

                // Only a different member is written; CartesianSize and CartesianSizeType are not
                // touched.
                if (this.CartesianGridSpacing.HasValue && this.CartesianGridSpacing.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CartesianGridSpacing, true);
            }
        }

        /// <summary>
        /// Determines how to build a mesh on surface and solid bodies
        /// rather than Solid and Surface generate anonymous named selections
        /// </summary>
        public BlockMaterialOptionType? BlockMaterialOption
        {
            get
            {
                // Integer-backed enum; a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (BlockMaterialOptionType)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.BlockMaterialOption} cannot be set as null.");
                }

                // Only a different member is written and flagged.
                if (this.BlockMaterialOption.HasValue && this.BlockMaterialOption.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.BlockMaterialOption, true);
            }
        }

        /// <summary>
        /// Determines whether CFD-Surface Mesh will improve the quality of the associativity layer (CADFEMASSOCIATIVITY)
        /// </summary>
        public bool? ImproveAssociation
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.ImproveAssociation, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ImproveAssociation} cannot be set as null.");
                }

                if (this.ImproveAssociation.HasValue && this.ImproveAssociation.Value == value.Value) return;

                // Stores "True" or "False" text.
                this.SetStringValue(AnalysisMeshSettingsParameterType.ImproveAssociation, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ImproveAssociation, true);
            }
        }

        /// <summary>
        /// Distance where the internal growth/inflation method will stop
        /// </summary>
        public double? Thickness
        {
            get
            {
                // Length-backed; a missing value reads as null.
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.Thickness);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.Thickness} cannot be set as null.");
                }

                // Length tolerance comparison before the write.
                if (this.Thickness.HasValue && Accuracy.EqualLengths(this.Thickness.Value, value.Value)) return;

                // The nullable is handed on directly; it holds a value here because null was
                // rejected above.
                this.SetLengthValue(AnalysisMeshSettingsParameterType.Thickness, value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.Thickness, true);
            }
        }

        /// <summary>
        /// Forces the number of divisions in the normal direction when swept mesh build is used.
        /// </summary>
        public int? SweepNumDivisions
        {
            get
            {
                // A plain int? with no cast, so whatever int is stored, negative included, is
                // returned unchanged.
                return this.GetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SweepNumDivisions} cannot be set as null.");
                }

                // Exact integer comparison; only a different count is written and flagged.
                if (this.SweepNumDivisions.HasValue && this.SweepNumDivisions.Value == value.Value) return;

                // The nullable is passed straight to the integer writer; it holds a value because
                // null was rejected above.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions, value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SweepNumDivisions, true);
            }
        }

        /// <summary>
        /// Determines how to build a mesh on the body.
        /// Program Controlled, Sweep or Patch Conforming is available.
        /// </summary>
        public MeshMethod? MeshMethod
        {
            get
            {
                // In the cast the name denotes the enum type, not this property of the same name;
                // a missing value reads as null.
                int? ret = this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod);

                if (!ret.HasValue)
                {
                    return null;
                }

                return (MeshMethod)ret.Value;
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.MeshMethod} cannot be set as null.");
                }

                // Only a different member is written and flagged.
                if (this.MeshMethod.HasValue && this.MeshMethod.Value == value.Value) return;

                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod, (int)value.Value);

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.MeshMethod, true);
            }
        }

        /// <summary>
        /// Determines whether or not internal faces (e.g. between two materials in a solid) are associated to the CAD-model.
        /// </summary>
        public bool? AssociateInner
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.AssociateInner, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.AssociateInner} cannot be set as null.");
                }

                if (this.AssociateInner.HasValue && this.AssociateInner.Value == value.Value) return;

                // Stores "True" or "False" text.
                this.SetStringValue(AnalysisMeshSettingsParameterType.AssociateInner, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.AssociateInner, true);
            }
        }

        /// <summary>
        /// Apply an optimization to only project nodes that may be used
        /// </summary>
        public bool? NormalProjection
        {
            get
            {
                // String-backed boolean; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.NormalProjection, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToBoolean(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.NormalProjection} cannot be set as null.");
                }

                if (this.NormalProjection.HasValue && this.NormalProjection.Value == value.Value) return;

                // Stores "True" or "False" text.
                this.SetStringValue(AnalysisMeshSettingsParameterType.NormalProjection, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.NormalProjection, true);
            }
        }

        /// <summary>
        /// Minimum angle allowed in split edge creation
        /// </summary>
        public double? SplitAngle
        {
            get
            {
                // Though an angle, this value is stored as a string and parsed as a plain double,
                // not through the angle path CurvatureNormalAngle uses, so no angle handling
                // applies.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.SplitAngle, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.SplitAngle} cannot be set as null.");
                }

                // Exact comparison, not Accuracy.EqualAngles, so any difference is written and
                // flagged.
                if (this.SplitAngle.HasValue && this.SplitAngle.Value == value.Value) return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.SplitAngle, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.SplitAngle, true);
            }
        }

        /// <summary>
        /// A characteristic length for computing target lengths to be used for the main mesh algorithm.
        /// </summary>
        public double? CharacteristicLength
        {
            get
            {
                // String-stored number; a missing or non-string parameter reads as null.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.CharacteristicLength, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                return Convert.ToDouble(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.CharacteristicLength} cannot be set as null.");
                }

                // Exact comparison; the number is then written as current-culture text.
                if (this.CharacteristicLength.HasValue && this.CharacteristicLength.Value == value.Value) return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.CharacteristicLength, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.CharacteristicLength, true);
            }
        }

        /// <summary>
        /// A quality factor that controls how ‘good’ the topology of underlying elements needs to be. Default value is 0.8. Reduce the value if meshing fails on a few edges, but increase it if the mesh build is succesful.
        /// </summary>
        public double? ElementQuality
        {
            get
            {
                // No default is applied in this getter; a missing or non-string parameter reads as
                // null, and the caller sees no fallback number.
                if (!this.TryGetParameter(AnalysisMeshSettingsParameterType.ElementQuality, out var param))
                {
                    return null;
                }

                if (!(param is IFlexibleStringParameterValue stringParameter))
                {
                    return null;
                }

                // Parsed with the current culture; non-numeric text throws FormatException.
                return Convert.ToDouble(stringParameter.Value);
            }
            set
            {
                if (!value.HasValue)
                {
                    throw new ArgumentException($"Parameter {AnalysisMeshSettingsParameterType.ElementQuality} cannot be set as null.");
                }

                // Exact comparison; no range is checked before the write.
                if (this.ElementQuality.HasValue && this.ElementQuality.Value == value.Value) return;

                this.SetStringValue(AnalysisMeshSettingsParameterType.ElementQuality, Convert.ToString(value.Value));

                Definition.SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType.ElementQuality, true);
            }
        }

        #endregion Advanced Parameters

        #endregion Parameters access

        /// <summary>
        /// Create a new mesh device on the given part.
        /// The new device will be created with the specified edges and vertices, and, optionally, with a specified set of parameter values.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="parentEdges"></param>
        /// <param name="vertices"></param>
        /// <param name="parameterMap"></param>
        /// <param name="diagonal"></param>
        /// <returns></returns>
        public static IAnalysisMeshEdgeSettings Create(
            IPart parent,
            ICollection<INominalEdge> parentEdges,
            ICollection<IEdgePoint> vertices,
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = null,
            double? diagonal = null,
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> defaults = null)
        {
            // Only the parent is checked up front; the edge and vertex collections go to
            // Occurrence.GetMasters as given.
            Argument.IsNotNull("parent", parent);
            // Everything is built on master objects, not on the occurrences the caller passed, so
            // the definition refers to the part's master and its master edges and points; the
            // caller's occurrence is recovered only at the end.
            IPart masterPart = Occurrence.GetMaster(parent);

            ICollection<INominalEdge> masterEdges = Occurrence.GetMasters(parentEdges);
            ICollection<IEdgePoint> masterPoints = Occurrence.GetMasters(vertices);

            // Null parameter or default maps become fresh empty dictionaries, so the definition
            // always receives two dictionaries and never null.
            if (parameterMap == null)
                parameterMap = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();

            if (defaults == null)
                defaults = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();

            // A missing diagonal is stored as 0.0. For example, diagonal null gives BodyDiagonal
            // 0.0, while diagonal 12.5 gives 12.5.
            double internalDiagonal = diagonal.HasValue ? diagonal.Value : 0.0;

            // Edges and points are stored as monikers of the master objects, which is why Edges
            // and Vertices later resolve them in a context instead of holding the objects.
            AnalysisMeshEdgeSettingsDef definition = new AnalysisMeshEdgeSettingsDef(
                                                        masterPart.Definition,
                                                        Evaluation.GetMonikers(masterEdges),
                                                        Evaluation.GetMonikers(masterPoints),
                                                        parameterMap,
                                                        internalDiagonal,
                                                        defaults);

            // The evaluation is taken in the master part's context, the same context the master
            // edges and points belong to.
            IAnalysisMeshEdgeSettings edgeSettings = definition.GetEvaluation(masterPart.Context);
            edgeSettings.IsVertex = true; // This is here so that the following call to GetSettings can find the point.  It must be false when finding all the edge settings for editing.

            // When the document has no workspace the settings still exist on the definition but
            // are not registered. GetSettings returns null without a workspace, so such settings
            // are not found through it.
            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(definition.Document);

            if (workspace != null)
            {
                workspace.AddEdgeSettings(edgeSettings);
            }

            // Maps the master-level settings back to the equivalent occurrence under the caller's
            // parent, so a caller working in an occurrence receives an object in that occurrence.
            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshEdgeSettings>(parent, edgeSettings);
        }

        /// <summary>
        /// Get the mesh device settings that are associated with the specified edge/vertex
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public static IAnalysisMeshEdgeSettings GetSettings(IEvaluation eval)
        {
            // Null or deleted input gives null instead of throwing; every later failure in this
            // method also ends in null.
            if (eval == null || eval.IsDeleted)
            {
                return null;
            }

            IEvaluation masterEval;
            // A vertex is taken to the master of its parent body, any other evaluation to its own
            // master. The master serves only to reach the document; the workspace search below
            // uses the original evaluation.
            if (eval is IEdgePoint)
            {
                INominalBody body = eval.GetParent<INominalBody>();
                // A vertex with no parent body cannot reach a document, so null is returned.
                if (body == null)
                    return null;
                masterEval = Occurrence.GetMaster(body);
            }
            else
                masterEval = Occurrence.GetMaster(eval);

            // Each link from master to document is tested, so a master without a definition or
            // document gives null rather than throwing.
            if (masterEval == null || masterEval.Definition == null || masterEval.Definition.Document == null)
            {
                return null;
            }
            // Only a Document can supply a workspace; a document of any other type gives null.
            Document doc = masterEval.Definition.Document as Document;
            if (doc == null)
            {
                return null;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return null;
            }

            // The registry is searched by edge. A vertex is looked up through its parent edge, and
            // any other evaluation reaches the final return and yields null.
            if (eval is INominalEdge)
            {
                INominalEdge edge = eval as INominalEdge;
                // The edge as passed, not its master, is the key for FindSettings.
                IAnalysisMeshEdgeSettings edgeSettings = workspace.FindSettings(edge);

                // Settings that are found but already deleted are reported as absent.
                if (edgeSettings != null && !edgeSettings.IsDeleted)
                {
                    return edgeSettings;
                }

                return null;
            }

            if (eval is IEdgePoint)
            {
                IEdgePoint point = eval as IEdgePoint;
                // The vertex's parent edge is the lookup key. If the parent is not an
                // INominalEdge, the as-cast gives null and null is passed to FindSettings.
                INominalEdge parentEdge = point.Parent as INominalEdge;
                IAnalysisMeshEdgeSettings vertexSettings = workspace.FindSettings(parentEdge);

                // Settings on the parent edge are returned for a vertex only when IsVertex is
                // true, so settings kept only for the edge are not reported for its vertices.
                if (vertexSettings != null && !vertexSettings.IsDeleted && vertexSettings.IsVertex)
                {
                    return vertexSettings;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Get the edge settings associated with each edge.
        /// </summary>
        /// <param name="edges"></param>
        /// <returns></returns>
        public static IDictionary<IEvaluation, IAnalysisMeshEdgeSettings> GetSettings(ICollection<INominalEdge> edges)
        {
            // Any on a null collection throws ArgumentNullException. An empty collection returns
            // the shared EmptyDictionary default instead of a new dictionary.
            if (!edges.Any())
            {
                return EmptyDictionary<IEvaluation, IAnalysisMeshEdgeSettings>.Default;
            }

            Dictionary<IEvaluation, IAnalysisMeshEdgeSettings> edgeSettings = new Dictionary<IEvaluation, IAnalysisMeshEdgeSettings>();

            foreach (INominalEdge edge in edges)
            {
                // Each edge goes through the single-evaluation lookup, so null, deleted or
                // unregistered edges and edges whose settings are deleted are left out of the
                // result.
                IAnalysisMeshEdgeSettings settings = GetSettings(edge);
                if (settings != null)
                {
                    // Indexer assignment means a repeated edge writes the same key again and keeps
                    // one entry. For example, input [E1, E1, E2] with settings only on E1 gives a
                    // single entry for E1.
                    edgeSettings[edge] = settings;
                }
            }

            return edgeSettings;
        }

        /// <summary>
        /// Get the edge settings associated with each vertex.
        /// </summary>
        /// <param name="vertices"></param>
        /// <returns></returns>
        public static IDictionary<IEvaluation, IAnalysisMeshEdgeSettings> GetSettings(ICollection<IEdgePoint> vertices)
        {
            // Same empty and null behavior as the edge overload: empty returns the shared empty
            // dictionary, null throws from Any.
            if (!vertices.Any())
            {
                return EmptyDictionary<IEvaluation, IAnalysisMeshEdgeSettings>.Default;
            }

            Dictionary<IEvaluation, IAnalysisMeshEdgeSettings> edgeSettings = new Dictionary<IEvaluation, IAnalysisMeshEdgeSettings>();

            foreach (IEdgePoint vertex in vertices)
            {
                // A vertex gets an entry only if its parent edge has live settings with IsVertex
                // true.
                IAnalysisMeshEdgeSettings settings = GetSettings(vertex);
                if (settings != null)
                {
                    // Each vertex is passed to the single-evaluation GetSettings, which looks it
                    // up through its parent edge.
                    edgeSettings[vertex] = settings;
                }
            }

            // Keys are the vertices themselves, so two vertices on the same edge give two entries
            // that point at the same settings object.
            return edgeSettings;
        }

        /// <summary>
        /// Remove edge settings associated with specified vertices
        /// </summary>
        /// <param name="points">Collection of vertices to remove.</param>
        public static void RemoveSettings(ICollection<IEdgePoint> points)
        {
            // Empty input returns early. Each vertex is then handled on its own, and a vertex that
            // cannot be resolved to a workspace is skipped silently without stopping the rest.
            if (!points.Any())
            {
                return;
            }

            foreach (IEdgePoint point in points)
            {
                RemoveSettings(point);
            }
        }

        /// <summary>
        /// Remove the settings associated with the given vertex.
        /// </summary>
        /// <param name="point">Vertex to remove.</param>
        public static void RemoveSettings(IEdgePoint point)
        {
            // Null or deleted vertices are ignored, matching the single-vertex lookup.
            if (point == null || point.IsDeleted)
            {
                return;
            }

            // The document is reached through the master of the vertex's parent body, the same
            // route GetSettings takes for vertices.
            INominalBody body = Occurrence.GetMaster(point.GetParent<INominalBody>());
            if (body == null)
            {
                return;
            }
            // Only a Document can supply the workspace; any other type ends the call.
            Document doc = body.Definition.Document as Document;
            if (doc == null)
            {
                return;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return;
            }

            // The parent edge is the lookup key, as in GetSettings, but IsVertex is not tested
            // here, so the vertex is removed from whatever live settings the edge has.
            INominalEdge edge = point.Parent as INominalEdge;

            IAnalysisMeshEdgeSettings edgeSettings = workspace.FindSettings(edge);
            if (edgeSettings != null && !edgeSettings.IsDeleted)
            {
                // The single vertex is wrapped in a list because the removal method works on
                // collections.
                edgeSettings.RemoveVerticesFromSettings(new List<IEdgePoint> { point });
            }
        }

        /// <summary>
        /// Remove the settings associated with the given edge.
        /// </summary>
        /// <param name="edge">Edge to remove.</param>
        public static void RemoveSettings(INominalEdge edge)
        {
            // Null or deleted edges are ignored.
            if (edge == null || edge.IsDeleted)
            {
                return;
            }

            // The master is used only to reach the document; the workspace is searched with the
            // edge as passed.
            INominalEdge master = Occurrence.GetMaster(edge);

            if (master == null || master.Definition == null || master.Definition.Document == null)
            {
                return;
            }
            Document doc = master.Definition.Document as Document;
            if (doc == null)
            {
                return;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return;
            }

            // The edge as passed is the key, the same key GetSettings uses for an edge.
            IAnalysisMeshEdgeSettings edgeSettings = workspace.FindSettings(edge);

            if (edgeSettings != null && !edgeSettings.IsDeleted)
            {
                // The single edge is wrapped in a list because the removal method works on
                // collections.
                edgeSettings.RemoveEdgesFromSettings(new List<INominalEdge> { edge });
            }
        }

        /// <summary>
        /// Remove the settings associated with edges.
        /// </summary>
        /// <param name="edges">Edges to remove.</param>
        public static void RemoveSettings(ICollection<INominalEdge> edges)
        {
            // Empty input returns early; each edge is then removed on its own, and edges without
            // live settings are skipped.
            if (!edges.Any())
            {
                return;
            }

            foreach (INominalEdge edge in edges)
            {
                RemoveSettings(edge);
            }
        }

        /// <summary>
        /// Takes a body and removes all edge settings that are associated with it
        /// </summary>
        /// <param name="body"></param>
        public static void RemoveAllSettings(INominalBody body)
        {
            // A null body throws NullReferenceException at the Edges read. A body with no edges
            // needs no work and returns.
            if (!body.Edges.Any())
            {
                return;
            }

            // Every edge settings child of the body's parent gets all the body's edges removed,
            // whether or not it refers to them; the workspace is not consulted on this path.
            foreach (IAnalysisMeshEdgeSettings mesh in body.Parent.GetChildren<IAnalysisMeshEdgeSettings>())
            {
                mesh.RemoveEdgesFromSettings(body.Edges);
            }
        }

        /// <summary>
        /// Remove the cached settings associated with the specified definition.
        /// </summary>
        /// <param name="settingsDef"></param>
        public static void RemoveSettingsCache(IAnalysisMeshEdgeSettingsDef settingsDef)
        {
            // The definition's document must be a Document and must have a workspace; otherwise
            // nothing is removed and no error is raised.
            Document doc = settingsDef.Document as Document;

            if (doc == null)
            {
                return;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return;
            }

            // The evaluation handed to the workspace is the definition's evaluation in the context
            // DocManager gives for the document.
            IEvalContext context = DocManager.Instance.GetContext(doc);

            workspace.RemoveSettings(settingsDef.GetEvaluation(context));
        }

        /// <summary>
        /// Updates cached data for the specified mesh edge settings def
        /// </summary>
        /// <param name="edgeSettingsDef"></param>
        /// <param name="edgesAdded"></param>
        /// <param name="edgesRemoved"></param>
        public static void UpdateSettingsCache(IAnalysisMeshEdgeSettingsDef edgeSettingsDef, ICollection<IMoniker<INominalEdge>> edgesAdded, ICollection<IMoniker<INominalEdge>> edgesRemoved)
        {
            // Same guards as RemoveSettingsCache: a document that is not a Document, or one
            // without a workspace, ends the call with no change.
            Document doc = edgeSettingsDef.Document as Document;

            if (doc == null)
            {
                return;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return;
            }

            IEvalContext context = DocManager.Instance.GetContext(doc);

            // Monikers are resolved in the document context and any that do not resolve are
            // dropped, so the workspace receives only live edges. For example, three added
            // monikers of which one fails to resolve give a two-edge list.
            workspace.UpdateEdgeSettingsMappings(edgeSettingsDef.GetEvaluation(context),
                                                 edgesAdded.Select(m => m.Resolve(context)).Where(edge => edge != null).ToList(),
                                                 edgesRemoved.Select(m => m.Resolve(context)).Where(edge => edge != null).ToList());
        }

        /// <summary>
        /// Updates cached data for the specified mesh edge settings def
        /// </summary>
        /// <param name="edgeSettingsDef"></param>
        /// <param name="verticesAdded"></param>
        /// <param name="verticesRemoved"></param>
        public static void UpdateSettingsCache(IAnalysisMeshEdgeSettingsDef edgeSettingsDef, ICollection<IMoniker<IEdgePoint>> verticesAdded, ICollection<IMoniker<IEdgePoint>> verticesRemoved)
        {
            Document doc = edgeSettingsDef.Document as Document;

            if (doc == null)
            {
                return;
            }

            IAnalysisMeshInputs workspace = AnalysisMeshDataContainer.GetInputs(doc);

            if (workspace == null)
            {
                return;
            }

            IEvalContext context = DocManager.Instance.GetContext(doc);

            // Vertices are turned into their parent edges because the workspace mappings are
            // updated by edge. AddUnique keeps one entry per edge, so vertices A and B on edge E1
            // plus C on E2 give [E1, E2].
            ICollection<INominalEdge> edgesAdded = new List<INominalEdge>();
            foreach (IMoniker<IEdgePoint> moniker in verticesAdded)
            {
                // Added vertex monikers that do not resolve in this context are skipped.
                IEdgePoint addedPoint = moniker.Resolve(context);
                // Added vertex monikers that fail to resolve contribute no edge.
                if (addedPoint == null)
                    continue;
                INominalEdge nomEdge = addedPoint.Parent as INominalEdge;
                CollectionHelper.AddUnique(edgesAdded, nomEdge);
            }
            // The edges are turned back into monikers so that the call below can resolve them in
            // the same context as the edge overload does.
            ICollection<IMoniker<INominalEdge>> edgesAddedMonikers = Evaluation.GetMonikers(edgesAdded);

            ICollection<INominalEdge> edgesRemoved = new List<INominalEdge>();
            // Removed vertices are mapped to edges in the same way as added ones, with one filter
            // added below.
            foreach (IMoniker<IEdgePoint> moniker in verticesRemoved)
            {
                IEdgePoint removedPoint = moniker.Resolve(context);
                if (removedPoint == null)
                    continue;
                INominalEdge nomEdge = removedPoint.Parent as INominalEdge;
                // A removed vertex's edge is listed for removal only when IsEdgeExplicitSuppressed
                // is false for it; otherwise the edge keeps its mapping in the workspace.
                if (!edgeSettingsDef.IsEdgeExplicitSuppressed(nomEdge))
                {
                    CollectionHelper.AddUnique(edgesRemoved, nomEdge);
                }
            }
            // The removed edge list is deduplicated by AddUnique, so several removed vertices on
            // one edge list that edge once.
            ICollection<IMoniker<INominalEdge>> edgesRemovedMonikers = Evaluation.GetMonikers(edgesRemoved);

            // Both lists are resolved again in the document context and null results are dropped
            // before the workspace sees them; the lambda names refer to edges at this point.
            workspace.UpdateEdgeSettingsMappings(edgeSettingsDef.GetEvaluation(context),
                                                 edgesAddedMonikers.Select(m => m.Resolve(context)).Where(vertex => vertex != null).ToList(),
                                                 edgesRemovedMonikers.Select(m => m.Resolve(context)).Where(vertex => vertex != null).ToList());
        }

        /// <summary>
        /// Mesh inputs (parent) dictionary access property
        /// </summary>
        public bool IsSuppressed
        {
            get
            {
                // Suppression is stored on the definition, not on this evaluation, so any
                // evaluation reading the same definition sees the same value.
                return this.Definition.IsSuppressed;
            }
            set
            {
                this.Definition.IsSuppressed = value;
            }
        }

        /// <summary>
        /// Nominal edge definition moniker storage property
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            get
            {
                // Edge monikers on the definition are resolved in this evaluation's Context on
                // every read, so the result follows the definition's current list.
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalEdge>(Context, this.Definition.Edges));
            }
            set
            {
                // The list cannot be replaced; edges change through AddEdges,
                // RemoveEdgesFromSettings and the definition.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Update the settings to add edges to it
        /// </summary>
        /// <param name="nomEdges">Collection of edges to add to the settings.</param>
        public void AddEdges(ICollection<INominalEdge> nomEdges)
        {
            // Edges are converted to monikers before being handed to the definition, so this
            // evaluation holds no edge list of its own.
            this.Definition.AddEdges(Evaluation.GetMonikers(nomEdges));
        }

        /// <summary>
        /// Nominal edge Point definition moniker storage property
        /// </summary>
        public ICollection<IEdgePoint> Vertices
        {
            get
            {
                // Vertex monikers are resolved in this evaluation's Context on every read.
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<IEdgePoint>(Context, this.Definition.Vertices));
            }
            set
            {
                // The vertex list cannot be replaced; use AddVertices, RemoveVerticesFromSettings
                // or ClearVertices.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Update the settings to add vertices to it
        /// </summary>
        /// <param name="edgePoints">Collection of vertices to add to the settings.</param>
        public void AddVertices(ICollection<IEdgePoint> edgePoints)
        {
            // Vertices are stored as monikers on the definition, like edges.
            this.Definition.AddVertices(Evaluation.GetMonikers(edgePoints));
        }

        /// <summary>
        /// Whether or not the edge settings are for a vertex
        /// </summary>
        public bool IsVertex
        {
            get
            {
                // IsVertex is kept on the definition. GetSettings returns settings for a vertex
                // only while it is true.
                return this.Definition.IsVertex;
            }
            set
            {
                this.Definition.IsVertex = value;
            }
        }

        /// <summary>
        /// Diagonal of the containing body
        /// </summary>
        public double BodyDiagonal
        {
            get
            {
                // The diagonal lives on the definition; Create stores 0.0 there when no diagonal
                // is given.
                return this.Definition.BodyDiagonal;
            }
            set
            {
                this.Definition.BodyDiagonal = value;
            }
        }

        #region Flexible Parameters

        /// <summary>
        /// Gets a FEA_Mesh parameter value
        /// </summary>
        /// <param name="parameterType"></param>
        /// <returns></returns>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            // Current values come from the definition; this evaluation keeps no copy, so the typed
            // properties and this method read the same storage.
            return Definition.GetCurrentValue(parameterType);
        }

        /// <summary>
        /// Gets the list of current values for the edge settings object.
        /// </summary>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            return Definition.GetAllCurrentValues();
        }

        /// <summary>
        /// Gets a FEA_Mesh parameter default value
        /// </summary>
        /// <param name="parameterType"></param>
        /// <returns></returns>
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            // The revert method reads defaults through this call and applies them only when the
            // default is of the kind the property expects.
            return Definition.GetDefaultValue(parameterType);
        }

        /// <summary>
        /// Gets the dictionary of default values for the edge settings object.
        /// </summary>
        /// <returns>Dictionary of the default values, keyed by the corresponding parameter key enum.</returns>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            return Definition.GetAllDefaultValues();
        }

        #endregion Flexible Parameters

        /// <summary>
        /// Function to clear the vertices stored in the mesh settings
        /// </summary>
        public void ClearVertices()
        {
            // Only the vertex list on the definition is cleared; the edge list and the parameter
            // values are untouched.
            this.Definition.ClearVertices();
        }

        /// <summary>
        /// Checks that the Edge Settings have been enforced on the input edges but does not include vertices (!IsExplicit)
        /// </summary>
        /// <param name="edges">list of edges to check</param>
        public void UpdateEdgeDictionary(ICollection<INominalEdge> edges, bool isExplicit)
        {
            // Forwards the edges and the isExplicit flag unchanged to the definition.
            this.Definition.UpdateEdgeDictionary(edges, isExplicit);
        }

        /// <summary>
        /// Checks that the Edge Settings have been enforced on the input edges but does not include vertices (!IsExplicit)
        /// </summary>
        /// <param name="edge">edge to check</param>
        public bool IsEdgeExplicitSuppressed(INominalEdge edge)
        {
            // UpdateSettingsCache uses the definition's answer to this test to decide whether a
            // removed vertex's edge is unmapped.
            return this.Definition.IsEdgeExplicitSuppressed(edge);
        }

        /// <summary>
        /// Removes edges in the input collection from the dictionary used to keep track of the settings associated with each edge.
        /// The edges remain in the EdgeSettings, and continue to use EdgeSettings, but don't need to be tracked during the caching phase of mesh generation.
        /// </summary>
        /// <param name="edges">list of edges to remove</param>
        public void RemoveFromEdgeDictionary(ICollection<INominalEdge> edges)
        {
            // Delegates to the definition; the edges themselves stay in the settings' edge list.
            this.Definition.RemoveFromEdgeDictionary(edges);
        }

        /// <summary>
        /// This updates the default values of the edge settings (both in the set and map of the definition) without setting userDefined property.
        /// The new default values do not necessarily mean that the value will change.
        /// </summary>
        /// <param name="newDefaults">Dictionary of modified default values</param>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            //Update the defaults that are NOT been overriden by the user.
            this.Definition.UpdateDefaults(newDefaults);

            // Physics is always processed; any other key only when the user has not modified it.
            // The filter runs lazily per pair, and each pass clears its own key's flag before the
            // next pair is tested, so later keys are tested with the flags they had before the
            // call.
            foreach (var defaultMember in newDefaults.Where(pair => pair.Key == AnalysisMeshSettingsParameterType.Physics || !(GetPropertyModifiedByUser(pair.Key))))
            {
                // Records whether a setter was called for this key, which decides whether the
                // key's flag is cleared after the switch.
                bool modified = false;
                // Keys with no case here, such as CartesianSizeType, ConnectTolerance or
                // MeshMethod, leave the switch with modified false, so only the definition's own
                // default update applies to them.
                switch (defaultMember.Key)
                {
                    // Update the settings only if the default value corresponds to that value
                    case AnalysisMeshSettingsParameterType.Physics:
                        {
                            // The default must be an integer parameter. A default of any other
                            // kind makes the as-cast give null and the Value read throw
                            // NullReferenceException, and the same holds in each case below for
                            // its own expected kind.
                            PhysicsType? newValue = (PhysicsType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            // An equal value leaves modified false, so a user-set Physics that
                            // already matches keeps its user flag. A differing value is
                            // overwritten and loses the flag: Physics user-set to A with new
                            // default B ends as B, not user-modified.
                            if (Physics.HasValue)
                            {
                                if (Physics.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // The setter marks the key as user-modified; because modified is set,
                            // that mark is cleared again after the switch.
                            Physics = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
                        {
                            // String-stored boolean defaults go through Convert.ToBoolean, so
                            // default text other than "True" or "False" throws FormatException.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (RetryOnMeshFailure.HasValue)
                            {
                                if (RetryOnMeshFailure.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            RetryOnMeshFailure = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ElementShape:
                        {
                            // Integer default cast to the enum; an equal current value leaves the
                            // key untouched.
                            ElementShapeType? newValue = (ElementShapeType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (ElementShape.HasValue)
                            {
                                if (ElementShape.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            ElementShape = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.SolidElementShape:
                        {
                            ElementShapeType? newValue = (ElementShapeType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (SolidElementShape.HasValue)
                            {
                                if (SolidElementShape.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            SolidElementShape = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.SizeFunction:
                        {
                            // Same pattern as ElementShape: an equal value skips the write, a
                            // different one is written and then unflagged.
                            SizeFunctionType? newValue = (SizeFunctionType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (SizeFunction.HasValue)
                            {
                                if (SizeFunction.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            SizeFunction = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
                        {
                            // String default parsed with Convert.ToBoolean before comparison.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (UseFixedSizeFunctionForSheets.HasValue)
                            {
                                if (UseFixedSizeFunctionForSheets.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            UseFixedSizeFunctionForSheets = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.MinimumSize:
                        {
                            // Numeric defaults are read as IFlexibleNumericParameterValue. Equals
                            // here is exact while the setter compares with Accuracy.EqualLengths,
                            // so when the two differ only within that tolerance the setter writes
                            // nothing, yet modified is set and the flag cleared.
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (MinimumSize.HasValue)
                            {
                                if (MinimumSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // A negative length is skipped: nothing is written, modified stays
                            // false, and the current value and its flag are kept. For example, a
                            // default of -1.0 leaves MinimumSize as it was.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                MinimumSize = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (ProximityMinimumSize.HasValue)
                            {
                                if (ProximityMinimumSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative proximity sizes are skipped the same way, keeping the
                            // current value and flag.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                ProximityMinimumSize = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.MaximumFaceSize:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (MaximumFaceSize.HasValue)
                            {
                                if (MaximumFaceSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative face sizes are skipped; zero and positive ones are written.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                MaximumFaceSize = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.MaximumSize:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (MaximumSize.HasValue)
                            {
                                if (MaximumSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative global sizes are skipped; zero and positive ones are
                            // written.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                MaximumSize = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources:
                        {
                            ProximitySizeFunctionSourcesType? newValue = (ProximitySizeFunctionSourcesType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (ProximitySizeFunctionSources.HasValue)
                            {
                                if (ProximitySizeFunctionSources.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Integer default cast to the enum and written when it differs.
                            ProximitySizeFunctionSources = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ProximityDirection:
                        {
                            ProximityDirectionType? newValue = (ProximityDirectionType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (ProximityDirection.HasValue)
                            {
                                if (ProximityDirection.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            ProximityDirection = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.GrowthRate:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (GrowthRate.HasValue)
                            {
                                if (GrowthRate.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // The default is accepted only above 1.0: 0.5 and 1.0 are skipped and
                            // leave GrowthRate and its flag as they were, while 1.2 is written and
                            // unflagged.
                            if (!(newValue <= 1.0)) // value needs to be greater than 1
                            {
                                GrowthRate = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.GrowthHeight:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (GrowthHeight.HasValue)
                            {
                                if (GrowthHeight.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative heights are skipped; zero and positive heights are written.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                GrowthHeight = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (CurvatureNormalAngle.HasValue)
                            {
                                if (CurvatureNormalAngle.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative angles are skipped; this is the only angle range applied on
                            // the default path.
                            if (!Accuracy.AngleIsNegative(newValue))
                            {
                                CurvatureNormalAngle = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
                        {
                            // A negative default is skipped, as on revert, so the uint cast cannot wrap.
                            int defaultValue = (defaultMember.Value as IFlexibleIntegerParameterValue).Value;
                            if (defaultValue < 0)
                            {
                                break;
                            }
                            // Reached only for a default of zero or more, so the cast gives the
                            // same number.
                            uint newValue = (uint)defaultValue;

                            if (NumberOfCellsAcrossGap.HasValue)
                            {
                                if (NumberOfCellsAcrossGap.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Written through the setter, which stores the uint back as an int.
                            NumberOfCellsAcrossGap = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.Smoothing:
                        {
                            SmoothingType? newValue = (SmoothingType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (Smoothing.HasValue)
                            {
                                if (Smoothing.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Integer default cast to SmoothingType and written when it differs.
                            Smoothing = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.AdaptiveResolution:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (AdaptiveResolution.HasValue)
                            {
                                if (AdaptiveResolution.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // The default must lie in 0.0 to 2.0 inclusive: -0.1 and 2.5 are
                            // skipped, while 0.0 and 2.0 are written.
                            if (!((newValue < 0.0) || (newValue > 2.0)))
                            {
                                AdaptiveResolution = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.AutomaticElementSize:
                        {
                            // Parsed with Convert.ToBoolean; ElementSeedSize is handled under its
                            // own key, independently of this one.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (AutomaticElementSize.HasValue)
                            {
                                if (AutomaticElementSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            AutomaticElementSize = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ElementSeedSize:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (ElementSeedSize.HasValue)
                            {
                                if (ElementSeedSize.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative seed lengths are skipped, keeping the current value and
                            // flag.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                ElementSeedSize = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ShapeChecking:
                        {
                            // Integer default cast to ShapeCheckingType.
                            ShapeCheckingType? newValue = (ShapeCheckingType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (ShapeChecking.HasValue)
                            {
                                if (ShapeChecking.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            ShapeChecking = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.SheetMidsideNodes:
                        {
                            // Sheet and general midside defaults are handled under separate keys
                            // and can differ.
                            MidsideNodesType? newValue = (MidsideNodesType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (SheetMidsideNodes.HasValue)
                            {
                                if (SheetMidsideNodes.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            SheetMidsideNodes = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.MidsideNodes:
                        {
                            MidsideNodesType? newValue = (MidsideNodesType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (MidsideNodes.HasValue)
                            {
                                if (MidsideNodes.Equals(newValue))
                                {
                                    break;

                                }
                            }
                            MidsideNodes = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
                        {
                            // String default parsed with Convert.ToBoolean before comparison.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (ForceStraightEdgeSides.HasValue)
                            {
                                if (ForceStraightEdgeSides.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            ForceStraightEdgeSides = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
                        {
                            // Integer default cast to the mesher enum and written when it differs.
                            PatchConformingTriangleSurfaceMesherType? newValue = (PatchConformingTriangleSurfaceMesherType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (PatchConformingTriangleSurfaceMesher.HasValue)
                            {
                                if (PatchConformingTriangleSurfaceMesher.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            PatchConformingTriangleSurfaceMesher = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
                        {
                            MeshBasedDefeaturingType? newValue = (MeshBasedDefeaturingType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (MeshBasedDefeaturing.HasValue)
                            {
                                if (MeshBasedDefeaturing.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            MeshBasedDefeaturing = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (DefeaturingTolerance.HasValue)
                            {
                                if (DefeaturingTolerance.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative tolerances are skipped; zero and positive ones are written.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                DefeaturingTolerance = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
                        {
                            // String default parsed with Convert.ToBoolean before comparison.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (RemoveSmallHoles.HasValue)
                            {
                                if (RemoveSmallHoles.Equals(newValue))
                                {
                                    break;
                                }
                            }

                            RemoveSmallHoles = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
                        {
                            double newValue = (defaultMember.Value as IFlexibleNumericParameterValue).Value;

                            if (HoleRemovalTolerance.HasValue)
                            {
                                if (HoleRemovalTolerance.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            // Negative tolerances are skipped, as for the other lengths.
                            if (!Accuracy.LengthIsNegative(newValue))
                            {
                                HoleRemovalTolerance = newValue;
                                modified = true;
                            }
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.UseAllProcessors:
                        {
                            // String default parsed with Convert.ToBoolean before comparison.
                            bool? newValue = Convert.ToBoolean((defaultMember.Value as IFlexibleStringParameterValue).Value);

                            if (UseAllProcessors.HasValue)
                            {
                                if (UseAllProcessors.Equals(newValue))
                                {
                                    break;
                                }
                            }

                            UseAllProcessors = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.ProcessorLimit:
                        {
                            // The int default is cast to uint for comparison and assignment.
                            uint newValue = (uint)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (ProcessorLimit.HasValue)
                            {
                                if (ProcessorLimit.Equals(newValue))
                                {
                                    break;
                                }
                            }
                            ProcessorLimit = newValue;
                            modified = true;
                            break;
                        }
                    case AnalysisMeshSettingsParameterType.BlockingDecomposition:
                        {
                            // Integer default cast to BlockingDecompositionType.
                            BlockingDecompositionType? newValue = (BlockingDecompositionType)(defaultMember.Value as IFlexibleIntegerParameterValue).Value;

                            if (BlockingDecomposition.HasValue)
                            {
                                if (BlockingDecomposition.Equals(newValue))
                                {
                                    break;
                                }
                            }

                            BlockingDecomposition = newValue;
                            modified = true;
                            break;
                        }
                }
                // The flag is cleared only when a setter ran, so skipped keys keep their flags, as
                // do user-set Physics values that already matched the new default.
                if (modified)
                {
                    this.Definition.SetPropertyModifiedByUser(defaultMember.Key, false);
                }
            }
        }

        /// <summary>
        /// Determine whether the given parameter was changed by the user.
        /// </summary>
        /// <param name="parameterType"></param>
        /// <returns></returns>
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            // The flag is read from the definition; UpdateDefaults uses it to decide which keys to
            // leave alone.
            return this.Definition.GetPropertyModifiedByUser(parameterType);
        }

        /// <summary>
        /// Get a list of all properties modified by the user, and therefore can be reverted to their defaults.
        /// The returned list is immutable.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get
            {
                // Comes from the definition, and lists the keys that the setters flagged and that
                // were not cleared since.
                return this.Definition.ListOfPropertiesModifiedByUser;
            }
        }

        /// <summary>
        /// Reverts all edge settings that have been modified by the user to their default values.
        /// </summary>
        public void RevertAllModifiedSettingsToDefaults()
        {
            // Each listed property is reverted in turn; every revert writes the default through
            // its setter and then clears that property's flag.
            foreach (var property in this.ListOfPropertiesModifiedByUser)
            {
                RevertModifiedPropertyToItsDefaultValue(property);
            }
        }

        /// <summary>
        /// Gets an immutable list of the properties that are currently present in the edge settings map.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get
            {
                // Read from the definition's map, not from the user-modified flags, so it can list
                // keys that were never set by the user.
                return this.Definition.ListOfPropertiesForReset;
            }
        }

        /// <summary>
        /// Reverts a list of properties to their defaults and removes them from the edge settings map.
        /// </summary>
        /// <param name="propertyList">List of properties (parameter types) to be removed from the edge settings map.</param>
        public void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            // Delegates to the definition's map removal instead of calling the setters, so this
            // method itself sets or clears no flags.
            this.Definition.RemovePropertyListFromMap(propertyList);
        }

        /// <summary>
        /// Remove edges from the settings
        /// </summary>
        /// <param name="edges">Collection of edges to remove from the settings.  If the settings no longer refer to any
        /// edges, then it will remove itself.</param>
        public void RemoveEdgesFromSettings(ICollection<INominalEdge> edges)
        {
            // The edges are converted to monikers for the definition, which does the removal.
            this.Definition.RemoveEdgesFromSettings(Evaluation.GetMonikers(edges));
        }

        /// <summary>
        /// Remove vertices from the settings
        /// </summary>
        /// <param name="vertices">Collection of vertices to remove from the settings.  If the settings no longer refer to any
        /// vertices, then it will remove itself.</param>
        public void RemoveVerticesFromSettings(ICollection<IEdgePoint> vertices)
        {
            // The vertices are converted to monikers for the definition, which does the removal.
            this.Definition.RemoveVerticesFromSettings(Evaluation.GetMonikers(vertices));
        }

        /// <summary>
        /// Sets a list of flexible parameters.
        /// </summary>
        /// <param name="propertyList">List of properties to set in the feature.</param>
        public void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
        {
            // The pairs go to the definition's map as given; the typed setters, their null checks
            // and their flags are bypassed.
            this.Definition.AddPropertyListToMap(propertyList);
        }

        /// <summary>
        /// Reverts a particular edge setting to its default value.
        /// </summary>
        /// <param name="property">FeatureDef property key corresponding to the target edge setting.</param>
        private void RevertModifiedPropertyToItsDefaultValue(AnalysisMeshSettingsParameterType property)
        {
            // Keys with no case, such as ConnectTolerance or Thickness, keep their value; only the
            // flag clearing after the switch applies to them.
            switch (property)
            {
                case AnalysisMeshSettingsParameterType.Physics:
                    {
                        // A default is applied only when it is of the expected kind. A missing
                        // default or one of another kind leaves the value unchanged, though the
                        // flag is still cleared below. The assignment goes through the setter,
                        // which marks the property as modified.
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultPhysicsType)
                        {
                            Physics = (PhysicsType)defaultPhysicsType.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.RetryOnMeshFailure:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultRetry)
                        {
                            // The default text goes through Convert.ToBoolean, so text other than
                            // "True" or "False" throws FormatException here.
                            RetryOnMeshFailure = Convert.ToBoolean(defaultRetry.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ElementShape:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultElementShape)
                        {
                            ElementShape = (ElementShapeType)defaultElementShape.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.SolidElementShape:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultSolidElementShape)
                        {
                            SolidElementShape = (ElementShapeType)defaultSolidElementShape.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.SizeFunction:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultSizeFunction)
                        {
                            SizeFunction = (SizeFunctionType)defaultSizeFunction.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultUseFixedSizeFunctionForSheets)
                        {
                            UseFixedSizeFunctionForSheets = Convert.ToBoolean(defaultUseFixedSizeFunctionForSheets.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.MinimumSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultMinimumSize)
                        {
                            // A negative default length is not written; the property keeps its
                            // current value but still loses its flag. For example, a current
                            // MinimumSize of 3.0 with default -1.0 stays 3.0 but no longer counts
                            // as user-set.
                            if (!Accuracy.LengthIsNegative(defaultMinimumSize.Value))
                            {
                                MinimumSize = defaultMinimumSize.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ProximityMinimumSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultProximityMinimumSize)
                        {
                            if (!Accuracy.LengthIsNegative(defaultProximityMinimumSize.Value))
                            {
                                ProximityMinimumSize = defaultProximityMinimumSize.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.MaximumFaceSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultMaximumFaceSize)
                        {
                            if (!Accuracy.LengthIsNegative(defaultMaximumFaceSize.Value))
                            {
                                MaximumFaceSize = defaultMaximumFaceSize.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.MaximumSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultMaximumSize)
                        {
                            if (!Accuracy.LengthIsNegative(defaultMaximumSize.Value))
                            {
                                MaximumSize = defaultMaximumSize.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultProximitySizeFunctionSources)
                        {
                            ProximitySizeFunctionSources = (ProximitySizeFunctionSourcesType)defaultProximitySizeFunctionSources.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ProximityDirection:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultProximityDirection)
                        {
                            ProximityDirection = (ProximityDirectionType)defaultProximityDirection.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.GrowthRate:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultGrowthRate)
                        {
                            // Defaults of 1.0 or below are not written; the current GrowthRate
                            // stays while its flag is cleared.
                            if (!(defaultGrowthRate.Value <= 1.0))  // value should be greater than 1.0
                            {
                                GrowthRate = defaultGrowthRate.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.GrowthHeight:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultGrowthHeight)
                        {
                            if (!Accuracy.LengthIsNegative(defaultGrowthHeight.Value))
                            {
                                GrowthHeight = defaultGrowthHeight.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.CurvatureNormalAngle:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultCurvatureNormalAngle)
                        {
                            // Negative default angles are not written; the current angle stays.
                            if (!Accuracy.AngleIsNegative(defaultCurvatureNormalAngle.Value))
                            {
                                CurvatureNormalAngle = defaultCurvatureNormalAngle.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultNumberOfCellsAcrossGap)
                        {
                            // Negative integer defaults are skipped, so the uint conversion
                            // receives only 0 or more.
                            if (defaultNumberOfCellsAcrossGap.Value >= 0)
                                NumberOfCellsAcrossGap = (uint)defaultNumberOfCellsAcrossGap.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.Smoothing:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultSmoothing)
                        {
                            Smoothing = (SmoothingType)defaultSmoothing.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.AdaptiveResolution:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultAdaptiveResolution)
                        {
                            // Only defaults in 0.0 to 2.0 inclusive are written; others leave the
                            // current value in place.
                            if (!((defaultAdaptiveResolution.Value < 0.0) || (defaultAdaptiveResolution.Value > 2.0)))
                            {
                                AdaptiveResolution = defaultAdaptiveResolution.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.AutomaticElementSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultAutomaticElementSize)
                        {
                            AutomaticElementSize = Convert.ToBoolean(defaultAutomaticElementSize.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ElementSeedSize:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultElementSeedSize)
                        {
                            // Negative seed lengths are not written, matching the UpdateDefaults
                            // rule.
                            if (!Accuracy.LengthIsNegative(defaultElementSeedSize.Value))
                            {
                                ElementSeedSize = defaultElementSeedSize.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ShapeChecking:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultShapeChecking)
                        {
                            ShapeChecking = (ShapeCheckingType)defaultShapeChecking.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.SheetMidsideNodes:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultSheetMidsideNodes)
                        {
                            SheetMidsideNodes = (MidsideNodesType)defaultSheetMidsideNodes.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.MidsideNodes:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultMidsideNodes)
                        {
                            MidsideNodes = (MidsideNodesType)defaultMidsideNodes.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ForceStraightEdgeSides:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultForceStraightEdgeSides)
                        {
                            ForceStraightEdgeSides = Convert.ToBoolean(defaultForceStraightEdgeSides.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultPatchConformingTriangleSurfaceMesher)
                        {
                            PatchConformingTriangleSurfaceMesher = (PatchConformingTriangleSurfaceMesherType)defaultPatchConformingTriangleSurfaceMesher.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.MeshBasedDefeaturing:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultMeshBasedDefeaturing)
                        {
                            MeshBasedDefeaturing = (MeshBasedDefeaturingType)defaultMeshBasedDefeaturing.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.DefeaturingTolerance:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultDefeaturingTolerance)
                        {
                            // Negative tolerances are not written.
                            if (!Accuracy.LengthIsNegative(defaultDefeaturingTolerance.Value))
                            {
                                DefeaturingTolerance = defaultDefeaturingTolerance.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.RemoveSmallHoles:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultRemoveSmallHoles)
                        {
                            RemoveSmallHoles = Convert.ToBoolean(defaultRemoveSmallHoles.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.HoleRemovalTolerance:
                    {
                        if (GetDefaultValue(property) is IFlexibleNumericParameterValue defaultHoleRemovalTolerance)
                        {
                            // Negative tolerances are not written.
                            if (!Accuracy.LengthIsNegative(defaultHoleRemovalTolerance.Value))
                            {
                                HoleRemovalTolerance = defaultHoleRemovalTolerance.Value;
                            }
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.UseAllProcessors:
                    {
                        if (GetDefaultValue(property) is IFlexibleStringParameterValue defaultUseAllProcessors)
                        {
                            UseAllProcessors = Convert.ToBoolean(defaultUseAllProcessors.Value);
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.ProcessorLimit:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultProcessorLimit)
                        {
                            // The integer default is cast to uint and assigned through the setter.
                            ProcessorLimit = (uint)defaultProcessorLimit.Value;
                        }
                        break;
                    }
                case AnalysisMeshSettingsParameterType.BlockingDecomposition:
                    {
                        if (GetDefaultValue(property) is IFlexibleIntegerParameterValue defaultBlockingDecompositionType)
                        {
                            BlockingDecomposition = (BlockingDecompositionType)defaultBlockingDecompositionType.Value;
                        }
                        break;
                    }
            }
            // Runs for every property, handled or not and whether or not a default was written,
            // cancelling the user-modified mark that any setter call above has just set.
            this.Definition.SetPropertyModifiedByUser(property, false);
        }
    }
}
