using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A moniker for a <see cref="FeatureControlFrameSymbolTextHandle"/>.
  /// </summary>
  /// <typeparam name="TEvaluation">The expected type of resolved evaluations.</typeparam>
  [System.Serializable]
  public class FeatureControlFrameSymbolTextHandleMoniker<TEvaluation> : FeatureControlFrameSymbolElementHandleMoniker<TEvaluation>
      where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Creates an empty moniker.
    /// </summary>
    protected FeatureControlFrameSymbolTextHandleMoniker()
    {
    }

    /// <summary>
    /// Creates a new moniker.
    /// </summary>
    public FeatureControlFrameSymbolTextHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker)
      : base(featureControlFrameSymbolMoniker)
    {
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="FeatureControlFrameSymbolTextHandleMoniker{TEvaluation}"/>.
    /// </summary>
    /// <param name="obj">The object to compare with the current <see cref="FeatureControlFrameSymbolTextHandleMoniker{TEvaluation}"/>.</param>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="FeatureControlFrameSymbolTextHandleMoniker{TEvaluation}"/>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      // The type check uses the same TEvaluation, so monikers of different evaluation types are
      // never equal, even for the same symbol.
      if (!(obj is FeatureControlFrameSymbolTextHandleMoniker<TEvaluation>))
        return false;
      return base.Equals(obj);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Resolves this moniker into the target it represents.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>The resolved target or null if the moniker cannot be resolved in the provided context.</returns>
    public override IEvaluation Resolve(IEvalContext context)
    {
      IFeatureControlFrameSymbol featureControlFrameSymbol = FeatureControlFrameSymbolMoniker.Resolve(context);
      if (featureControlFrameSymbol == null) return null;
      // The handle depends only on the symbol, so any moniker that resolves the symbol gives an
      // equivalent handle.
      return new FeatureControlFrameSymbolTextHandle(featureControlFrameSymbol);
    }

    /// <summary>
    /// Resolves this moniker into all possible matching targets.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>A list of resolved targets.</returns>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // Gives one new handle for each surviving symbol, so a symbol that was split gives several
      // handles.
      return CollectionHelper.ConvertAll<IFeatureControlFrameSymbol, IEvaluation>(FeatureControlFrameSymbolMoniker.ResolveSurvivors(context),
        featureControlFrameSymbol => new FeatureControlFrameSymbolTextHandle(featureControlFrameSymbol));
    }

    /// <summary>
    /// Converts this moniker into a moniker of a different type.
    /// </summary>
    /// <typeparam name="TOtherEvaluation">The new moniker type.</typeparam>
    /// <returns>A typed version of this moniker.</returns>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new FeatureControlFrameSymbolTextHandleMoniker<TOtherEvaluation>(FeatureControlFrameSymbolMoniker);
    }
  }
}
