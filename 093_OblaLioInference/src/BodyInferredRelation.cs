using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.BlockModeler;

namespace OblaLio.Inference
{
  /// <summary>
  /// Represents a relation between bodies.
  /// </summary>
  public class BodyInferredRelation : BaseInferredRelation
  {
    /// <summary>
    /// The relation type.
    /// </summary>
    public enum RelationType
    {
      /// <summary>
      /// Bodies with same volume.
      /// </summary>
      BodyVolume,

      /// <summary>
      /// Bodies with same surface area.
      /// </summary>
      BodySurfaceArea,

      /// <summary>
      /// All solid bodies.
      /// </summary>
      AllSolidBodies,

      /// <summary>
      /// All sheet bodies.
      /// </summary>
      AllSurfaceBodies,

      /// <summary>
      /// Bodies with same color
      /// </summary>
      SameColor,
      ByColor = SameColor,

      /// <summary>
      /// Size relationship between a mesh body element size and one or multiple mesh bodies.
      /// </summary>
      MeshBodyElementSize,
      /// <summary>
      /// Size relationship between a mesh body element size and some mesh regions.
      /// </summary>
      BodiesWithMeshControl,
      WithMeshControl = BodiesWithMeshControl,
      /// <summary>
      /// All sheet bodies with no mid surface denoted as acting on a zero thickness condition.
      /// </summary>
      BodiesWithNoMidSurfaceThickness,
      /// <summary>
      /// Mesh state relationship between a mesh body and some mesh regions and mesh bodies.
      /// </summary>
      MeshBodyMeshState,
      /// <summary>
      /// All Bodies with a mesh option.
      /// </summary>
      BodiesWithMeshOptions,
      WithMesh = BodiesWithMeshOptions,
      /// <summary>
      /// Size, State or Assignment relationship between a mesh body options and one or multiple mesh bodies.
      /// </summary>
      MeshBodyOptionsElementSize,
      /// <summary>
      /// Sweptable Bodies.
      /// </summary>
      SweepableBodies,
      /// <summary>
      /// Bodies with same length.
      /// </summary>
      BeamLength,
      /// <summary>
      /// Kinds the V16 scripting names and records no script line for: no relation, same model,
      /// connected topologically, connected geometrically.
      /// </summary>
      None = BeamLength + 1,
      ByModel = BeamLength + 2,
      ConnectedTopologically = BeamLength + 3,
      ConnectedGeometrically = BeamLength + 4,

      // Other spellings callers use for the values above.
      AllSolid = AllSolidBodies,
      AllSurface = AllSurfaceBodies,

      // The V23 scripting's spellings of the values above: solid and surface bodies, color, mesh
      // control (the bodies with a mesh operation), volume, surface area and the mesh control size
      // (the mesh body element size).
      IsSolid = AllSolidBodies,
      IsSurface = AllSurfaceBodies,
      Color = SameColor,
      ContainsMeshOperation = BodiesWithMeshControl,
      Volume = BodyVolume,
      SurfaceArea = BodySurfaceArea,
      MeshControlSize = MeshBodyElementSize,
      /// <summary>
      /// Bodies of the same mid-surface thickness, as the V23 scripting names it (its own
      /// generator records the script line).
      /// </summary>
      MidsurfaceThickness = BeamLength + 5,
    }
    /// <summary>
    /// Fixed at construction; Name, Category, ImageType, SingleItemName, SelectSeedItem and
    /// IsSameType all switch on this one value.
    /// </summary>
    private readonly RelationType relationType;
    private SearchInfo _info;
    /// <summary>
    /// Stays null when the constructor without search criteria is used, which makes Update always
    /// report no change.
    /// </summary>
    readonly ISearchCriteria<INominalBody> searchCriteria;

