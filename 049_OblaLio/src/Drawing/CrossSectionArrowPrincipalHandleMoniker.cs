/*
 * Identifies the principal handle of a section arrow by wrapping that arrow's moniker. Resolving
 * it resolves the arrow and wraps the arrow in a new handle object. Equality, hashing,
 * resolvability and the inter-document relationship all come from the wrapped arrow moniker.
 */
namespace OblaLio.Drawing
{
  using System;
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using Collections;

  /// <summary>
  /// A moniker to an <see cref="ICrossSectionArrowPrincipalHandle"/>.
  /// </summary>
  /// <category>Monikers</category>
  /// <category>SectionArrows</category>
  [Serializable]
  public class CrossSectionArrowPrincipalHandleMoniker<TEvaluation> : Moniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// The only state of this moniker; every member reads from it.
    /// </summary>
    private IMoniker<ICrossSectionArrow> crossSectionArrowMoniker;

    /// <summary>
    /// Initializes a new instance of the <see cref="CrossSectionArrowPrincipalHandleMoniker{TEvaluation}" /> class.
    /// </summary>
    /// <param name="crossSectionArrowMoniker">The cross section arrow moniker.</param>
    public CrossSectionArrowPrincipalHandleMoniker(IMoniker<ICrossSectionArrow> crossSectionArrowMoniker)
    {
      this.crossSectionArrowMoniker = crossSectionArrowMoniker;
    }

    /// <summary>
    /// To support serialization.
    /// </summary>
    protected CrossSectionArrowPrincipalHandleMoniker()
    {
    }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
      CrossSectionArrowPrincipalHandleMoniker<TEvaluation> that = obj as CrossSectionArrowPrincipalHandleMoniker<TEvaluation>;
      if (that == null)
        return false;

      // The cast uses the same type argument, so a moniker converted to another evaluation type
      // never equals this one, even over the same arrow moniker.
      return crossSectionArrowMoniker.Equals(that.crossSectionArrowMoniker);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      return this.crossSectionArrowMoniker.GetHashCode();
    }

    /// <inheritdoc/>
    public override IEvaluation Resolve(IEvalContext context)
    {
      var arrow = crossSectionArrowMoniker.Resolve(context);
      if (arrow == null)
        return null;
      // A new handle is created on each call, so two resolves give separate objects. Matching is
      // done through ResolvesTo, which compares the arrow moniker.
      return new CrossSectionArrowPrincipalHandle(arrow);
    }

    /// <inheritdoc/>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      ICollection<ICrossSectionArrow> arrows = crossSectionArrowMoniker.ResolveSurvivors(context);
      // Each surviving arrow is wrapped in its own handle, so the result has one item per
      // survivor.
      return CollectionHelper.ConvertAll<ICrossSectionArrow, IEvaluation>(arrows, (ICrossSectionArrow crossSectionArrow) => new CrossSectionArrowPrincipalHandle(crossSectionArrow));
    }

    /// <inheritdoc/>
    public override bool ResolvesTo(IEvaluation eval)
    {
      // Any evaluation that is not a principal handle fails at once, before the arrow monikers are
      // compared.
      ICrossSectionArrowPrincipalHandle arrowEvaluation = eval as ICrossSectionArrowPrincipalHandle;
      if (arrowEvaluation == null)
        return false;

      // Compares the arrow monikers by value, so an equal but separate instance also matches.
      return crossSectionArrowMoniker.Equals(arrowEvaluation.Parent.Moniker);
    }

    /// <inheritdoc/>
    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return crossSectionArrowMoniker.IsResolvable(doc, def);
    }

    /// <inheritdoc/>
    protected sealed override bool HasInterDocRelationshipCore
    {
      get { return this.crossSectionArrowMoniker != null && this.crossSectionArrowMoniker.HasInterDocRelationship; }
    }

    /// <inheritdoc/>
    public sealed override InterDocRelationship InterDocRelationship
    {
      get { return crossSectionArrowMoniker.InterDocRelationship; }
    }

    /// <inheritdoc/>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      // The new moniker shares this moniker's arrow moniker instance and differs only in its type
      // argument.
      return new CrossSectionArrowPrincipalHandleMoniker<TOtherEvaluation>(crossSectionArrowMoniker);
    }
  }
}
