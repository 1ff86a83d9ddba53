/*
 * Models nominal geometric characteristics, each linking a part, its own id, the id of a
 * characteristic definition and a list of feature nominal ids. Definitions and features are
 * referenced only by integer ids, so nothing here checks that they exist or that the definition's
 * kind matches the nominal's type. The abstract family bases mirror the location, runout, profile
 * and orientation groups of the definitions and, like most concrete classes, only forward their
 * arguments; the line profile nominal alone adds state, a vector.
 */
namespace OblaLio.QIF
{
    using System.Collections.Generic;

    /// <summary>
    /// Root of the nominal characteristics. The parent part is fixed at construction; the id,
    /// definition id and feature nominal id list are writable.
    /// </summary>
    internal abstract class GeometricCharacteristicNominalBaseType
    {
        #region Fields
        IPart parentPart;
        int id;
        int characteristicDefinitionId;
        /// <summary>
        /// Stored as the caller's list reference without a copy, so later edits to that list show
        /// through FeatureNominalIds; a null list is accepted.
        /// </summary>
        IList<int> featureNominalIds;
        #endregion

        #region Constructors

        public GeometricCharacteristicNominalBaseType
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        )
        {
            // Stores all four arguments as passed, with no null checks on the part or the list.
            this.parentPart = parentPart;
            this.id = id;
            this.characteristicDefinitionId = characteristicDefinitionId;
            this.featureNominalIds = featureNominalIds;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Read-only: a nominal cannot be moved to another part after construction.
        /// </summary>
        public IPart ParentPart
        {
            get
            {
                return this.parentPart;
            }
        }

        /// <summary>
        /// Nothing here checks that a new id is unique among nominals.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// The definition id is only an integer; changing it does not verify that the new
        /// definition exists or is of the matching kind.
        /// </summary>
        public int CharacteristicDefinitionId
        {
            get
            {
                return this.characteristicDefinitionId;
            }
            set
            {
                this.characteristicDefinitionId = value;
            }
        }

        public IList<int> FeatureNominalIds
        {
            get
            {
                return this.featureNominalIds;
            }
            // Replaces the whole list reference rather than merging ids into the previous list.
            set
            {
                this.featureNominalIds = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Adds no members; it only groups the concentricity, position and symmetry nominals under one
    /// base type, as the runout, profile and orientation bases do for theirs.
    /// </summary>
    internal abstract class LocationCharacteristicNominalBaseType : GeometricCharacteristicNominalBaseType
    {
        #region Constructors
        public LocationCharacteristicNominalBaseType
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    /// <summary>
    /// Carries only the base fields, like the position and symmetry nominals; the characteristic
    /// kind comes from the type alone.
    /// </summary>
    internal class ConcentricityCharacteristicNominal : LocationCharacteristicNominalBaseType
    {
        #region Constructors
        public ConcentricityCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal class PositionCharacteristicNominal : LocationCharacteristicNominalBaseType
    {
        #region Constructors
        public PositionCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal class SymmetryCharacteristicNominal : LocationCharacteristicNominalBaseType
    {
        #region Constructors
        public SymmetryCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal abstract class RunoutCharacteristicNominalBaseType : GeometricCharacteristicNominalBaseType
    {
        #region Constructors
        public RunoutCharacteristicNominalBaseType
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    /// <summary>
    /// Circular and total runout nominals carry identical data and differ only by type.
    /// </summary>
    internal class CircularRunoutCharacteristicNominal : RunoutCharacteristicNominalBaseType
    {
        #region Constructors
        public CircularRunoutCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal class TotalRunoutCharacteristicNominal : RunoutCharacteristicNominalBaseType
    {
        #region Constructors
        public TotalRunoutCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal abstract class ProfileCharacteristicNominalBaseType : GeometricCharacteristicNominalBaseType
    {
        #region Constructors
        public ProfileCharacteristicNominalBaseType
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    /// <summary>
    /// The only nominal here with data of its own: a vector given at construction and exposed
    /// without a setter.
    /// </summary>
    internal class LineProfileCharacteristicNominal : ProfileCharacteristicNominalBaseType
    {
        #region Fields
        OblaLio.Geometry.Vector vector;
        #endregion

        #region Constructors
        /// <summary>
        /// Forwards the common four arguments and keeps the vector, with no check on its value.
        /// </summary>
        public LineProfileCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds,
            OblaLio.Geometry.Vector vector
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
            this.vector = vector;
        }
        #endregion

        #region Properties

        public OblaLio.Geometry.Vector Vector
        {
            get
            {
                return this.vector;
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries only the base fields; unlike the line profile nominal it has no vector.
    /// </summary>
    internal class SurfaceProfileCharacteristicNominal : ProfileCharacteristicNominalBaseType
    {
        #region Constructors
        public SurfaceProfileCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal abstract class OrientationCharacteristicNominalBaseType : GeometricCharacteristicNominalBaseType
    {
        #region Constructors
        public OrientationCharacteristicNominalBaseType
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    /// <summary>
    /// Angularity, parallelism and perpendicularity nominals all carry just the base fields and
    /// differ only by type.
    /// </summary>
    internal class AngularityCharacteristicNominal : OrientationCharacteristicNominalBaseType
    {
        #region Constructors
        public AngularityCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal class ParallelismCharacteristicNominal : OrientationCharacteristicNominalBaseType
    {
        #region Constructors
        public ParallelismCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }

    internal class PerpendicularityCharacteristicNominal : OrientationCharacteristicNominalBaseType
    {
        #region Constructors
        public PerpendicularityCharacteristicNominal
        (
            IPart parentPart,
            int id,
            int characteristicDefinitionId,
            IList<int> featureNominalIds
        ) : base(parentPart, id, characteristicDefinitionId, featureNominalIds)
        {
        }

        #endregion
    }
}
