/*
 * Wraps the topology optimization engine's constraint objects in app-side constraint classes and
 * maps each solution's settings. There are two factory paths that build wrappers: one from
 * constraint data records and one from engine constraints already in hand. Both return null when
 * the input matches none of the known kinds. Geometry constraints (volume reduction, target
 * volume, maximum thickness, two- and one-sided pull direction) and solution constraints
 * (compliance increase, target frequency) keep their engine object in the shared protected field
 * and read their value and unit-bearing quantity from it. TopologyOptimizationSolutionSettings
 * links an app solution to engine solution settings, resolves whichever side is missing on first
 * use, and builds new solution constraints with negative values clamped to zero.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using Apollo.Engine.TopologyOptimization.Constraints;
using ApolloGeometry = Apollo.Engine.TopologyOptimization.Constraints.Geometry;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    using ApolloSolution = Apollo.Engine.TopologyOptimization.Constraints.Solution;

    /// <summary>
    /// Base wrapper that holds one engine constraint in the protected field; its value accessors
    /// throw unless a derived class overrides them.
    /// </summary>
    public class TopologyOptimizationConstraint : ITopologyOptimizationConstraint
    {
        #region public members

        /// <summary>
        /// Tests the data against each known data type in turn and builds the wrapper from the
        /// first match; a null or unrecognised argument falls through every test.
        /// </summary>
        public static ITopologyOptimizationConstraint Create(IConstraintData constraintData)
        {
            { var item = constraintData as PercentReductionConstraintData; if(item != null) return PercentReductionConstraint.Create(item); };
            { var item = constraintData as TargetVolumeConstraintData; if(item != null) return TargetVolumeConstraint.Create(item); };
            { var item = constraintData as MaximumThicknessConstraintData; if(item != null) return MaximumThicknessConstraint.Create(item); };
            { var item = constraintData as PullDirectionConstraintData; if(item != null) return PullDirectionConstraint.Create(item); };
            { var item = constraintData as OneSidedPullDirectionConstraintData; if(item != null) return OneSidedPullDirectionConstraint.Create(item); };
            { var item = constraintData as PercentComplianceIncreaseConstraintData; if(item != null) return PercentComplianceIncreaseConstraint.Create(item); };
            { var item = constraintData as TargetFrequencyConstraintData; if(item != null) return TargetFrequencyConstraint.Create(item); };

            // Not finding a match is not an error here; callers get null and must check for it.
            return null;
        }

        /// <summary>
        /// Maps an engine constraint already in hand to its wrapper, which stores that same engine
        /// object instead of building a new one.
        /// </summary>
        internal static ITopologyOptimizationConstraint Create(IConstraint constraint)
        {
            switch(constraint)
            {
            case ApolloGeometry.PercentVolumeReduction percentReduction:
                return PercentReductionConstraint.Create(percentReduction);
            case ApolloGeometry.TargetVolume targetVolume:
                return TargetVolumeConstraint.Create(targetVolume);
            case ApolloGeometry.MaximumThickness maxThickness:
                return MaximumThicknessConstraint.Create(maxThickness);
            // Pattern cases are tried in order, so this guarded case must stay above the unguarded
            // one below; if the unguarded pattern came first it would catch every molding
            // constraint and leave this case unreachable.
            case ApolloGeometry.DirectionalMoldingConstraint directionalMolding when directionalMolding.IsTwoSidedDirection:
                return PullDirectionConstraint.Create(directionalMolding);
            case ApolloGeometry.DirectionalMoldingConstraint directionalMolding:
                return OneSidedPullDirectionConstraint.Create(directionalMolding);
            case ApolloSolution.PercentComplianceIncrease percentComplianceIncrease:
                return PercentComplianceIncreaseConstraint.Create(percentComplianceIncrease);
            case ApolloSolution.TargetFrequency targetFrequency:
                return TargetFrequencyConstraint.Create(targetFrequency);
            }

            // Reached for constraint kinds that have no wrapper here, and for a null argument,
            // because type patterns never match null.
            return null;
        }

        #endregion

        #region protected members

        /// <summary>
        /// Constructor for derrived constraints.
        /// </summary>
        /// <param name="constraint">the internal constraint representation.</param>
        protected TopologyOptimizationConstraint(IConstraint constraint)
        {
            // The field may be null; GetApolloConstraint then fills it from CreateConstraint on
            // the first request.
            this.constraint = constraint;
        }

        /// <summary>
        /// method to return the apollo constraint.
        /// </summary>
        /// <returns>Apollo constraint object.</returns>
        internal Apollo.Engine.TopologyOptimization.Constraints.IConstraint GetApolloConstraint()
        {
            // The first call with no engine object builds the subclass default (for example a 0.6
            // reduction or a zero volume) and stores it, so later calls return that same object.
            if(constraint == null)
                constraint = CreateConstraint();

            return constraint;
        }

        /// <summary>
        /// Method to create an ApolloConstraint.
        /// </summary>
        /// <returns>Apollo constraint object.</returns>
        protected virtual Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            // Subclasses that can be built without an engine object override this to supply their
            // default.
            throw new NotImplementedException();
        }

        public virtual double GetValue()
        {
            throw new NotImplementedException();
        }

        public virtual IQuantity GetQuantity()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region private members

        /// <summary>
        /// Field to store apollo constraint object.
        /// </summary>
        protected IConstraint constraint;

        #endregion
    }

    /// <summary>
    /// Intermediate base for geometry constraints; its constructor accepts only engine geometry
    /// constraints.
    /// </summary>
    public class TopologyOptimizationGeometryConstraint : TopologyOptimizationConstraint, ITopologyOptimizationGeometryConstraint
    {
        #region protected members
        /// <summary>
        /// Constructor for derrived constraints.
        /// </summary>
        /// <param name="constraint">the internal constraint representation.</param>
        protected TopologyOptimizationGeometryConstraint(ApolloGeometry.GeometryConstraint constraint)
            : base(constraint)
        {
        }

        internal Apollo.Engine.TopologyOptimization.Constraints.Geometry.GeometryConstraint GetGeometryConstraint()
        {
            // Reads the field directly, without the lazy creation done in GetApolloConstraint, so
            // a null field also ends in the exception.
            if (constraint is ApolloGeometry.GeometryConstraint geometryConstraint)
                return geometryConstraint;

            throw new InvalidOperationException("constraint is not GeometryConstraint");
        }

        #endregion
    }

    public  class PercentReductionConstraint : TopologyOptimizationGeometryConstraint
    {
        #region public members
        /// <summary>
        /// The reduction handed to the engine when the wrapper has to create its own constraint.
        /// </summary>
        public const double DefaultValue = 0.6;

        internal static PercentReductionConstraint Create(GeometryConstraintData constraintData)
        {
            // The data's raw Value goes straight to the engine, with no range check or conversion.
            return new PercentReductionConstraint(new ApolloGeometry.PercentVolumeReduction(constraintData.Value));
        }

        internal static PercentReductionConstraint Create(ApolloGeometry.PercentVolumeReduction constraint)
        {
            return new PercentReductionConstraint(constraint);
        }

        #endregion

        #region protected region
        protected PercentReductionConstraint(ApolloGeometry.PercentVolumeReduction constraint) : base(constraint)
        {
        }

        private ApolloGeometry.PercentVolumeReduction PercentVolumeReduction
        {
            get
            {
                return constraint as ApolloGeometry.PercentVolumeReduction;
            }
        }

        /// <summary>
        /// Method to create percent reduction constraint.
        /// </summary>
        /// <returns>ApolloPercentVolumeReduction constraint object.</returns>
        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            return new ApolloGeometry.PercentVolumeReduction(PercentReductionConstraint.DefaultValue);
        }

        public override double GetValue()
        {
            return PercentVolumeReduction.PercentReduction;
        }

        public override IQuantity GetQuantity()
        {
            // Wrapped as a dimensionless quantity because the value carries no physical unit.
            return DimensionlessQuantity.Create(GetValue());
        }
        #endregion
    }

    public class TargetVolumeConstraint : TopologyOptimizationGeometryConstraint
    {
        internal static TargetVolumeConstraint Create(GeometryConstraintData constraintData)
        {
            // Data values are read as cubic meters, so a value of 2 becomes a 2 m³ target volume.
            return new TargetVolumeConstraint(new ApolloGeometry.TargetVolume(UnitsNet.Volume.FromCubicMeters(constraintData.Value)));
        }

        internal static new TargetVolumeConstraint Create(ApolloGeometry.TargetVolume constraint)
        {
            return new TargetVolumeConstraint(constraint);
        }

        protected TargetVolumeConstraint(ApolloGeometry.TargetVolume constraint) : base(constraint)
        {
        }

        private ApolloGeometry.TargetVolume TargetVolume
        {
            get
            {
                return constraint as ApolloGeometry.TargetVolume;
            }
        }

        /// <summary>
        /// Method to create target volume constraint.
        /// </summary>
        /// <returns>ApolloTargetVolume constraint object.</returns>
        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            // The default is a zero volume, unlike the non-zero default of the percentage
            // constraints.
            return new ApolloGeometry.TargetVolume(UnitsNet.Volume.Zero);
        }

        public override double GetValue()
        {
            // Always reported in cubic meters, the same unit the data path reads values in.
            return TargetVolume.Volume.CubicMeters;
        }

        public override IQuantity GetQuantity()
        {
            return TargetVolume.Volume;
        }
    }

    public class MaximumThicknessConstraint : TopologyOptimizationGeometryConstraint
    {
        internal static MaximumThicknessConstraint Create(GeometryConstraintData constraintData)
        {
            // Data values are read as meters, so 0.005 gives a 5 mm thickness limit.
            return new MaximumThicknessConstraint(new ApolloGeometry.MaximumThickness(UnitsNet.Length.FromMeters(constraintData.Value)));
        }

        internal static new MaximumThicknessConstraint Create(ApolloGeometry.MaximumThickness constraint)
        {
            return new MaximumThicknessConstraint(constraint);
        }

        protected MaximumThicknessConstraint(ApolloGeometry.MaximumThickness constraint) : base(constraint)
        {
        }

        private ApolloGeometry.MaximumThickness MaximumThickness
        {
            get
            {
                return constraint as ApolloGeometry.MaximumThickness;
            }
        }

        /// <summary>
        /// Method to create maximum thickness constraint.
        /// </summary>
        /// <returns>ApolloMaximumThickness constraint constraint object.</returns>
        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            return new ApolloGeometry.MaximumThickness(Length.Zero);
        }

        public override double GetValue()
        {
            // Returned in meters, the same unit the data path uses.
            return MaximumThickness.MaxThickness.Meters;
        }

        public override IQuantity GetQuantity()
        {
            return MaximumThickness.MaxThickness;
        }
    }

    public class PullDirectionConstraint : TopologyOptimizationGeometryConstraint, IHasDirectionGeometryConstraint
    {
        /// <summary>
        /// Accepts only two-sided molding constraints; one-sided ones go to
        /// OneSidedPullDirectionConstraint, whose own Create rejects the opposite case.
        /// </summary>
        internal new static PullDirectionConstraint Create(ApolloGeometry.DirectionalMoldingConstraint constraint)
        {
            if (!constraint.IsTwoSidedDirection)
                throw new System.InvalidOperationException("constraint.IsTwoSidedDirection must be true.");

            return new PullDirectionConstraint(constraint);
        }


        protected PullDirectionConstraint(ApolloGeometry.DirectionalMoldingConstraint constraint) : base(constraint)
        {
        }

        private ApolloGeometry.DirectionalMoldingConstraint DirectionalMoldingConstraint
        {
            get
            {
                return constraint as ApolloGeometry.DirectionalMoldingConstraint;
            }
        }

        /// <summary>
        /// Method to create pull direction constraint.
        /// </summary>
        /// <returns>ApolloDirectionalMoldingConstraint constraint object.</returns>
        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            // The default pull direction is the unit X axis, two-sided.
            return new ApolloGeometry.DirectionalMoldingConstraint(System.Numerics.Vector3.UnitX, true);
        }

        public OblaLio.Geometry.Direction GetDirection()
        {
            // The components are copied out of the engine's molding vector, and a new direction is
            // built on each call.
            var x = DirectionalMoldingConstraint.MoldingDirection.X;
            var y = DirectionalMoldingConstraint.MoldingDirection.Y;
            var z = DirectionalMoldingConstraint.MoldingDirection.Z;

            return new OblaLio.Geometry.Direction(x, y, z);
        }

        public override double GetValue()
        {
            throw new NotImplementedException();
        }

        public override IQuantity GetQuantity()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Shares the direction reading of its base; it differs only in the one-sided flag that is
    /// required at creation and used for the default.
    /// </summary>
    public class OneSidedPullDirectionConstraint : PullDirectionConstraint
    {
        internal static new OneSidedPullDirectionConstraint Create(ApolloGeometry.DirectionalMoldingConstraint constraint)
        {
            if (constraint.IsTwoSidedDirection)
                throw new System.InvalidOperationException("constraint.IsTwoSidedDirection must be false.");

            return new OneSidedPullDirectionConstraint(constraint);
        }

        protected OneSidedPullDirectionConstraint(ApolloGeometry.DirectionalMoldingConstraint constraint) : base(constraint)
        {
        }

        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            // The same unit X default as the base, but one-sided.
            return new ApolloGeometry.DirectionalMoldingConstraint(System.Numerics.Vector3.UnitX, false);
        }
    }

    /// <summary>
    /// Intermediate base for constraints tied to a solution rather than to geometry.
    /// </summary>
    public class TopologyOptimizationSolutionConstraint : TopologyOptimizationConstraint, ITopologyOptimizationSolutionConstraint
    {
        #region protected members
        /// <summary>
        /// Constructor for derrived constraints.
        /// </summary>
        /// <param name="constraint">the internal constraint representation.</param>
        protected TopologyOptimizationSolutionConstraint(ApolloSolution.SolutionConstraint constraint)
            : base(constraint)
        {
        }

        internal ApolloSolution.SolutionConstraint GetSolutionConstraint()
        {
            // Like the geometry variant, it reads the field without lazy creation and throws on a
            // null field or an object of another type.
            if (constraint is ApolloSolution.SolutionConstraint solutionConstraint)
                return solutionConstraint;

            throw new InvalidOperationException("constraint is not SolutionConstraint");
        }

        #endregion
    }

    public class PercentComplianceIncreaseConstraint : TopologyOptimizationSolutionConstraint
    {
        #region public members
        /// <summary>
        /// The compliance increase used when the wrapper creates its own engine constraint.
        /// </summary>
        public const double DefaultValue = 0.1;

        internal static PercentComplianceIncreaseConstraint Create(SolutionConstraintData constraintData)
        {
            // The value is passed through unchanged; unlike CreateNewConstraint in the settings
            // class, negative values are not clamped here.
            return new PercentComplianceIncreaseConstraint(new ApolloSolution.PercentComplianceIncrease(constraintData.Value));
        }

        internal static PercentComplianceIncreaseConstraint Create(ApolloSolution.PercentComplianceIncrease constraint)
        {
            return new PercentComplianceIncreaseConstraint(constraint);
        }

        #endregion

        #region protected region
        protected PercentComplianceIncreaseConstraint(ApolloSolution.PercentComplianceIncrease constraint) : base(constraint)
        {
        }

        private ApolloSolution.PercentComplianceIncrease PercentComplianceIncrease
        {
            get
            {
                return constraint as ApolloSolution.PercentComplianceIncrease;
            }
        }

        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            return new ApolloSolution.PercentComplianceIncrease(PercentComplianceIncreaseConstraint.DefaultValue);
        }

        public override double GetValue()
        {
            // Returns whatever value the engine object stores; objects built by
            // CreateNewConstraint already hold zero or more.
            return PercentComplianceIncrease.PercentIncrease;
        }

        public override IQuantity GetQuantity()
        {
            return DimensionlessQuantity.Create(GetValue());
        }

        #endregion
    }

    public class TargetFrequencyConstraint : TopologyOptimizationSolutionConstraint
    {
        internal static TargetFrequencyConstraint Create(SolutionConstraintData constraintData)
        {
            // Data values are read as hertz, so 50 gives a 50 Hz target.
            return new TargetFrequencyConstraint(new ApolloSolution.TargetFrequency(UnitsNet.Frequency.FromHertz(constraintData.Value)));
        }

        internal static TargetFrequencyConstraint Create(ApolloSolution.TargetFrequency constraint)
        {
            return new TargetFrequencyConstraint(constraint);
        }

        protected TargetFrequencyConstraint(ApolloSolution.TargetFrequency constraint) : base(constraint)
        {
        }

        private ApolloSolution.TargetFrequency TargetFrequency
        {
            get
            {
                return constraint as ApolloSolution.TargetFrequency;
            }
        }

        protected override Apollo.Engine.TopologyOptimization.Constraints.IConstraint CreateConstraint()
        {
            return new ApolloSolution.TargetFrequency(UnitsNet.Frequency.Zero);
        }

        public override double GetValue()
        {
            // Reported in hertz, matching the unit the data path reads.
            return TargetFrequency.Frequency.Hertz;
        }

        public override IQuantity GetQuantity()
        {
            return TargetFrequency.Frequency;
        }
    }

    /// <summary>
    /// Links an app solution to its engine solution settings; each instance starts with exactly one
    /// of the two, and the other side is resolved lazily.
    /// </summary>
    public class TopologyOptimizationSolutionSettings
    {
        #region public members

        public static TopologyOptimizationSolutionSettings Create(ISpecialResultsSolution solution)
        {
            return new TopologyOptimizationSolutionSettings(solution);
        }

        public static TopologyOptimizationSolutionSettings Create(Apollo.Engine.TopologyOptimization.SolutionSettings solutionSettings)
        {
            return new TopologyOptimizationSolutionSettings(solutionSettings);
        }

        private TopologyOptimizationSolutionSettings(Apollo.Engine.TopologyOptimization.SolutionSettings solutionSettings)
        {
            this.solutionSettings = solutionSettings;
        }

        private TopologyOptimizationSolutionSettings(ISpecialResultsSolution solution)
        {
            this.solution = solution;
        }

        public ISpecialResultsSolution Solution
        {
            get
            {
                // Only reached for instances built from engine settings: finds the app solution
                // whose wrapper matches the settings' solution. If none matches, the field stays
                // null and the search runs again on the next access.
                if (solution == null)
                    solution = SrSolutionManager.Manager.AllSolutions.FirstOrDefault(
                        s => s.SolutionWrapper == solutionSettings.Solution);

                return solution;
            }
        }

        public IEnumerable<ITopologyOptimizationSolutionConstraint> Constraints
        {
            get
            {
                // Each access wraps the current engine constraints anew, so wrappers are not
                // cached; an engine constraint with no solution wrapper appears as null.
                return GetSolutionConstraints()
                    .Select(c => TopologyOptimizationConstraint.Create(c) as ITopologyOptimizationSolutionConstraint);
            }
        }

        internal Apollo.Engine.TopologyOptimization.SolutionSettings GetApolloSolutionSettings()
        {
            // Only reached for instances built from an app solution: creates engine settings for
            // that solution once and keeps them, so later reads of the constraints use the same
            // object.
            if (solutionSettings == null)
                solutionSettings = new Apollo.Engine.TopologyOptimization.SolutionSettings(Solution.SolutionWrapper.GetInternalType<ApolloSolutionDefinitionManaged.SolutionWrapper>());

            return solutionSettings;
        }

        internal IEnumerable<ApolloSolution.SolutionConstraint> GetSolutionConstraints()
        {
            return GetApolloSolutionSettings().Constraints;
        }

        /// <summary>
        /// Builds an engine constraint but does not add it to the settings itself; an unknown
        /// constraint type returns null.
        /// </summary>
        internal ApolloSolution.SolutionConstraint CreateNewConstraint(SolutionConstraintType constraintType, double value)
        {
            ApolloSolution.SolutionConstraint constraint = null;

            var correctedValue = value;
            // Negative input is clamped to zero: -0.2 becomes 0, while 0.3 passes through
            // unchanged; there is no upper bound.
            if (correctedValue < 0)
            {
                correctedValue = 0;
            }

            switch (constraintType)
            {
                case SolutionConstraintType.PercentComplianceIncrease:
                    constraint = new ApolloSolution.PercentComplianceIncrease(correctedValue);
                    break;
                case SolutionConstraintType.TargetFrequency:
                    // The frequency uses the clamped value, so a negative
                    // frequency becomes zero.
                    constraint = new ApolloSolution.TargetFrequency(UnitsNet.Frequency.FromHertz(correctedValue));
                    break;
            }

            return constraint;
        }

        #endregion

        #region private members
        /// <summary>
        /// Set by the app-solution constructor or by the lazy lookup in Solution.
        /// </summary>
        ISpecialResultsSolution solution;
        /// <summary>
        /// Set by the engine-settings constructor or created lazily by GetApolloSolutionSettings.
        /// </summary>
        Apollo.Engine.TopologyOptimization.SolutionSettings solutionSettings;
        #endregion
    }
}
