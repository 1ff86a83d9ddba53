using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a INominalFace to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped nominal face is compatible with a different INominalFace.
    /// </summary>
    [Serializable]
    public class FaceNestedValidationWrapper : NestedValidationWrapper
    {
        private double area;
        private SurfaceType surfaceType;

        #region Public Properties
        
        /// <summary>
        /// The area of the INominalFace nested face
        /// </summary>
        [ValidationPropertyAttribute]
        public double Area
        {
            get { return area; }
            set { area = value; }
        }

        /// <summary>
        /// The surfaceType of the INominalFace cross face 
        /// </summary>
        [ValidationPropertyAttribute]
        public SurfaceType SurfaceType
        {
            get { return surfaceType; }
            set { surfaceType = value; }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public FaceNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around nominal face supports modeler face
        /// </summary>
        /// <param name="nomFace"> nominale Face </param>
        public FaceNestedValidationWrapper(INominalFace nomFace)
        {
            // Area and surface type both come from the modeler face.
            this.area = nomFace.ModelerFace.Area ;
            this.surfaceType = nomFace.ModelerFace.SurfaceType;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped IFace entity to another. Throws an exception if the other entity is not an IFace entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IFace being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            FaceNestedValidationWrapper otherFaceWrapper = otherWrapper as FaceNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected before
            // field access.
            if (otherFaceWrapper == null)
            {
                throw new NotPossibleException();
            }

            // This is the only comparison here that uses the passed tolerance. A match only within
            // the loose tolerance is reported as Secondary, and anything beyond it as Primary.
            switch (CompareAreas(area, otherFaceWrapper.area, tolerance))
            {
                case CompareResult.EqualWithinLooseTolerance:
                    matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Area"), PropertyDifference.Type.Secondary);
                    break;

                case CompareResult.Different:
                    matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Area"), PropertyDifference.Type.Primary);
                    break;

                case CompareResult.Equal:
                    break;
            }

            // A change of surface type is reported as Secondary even though an area change can be
            // Primary.
            if (surfaceType != otherFaceWrapper.surfaceType)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "SurfaceType"), PropertyDifference.Type.Secondary);
            }

        }
        #endregion Public Methods
    }
}
