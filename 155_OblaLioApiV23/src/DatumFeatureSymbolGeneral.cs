using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Wrapper for a datum feature symbol occurrence, giving it the same IDatumFeatureSymbol surface
  /// as the master type.
  /// </summary>
  internal class DatumFeatureSymbolGeneral : DocObjectGeneral, IDatumFeatureSymbol
  {
    #region General
    internal DatumFeatureSymbolGeneral (OblaLio.Annotations.IDatumFeatureSymbolOcc subject)
      : base (subject)
    {
    }

    private OblaLio.Annotations.IDatumFeatureSymbolOcc Subject
    {
      // Goes through Unwrap with the argument name "this", so a wrapper that cannot be unwrapped
      // is reported against this object.
      get { return (OblaLio.Annotations.IDatumFeatureSymbolOcc) Unwrap ("this", this); }
    }

    internal static IDatumFeatureSymbol Wrap (OblaLio.Annotations.IDatumFeatureSymbol subject)
    {
      // Lets the registered creators choose the wrapper, so a master comes back as
      // DatumFeatureSymbol and an occurrence as this class.
      return (IDatumFeatureSymbol) Wrap ((IEvaluation) subject);
    }

    internal static IList<IDatumFeatureSymbol> Wrap (IList<OblaLio.Annotations.IDatumFeatureSymbol> subjects)
    {
      // The cast picks the ICollection overload of ToArray; the result is an array, which also
      // satisfies IList.
      return ((ICollection<OblaLio.Annotations.IDatumFeatureSymbol>) subjects).ToArray (Wrap);
    }

    internal static OblaLio.Annotations.IDatumFeatureSymbol Unwrap (string argName, IDatumFeatureSymbol wrapper)
    {
      return (OblaLio.Annotations.IDatumFeatureSymbol) Unwrap (argName, (IDocObject) wrapper);
    }
    #endregion

    public Moniker<IDatumFeatureSymbol> Moniker
    {
      get { return V23.Moniker<IDatumFeatureSymbol>.GetMoniker (Subject); }
    }

    public new IDatumFeatureSymbol Original
    {
      get { return (IDatumFeatureSymbol) base.Original; }
    }

    public new DatumFeatureSymbol Master
    {
      get { return (DatumFeatureSymbol) base.Master; }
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

    /// <summary>
    /// An occurrence's parent is typed only as IAnnotationParent, not the master parent type.
    /// </summary>
    public new IAnnotationParent Parent
    {
      get { return (IAnnotationParent) base.Parent; }
    }

    public IDatumFeature Feature
    {
      // The linked feature goes through the general wrapper, so it may come back as an occurrence
      // or a master.
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumFeatureGeneral.Wrap (Subject.DatumFeature)); }
    }

    /// <summary>
    /// Registered for the occurrence interface, so only occurrences get this wrapper.
    /// </summary>
    [Extension (typeof (OblaLio.Annotations.IDatumFeatureSymbolOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper (IEvaluation subject)
      {
        return new DatumFeatureSymbolGeneral ((OblaLio.Annotations.IDatumFeatureSymbolOcc) subject);
      }
    }
  }
}
