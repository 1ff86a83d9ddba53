using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio.Inference
{
  /// <summary>
  /// Represents the persistent state of a <see cref="BodyInferredRelation"/>.
  /// </summary>
  public class BodyRelationScripter : ScripterBase, IPowerSelectionScripter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BodyRelationScripter"/> class.
    /// </summary>
    /// <param name="relationType">The relation type.</param>
    /// <param name="searchInfo">The search info.</param>
        public BodyRelationScripter(BodyInferredRelation.RelationType relationType, SearchInfo searchInfo)
    {
      // Always true: this scripter has no editable value that could make the relation differ from
      // its seed.
      FromSeed = true;
      RelationType = relationType;
            // Stored as passed; null is not checked here, so consumers must accept a missing
            // search info.
            SearchInfo = searchInfo;
    }

    /// <summary>
    /// Gets the type of the argument.
    /// </summary>
    /// <value>The type of the argument.</value>
    public BodyInferredRelation.RelationType RelationType { get; private set; }
      /// <summary>
      /// Gets the search info.
      /// </summary>
      /// <value>The search info.</value>
      public SearchInfo SearchInfo { get; private set; }

    /// <summary>
    /// Gets a value indicating whether [from seed].
    /// </summary>
    /// <value><c>true</c> if [from seed]; otherwise, <c>false</c>.</value>
    public bool FromSeed { get; private set; }

    /// <summary>
    /// Gets or sets the seed items.
    /// </summary>
    /// <value>The seed items.</value>
    public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
  }
}
