/*
 * Identifies one label note of a published composite cross-section by combining the parent's
 * moniker with the note index. Resolve first resolves the parent and then asks it for the note at
 * that index, while ResolveSurvivors builds a fresh note for each surviving parent. Equality,
 * hashing, resolvability and inter-document information all derive from the parent moniker, and
 * equality and hashing also use the index.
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
  public class PublishedCompositeCrossSectionNoteMoniker<TEvaluation> : Moniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Uses the parent's own moniker as the parent reference.
    /// </summary>
    public PublishedCompositeCrossSectionNoteMoniker(IPublishedCompositeCrossSection publishedCompositeCrossSectionMoniker, int index)
      : this(publishedCompositeCrossSectionMoniker.Moniker, index) { }
    /// <summary>
    /// Wraps the definition in a BasicMoniker that refers to the parent.
    /// </summary>
    public PublishedCompositeCrossSectionNoteMoniker(IPublishedCompositeCrossSectionDef publishedCompositeCrossSectionDef, int index)
      : this(new BasicMoniker<IPublishedCompositeCrossSection>(publishedCompositeCrossSectionDef), index) { }

    public PublishedCompositeCrossSectionNoteMoniker(IMoniker<IPublishedCompositeCrossSection> publishedCompositeCrossSectionMoniker, int index)
    {
      this.publishedCompositeCrossSectionMoniker = publishedCompositeCrossSectionMoniker;
      this.index = index;
    }

    protected PublishedCompositeCrossSectionNoteMoniker() { }

    /// <summary>
    /// Only a moniker of the same closed generic type can be equal. The same parent and index under
    /// a different TEvaluation therefore compare unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
      var moniker = obj as PublishedCompositeCrossSectionNoteMoniker<TEvaluation>;
      if (moniker == null)
        return false;
      return publishedCompositeCrossSectionMoniker.Equals(moniker.publishedCompositeCrossSectionMoniker) && (index == moniker.index);
    }

    public override int GetHashCode()
    {
      // XOR of the two hashes keeps equal monikers hashing alike, as Equals requires.
      return publishedCompositeCrossSectionMoniker.GetHashCode() ^ index.GetHashCode();
    }

    private IEvaluation GetObjectFromParent(IPublishedCompositeCrossSection parent, int index)
    {
      return parent.GetNote(index);
    }

    /// <summary>
    /// Returns null when the parent cannot be resolved. Otherwise the result is whatever the
    /// parent's GetNote returns for the index.
    /// </summary>
    public override IEvaluation Resolve(IEvalContext context)
    {
      var parent = publishedCompositeCrossSectionMoniker.Resolve(context);
      if (parent != null)
        return GetObjectFromParent(parent, this.index);
      return null;
    }

    /// <summary>
    /// Unlike Resolve, this constructs a new note for every surviving parent instead of asking the
    /// parent for it, and the delegate reads the index field.
    /// </summary>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.ConvertAll<IPublishedCompositeCrossSection, IEvaluation>(publishedCompositeCrossSectionMoniker.ResolveSurvivors(context),
        delegate (IPublishedCompositeCrossSection publishedCompositeCrossSection)
        {
          return new PublishedCompositeCrossSectionNote(publishedCompositeCrossSection, index);
        });
    }

    public override bool ResolvesTo(IEvaluation eval)
    {
      var annotation = eval as IPublishedCompositeCrossSectionNote;
      if (annotation == null)
        return false;
      // This compares with Equals: the note must belong to a parent whose moniker equals this
      // one, so an equal but separate moniker instance also matches.
      return (this.publishedCompositeCrossSectionMoniker.Equals(annotation.Parent.Moniker) && (annotation.ImplicitEvalIndex == this.index));
    }

    /// <summary>
    /// Depends only on the parent moniker, and the index is not checked against the parent's notes.
    /// </summary>
    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return publishedCompositeCrossSectionMoniker.IsResolvable(doc, def);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      get
      {
        // A null parent moniker reports no inter-document relationship.
        return publishedCompositeCrossSectionMoniker != null && publishedCompositeCrossSectionMoniker.HasInterDocRelationship;
      }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get
      {
        return publishedCompositeCrossSectionMoniker.InterDocRelationship;
      }
    }

    /// <summary>
    /// Keeps the parent moniker and index, so the result resolves to the same note under another
    /// evaluation type.
    /// </summary>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new PublishedCompositeCrossSectionNoteMoniker<TOtherEvaluation>(this.publishedCompositeCrossSectionMoniker, this.index);
    }

    private IMoniker<IPublishedCompositeCrossSection> publishedCompositeCrossSectionMoniker;
    private int index;
  }
}
