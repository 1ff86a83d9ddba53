/*
 * Feature nominal types place a feature on a part. The abstract base stores the owning IPart, an
 * id, the int id of a feature definition and a list of entity ids. The plane and cylinder
 * subclasses add a location together with a direction. Composite nominals add a list of other
 * feature nominal ids, so they group features by id rather than holding the objects.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal abstract class FeatureNominalBaseType
    {
        IPart parentPart;
        int id;
        /// <summary>
        /// This integer is the only link to a feature definition. Sizes such as a cylinder's
        /// diameter sit on the definition side, while the nominal carries only placement.
        /// </summary>
        int featureDefinitionId;
        IList<int> entityInternalIds;

        public FeatureNominalBaseType(IPart parentPart, int id, int featureDefinitionId, IList<int> entityInternalIds)
        {
            this.parentPart = parentPart;
            this.id = id;
            this.featureDefinitionId = featureDefinitionId;
            // Both id lists are kept as the caller's references without copying, so the caller and
            // this object share them.
            this.entityInternalIds = entityInternalIds;
        }

        public IPart ParentPart
        {
            get { return parentPart;  }
        }

        public int Id
        {
            get { return id;  }
            set { id = value;  }
        }

        public int FeatureDefinitionId
        {
            get { return featureDefinitionId; }
            set { featureDefinitionId = value; }
        }

        public IList<int> EntityInternalIds
        {
            get { return entityInternalIds; }
            set { entityInternalIds = value; }
        }
    }

    internal abstract class CompositeFeatureNominalBaseType : FeatureNominalBaseType
    {
        IList<int> featureNominalIds;

        public CompositeFeatureNominalBaseType(IPart parentPart, int id, int featureDefinitionId,
                                                IList<int> entityInternalIds, IList<int> featureNominalIds)
            : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.featureNominalIds = featureNominalIds;
        }

        public IList<int> FeatureNominalIds
        {
            get { return featureNominalIds; }
            set { featureNominalIds = value;  }
        }
    }

    internal class PlaneFeatureNominal : FeatureNominalBaseType
    {
        Point3D location;
        /// <summary>
        /// The normal is stored as given; nothing here checks its length or which side it points
        /// to.
        /// </summary>
        Direction normal;

        public PlaneFeatureNominal(IPart parentPart, int id, int featureDefinitionId,
                                    IList<int> entityInternalIds, Point3D location, Direction normal)
            : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.location = location;
            this.normal = normal;
        }

        public Point3D Location
        {
            get { return location; }
            set { location = value; }
        }

        public Direction Normal
        {
            get { return normal; }
            set { normal = value; }
        }
    }

    internal class CylinderFeatureNominal : FeatureNominalBaseType
    {
        Point3D axisPoint;
        /// <summary>
        /// The axis is a point plus a direction; no length or end points are stored on the nominal.
        /// </summary>
        Direction axisDirection;

        public CylinderFeatureNominal(IPart parentPart, int id, int featureDefinitionId,
                                    IList<int> entityInternalIds, Point3D axisPoint, Direction axisDirection)
            : base(parentPart, id, featureDefinitionId, entityInternalIds)
        {
            this.axisPoint = axisPoint;
            this.axisDirection = axisDirection;
        }

        public Point3D  AxisPoint
        {
            get { return axisPoint; }
            set { axisPoint = value; }
        }

        public Direction AxisDirection
        {
            get { return axisDirection; }
            set { axisDirection = value; }
        }
    }
}