    /// <summary>
    /// Initializes a new instance of the <see cref="BodyInferredRelation"/> class.
    /// </summary>
    /// <param name="relationType">The relation type.</param>
    /// <param name="seedNomBody">The seed nominal body.</param>
    /// <param name="friendNomBodies">The friend nominal bodies.</param>
    /// <param name="priority">The priority.</param>
    public BodyInferredRelation(RelationType relationType, INominalBody seedNomBody, ICollection<INominalBody> friendNomBodies, SearchInfo info, int priority)
        : base(seedNomBody, new CollectionConverter<INominalBody, IEvaluation>(friendNomBodies), priority)
    {
      this.relationType = relationType;
      // searchCriteria is left null here, so relations built this way cannot refresh their friends
      // through Update.
      this._info = info;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BodyInferredRelation"/> class.
    /// </summary>
    /// <param name="relationType">The relation type.</param>
    /// <param name="seedNomBody">The seed nominal body.</param>
    /// <param name="friendNomBodies">The friend nominal bodies.</param>
    /// <param name="priority">The priority.</param>
    public BodyInferredRelation(RelationType relationType, INominalBody seedNomBody, ICollection<INominalBody> friendNomBodies, ISearchCriteria<INominalBody> searchCriteria, SearchInfo info, int priority)
        : base(seedNomBody, new CollectionConverter<INominalBody, IEvaluation>(friendNomBodies), priority)
    {
        this.relationType = relationType;
        this.searchCriteria = searchCriteria;
        this._info = info;
    }

    /// <summary>
    /// Gets the type of the relation.
    /// </summary>
    /// <value>The type of the relation.</value>
    public RelationType BodyRelationType
    {
      get { return relationType; }
    }

    /// <summary>
    /// Gets the scripter.
    /// </summary>
    /// <value>The scripter.</value>
    public override IPowerSelectionScripter Scripter
    {
      // A new scripter is built on each read, so it captures the relation type and search info at
      // that moment and no later edits.
      get { return new BodyRelationScripter(BodyRelationType, _info); }
    }
    public override bool Update(RelationSyncEvents syncEvents)
    {
        // Without criteria there is nothing to re-run, so the friend list is left as it was.
        if (searchCriteria == null)
            return false;
        // Despite the variable name, the criteria returns bodies; a null result is read as a
        // failed search and the old friends are kept.
        var foundFaces = searchCriteria.ExecuteFind(syncEvents);
        if (foundFaces == null)
            return false;
        // Friends are replaced only after a successful find, so a failed search never empties the
        // relation.
        this.ReplaceFriends(foundFaces);
        return true;
    }
    
    public override string Name
    {
        get
        {
            string name;
            switch (relationType)
            {
                case RelationType.AllSolidBodies:
                    name = Properties.Resources.AllSolidBodies;
                    break;
                case RelationType.AllSurfaceBodies:
                    name = Properties.Resources.AllSurfaceBodies;
                    break;
                case RelationType.SameColor:
                    name = Properties.Resources.AllBodiesWithSameColor;
                    break;
                case RelationType.BodiesWithMeshControl:
                    name = Properties.Resources.AllBodiesWithMeshControl;
                    break;
                case RelationType.BodiesWithNoMidSurfaceThickness:
                    name = Properties.Resources.SurfaceBodiesNoMidSurfThickness;
                    break;
                case RelationType.BodiesWithMeshOptions:
                    name = Properties.Resources.AllBodiesWithElementSize;
                    break;
                // BodyVolume, BodySurfaceArea, the mesh size and state types, SweepableBodies and
                // BeamLength get an empty name here.
                default:
                    name = string.Empty;
                    break;
            }
            return name;
        }
    }
    /// <summary>
    /// Resolves category.
    /// </summary>
    /// <value>The category.</value>
    public static RelationCategory ResolveCategory(RelationType type)
    {
        switch (type)
        {
            case RelationType.BodyVolume:
            case RelationType.BodySurfaceArea:
            case RelationType.AllSolidBodies:
            case RelationType.AllSurfaceBodies:
            case RelationType.SameColor:
            case RelationType.BodiesWithNoMidSurfaceThickness:
            case RelationType.BeamLength:
                return RelationCategory.Bodies;
            case RelationType.MeshBodyElementSize:
            case RelationType.BodiesWithMeshControl:
                return RelationCategory.BodiesWithMeshControl;
            case RelationType.MeshBodyMeshState:
                return RelationCategory.BodiesMeshState;
            case RelationType.BodiesWithMeshOptions:
            case RelationType.MeshBodyOptionsElementSize:
                return RelationCategory.BodiesWithMeshOptions;
            case RelationType.SweepableBodies:
                return RelationCategory.SweepableBodies;
            default:
                return RelationCategory.CoaxialFaces;
        }
    }
    /// <summary>
    /// Gets the category.
    /// </summary>
    /// <value>The category.</value>
    public override RelationCategory Category
    {
      get
      {
            return ResolveCategory(this.relationType);
      }
    }

    /// <summary>
    /// Gets the type of the image.
    /// </summary>
    /// <value>The type of the image.</value>
    public override ImageType ImageType
    {
      get
      {
        switch (relationType)
        {
          case RelationType.BodyVolume:
          case RelationType.BodySurfaceArea:
          case RelationType.AllSolidBodies:
          case RelationType.AllSurfaceBodies:
          case RelationType.SameColor:
          case RelationType.MeshBodyElementSize:
          case RelationType.BodiesWithMeshControl:
          case RelationType.BodiesWithNoMidSurfaceThickness:
          case RelationType.MeshBodyMeshState:
          case RelationType.BodiesWithMeshOptions:
          case RelationType.MeshBodyOptionsElementSize:
          case RelationType.SweepableBodies:
            return ImageType.PowerSelectionSameParent;
          default:
            return ImageType.Unknown;
        }
      }
    }
      /// <summary>
        /// Returns true if we should allow expanding a single entity into a power selection.
        /// </summary>
      public override bool SupportsSingleItemExpansion
      {
          get
          {
              switch (relationType)
              {
                  case RelationType.BodyVolume:
                  case RelationType.BodySurfaceArea:
                  case RelationType.AllSolidBodies:
                  case RelationType.AllSurfaceBodies:
                  case RelationType.SameColor:
                  case RelationType.MeshBodyElementSize:
                  case RelationType.BodiesWithMeshControl:
                  case RelationType.BodiesWithNoMidSurfaceThickness:
                  case RelationType.MeshBodyMeshState:
                  case RelationType.BodiesWithMeshOptions:
                  case RelationType.MeshBodyOptionsElementSize:
                  case RelationType.SweepableBodies:
                      return true;
                  default:
                      return false;
              }
          }
      }

      /// <summary>
      /// Returns a name to represent a single item in a power selection.
      /// </summary>
      public override string SingleItemName
      {
          get
          {
              string name;
              switch (this.relationType)
              {
                  case RelationType.BodyVolume:
                  case RelationType.BodySurfaceArea:
                  case RelationType.AllSolidBodies:
                  case RelationType.AllSurfaceBodies:
                  case RelationType.SameColor:
                      name = Properties.Resources.BodySingleItem;
                      break;
                  case RelationType.BodiesWithNoMidSurfaceThickness:
                      name =Properties.Resources.SurfaceBodyNoMidSurfThicknessSingleItem;
                      break; 
                  case RelationType.MeshBodyElementSize:
                  case RelationType.BodiesWithMeshControl:
                      name = Properties.Resources.BodyWithMeshSizeControl;
                      break; 
                  case RelationType.MeshBodyMeshState:
                      // MeshBodyMeshState and SweepableBodies deliberately show no single-item
                      // label, while BeamLength falls to the generic Object label.
                      name = string.Empty;
                      break;
                  case RelationType.BodiesWithMeshOptions:
                  case RelationType.MeshBodyOptionsElementSize:
                      name = Properties.Resources.BodyWithElementSize;
                      break;
                  case RelationType.SweepableBodies:
                      name = string.Empty;
                      break; 
                  default: 
                      name = Properties.Resources.Object;
                      break;
              }
              return name;
          }
      }

        /// <summary>
        /// Only BodiesWithMeshControl supplies a per-item name; every other type, and any
        /// evaluation, yields an empty string.
        /// </summary>
        public override string UpdateSingleItemName(IEvaluation eval)
        {
            switch (this.relationType)
            {
                case RelationType.BodiesWithMeshControl:
                    return Properties.Resources.BodyWithMeshSizeControl;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Check to see if we have a similar type of relation, to avoid duplicate relations
        /// </summary>
        public override bool IsSameType(IInferredRelation other)
    {
      // The exact runtime type is compared, so subclasses never count as the same type as this
      // class.
      if (GetType() != other.GetType())
        return false; // Not same type
      
      // The cast cannot give null here, because the runtime types were just shown to be equal.
      var otherBodyRelation = other as BodyInferredRelation;
      // Relations of one class but different types are kept side by side; only matching types
      // count as duplicates.
      return this.relationType == otherBodyRelation.relationType;
    }

        /// <summary>
        /// These three types never select the seed itself; all others keep the base behaviour.
        /// </summary>
        public override bool SelectSeedItem
        {
            get
            {
                switch (this.relationType)
                {
                    case RelationType.MeshBodyMeshState:
                    case RelationType.SweepableBodies:
                        return false;
                    case RelationType.BodiesWithNoMidSurfaceThickness:
                        return false;
                    default:
                        return base.SelectSeedItem;
                }
            }
        }
        /// <summary>
        /// Creates the relation.
        /// </summary>
        /// <param name="nomBody">The nom body.</param>
        /// <param name="type">The type.</param>
        public static BodyInferredRelation CreateRelation(INominalBody nomBody, RelationType type, ICollection<INominalBody> othernomBodies, SearchInfo info, int priority)
    {
        // Always uses the constructor without search criteria, so relations made here are not
        // refreshed by Update.
        return new BodyInferredRelation(type, nomBody, othernomBodies, info, priority);
    }
    }
}
