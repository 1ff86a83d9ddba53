/*
 * Exposes analysis mesh settings for a set of faces as typed nullable properties over a flexible
 * parameter map held by the definition, plus static helpers that create, look up, remove and
 * re-sync those settings through a document's mesh inputs. Each property reads and writes one
 * AnalysisMeshSettingsParameterType entry: enums and counts are stored as integers, lengths and
 * angles go through unit helpers, and flags and some doubles are stored as strings parsed with
 * Convert. Create builds a definition on the master part with monikers of the master faces,
 * evaluates it in the master's context, registers it with the document's AnalysisMeshDataContainer
 * inputs when they exist, and returns the occurrence that matches the caller's parent. Lookup and
 * removal first resolve a face to its master's OblaLio document, and the two cache helpers keep
 * that document's inputs in step when a definition is removed or its face list changes.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The settings values live in the base class's flexible parameter map, keyed by
    /// AnalysisMeshSettingsParameterType; this class adds no value storage of its own apart from
    /// cachedDataState.
    /// </summary>
    public class AnalysisMeshFaceSettings : ObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IAnalysisMeshFaceSettings
    {
        /// <summary>
        /// Used only by CheckUpdate, which hands this evaluation to it; the constructor does not
        /// set it, so it starts at its default.
        /// </summary>
        private CachedDataState cachedDataState;

        /// <summary>
        /// Passes the context and definition straight to the flexible-parameter base; the static
        /// Create methods obtain instances through the definition's GetEvaluation instead of
        /// calling this directly.
        /// </summary>
        protected internal AnalysisMeshFaceSettings(IEvalContext context, IAnalysisMeshFaceSettingsDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so passing any other kind of instance throws
        /// InvalidCastException rather than returning null.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshFaceSettingsOcc((ITransformInstance)instance, (IAnalysisMeshFaceSettings)this);
        }

        /// <summary>
        /// Extends the base record with the update state of every face in Faces, so the recorded
        /// state reflects both this object and the faces it is attached to.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            // A null state is ignored without error, and in that case neither the base nor the
            // faces are recorded.
            if (state == (IUpdateState)null)
                return;
            base.RecordUpdateState(state);
            // Faces is re-evaluated from the definition's monikers on each call, so only faces
            // that currently resolve in this context contribute their state.
            foreach (INominalFace nominalFace in this.Faces)
                state.AddState(((IEvaluation)nominalFace).UpdateState);
        }

        /// <summary>
        /// Builds the moniker relative to the given source context, whereas Moniker below always
        /// uses this object's own Context.
        /// </summary>
        public IMoniker<IAnalysisMeshFaceSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshFaceSettings>(sourceContext);
        }

        public IMoniker<IAnalysisMeshFaceSettings> Moniker => this.GetMoniker<IAnalysisMeshFaceSettings>(this.Context);

        /// <summary>
        /// The cast assumes the base definition is an IAnalysisMeshFaceSettingsDef; the other
        /// definition-level members below all go through this property.
        /// </summary>
        public IAnalysisMeshFaceSettingsDef Definition => (IAnalysisMeshFaceSettingsDef)base.Definition;

        /// <summary>
        /// Forwards both get and set to the base Parent so it can be reached through the interface
        /// type.
        /// </summary>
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
        /// Delegates the staleness check to cachedDataState, passing this object as the evaluation
        /// to be checked.
        /// </summary>
        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate((IEvaluation)this);
        }

        /// <summary>
        /// Only forwards to the base Update; no settings-specific work is added here.
        /// </summary>
        public void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The enum properties all follow this shape: the value is stored as a plain integer, null
        /// means the entry is absent, and the setter refuses null.
        /// </summary>
        public PhysicsType? Physics
        {
            // GetIntegerValue yields an int?, and the pattern matches only when a value is
            // present; the int is cast to the enum without a range check, so a stored 99 comes
            // back as (PhysicsType)99 even if no such member is defined.
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.Physics) is int num ? (PhysicsType?)num : new PhysicsType?();
            set
            {
                // Because null is rejected here, this property offers no way to clear an entry
                // once it has been set.
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.Physics));
                // The enum is written as its underlying integer, which the getter casts back on
                // the next read.
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.Physics, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// Flags are kept as string parameter values rather than integers, and the getter converts
        /// them back with Convert.ToBoolean.
        /// </summary>
        public bool? RetryOnMeshFailure
        {
            get
            {
                IFlexibleParameterValue result;
                // A present entry that is not a string value reads as null, the same as a missing
                // one; Convert.ToBoolean accepts "True" or "False" in any case and throws
                // FormatException for any other non-null text.
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            // Unlike the guarded setters, this one accepts null, which removes the parameter from
            // the map so the getter returns null.
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.RetryOnMeshFailure, value?.ToString());
        }

        /// <summary>
        /// Same integer-backed enum pattern as Physics, with no comparison before the write.
        /// </summary>
        public SizeFunctionType? SizeFunction
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction) is int num ? (SizeFunctionType?)num : new SizeFunctionType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.SizeFunction));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SizeFunction, new int?((int)value.Value));
            }
        }

        public ElementShapeType? ElementShape
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape) is int num ? (ElementShapeType?)num : new ElementShapeType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ElementShape));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ElementShape, new int?((int)value.Value));
            }
        }

        public ElementShapeType? SolidElementShape
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape) is int num ? (ElementShapeType?)num : new ElementShapeType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.SolidElementShape));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SolidElementShape, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// value?.ToString() writes "True" or "False", which are exactly the forms the getter's
        /// Convert.ToBoolean reads back.
        /// </summary>
        public bool? UseFixedSizeFunctionForSheets
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, value?.ToString());
        }

        /// <summary>
        /// Lengths go through GetLengthValue and SetLengthValue, which handle any unit conversion;
        /// null passes straight through because these setters have no guard.
        /// </summary>
        public double? MinimumSize
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.MinimumSize, value);
        }

        public double? ProximityMinimumSize
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.ProximityMinimumSize, value);
        }

        public double? MaximumFaceSize
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumFaceSize, value);
        }

        public double? MaximumSize
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.MaximumSize, value);
        }

        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources) is int num ? (ProximitySizeFunctionSourcesType?)num : new ProximitySizeFunctionSourcesType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// The value is stored under the BoundingBoxDirection key, not a key named after this
        /// property, so reading, resetting or copying that key is what affects ProximityDirection.
        /// </summary>
        public ProximityDirectionType? ProximityDirection
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.BoundingBoxDirection) is int num ? (ProximityDirectionType?)num : new ProximityDirectionType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.BoundingBoxDirection));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BoundingBoxDirection, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// A plain double read with TryGetDoubleValue, unlike GrowthHeight just below, which is
        /// stored through the length helpers.
        /// </summary>
        public double? GrowthRate
        {
            get => this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.InflationGrowthRate);
            set => this.SetDoubleValue(AnalysisMeshSettingsParameterType.InflationGrowthRate, value);
        }

        public double? GrowthHeight
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.InflationMaximumThicknessHt);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.InflationMaximumThicknessHt, value);
        }

        /// <summary>
        /// Stored through the angle helpers, unlike SplitAngle further down, which is kept as a raw
        /// string.
        /// </summary>
        public double? CurvatureNormalAngle
        {
            get => this.TryGetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle);
            set => this.SetAngleValue(AnalysisMeshSettingsParameterType.CurvatureNormalAngle, value);
        }

        /// <summary>
        /// The uint is cast to int for storage and back to uint on read; in an unchecked context
        /// 3000000000 is stored as -1294967296 and read back as 3000000000, so values beyond
        /// int.MaxValue still round-trip.
        /// </summary>
        public uint? NumberOfCellsAcrossGap
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap) is int num ? new uint?((uint)num) : new uint?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap, new int?((int)value.Value));
            }
        }

        public SmoothingType? Smoothing
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing) is int num ? (SmoothingType?)num : new SmoothingType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.Smoothing));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.Smoothing, new int?((int)value.Value));
            }
        }

        public double? AdaptiveResolution
        {
            get => this.TryGetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution);
            set => this.SetDoubleValue(AnalysisMeshSettingsParameterType.AdaptiveResolution, value);
        }

        public bool? AutomaticElementSize
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.AutomaticElementSize, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.AutomaticElementSize, value?.ToString());
        }

        public double? ElementSeedSize
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.ElementSeedSize, value);
        }

        public ShapeCheckingType? ShapeChecking
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking) is int num ? (ShapeCheckingType?)num : new ShapeCheckingType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ShapeChecking));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ShapeChecking, new int?((int)value.Value));
            }
        }

        public MidsideNodesType? SheetMidsideNodes
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes) is int num ? (MidsideNodesType?)num : new MidsideNodesType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.SheetMidsideNodes));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SheetMidsideNodes, new int?((int)value.Value));
            }
        }

        public MidsideNodesType? MidsideNodes
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes) is int num ? (MidsideNodesType?)num : new MidsideNodesType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.MidsideNodes));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MidsideNodes, new int?((int)value.Value));
            }
        }

        public bool? ForceStraightEdgeSides
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides, value?.ToString());
        }

        public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher) is int num ? (PatchConformingTriangleSurfaceMesherType?)num : new PatchConformingTriangleSurfaceMesherType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher, new int?((int)value.Value));
            }
        }

        public MeshBasedDefeaturingType? MeshBasedDefeaturing
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing) is int num ? (MeshBasedDefeaturingType?)num : new MeshBasedDefeaturingType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.MeshBasedDefeaturing));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// From here on, most guarded setters first read the current value and return without
        /// writing when it is unchanged, so setting the same value twice issues only one
        /// SetIntegerValue.
        /// </summary>
        public CartesianSizeType? CartesianSizeType
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType) is int num ? (CartesianSizeType?)num : new CartesianSizeType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.CartesianSizeType));
                CartesianSizeType? cartesianSizeType = this.CartesianSizeType;
                // Past the null guard value always has a value, so the test reduces to the current
                // value being present and equal: current Cartesian A set to A returns early, while
                // a current null always leads to a write.
                if (cartesianSizeType.HasValue && cartesianSizeType.GetValueOrDefault() == value.GetValueOrDefault() && cartesianSizeType.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianSizeType, new int?((int)value.Value));
            }
        }

        public double? DefeaturingTolerance
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.DefeaturingTolerance, value);
        }

        public bool? RemoveSmallHoles
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.RemoveSmallHoles, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.RemoveSmallHoles, value?.ToString());
        }

        public double? HoleRemovalTolerance
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance);
            set => this.SetLengthValue(AnalysisMeshSettingsParameterType.HoleRemovalTolerance, value);
        }

        public bool? UseAllProcessors
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.UseAllProcessors, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.UseAllProcessors, value?.ToString());
        }

        /// <summary>
        /// Uses the same uint-to-int storage cast as NumberOfCellsAcrossGap, with no check against
        /// the current value.
        /// </summary>
        public uint? ProcessorLimit
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit) is int num ? new uint?((uint)num) : new uint?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ProcessorLimit));
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.ProcessorLimit, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// Applies the same compare-before-write step as CartesianSizeType, reading the current
        /// value through the property getter.
        /// </summary>
        public BlockingDecompositionType? BlockingDecomposition
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition) is int num ? (BlockingDecompositionType?)num : new BlockingDecompositionType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.BlockingDecomposition));
                BlockingDecompositionType? blockingDecomposition = this.BlockingDecomposition;
                if (blockingDecomposition.HasValue && blockingDecomposition.GetValueOrDefault() == value.GetValueOrDefault() && blockingDecomposition.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockingDecomposition, new int?((int)value.Value));
            }
        }

        public bool? CreateOGridInflation
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.CreateOGridInflation, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set => this.SetStringValue(AnalysisMeshSettingsParameterType.CreateOGridInflation, value?.ToString());
        }

        public double? ConnectTolerance
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.ConnectTolerance, out result) && result is IFlexibleStringParameterValue valueObj ? new double?(Convert.ToDouble(valueObj.Value)) : new double?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ConnectTolerance));
                double? connectTolerance = this.ConnectTolerance;
                // The equality test is exact double comparison against the parsed string, so a
                // value that differs only in its last bits is written again.
                if (connectTolerance.HasValue && connectTolerance.GetValueOrDefault() == value.GetValueOrDefault() && connectTolerance.HasValue == value.HasValue)
                    return;
                // Convert.ToString writes the double in the current culture's number format, which
                // the getter parses back using the same culture.
                this.SetStringValue(AnalysisMeshSettingsParameterType.ConnectTolerance, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// A length that uses the compare-before-write step; the comparison is made against
        /// GetLengthValue's result, so it follows whatever units that helper returns.
        /// </summary>
        public double? CartesianSize
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize);
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.CartesianSize));
                double? cartesianSize = this.CartesianSize;
                if (cartesianSize.HasValue && cartesianSize.GetValueOrDefault() == value.GetValueOrDefault() && cartesianSize.HasValue == value.HasValue)
                    return;
                this.SetLengthValue(AnalysisMeshSettingsParameterType.CartesianSize, value);
            }
        }

        public double? KeyPointTolerance
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.KeyPointTolerance, out result) && result is IFlexibleStringParameterValue valueObj ? new double?(Convert.ToDouble(valueObj.Value)) : new double?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.KeyPointTolerance));
                double? keyPointTolerance = this.KeyPointTolerance;
                if (keyPointTolerance.HasValue && keyPointTolerance.GetValueOrDefault() == value.GetValueOrDefault() && keyPointTolerance.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.KeyPointTolerance, Convert.ToString(value.Value));
            }
        }

        public CartesianGridSpacingType? CartesianGridSpacing
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing) is int num ? (CartesianGridSpacingType?)num : new CartesianGridSpacingType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.CartesianGridSpacing));
                CartesianGridSpacingType? cartesianGridSpacing = this.CartesianGridSpacing;
                if (cartesianGridSpacing.HasValue && cartesianGridSpacing.GetValueOrDefault() == value.GetValueOrDefault() && cartesianGridSpacing.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.CartesianGridSpacing, new int?((int)value.Value));
            }
        }

        public BlockMaterialOptionType? BlockMaterialOption
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption) is int num ? (BlockMaterialOptionType?)num : new BlockMaterialOptionType?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.BlockMaterialOption));
                BlockMaterialOptionType? blockMaterialOption = this.BlockMaterialOption;
                if (blockMaterialOption.HasValue && blockMaterialOption.GetValueOrDefault() == value.GetValueOrDefault() && blockMaterialOption.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.BlockMaterialOption, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// Unlike the earlier flags, this one rejects null and skips the write when the value is
        /// unchanged; Convert.ToString(bool) produces the same "True" or "False" forms the getter
        /// parses.
        /// </summary>
        public bool? ImproveAssociation
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.ImproveAssociation, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ImproveAssociation));
                bool? imporveAssociation = this.ImproveAssociation;
                if (imporveAssociation.HasValue && imporveAssociation.GetValueOrDefault() == value.GetValueOrDefault() && imporveAssociation.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.ImproveAssociation, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// Same compare-before-write length pattern as CartesianSize, with null rejected.
        /// </summary>
        public double? Thickness
        {
            get => this.GetLengthValue(AnalysisMeshSettingsParameterType.Thickness);
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.Thickness));
                double? thickness = this.Thickness;
                if (thickness.HasValue && thickness.GetValueOrDefault() == value.GetValueOrDefault() && thickness.HasValue == value.HasValue)
                    return;
                this.SetLengthValue(AnalysisMeshSettingsParameterType.Thickness, value);
            }
        }

        /// <summary>
        /// The int is stored as it is with no cast, so negative and zero counts are accepted.
        /// </summary>
        public int? SweepNumDivisions
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions);
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.SweepNumDivisions));
                int? sweepNumDivisions = this.SweepNumDivisions;
                if (sweepNumDivisions.HasValue && sweepNumDivisions.GetValueOrDefault() == value.GetValueOrDefault() && sweepNumDivisions.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.SweepNumDivisions, value);
            }
        }

        /// <summary>
        /// Inside the body, MeshMethod? names the enum type, while this.MeshMethod reads this
        /// property.
        /// </summary>
        public MeshMethod? MeshMethod
        {
            get => this.GetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod) is int num ? (MeshMethod?)num : new MeshMethod?();
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.MeshMethod));
                MeshMethod? meshMethod = this.MeshMethod;
                if (meshMethod.HasValue && meshMethod.GetValueOrDefault() == value.GetValueOrDefault() && meshMethod.HasValue == value.HasValue)
                    return;
                this.SetIntegerValue(AnalysisMeshSettingsParameterType.MeshMethod, new int?((int)value.Value));
            }
        }

        /// <summary>
        /// A string-backed flag with a null guard and compare-before-write, following the same
        /// shape as ImproveAssociation.
        /// </summary>
        public bool? AssociateInner
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.AssociateInner, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.AssociateInner));
                bool? associateInner = this.AssociateInner;
                if (associateInner.HasValue && associateInner.GetValueOrDefault() == value.GetValueOrDefault() && associateInner.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.AssociateInner, Convert.ToString(value.Value));
            }
        }

        public bool? NormalProjection
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.NormalProjection, out result) && result is IFlexibleStringParameterValue valueObj ? new bool?(Convert.ToBoolean(valueObj.Value)) : new bool?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.NormalProjection));
                bool? normalProjection = this.NormalProjection;
                if (normalProjection.HasValue && normalProjection.GetValueOrDefault() == value.GetValueOrDefault() && normalProjection.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.NormalProjection, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// Although it is an angle, it is stored as a culture-formatted string rather than through
        /// the angle helpers used by CurvatureNormalAngle, so no unit conversion is applied here.
        /// </summary>
        public double? SplitAngle
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.SplitAngle, out result) && result is IFlexibleStringParameterValue valueObj ? new double?(Convert.ToDouble(valueObj.Value)) : new double?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.SplitAngle));
                double? splitAngle = this.SplitAngle;
                if (splitAngle.HasValue && splitAngle.GetValueOrDefault() == value.GetValueOrDefault() && splitAngle.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.SplitAngle, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// A string-backed double with the same culture-dependent round trip as ConnectTolerance.
        /// </summary>
        public double? CharacteristicLength
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.CharacteristicLength, out result) && result is IFlexibleStringParameterValue valueObj ? new double?(Convert.ToDouble(valueObj.Value)) : new double?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.CharacteristicLength));
                double? characteristicLength = this.CharacteristicLength;
                if (characteristicLength.HasValue && characteristicLength.GetValueOrDefault() == value.GetValueOrDefault() && characteristicLength.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.CharacteristicLength, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// A string-backed double; as with the others of this kind, an unchanged value causes no
        /// write.
        /// </summary>
        public double? ElementQuality
        {
            get
            {
                IFlexibleParameterValue result;
                return this.TryGetParameter(AnalysisMeshSettingsParameterType.ElementQuality, out result) && result is IFlexibleStringParameterValue valueObj ? new double?(Convert.ToDouble(valueObj.Value)) : new double?();
            }
            set
            {
                if (!value.HasValue)
                    throw new ArgumentException(string.Format("Parameter {0} cannot be set as null.", (object)AnalysisMeshSettingsParameterType.ElementQuality));
                double? elementQuality = this.ElementQuality;
                if (elementQuality.HasValue && elementQuality.GetValueOrDefault() == value.GetValueOrDefault() && elementQuality.HasValue == value.HasValue)
                    return;
                this.SetStringValue(AnalysisMeshSettingsParameterType.ElementQuality, Convert.ToString(value.Value));
            }
        }

        /// <summary>
        /// Builds new settings for the given faces, with an optional initial parameter map, and
        /// returns them as seen from parent.
        /// </summary>
        public static IAnalysisMeshFaceSettings Create(
      IPart parent,
      ICollection<INominalFace> nomFaces,
      IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap = null)
        {
            // Only parent is validated here; nomFaces is handed straight to GetMasters.
            OblaLio.Argument.IsNotNull(nameof(parent), (object)parent);
            // Settings are always defined on the master part, so creating them from an occurrence
            // and from its master both produce a definition on the same part.
            IPart master = OblaLio.Occurrence.GetMaster<IPart>(parent);
            // Faces are reduced to their masters so the definition holds master-face monikers
            // regardless of which occurrence the caller passed.
            ICollection<INominalFace> masters = OblaLio.Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)nomFaces);
            // A missing map becomes an empty dictionary, so the definition never receives null and
            // starts with no parameters set.
            if (parameterMap == null)
                parameterMap = (IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>)new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            AnalysisMeshFaceSettingsDef definition = new AnalysisMeshFaceSettingsDef(master.Definition, OblaLio.Evaluation.GetMonikers<INominalFace>(masters), parameterMap);
            // The evaluation is taken in the master's context, matching the master-level
            // definition built just above.
            IAnalysisMeshFaceSettings evaluation = ((IAnalysisMeshFaceSettingsDef)definition).GetEvaluation(((IEvaluation)master).Context);
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(((IDefinition)definition).Document);
            // Without mesh inputs on the document, the settings are still created and returned but
            // are not registered, so the face lookups below will not find them.
            if (inputs != null)
                inputs.AddFaceSettings(evaluation);
            // Maps the master-level evaluation back into parent's context, so an occurrence parent
            // receives the matching occurrence.
            return OblaLio.Occurrence.GetEquivalentOccurrence<IAnalysisMeshFaceSettings>((IEvaluation)parent, evaluation);
        }

        /// <summary>
        /// Builds settings for the given faces with their parameters taken from other, following
        /// the same steps as the map-based Create.
        /// </summary>
        public static IAnalysisMeshFaceSettings Create(
          IPart parent,
          ICollection<INominalFace> nomFaces,
          IAnalysisMeshFaceSettings other)
        {
            OblaLio.Argument.IsNotNull(nameof(parent), (object)parent);
            IPart master = OblaLio.Occurrence.GetMaster<IPart>(parent);
            ICollection<INominalFace> masters = OblaLio.Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)nomFaces);
            // The source map is keyed by ExtensibleEnum, so it is re-keyed into a plain dictionary
            // for the new definition's constructor.
            IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> parameterMap = ((IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>)other.Definition).ParameterMap;
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> dictionary = (IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>)new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            // Each key is explicitly cast to the enum; if two keys cast to the same value, the
            // later one wins because the indexer overwrites.
            foreach (KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> keyValuePair in (IEnumerable<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>)parameterMap)
                dictionary[(AnalysisMeshSettingsParameterType)keyValuePair.Key] = keyValuePair.Value;
            AnalysisMeshFaceSettingsDef definition = new AnalysisMeshFaceSettingsDef(master.Definition, OblaLio.Evaluation.GetMonikers<INominalFace>(masters), dictionary);
            IAnalysisMeshFaceSettings evaluation = ((IAnalysisMeshFaceSettingsDef)definition).GetEvaluation(((IEvaluation)master).Context);
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(((IDefinition)definition).Document);
            if (inputs != null)
                inputs.AddFaceSettings(evaluation);
            return OblaLio.Occurrence.GetEquivalentOccurrence<IAnalysisMeshFaceSettings>((IEvaluation)parent, evaluation);
        }

        /// <summary>
        /// Returns the live settings registered for a face, or null when the face or its settings
        /// cannot be found.
        /// </summary>
        public static IAnalysisMeshFaceSettings GetSettings(INominalFace nomFace)
        {
            // Null and deleted faces return null before any master lookup takes place.
            if (nomFace == null || nomFace.IsDeleted)
                return (IAnalysisMeshFaceSettings)null;
            INominalFace master = OblaLio.Occurrence.GetMaster<INominalFace>(nomFace);
            // Null is returned for a face whose master, definition or document is missing, or
            // whose document is not a OblaLio document, because the mesh inputs are kept per
            // document.
            if (master == null || master.Definition == null || ((IDefinition)master.Definition).Document == null || !(((IDefinition)master.Definition).Document is OblaLio.Document document))
                return (IAnalysisMeshFaceSettings)null;
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
            if (inputs == null)
                return (IAnalysisMeshFaceSettings)null;
            // The lookup uses the face as passed, not its master; only the document comes from the
            // master.
            IAnalysisMeshFaceSettings settings = inputs.FindSettings(nomFace);
            // Settings found but already deleted are treated as absent.
            return settings != null && !settings.IsDeleted ? settings : (IAnalysisMeshFaceSettings)null;
        }

        /// <summary>
        /// Faces with no settings are left out, so the result may hold fewer entries than the
        /// input, and duplicate faces collapse to one key.
        /// </summary>
        public static IDictionary<INominalFace, IAnalysisMeshFaceSettings> GetSettings(
          ICollection<INominalFace> nomFaces)
        {
            // An empty input returns the shared Default empty dictionary rather than a new one.
            if (!((IEnumerable<INominalFace>)nomFaces).Any<INominalFace>())
                return OblaLio.Collections.EmptyDictionary<INominalFace, IAnalysisMeshFaceSettings>.Default;
            Dictionary<INominalFace, IAnalysisMeshFaceSettings> dictionary = new Dictionary<INominalFace, IAnalysisMeshFaceSettings>();
            foreach (INominalFace nomFace in (IEnumerable<INominalFace>)nomFaces)
            {
                // Each face goes through the single-face lookup, so the same null, deleted and
                // document checks apply to each one.
                IAnalysisMeshFaceSettings settings = AnalysisMeshFaceSettings.GetSettings(nomFace);
                if (settings != null)
                    dictionary[nomFace] = settings;
            }
            return (IDictionary<INominalFace, IAnalysisMeshFaceSettings>)dictionary;
        }

        /// <summary>
        /// Detaches one face from whatever settings currently hold it, leaving the settings object
        /// itself in place.
        /// </summary>
        public static void RemoveSettings(INominalFace nomFace)
        {
            // The same guards as GetSettings apply; a face that cannot be resolved to a OblaLio
            // document is ignored without error.
            if (nomFace == null || nomFace.IsDeleted)
                return;
            INominalFace master = OblaLio.Occurrence.GetMaster<INominalFace>(nomFace);
            if (master == null || master.Definition == null || ((IDefinition)master.Definition).Document == null || !(((IDefinition)master.Definition).Document is OblaLio.Document document))
                return;
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
            if (inputs == null)
                return;
            IAnalysisMeshFaceSettings settings = inputs.FindSettings(nomFace);
            // Nothing happens when the face has no settings, or when its settings are already
            // deleted.
            if (settings == null || settings.IsDeleted)
                return;
            // The master face is passed, which matches the master-face monikers that Create stores
            // in the definition.
            settings.RemoveFacesFromSettings((ICollection<INominalFace>)new List<INominalFace>() {
                OblaLio.Occurrence.GetMaster<INominalFace>(nomFace)
            });
        }

        /// <summary>
        /// An empty collection returns at once; otherwise each face is handled on its own, so one
        /// unresolved face does not stop the rest.
        /// </summary>
        public static void RemoveSettings(ICollection<INominalFace> nomFaces)
        {
            if (!((IEnumerable<INominalFace>)nomFaces).Any<INominalFace>())
                return;
            foreach (INominalFace nomFace in (IEnumerable<INominalFace>)nomFaces)
                AnalysisMeshFaceSettings.RemoveSettings(nomFace);
        }

        /// <summary>
        /// Removes the evaluation of the given definition from its document's mesh inputs.
        /// </summary>
        public static void RemoveSettingsCache(IAnalysisMeshFaceSettingsDef faceSettingsDef)
        {
            // Only OblaLio documents carry mesh inputs; for any other document the cache is
            // left as it is.
            if (!(((IDefinition)faceSettingsDef).Document is OblaLio.Document document))
                return;
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
            if (inputs == null)
                return;
            // The evaluation to remove is resolved in the document's own context from DocManager,
            // not in the caller's context.
            IEvalContext context = DocManager.Instance.GetContext((IDocument)document);
            inputs.RemoveSettings(faceSettingsDef.GetEvaluation(context));
        }

        /// <summary>
        /// Passes a definition's face changes to the document's mesh inputs so face-to-settings
        /// lookups stay current.
        /// </summary>
        public static void UpdateSettingsCache(
          IAnalysisMeshFaceSettingsDef faceSettingsDef,
          ICollection<IMoniker<INominalFace>> facesAdded,
          ICollection<IMoniker<INominalFace>> facesRemoved)
        {
            if (!(((IDefinition)faceSettingsDef).Document is OblaLio.Document document))
                return;
            IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(document);
            if (inputs == null)
                return;
            IEvalContext context = DocManager.Instance.GetContext((IDocument)document);
            // Both moniker lists are resolved in the document context, and monikers that no longer
            // resolve are dropped, so the inputs receive only live faces and the lists may be
            // shorter than the input.
            inputs.UpdateFaceSettingsMappings(faceSettingsDef.GetEvaluation(context), facesAdded.Select<IMoniker<INominalFace>, INominalFace>((Func<IMoniker<INominalFace>, INominalFace>)(m => m.Resolve(context))).Where<INominalFace>((Func<INominalFace, bool>)(face => face != null)).ToList<INominalFace>(), facesRemoved.Select<IMoniker<INominalFace>, INominalFace>((Func<IMoniker<INominalFace>, INominalFace>)(m => m.Resolve(context))).Where<INominalFace>((Func<INominalFace, bool>)(face => face != null)).ToList<INominalFace>());
        }

        /// <summary>
        /// Built on each read by evaluating the definition's face monikers in this object's
        /// context; the setter cannot be used, so faces change only through the definition.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get
            {
                return OblaLio.Collections.CollectionHelper.CreateNonNull<INominalFace>((IEnumerable<INominalFace>)EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.Faces));
            }
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// The value comes from the definition rather than through the typed properties above, so
        /// it is reported with no conversion applied.
        /// </summary>
        public IFlexibleParameterValue GetCurrentValue(
          AnalysisMeshSettingsParameterType parameterType)
        {
            return this.Definition.GetCurrentValue(parameterType);
        }

        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset => this.Definition.ListOfPropertiesForReset;

        /// <summary>
        /// The given faces are turned into monikers as passed; the static RemoveSettings passes
        /// master faces, which matches how Create stores them.
        /// </summary>
        public void RemoveFacesFromSettings(ICollection<INominalFace> nomFaces)
        {
            this.Definition.RemoveFacesFromSettings(OblaLio.Evaluation.GetMonikers<INominalFace>(nomFaces));
        }

        /// <summary>
        /// Forwards the listed parameter types to the definition's RemovePropertyListFromMap.
        /// </summary>
        public void RevertPropertyListToTheirDefaults(
          ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            this.Definition.RemovePropertyListFromMap(propertyList);
        }

        /// <summary>
        /// Forwards to the definition; this object keeps no separate copy of the settings to clear.
        /// </summary>
        public void ClearSettings() => this.Definition.ClearSettings();

        /// <summary>
        /// Copies at definition level, passing other's definition into this one's CopyAllSettings.
        /// </summary>
        public void CopyAllSettings(IAnalysisMeshFaceSettings other) => this.Definition.CopyAllSettings(other.Definition);
    }
}
