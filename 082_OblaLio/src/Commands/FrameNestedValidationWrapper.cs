using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a IFrame to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped IFrame is compatible with a different IFrame.
    /// </summary>
    [Serializable]
    public class FrameNestedValidationWrapper : NestedValidationWrapper
    {
        private Point3D origin;
        private Direction dirX;
        private Direction dirY;

        #region Public Properties
        
        /// <summary>
        /// The origin of the IFrame 
        /// </summary>
        [ValidationPropertyAttribute]
        public string Origin
        {
            // Stored as invariant strings, so serialized values read back the same under any
            // culture.
            get { return StringHelper.ConvertToInvariantString(origin); }
            set { origin = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
        }

        /// <summary>
        /// The direction of the X in the IFrame 
        /// </summary>
        [ValidationPropertyAttribute]
        public string DirX
        {
            get { return StringHelper.ConvertToInvariantString(dirX); }
            set { dirX = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
        }

        /// <summary>
        /// The direction of the Y in the IFrame 
        /// </summary>
        [ValidationPropertyAttribute]
        public string DirY
        {
            get { return StringHelper.ConvertToInvariantString(dirY); }
            set { dirY = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public FrameNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around IFrame
        /// </summary>
        /// <param name="frame"> SectionFrame </param>
        public FrameNestedValidationWrapper(IFrame frame)
        {
            this.origin = frame.Origin;
            this.dirX = frame.DirX;
            this.dirY = frame.DirY;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped IFrame entity to another. Throws an exception if the other entity is not an IFrame entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IFrame being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            FrameNestedValidationWrapper otherFrameWrapper = otherWrapper as FrameNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected before field
            // access.
            if (otherFrameWrapper == null)
            {
                throw new NotPossibleException();
            }

            // All frame differences are Secondary and use the point and direction tolerance
            // helpers.
            if (!EqualPoints(origin, otherFrameWrapper.origin))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Origin"), PropertyDifference.Type.Secondary);
            }

            if (!EqualDirections(dirX, otherFrameWrapper.dirX))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "DirX"), PropertyDifference.Type.Secondary);
            }

            if (!EqualDirections(dirY, otherFrameWrapper.dirY))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "DirY"), PropertyDifference.Type.Secondary);
            }
        }
        #endregion Public Methods
    }
}
