using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio.Inference
{
  /// <summary>
  /// Represents the persistent state of a <see cref="BeamLengthRelation"/>.
  /// </summary>
  public class BeamLengthRelationScripter : ScripterBase, IPowerSelectionScripter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BeamLengthRelationScripter"/> class.
    /// </summary>
    /// <param name="beamSearchInfo">The search info.</param>
    /// <param name="length">The length of the relation.</param>
    /// <param name="comparison">The comparison.</param>
    /// <param name="fromSeed">Whether the relation comes from the seed.</param>
    public BeamLengthRelationScripter(BeamSearchInfo beamSearchInfo, double length, BeamLengthRelation.LengthComparison comparison, bool fromSeed)
    {
      // Holds the length and comparison as they were when the scripter was made, so later edits to
      // the relation do not change it.
      Length = length;
      Comparison = comparison;
      SearchInfo = beamSearchInfo;
      // False once the user has typed a length, meaning Length is a user value and not one taken
      // from the seed.
      FromSeed = fromSeed;
    }

    /// <summary>
    /// Gets the length of this relation.
    /// </summary>
    /// <value>The length of this relation.</value>
    public double Length { get; private set; }
    /// <summary>
    /// Gets the comparison of this relation.
    /// </summary>
    /// <value>The comparison of this relation.</value>
    public BeamLengthRelation.LengthComparison Comparison { get; private set; }

    /// <summary>
    /// Gets the search info.
    /// </summary>
    /// <value>The search info.</value>
    public SearchInfo SearchInfo { get; private set; }

    /// <summary>
    /// True while the length still comes from the seed beam; set false by the first length edit.
    /// </summary>
    public bool FromSeed { get; private set; }

    /// <summary>
    /// Gets or sets the seed items.
    /// </summary>
    /// <value>The seed items.</value>
    public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
  }
}
