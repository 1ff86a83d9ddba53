/*
 * Turns one setting of a topology-optimization object into an editable design parameter, chosen by
 * a value id. The id decides the dimension type, start value, unit text, value info, validator and
 * the setter called on each step. Valid ids are rebuilt on every request from the object's
 * geometry constraints, two fixed settings and the constraints of its solutions. Setting ValueId
 * recomputes the dimension type. The edit-parameter constructor can then override that type, so
 * the order of the two assignments matters. Compliance increase and target frequency bypass the
 * dimension type for units and value info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class TopoOptSettingsParameterData : ParameterData, ITopoOptSettingsParameterData
    {
        /// <summary>
        /// Which topology-optimization setting this instance edits; changed only through ValueId so
        /// the dimension type follows it.
        /// </summary>
        private SrDesignParameterValueId valueId;
        private DimensionValueType dimensionValueType;

        /// <summary>
        /// Rebuilds from a stored edit parameter; ValueId.Value throws if that parameter has no
        /// value id.
        /// </summary>
        internal TopoOptSettingsParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
            this.ValueId = editParameter.ValueId.Value;
            // Applied after ValueId so that a stored value type overrides the one SetValueType
            // derived from the id.
            if (editParameter.ValueType.HasValue)
            {
                this.DimensionValueType = editParameter.ValueType.Value;
            }
        }

        /// <summary>
        /// With no id given, the first valid id is used.
        /// </summary>
        internal TopoOptSettingsParameterData(
          ITopologyOptimizationData topoOptSettings,
          SrDesignParameterValueId? valueId)
          : base(topoOptSettings)
        {
            // ValidValueIds here always holds at least the inflation-size and max-iteration ids,
            // so index 0 exists. With no geometry constraints it picks
            // TopoOptBcInflationSizeValue.
            this.ValueId = valueId ?? this.ValidValueIds[0];
        }

        /// <summary>
        /// Maps each id to the dimension type used for unit conversion. Compliance increase and
        /// target frequency get Length, but GetUnitStr and GetValueInfo handle those two ids
        /// separately, and IgnoreDimensionValueType is true for them. Any unlisted id falls back to
        /// Mass.
        /// </summary>
        private void SetValueType()
        {
            switch (this.ValueId)
            {
                case SrDesignParameterValueId.TopoOptTargetVolumeValue:
                    this.DimensionValueType = DimensionValueType.Volume;
                    break;
                case SrDesignParameterValueId.TopoOptVolumeReductionValue:
                    this.DimensionValueType = DimensionValueType.Percentage;
                    break;
                case SrDesignParameterValueId.TopoOptMaximumThicknessValue:
                case SrDesignParameterValueId.TopoOptBcInflationSizeValue:
                    this.DimensionValueType = DimensionValueType.Length;
                    break;
                case SrDesignParameterValueId.TopoOptMaxIterationValue:
                    this.DimensionValueType = DimensionValueType.SignedDoubleRatio;
                    break;
                case SrDesignParameterValueId.TopoOptComplianceIncreaseValue:
                case SrDesignParameterValueId.TopoOptTargetFrequencyValue:
                    this.DimensionValueType = DimensionValueType.Length;
                    break;
                default:
                    this.DimensionValueType = DimensionValueType.Mass;
                    break;
            }
        }

        private ITopologyOptimizationData TopoOptSettings => this.Evaluation as ITopologyOptimizationData;

        /// <summary>
        /// Order of the result: geometry-constraint ids, then the two fixed ids, then
        /// solution-constraint ids. That order decides which id the constructor picks by default.
        /// </summary>
        private SrDesignParameterValueId[] BuildValidIds()
        {
            List<SrDesignParameterValueId> source = new List<SrDesignParameterValueId>();
            // Geometry ids are added once per matching constraint, with no duplicate check.
            // Constraints of any other type add nothing.
            foreach (GeometryConstraintData geometryConstraint in this.TopoOptSettings.GeometryConstraints)
            {
                if (geometryConstraint is TargetVolumeConstraintData)
                {
                    source.Add(SrDesignParameterValueId.TopoOptTargetVolumeValue);
                }
                else if (geometryConstraint is PercentReductionConstraintData)
                {
                    source.Add(SrDesignParameterValueId.TopoOptVolumeReductionValue);
                }
                else if (geometryConstraint is MaximumThicknessConstraintData)
                {
                    source.Add(SrDesignParameterValueId.TopoOptMaximumThicknessValue);
                }
            }
            // These two settings are always editable, whatever constraints exist.
            source.AddRange((IEnumerable<SrDesignParameterValueId>)new SrDesignParameterValueId[2]
            {
      SrDesignParameterValueId.TopoOptBcInflationSizeValue,
      SrDesignParameterValueId.TopoOptMaxIterationValue
            });
            // Constraints from every solution are merged. Two solutions that both have a
            // compliance constraint still yield a single ComplianceIncrease id.
            foreach (KeyValuePair<ISpecialResultsSolution, TopoOptSolutionSettingsData> solutionSetting in this.TopoOptSettings.SolutionSettings)
            {
                foreach (SolutionConstraintData constraint in solutionSetting.Value.Constraints)
                {
                    SrDesignParameterValueId? nullable;
                    if (constraint is PercentComplianceIncreaseConstraintData)
                    {
                        nullable = new SrDesignParameterValueId?(SrDesignParameterValueId.TopoOptComplianceIncreaseValue);
                    }
                    else
                    {
                        nullable = constraint is TargetFrequencyConstraintData ? new SrDesignParameterValueId?(SrDesignParameterValueId.TopoOptTargetFrequencyValue) : new SrDesignParameterValueId?();
                    }
                    if (nullable.HasValue && !source.Contains(nullable.Value))
                    {
                        source.Add(nullable.Value);
                    }
                }
            }
            return source.ToArray();
        }

        /// <summary>
        /// Not cached: each read walks the constraints again, so it reflects the object's current
        /// constraints.
        /// </summary>
        public virtual SrDesignParameterValueId[] ValidValueIds => this.BuildValidIds();

        public SrDesignParameterValueId ValueId
        {
            get => this.valueId;
            set
            {
                // Assigning the current id again does nothing, so SetValueType runs only on a real
                // change.
                if (this.valueId == value)
                    return;
                this.valueId = value;
                this.SetValueType();
            }
        }

        public DimensionValueType DimensionValueType
        {
            get
            {
                return this.dimensionValueType;
            }
            set => this.dimensionValueType = value;
        }

        /// <summary>
        /// Every topology-optimization setting is edited as a non-negative value.
        /// </summary>
        public bool DisallowNegativeValue => true;

        /// <summary>
        /// True for the two ids whose units and value info come from their own value infos rather
        /// than the dimension type.
        /// </summary>
        public bool IgnoreDimensionValueType => this.ValueId == SrDesignParameterValueId.TopoOptComplianceIncreaseValue || this.ValueId == SrDesignParameterValueId.TopoOptTargetFrequencyValue;

        /// <summary>
        /// Falls back to the topology-optimization resource name when the base label is null or
        /// empty. The active suffix is added only when the topology-optimization instance is
        /// enabled and this object is active.
        /// </summary>
        public override string GetLabel()
        {
            string label = base.GetLabel();
            string str = string.IsNullOrEmpty(label) ? Resources.TopologyOptimizationNode : label;
            // IsActive is read only when the instance is enabled.
            if (!ApolloTopologyOptimizationInstance.IsEnabled ? false : this.TopoOptSettings.IsActive)
                return str + " (" + Resources.Active + ")";
            return str;
        }

        /// <summary>
        /// Geometry settings are stored in system units and converted with the current units.
        /// Compliance increase and target frequency are returned as stored. Max iterations starts
        /// from a fixed 50 rather than a value read from the settings.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (this.ValueId)
            {
                case SrDesignParameterValueId.TopoOptTargetVolumeValue:
                    // Reading .Value on TargetVolume, VolumeReduction, MaximumThickness,
                    // ComplianceIncrease or TargetFrequency throws if that setting currently has
                    // no value.
                    return SrDesignParameterHelper.ValueConverter(this.TopoOptSettings.TargetVolume.Value, this.DimensionValueType, this.Units, false, null);
                case SrDesignParameterValueId.TopoOptVolumeReductionValue:
                    return SrDesignParameterHelper.ValueConverter(this.TopoOptSettings.VolumeReduction.Value, this.DimensionValueType, this.Units, false, null);
                case SrDesignParameterValueId.TopoOptMaximumThicknessValue:
                    return SrDesignParameterHelper.ValueConverter(this.TopoOptSettings.MaximumThickness.Value, this.DimensionValueType, this.Units, false, null);
                case SrDesignParameterValueId.TopoOptBcInflationSizeValue:
                    return SrDesignParameterHelper.ValueConverter(this.TopoOptSettings.BCInflationSize, this.DimensionValueType, this.Units, false, null);
                case SrDesignParameterValueId.TopoOptComplianceIncreaseValue:
                    return this.TopoOptSettings.ComplianceIncrease.Value;
                case SrDesignParameterValueId.TopoOptTargetFrequencyValue:
                    return this.TopoOptSettings.TargetFrequency.Value;
                case SrDesignParameterValueId.TopoOptMaxIterationValue:
                    return 50.0;
                default:
                    return base.GetInitialStartValue();
            }
        }

        /// <summary>
        /// Compliance increase has no unit, target frequency takes its symbol from
        /// FrequencyValueInfo, and every other id uses its dimension type.
        /// </summary>
        public override string GetUnitStr()
        {
            if (this.ValueId != SrDesignParameterValueId.TopoOptComplianceIncreaseValue)
            {
                if (this.ValueId != SrDesignParameterValueId.TopoOptTargetFrequencyValue)
                {
                    return SrDesignParameterHelper.GetUnitStr(this.DimensionValueType);
                }
                return FrequencyValueInfo.Instance.GetUnitSymbol(this.Units);
            }
            return string.Empty;
        }

        public override ValueInfo GetValueInfo()
        {
            if (this.ValueId == SrDesignParameterValueId.TopoOptComplianceIncreaseValue)
                return (ValueInfo)SrUnitlessDoubleValueInfo.Instance;
            if (this.ValueId == SrDesignParameterValueId.TopoOptTargetFrequencyValue)
                return (ValueInfo)FrequencyValueInfo.Instance;
            return SrDesignParameterHelper.GetValueInfo(this.DimensionValueType);
        }

        /// <summary>
        /// Each id gets a text validator matching its meaning. Both the maximum-thickness and
        /// inflation-size ids use the inflation validator, and unlisted ids get the generic double
        /// check.
        /// </summary>
        public override Func<string, string> GetValueValidator()
        {
            switch (this.ValueId)
            {
                case SrDesignParameterValueId.TopoOptTargetVolumeValue:
                    return new Func<string, string>(Validators.VolumeValueValidator);
                case SrDesignParameterValueId.TopoOptVolumeReductionValue:
                    return new Func<string, string>(Validators.PercentValidator);
                case SrDesignParameterValueId.TopoOptMaximumThicknessValue:
                case SrDesignParameterValueId.TopoOptBcInflationSizeValue:
                    return new Func<string, string>(Validators.BcInflationValueValidator);
                case SrDesignParameterValueId.TopoOptMaxIterationValue:
                    return new Func<string, string>(Validators.TopoOptMaxIterationValueValidator);
                case SrDesignParameterValueId.TopoOptComplianceIncreaseValue:
                case SrDesignParameterValueId.TopoOptTargetFrequencyValue:
                    return new Func<string, string>(Validators.PositiveValueValidator);
                default:
                    return new Func<string, string>(Validators.GenericDoubleValidator);
            }
        }

        /// <summary>
        /// Pushes the value for the given step into the setting chosen by ValueId. Five settings go
        /// through the session manager and max iterations goes to the global instance. An unknown
        /// id writes nothing and returns false.
        /// </summary>
        protected override bool DoSetEvalValue(
          int step,
          IInteractionWindow window,
          IInteractionContext context)
        {
            double value = this.SrDesignParameterToEdit.Values[step];
            _ = MainForm.Instance.SpecialResults;
            switch (this.ValueId)
            {
                case SrDesignParameterValueId.TopoOptTargetVolumeValue:
                    TopologyOptimizationSessionManager.Instance.SetTargetVolume(this.TopoOptSettings, value);
                    break;
                case SrDesignParameterValueId.TopoOptVolumeReductionValue:
                    TopologyOptimizationSessionManager.Instance.SetVolumeReduction(this.TopoOptSettings, value);
                    break;
                case SrDesignParameterValueId.TopoOptMaximumThicknessValue:
                    TopologyOptimizationSessionManager.Instance.SetMaximumThickness(this.TopoOptSettings, value);
                    break;
                case SrDesignParameterValueId.TopoOptBcInflationSizeValue:
                    TopologyOptimizationSessionManager.Instance.SetInflationSize(this.TopoOptSettings, value);
                    break;
                case SrDesignParameterValueId.TopoOptMaxIterationValue:
                    // The cast truncates a fractional value, so 49.7 becomes 49 iterations.
                    ApolloTopologyOptimizationInstance.MaxNumberOfIterations = (uint)value;
                    break;
                case SrDesignParameterValueId.TopoOptComplianceIncreaseValue:
                    TopologyOptimizationSessionManager.Instance.SetComplianceIncrease(this.TopoOptSettings, value);
                    break;
                case SrDesignParameterValueId.TopoOptTargetFrequencyValue:
                    TopologyOptimizationSessionManager.Instance.SetTargetFrequency(this.TopoOptSettings, value);
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Label followed by the objective type in parentheses, as text from the shared enum
        /// converter.
        /// </summary>
        public override string ToString() => this.GetLabel() + " (" + ((TypeConverter)TopologyOptimizationGeometryConstraintTypeConverter.Instance).ConvertToString((object)this.TopoOptSettings.ObjectiveType) + ")";
    }
}
