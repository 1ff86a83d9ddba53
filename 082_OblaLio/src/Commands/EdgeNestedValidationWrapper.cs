using System;

using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a INominalEdge to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped nominal edge is compatible with a different INominalEdge.
    /// </summary>
    [Serializable]
    public class EdgeNestedValidationWrapper : NestedValidationWrapper
    {
        private double length;
        private CurveType curveType;

        #region Public Properties
        
        /// <summary>
        /// The length of the INominalEdge nested edge
        /// </summary>
        [ValidationPropertyAttribute]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// The curveType of the INominalEdge cross edge 
        /// </summary>
        [ValidationPropertyAttribute]
        public CurveType CurveType
        {
            get { return curveType; }
            set { curveType = value; }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public EdgeNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around nominal edge supports modeler edge
        /// </summary>
        /// <param name="nomEdge"> nominale Edge </param>
        public EdgeNestedValidationWrapper(INominalEdge nomEdge)
        {
            // Length comes from the modeler edge, while the curve type comes from the nominal
            // trimmed curve.
            this.length = nomEdge.ModelerEdge.Length ;
            this.curveType = TrimmedCurve.GetCurveType(nomEdge.TrimmedCurve);
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped IEdge entity to another. Throws an exception if the other entity is not an IEdge entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IEdge being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            EdgeNestedValidationWrapper otherEdgeWrapper = otherWrapper as EdgeNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected
            // before field access.
            if (otherEdgeWrapper == null)
            {
                throw new NotPossibleException();
            }

            // These names are added without BuildFullPropertyName, so no parent prefix appears
            // even when the edge is nested, and both are always Primary.
            if (!EqualLengths(length, otherEdgeWrapper.length))
            {
                matchResult.AddDifference("Length", PropertyDifference.Type.Primary);
            }

            if (curveType != otherEdgeWrapper.curveType)
            {
                matchResult.AddDifference("CurveType", PropertyDifference.Type.Primary);
            }

        }
        #endregion Public Methods
    }
}
