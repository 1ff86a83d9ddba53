using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Inference
{
  /// <summary>
  /// Represents a relation between beams.
  /// </summary>
  public class BeamInferredRelation : BaseInferredRelation
  {
    /// <summary>
    /// The relation type.
    /// </summary>
    public enum RelationType
    {
        /// <summary>
      /// Beams with same section.
      /// </summary>
      SameSection,
      /// <summary>
      /// Beams with same length.
      /// </summary>
      SameLength,
    }
    /// <summary>
    /// Only SameSection and SameLength exist, so the default branches below cannot be reached with
    /// a defined enum value.
    /// </summary>
    private readonly RelationType relationType;
        /// <summary>
    /// Initializes a new instance of the <see cref="BeamInferredRelation"/> class.
    /// </summary>
    /// <param name="relationType">The relation type.</param>
    /// <param name="seedEval">The seed beam.</param>
    /// <param name="foundBeams">The found beams.</param>
    /// <param name="priority">The priority.</param>
    public BeamInferredRelation(RelationType relationType, IBeam seedEval, ICollection<IBeam> foundBeams, int priority)
        : base(seedEval, new CollectionConverter<IBeam, IEvaluation>(foundBeams), priority)
    {
      this.relationType = relationType;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BeamInferredRelation"/> class.
    /// </summary>
    /// <param name="relationType">The relation type.</param>
    /// <param name="seedEval">The seed beam.</param>
    /// <param name="foundBeams">The found sketch curves.</param>
    /// <param name="priority">The priority.</param>
    public BeamInferredRelation(RelationType relationType, IBeam seedEval, ICollection<ISketchCurve> foundBeams, int priority)
        : base(seedEval, new CollectionConverter<ISketchCurve, IEvaluation>(foundBeams), priority)
    {
        this.relationType = relationType;
    }

    /// <summary>
    /// Updates the specified sync events.
    /// </summary>
    /// <param name="syncEvents">The sync events.</param>
    public override bool Update(RelationSyncEvents syncEvents)
    {
      // Always reports no change; BeamLengthRelation overrides this to re-run its search criteria.
      return false;
    }
    
    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public override string Name
    {
        get
        {
          string name;
          switch (relationType)
          {
              case RelationType.SameSection:
                  name = Properties.Resources.BeamSameProfile;
                  break;
              // SameLength gets an empty name here; BeamLengthRelation overrides Name with its
              // parameterised text.
              default:
                  name = string.Empty;
                  break;
          }
          return name;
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
          switch (relationType)
          {
              case RelationType.SameSection:
              case RelationType.SameLength:
                  return RelationCategory.Beams;
              default:
                  // Reached only by an undefined enum value, for which the colour category is
                  // returned.
                  return RelationCategory.SameColor;
          }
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
              case RelationType.SameSection:
              case RelationType.SameLength:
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
                  case RelationType.SameSection:
                  case RelationType.SameLength:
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
              switch (relationType)
              {
                  case RelationType.SameSection:
                  case RelationType.SameLength:
                      name = Properties.Resources.BeamSingleItem;
                      break;
                  
                  default:
                      name = Properties.Resources.Object;
                      break;
              }
              return name;
          }
      }
        
      /// <summary>
        /// Check to see if we have a similar type of relation, to avoid duplicate relations
        /// </summary>
      public override bool IsSameType(IInferredRelation other)
    {
      // The exact runtime type is compared, so a BeamLengthRelation never matches a plain
      // BeamInferredRelation.
      if (GetType() != other.GetType())
        return false; // Not same type
      
      // Safe to dereference, because the runtime types were just shown to be equal.
      var otherBodyRelation = other as BeamInferredRelation;
      return this.relationType == otherBodyRelation.relationType;
    }
    /// <summary>
    /// Creates the relation.
    /// </summary>
    /// <param name="seedEval">The nominal beam.</param>
    /// <param name="type">The type.</param>
    public static BeamInferredRelation CreateRelation(IBeam seedEval, RelationType type, ICollection<IBeam> siblingSketchCurves, int priority)
    {
        // The beam-collection constructor is used, so siblings must be beams even though the
        // parameter name says sketch curves.
        return new BeamInferredRelation(type, seedEval, siblingSketchCurves, priority);
    }
  }
}
