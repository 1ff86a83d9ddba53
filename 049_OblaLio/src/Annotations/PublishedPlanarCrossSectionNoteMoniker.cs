/*
 * Names one label note of a published planar cross-section by pairing the parent's moniker with an
 * index. Resolve resolves the parent and asks it for the note at that index, while
 * ResolveSurvivors creates a new note for each surviving parent. Equality and hashing combine the
 * parent moniker and index. Resolvability and inter-document details come from the parent moniker
 * alone.
 */
namespace OblaLio.Annotations
{
  using System;
  using System.Collections.Generic;
  using OblaLio;
  using OblaLio.Collections;
  using OblaLio.Geometry;
  using OblaLio.Scripting;

  [Serializable]
  public class PublishedPlanarCrossSectionNoteMoniker<TEvaluation> : Moniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Takes the parent's moniker as the reference to the parent.
    /// </summary>
    public PublishedPlanarCrossSectionNoteMoniker(IPublishedPlanarCrossSection publishedPlanarCrossSectionMoniker, int index)
      : this(publishedPlanarCrossSectionMoniker.Moniker, index) { }
    /// <summary>
    /// Refers to the parent through a BasicMoniker built from the definition.
    /// </summary>
    public PublishedPlanarCrossSectionNoteMoniker(IPublishedPlanarCrossSectionDef publishedPlanarCrossSectionDef, int index)
      : this(new BasicMoniker<IPublishedPlanarCrossSection>(publishedPlanarCrossSectionDef), index) { }

    public PublishedPlanarCrossSectionNoteMoniker(IMoniker<IPublishedPlanarCrossSection> publishedPlanarCrossSectionMoniker, int index)
    {
      this.publishedPlanarCrossSectionMoniker = publishedPlanarCrossSectionMoniker;
      this.index = index;
    }

    protected PublishedPlanarCrossSectionNoteMoniker() { }

    /// <summary>
    /// Equal monikers must share the closed generic type, the parent moniker and the index.
    /// </summary>
    public override bool Equals(object obj)
    {
      var moniker = obj as PublishedPlanarCrossSectionNoteMoniker<TEvaluation>;
      if (moniker == null)
        return false;
      return publishedPlanarCrossSectionMoniker.Equals(moniker.publishedPlanarCrossSectionMoniker) && (index == moniker.index);
    }

    public override int GetHashCode()
    {
      // XOR hashing keeps monikers that are equal under Equals hashing alike.
      return publishedPlanarCrossSectionMoniker.GetHashCode() ^ index.GetHashCode();
    }

    private IEvaluation GetObjectFromParent(IPublishedPlanarCrossSection parent, int index)
    {
      return parent.GetNote(index);
    }

    /// <summary>
    /// A parent that cannot be resolved yields null. Otherwise the parent's GetNote decides the
    /// result for the index.
    /// </summary>
    public override IEvaluation Resolve(IEvalContext context)
    {
      var parent = publishedPlanarCrossSectionMoniker.Resolve(context);
      if (parent != null)
        return GetObjectFromParent(parent, this.index);
      return null;
    }

    /// <summary>
    /// Creates a fresh note per surviving parent rather than calling the parent's GetNote, and the
    /// delegate uses the index field.
    /// </summary>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.ConvertAll<IPublishedPlanarCrossSection, IEvaluation>(publishedPlanarCrossSectionMoniker.ResolveSurvivors(context),
        delegate (IPublishedPlanarCrossSection publishedPlanarCrossSection)
        {
          return new PublishedPlanarCrossSectionNote(publishedPlanarCrossSection, index);
        });
    }

    public override bool ResolvesTo(IEvaluation eval)
    {
      var annotation = eval as IPublishedPlanarCrossSectionNote;
      if (annotation == null)
        return false;
      // This compares the parent moniker with Equals, so an equal but distinct moniker instance
      // also matches.
      return (this.publishedPlanarCrossSectionMoniker.Equals(annotation.Parent.Moniker) && (annotation.ImplicitEvalIndex == this.index));
    }

    /// <summary>
    /// Only the parent moniker is checked, not whether the index exists.
    /// </summary>
    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return publishedPlanarCrossSectionMoniker.IsResolvable(doc, def);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      get
      {
        // Reports false when there is no parent moniker.
        return publishedPlanarCrossSectionMoniker != null && publishedPlanarCrossSectionMoniker.HasInterDocRelationship;
      }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get
      {
        return publishedPlanarCrossSectionMoniker.InterDocRelationship;
      }
    }

    /// <summary>
    /// Reuses the parent moniker and index, so the new moniker resolves to the same note under
    /// another evaluation type.
    /// </summary>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new PublishedPlanarCrossSectionNoteMoniker<TOtherEvaluation>(this.publishedPlanarCrossSectionMoniker, this.index);
    }

    private IMoniker<IPublishedPlanarCrossSection> publishedPlanarCrossSectionMoniker;
    private int index;
  }
}
