using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Serialization;
using OblaLio.SheetMetal;

namespace OblaLio.Inference
{
  /// <summary>
  /// Shared base for sheet-metal relations; one fixed name, category and image for every subclass,
  /// with no recomputation on update.
  /// </summary>
  internal abstract class BaseSheetMetalInferredRelation<T> : BaseInferredRelation where T : class, ISheetMetalBase
  {
    #region Constructors and Additional properties

    private const int defaultPriority = 100;

    /// <summary>
    /// The seed feature and the features found like it, at the default priority.
    /// </summary>
    protected BaseSheetMetalInferredRelation(T seed, ICollection<T> found)
      : base(seed, found.Cast<IEvaluation>().ToList(), defaultPriority)
    {
    }

    #endregion

    #region IInferredRelation Members

       /// <summary>
    /// Updates the specified sync events.
    /// </summary>
    /// <param name="syncEvents">The sync events.</param>
    public override bool Update(RelationSyncEvents syncEvents)
    {
      // Always reports no change, so friends found at creation are never refreshed by sync events.
      return false;
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public override string Name
    {
      get 
        { return Properties.Resources.SameSheetMetalFormDimensions; }
    }

    /// <summary>
    /// Gets the category.
    /// </summary>
    /// <value>The category.</value>
    public override RelationCategory Category
    {
      get 
        { return RelationCategory.SheetMetal; }
    }

    public override ImageType ImageType
    {
        get 
            { return ImageType.PowerSelectionSameParent; }
    }

    /// <summary>
        /// Returns true if we should allow expanding a single entity into a power selection.
        /// </summary>

    public override bool SupportsSingleItemExpansion
    {
        get { return true; }
    }
        
        /// <summary>
    /// Check to see if we have a similar type of relation, to avoid duplicate relations
    /// </summary>
    public override bool IsSameType(IInferredRelation other)
    {
      // Any two instances of the same concrete subclass count as duplicates, whatever their seeds
      // or friends.
      if (GetType() != other.GetType())
        return false; // Not same type
      
      return true;
    }
    #endregion
  }
}
