using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a datum reference frame with no members.
    /// </summary>
    public class EmptyDatumReferenceFrame : IDatumReferenceFrame
    {
        /// <summary>
        /// An instance of the EmptyDatumReferenceFrame.
        /// </summary>
        public static EmptyDatumReferenceFrame DatumReferenceFrame = new EmptyDatumReferenceFrame();

        /// <summary>
        /// The constructor is private, so the static DatumReferenceFrame field is the only
        /// instance.
        /// </summary>
        private EmptyDatumReferenceFrame()
        {
        }

        /// <summary>
        /// Primary datum feature that form the DRF.
        /// </summary>
        public IEnumerable<IDatumFeature> Primary
        {
            // Every feature sequence is empty, so any caller enumerating it sees no members.
            get { yield break; }
        }

        /// <summary>
        /// Secondary datum feature that form the DRF.
        /// </summary>
        public IEnumerable<IDatumFeature> Secondary
        {
            get { yield break; }
        }

        /// <summary>
        /// Tertiary datum feature that form the DRF.
        /// </summary>
        public IEnumerable<IDatumFeature> Tertiary
        {
            get { yield break; }
        }

        /// <summary>
        /// Origin of the DRF.
        /// </summary>
        public Point3D Origin => Point3D.UnDefined;

        /// <summary>
        /// The unit vector for the X-axis.
        /// </summary>
        public Direction DirX => Direction.Zero;

        /// <summary>
        /// The unit vector for the Y-axis.
        /// </summary>
        public Direction DirY => Direction.Zero;

        /// <summary>
        /// The unit vector for the Z-axis.
        /// </summary>
        public Direction DirZ => Direction.Zero;

        /// <summary>
        /// True when direction and position are fully contained. 
        /// </summary>
        public bool IsFullyConstrained => false;

        /// <summary>
        /// True when position are fully contained. 
        /// </summary>
        public bool IsOriginFullyConstrained => false;


        /// <summary>
        /// Get the X-axis.
        /// </summary>
        public double? X => null;

        /// <summary>
        /// Get the Y-axis.
        /// </summary>
        public double? Y => null;

        /// <summary>
        /// Get the Z-axis.
        /// </summary>
        public double? Z => null;

        /// <summary>
        /// Whether it is overconstrained.
        /// </summary>
        public bool IsOverConstrained => false;

        /// <summary>
        /// Gets the drawing of the DRF.
        /// </summary>
        public IDatumReferenceFramePresentation DatumReferenceFramePresentation => null;

        /// <summary>
        /// Gets or sets the length of the axes in model units.
        /// </summary>
        public double AxisLength
        {
            // The setter drops the value, so reading it back always gives 0.0.
            get { return 0.0; }
            set { }
        }

        /// <summary>
        /// Gets or sets whether the X direction is flipped.
        /// </summary>
        public bool SwapX
        {
            // The setter drops the value, so the X direction is never flipped.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets or sets whether the Z direction is flipped.
        /// </summary>
        public bool SwapZ
        {
            // The setter drops the value, so the Z direction is never flipped.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Obtains another DRF such that the sub list of datum feature remained unchanged
        /// while other datum reference replaced by the current DRF with duplicated datum features removed 
        /// </summary>
        /// <param name="repeatedDatumReferences">How many datum features for eahc datum reference would be removed</param>
        /// <param name="datumReferenceFrame">Reduced datum reference frame</param>
        /// <returns>true if the reduced datum reference is derived from the current DRF</returns>
        public bool TryGetReducedDRF(int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame)
        {
            // No reduced frame can be built from an empty frame, so the out value is null and the
            // method returns false.
            datumReferenceFrame = null;
            return false;
        }

        /// <summary>
        /// Gets if a DOF is constrained from primary.
        /// If any of the datum feature has a nominal coordinate, the DOF will not be omitted.
        /// </summary>
        /// <param name="degreeOfFreedom">DRF Degree of freedom.</param>
        /// <param name="ignoreCustomization">True if customization will not be considered.</param>
        /// <returns>True if the DOF has been constrained</returns>
        public bool IsConstrainedByPrimary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            // An empty frame constrains no degree of freedom, whatever the customization flag
            // says.
            return false;
        }

        /// <summary>
        /// Gets if a DOF is constrained from secondary.
        /// If any of the datum feature has a nominal coordinate, the DOF will not be omitted.
        /// </summary>
        /// <param name="degreeOfFreedom">DRF Degree of freedom.</param>
        /// <param name="ignoreCustomization">True if customization will not be considered.</param>
        /// <returns>True if the DOF has been constrained</returns>
        public bool IsConstrainedBySecondary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            return false;
        }

        /// <summary>
        /// Gets if a DOF is constrained from tertiary.
        /// If any of the datum feature has a nominal coordinate, the DOF will not be omitted.
        /// </summary>
        /// <param name="degreeOfFreedom">DRF Degree of freedom.</param>
        /// <param name="ignoreCustomization">True if customization will not be considered.</param>
        /// <returns>True if the DOF has been constrained</returns>
        public bool IsConstrainedByTertiary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            return false;
        }

        /// <summary>
        /// Set which of the DOF will be constrained by primary datum. 
        /// If the type of primary datum features will constrain more DOFs, some of the DOFs will not be used.
        /// The DOFs those are not designated will not be constrained by primary even if the type of datum features provided can constrain.
        /// </summary>
        /// <param name="designatedDegreesOfFreedom">Is Empty means uses the default DOFs</param>
        /// <returns>True if rebuild was successful</returns>
        public bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            // There is nothing to rebuild, so this always reports failure and keeps no
            // designation.
            return false;
        }

        /// <summary>
        /// Set which of the DOF will be constrained by secondary datum. 
        /// If the type of secondary datum features will constrain more DOFs, some of the DOFs will not be used.
        /// The DOFs those are not designated will not be constrained by secondary even if the type of datum features provided can constrain.
        /// </summary>
        /// <param name="designatedDegreesOfFreedom">Is Empty means uses the default DOFs</param>
        /// <returns>True if rebuild was successful</returns>
        public bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return false;
        }

        /// <summary>
        /// Set which of the DOF will be constrained by tertiary datum. 
        /// If the type of tertiary datum features will constrain more DOFs, some of the DOFs will not be used.
        /// The DOFs those are not designated will not be constrained by tertiary even if the type of datum features provided can constrain.
        /// </summary>
        /// <param name="designatedDegreesOfFreedom">Is Empty means uses the default DOFs</param>
        /// <returns>True if rebuild was successful</returns>
        public bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return false;
        }

        /// <summary>
        /// Returns the DOFs that are designated to be constrained by primary
        /// </summary>
        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary
        {
            // There are no designated degrees of freedom, to match the empty datum sets.
            get { yield break; }
        }

        /// <summary>
        /// Returns the DOFs that are designated to be constrained by secondary
        /// </summary>
        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary
        {
            get { yield break; }
        }

        /// <summary>
        /// Returns the DOFs that are designated to be constrained by tertiary
        /// </summary>
        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary
        {
            get { yield break; }
        }

        /// <summary>
        /// Whether the primary datum will only be used to determine orientation
        /// </summary>
        public bool PrimaryForOrientationConstraintOnly
        {
            // Orientation-only flags always read false and setters ignore writes.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether the secondary datum will only be used to determine orientation
        /// </summary>
        public bool SecondaryForOrientationConstraintOnly
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether the tertiary datum will only be used to determine orientation
        /// </summary>
        public bool TertiaryForOrientationConstraintOnly
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only plane will be used from primary datum if it's provided
        /// </summary>
        public bool OnlyPlaneIsNeededFromPrimary
        {
            // All only-needed flags read false, so RemoveNotRequiredSituationFeatures never clears
            // anything for this frame.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only plane will be used from secondary datum if it's provided
        /// </summary>
        public bool OnlyPlaneIsNeededFromSecondary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only plane will be used from tertiary datum if it's provided
        /// </summary>
        public bool OnlyPlaneIsNeededFromTertiary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only straight line will be used from primary datum if it's provided
        /// </summary>
        public bool OnlyStraightLineIsNeededFromPrimary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only straight line will be used from secondary datum if it's provided
        /// </summary>
        public bool OnlyStraightLineIsNeededFromSecondary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only straight line will be used from tertiary datum if it's provided
        /// </summary>
        public bool OnlyStraightLineIsNeededFromTertiary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only point will be used from primary datum if it's provided
        /// </summary>
        public bool OnlyPointIsNeededFromPrimary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only point will be used from secondary datum if it's provided
        /// </summary>
        public bool OnlyPointIsNeededFromSecondary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether only point will be used from tertiary datum if it's provided
        /// </summary>
        public bool OnlyPointIsNeededFromTertiary
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Whether the DRF is customized
        /// </summary>
        public bool IsCustomized => false;
    }
}
