using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Public wrapper for a master datum feature symbol, adding layer and colour access to the shared
  /// interface.
  /// </summary>
  public class DatumFeatureSymbol : DocObject, IDatumFeatureSymbol
  {
    #region Internal
    internal DatumFeatureSymbol (OblaLio.Annotations.IDatumFeatureSymbol subject)
      : base (subject)
    {
    }

    private OblaLio.Annotations.IDatumFeatureSymbol Subject
    {
      get { return Unwrap ("this", this); }
    }

    internal new static DatumFeatureSymbol Wrap (OblaLio.Annotations.IDatumFeatureSymbol subject)
    {
      return (DatumFeatureSymbol) Wrap ((IEvaluation) subject);
    }

    internal static IList<DatumFeatureSymbol> Wrap (IList<OblaLio.Annotations.IDatumFeatureSymbol> subjects)
    {
      return ((ICollection<OblaLio.Annotations.IDatumFeatureSymbol>) subjects).ToArray (Wrap);
    }

    internal static OblaLio.Annotations.IDatumFeatureSymbol Unwrap (string argName, DatumFeatureSymbol wrapper)
    {
      return (OblaLio.Annotations.IDatumFeatureSymbol) Unwrap (argName, (DocObject) wrapper);
    }
    #endregion
    #region API
    public Moniker<DatumFeatureSymbol> Moniker
    {
      get { return V23.Moniker<DatumFeatureSymbol>.GetMoniker (Subject); }
    }

    Moniker<IDatumFeatureSymbol> IDatumFeatureSymbol.Moniker
    {
      get { return V23.Moniker<IDatumFeatureSymbol>.GetMoniker (Subject); }
    }

    /// <summary>
    /// A master is its own master and has no original; the occurrence wrapper supplies these for
    /// occurrences.
    /// </summary>
    DatumFeatureSymbol IDatumFeatureSymbol.Master
    {
      get { return this; }
    }

    IDatumFeatureSymbol IDatumFeatureSymbol.Original
    {
      // Always null, since a master has no original.
      get { return null; }
    }

    public new IDatumFeatureSymbol GetOccurrence (IList<Instance> instancePath)
    {
      return (IDatumFeatureSymbol) base.GetOccurrence (instancePath);
    }

    public new IDatumFeatureSymbol GetOccurrence (Instance instance)
    {
      return (IDatumFeatureSymbol) base.GetOccurrence (instance);
    }

    public new IDatumFeatureSymbol GetOccurrence (IDocObject companionOcc)
    {
      return (IDatumFeatureSymbol) base.GetOccurrence (companionOcc);
    }

    public new IAnnotationParentMaster Parent
    {
      // The cast assumes the parent of a master symbol is always an IAnnotationParentMaster.
      get { return (IAnnotationParentMaster) base.Parent; }
    }

    IAnnotationParent IDatumFeatureSymbol.Parent
    {
      get { return Parent; }
    }

    public DatumFeature Feature
    {
      // Wraps the linked master feature with the typed wrapper, so callers get DatumFeature rather
      // than the interface.
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumFeature.Wrap (Subject.DatumFeature)); }
    }
    IDatumFeature IDatumFeatureSymbol.Feature
    {
      get { return Feature; }
    }
    public Layer Layer
    {
      get
      {
        return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer (Subject));
      }
      // Setting the layer needs write access; reading needs only read access.
      set { RemoteObject.Execute (RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer (Subject, value)); }
    }
    /// <summary>
    /// Registered for the master interface; the occurrence interface has its own creator in
    /// DatumFeatureSymbolGeneral.
    /// </summary>
    [Extension (typeof (OblaLio.Annotations.IDatumFeatureSymbol))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper (IEvaluation subject)
      {
        return new DatumFeatureSymbol ((OblaLio.Annotations.IDatumFeatureSymbol) subject);
      }
    }
    #endregion
  }
}
