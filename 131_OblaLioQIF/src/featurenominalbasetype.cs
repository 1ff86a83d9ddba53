/*
 * Defines nominal records for sphere, opposite-planes, cone and pattern features, each pairing the
 * common fields taken by its base class with the geometry of that feature kind. Every constructor
 * hands the parent part, id, feature definition id and entity internal ids straight to the base
 * and then stores its own arguments without any check. The sphere, opposite-planes and cone
 * classes add a location, a center plane, or an axis point and direction, all readable and
 * writable afterwards. The pattern class adds no field and only forwards its list of feature
 * nominal ids to its composite base.
 */
namespace OblaLio.QIF
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps a single location point beside the inherited fields; the setter replaces it with no
    /// validation.
    /// </summary>
    internal class SphereFeatureNominal : FeatureNominalBaseType
    {
        #region Fields
        OblaLio.Geometry.Point3D location;
        #endregion

        #region Constructors

        public SphereFeatureNominal
        (
            IPart parentPart,
            int id,
            int featureDefinitionId,
            IList<int> entityInternalIds,
            OblaLio.Geometry.Point3D location) : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.location = location;
        }
        #endregion

        #region Properties

        public OblaLio.Geometry.Point3D Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// The center plane is held as an IPlane reference, and since neither the constructor nor the
    /// setter tests it, null is stored as given.
    /// </summary>
    internal class OppositePlanesFeatureNominal : FeatureNominalBaseType
    {
        #region Fields

        OblaLio.Geometry.IPlane centerPlane;
        #endregion


        #region Constructors

        public OppositePlanesFeatureNominal
        (
            IPart parentPart,
            int id,
            int featureDefinitionId,
            IList<int> entityInternalIds,
            OblaLio.Geometry.IPlane centerPlane) : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.centerPlane = centerPlane;
        }

        #endregion

        #region Properties

        public OblaLio.Geometry.IPlane CenterPlane
        {
            get
            {
                return this.centerPlane;
            }

            set
            {
                this.centerPlane = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds no state itself: the feature nominal ids go to the composite base together with the
    /// common arguments.
    /// </summary>
    internal class PatternFeatureNominal : CompositeFeatureNominalBaseType
    {

        #region Constructors

        public PatternFeatureNominal
        (
            IPart parentPart,
            int id,
            int featureDefinitionId,
            IList<int> entityInternalIds,
            IList<int> featureNominalIds) : base(parentPart, id, featureDefinitionId, entityInternalIds, featureNominalIds)
        {
        }

        #endregion
    }

    /// <summary>
    /// The axis point and direction are stored and set independently, so nothing keeps them
    /// consistent with each other.
    /// </summary>
    internal class ConeFeatureNominal : FeatureNominalBaseType
    {
        #region Fields
        OblaLio.Geometry.Point3D axisPoint;
        OblaLio.Geometry.Direction axisDirection;
        #endregion

        #region Constructors

        public ConeFeatureNominal
        (
            IPart parentPart,
            int id,
            int featureDefinitionId,
            IList<int> entityInternalIds,
            OblaLio.Geometry.Point3D axisPoint,
            OblaLio.Geometry.Direction axisDirection) : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.axisPoint = axisPoint;
            this.axisDirection = axisDirection;
        }
        #endregion

        #region Properties

        public OblaLio.Geometry.Point3D AxisPoint
        {
            get
            {
                return this.axisPoint;
            }
            set
            {
                this.axisPoint = value;
            }
        }

        public OblaLio.Geometry.Direction AxisDirection
        {
            get
            {
                return this.axisDirection;
            }
            set
            {
                this.axisDirection = value;
            }
        }
        #endregion
    }
}
