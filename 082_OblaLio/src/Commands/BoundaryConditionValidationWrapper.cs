using System;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    /// <summary>
    /// Contains the wrapper data for BoundaryConditions. This can be serialized for storage in a file
    /// and can be compared to live objects. An INominalBoundaryCondition can be passed
    /// into the constructor to represent that object.
    /// </summary>
    [Serializable]
    public class BoundaryConditionValidationWrapper : ValidationWrapper
    {
        #region Model Values

        /// <summary>
        /// Nullable fields stay null when the condition kind has no such value; Compare then
        /// requires both sides to be null.
        /// </summary>
        private BoundaryConditionType type;
        private double? bcValue;
        private double? ambientTemp;
        private double? fullConvRadiationEmissivity;
        private double? fullConvRadiationFarfieldTemp;
        private Vector? bcVectorValue;
        private Point3D? origin;
        private int evalCount;

        #endregion

        #region Validation Properties

        /// <summary>
        /// Returns or sets the type of this boundary condition
        /// </summary>
        [ValidationProperty]
        public BoundaryConditionType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Returns or sets string representation of the value in invariant form
        /// </summary>
        [ValidationProperty]
        public string Value
        {
            get { return bcValue == null ? string.Empty : StringHelper.ConvertToInvariantString(bcValue.Value); }
            // An empty string maps back to null, which matches what the getter writes for a
            // missing value.
            set { bcValue = string.IsNullOrEmpty(value) ? new double?() : StringHelper.ConvertFromInvariantStringTo<double>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the ambient temperature (value) in invariant form
        /// </summary>
        [ValidationProperty]
        public string FullConvAmbientTemp
        {
            get { return (!ambientTemp.HasValue) ? string.Empty : StringHelper.ConvertToInvariantString(ambientTemp.Value); } 
            set { ambientTemp = string.IsNullOrEmpty(value) ? new double?() : StringHelper.ConvertFromInvariantStringTo<double>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the ambient radiation emissivity (value) in invariant form
        /// </summary>
        [ValidationProperty]
        public string FullConvRadiationEmissivity
        {
            get { return fullConvRadiationEmissivity == null ? string.Empty : StringHelper.ConvertToInvariantString(fullConvRadiationEmissivity.Value); }
            set { fullConvRadiationEmissivity = string.IsNullOrEmpty(value) ? new double?() : StringHelper.ConvertFromInvariantStringTo<double>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the ambient radiation farfield temperature (value) in invariant form
        /// </summary>
        [ValidationProperty]
        public string FullConvRadiationFarfieldTemp
        {
            get { return fullConvRadiationFarfieldTemp == null ? string.Empty : StringHelper.ConvertToInvariantString(fullConvRadiationFarfieldTemp.Value); }
            set { fullConvRadiationFarfieldTemp = string.IsNullOrEmpty(value) ? new double?() : StringHelper.ConvertFromInvariantStringTo<double>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the vector value in invariant form
        /// </summary>
        [ValidationProperty]
        public string VectorValue
        {
            get { return bcVectorValue == null ? string.Empty : StringHelper.ConvertToInvariantString(bcVectorValue.Value); }
            set { bcVectorValue = string.IsNullOrEmpty(value) ? new Vector?() : StringHelper.ConvertFromInvariantStringTo<Vector>(value); }
        }

        /// <summary>
        /// Returns or sets string representation of the origin
        /// </summary>
        [ValidationProperty]
        public string Origin
        {
            get { return origin == null ? string.Empty : StringHelper.ConvertToInvariantString(origin.Value); }
            set
            {
                origin = string.IsNullOrEmpty(value) ? new Point3D?() : StringHelper.ConvertFromInvariantStringTo<Point3D>(value);
            }
        }

        /// <summary>
        /// Returns or sets the boundary condition evaluation count
        /// </summary>
        [ValidationProperty]
        public int EvalCount
        {
            get { return evalCount; }
            set { evalCount = value; }
        }

        #endregion

        public BoundaryConditionValidationWrapper()
        {

        }
        /// <summary>
        /// Constructor, creates a serialized version of an INominalBoundaryCondition.
        /// </summary>
        public BoundaryConditionValidationWrapper(INominalBoundaryCondition boundaryCondition) : base(boundaryCondition)
        {
            type = boundaryCondition.Type;
            if (boundaryCondition.IsVectorBC)
            {
                // A condition is either vector, scalar or no-value, so at most one of
                // bcVectorValue and bcValue is set.
                bcVectorValue = boundaryCondition. VectorValue;
            }
            else if (!boundaryCondition.IsNoValueBC)
            {
                bcValue = boundaryCondition.Value;
            }
            // The radiation interface is tested first; in the other branch only ambient
            // temperature is captured and the two radiation fields stay null.
            if (boundaryCondition is IFullConvectionRadiationCondition cfdBc)
            {
                ambientTemp = cfdBc.FullConvectionTemperature;
                fullConvRadiationEmissivity = cfdBc.Emissivity;
                fullConvRadiationFarfieldTemp = cfdBc.FarfieldTemperature;
            }
            else if (boundaryCondition is IFullConvectionCondition cfdBcOld)
            {
                ambientTemp = cfdBcOld.FullConvectionTemperature;
            }
            if (boundaryCondition is IHasOrigin withOrigin)
            { 
                // An origin that is not set is kept as null, so it matches an old file that had no
                // origin.
                if (withOrigin.Origin.IsSet)
                    origin = withOrigin.Origin;
            }
            // The evaluation count is a plain count, so adding or removing one evaluation is
            // reported as a primary difference.
            evalCount = boundaryCondition.Evals.Count;
        }

        /// <summary>
        /// Returns a nice label for this BC
        /// </summary>
        public override string Label { get { return Resources.ValidationBoundaryConditionLabel; } }

        /// <summary>
        /// Returns a nice plural label for this BC
        /// </summary>
        public override string LabelPlural { get { return Resources.ValidationBoundaryConditionsLabel; } }

        /// <summary>
        /// Compares this BC with another for matching
        /// </summary>
        public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
        {
            BoundaryConditionValidationWrapper otherBc = otherWrapper as BoundaryConditionValidationWrapper;
            if (otherBc == null)
                throw new NotPossibleException();

            MatchResult result = new MatchResult();
            if (type != otherBc.type)
                result.AddDifference("Type", PropertyDifference.Type.Primary);
            // Unlike the sketch-curve optional fields, a value on only one side counts as a
            // difference here.
            if (HasFailed(bcValue, otherBc.bcValue))
                result.AddDifference("Value", PropertyDifference.Type.Primary);
            if (HasFailed(ambientTemp, otherBc.ambientTemp))
                result.AddDifference("FullConvAmbientTemp", PropertyDifference.Type.Primary);
            if (HasFailed(fullConvRadiationEmissivity, otherBc.fullConvRadiationEmissivity))
                result.AddDifference("FullConvRadiationEmissivity", PropertyDifference.Type.Primary);
            if (HasFailed(fullConvRadiationFarfieldTemp, otherBc.fullConvRadiationFarfieldTemp))
                result.AddDifference("FullConvRadiationFarfieldTemp", PropertyDifference.Type.Primary);
            if ( (bcVectorValue.HasValue != otherBc.bcVectorValue.HasValue)
                || (bcVectorValue.HasValue && bcVectorValue.HasValue && !Equals(bcVectorValue, otherBc.bcVectorValue)) )
            { result.AddDifference("VectorValue", PropertyDifference.Type.Primary); }
            if ( (origin.HasValue != otherBc.origin.HasValue)
                || (origin.HasValue && otherBc.origin.HasValue && !EqualPoints(origin.Value, otherBc.origin.Value)) )
            { result.AddDifference("Origin", PropertyDifference.Type.Primary); }
            if (evalCount != otherBc.evalCount)
                result.AddDifference("EvalCount", PropertyDifference.Type.Primary);

            return result;
        }

        /// <summary>
        /// True when exactly one side is null, or both have values that Accuracy.EqualDoubles does
        /// not treat as equal. Two nulls never fail.
        /// </summary>
        private bool HasFailed(double? first, double? second)
        {
            if (first.HasValue != second.HasValue)
                return true;
            return (first.HasValue && second.HasValue && !Accuracy.EqualDoubles(first.Value, second.Value));
        }
    }
}
