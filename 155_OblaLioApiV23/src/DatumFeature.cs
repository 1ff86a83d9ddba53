using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Public wrapper for a master datum feature.
  /// </summary>
  public class DatumFeature : DocObject, IDatumFeature
  {
    #region Internal
    internal DatumFeature (OblaLio.IDatumFeature subject)
      : base (subject)
    {
    }

    private OblaLio.IDatumFeature Subject
    {
      get { return Unwrap ("this", this); }
    }

    internal new static DatumFeature Wrap (OblaLio.IDatumFeature subject)
    {
      return (DatumFeature) Wrap ((IEvaluation) subject);
    }

    internal static IList<DatumFeature> Wrap (IList<OblaLio.IDatumFeature> subjects)
    {
      return ((ICollection<OblaLio.IDatumFeature>) subjects).ToArray (Wrap);
    }

    internal static OblaLio.IDatumFeature Unwrap (string argName, DatumFeature wrapper)
    {
      return (OblaLio.IDatumFeature) Unwrap (argName, (DocObject) wrapper);
    }
    #endregion
    #region API
    public Moniker<DatumFeature> Moniker
    {
      get { return V23.Moniker<DatumFeature>.GetMoniker (Subject); }
    }

    Moniker<IDatumFeature> IDatumFeature.Moniker
    {
      get { return V23.Moniker<IDatumFeature>.GetMoniker (Subject); }
    }

    /// <summary>
    /// A master is its own master and has no original; the occurrence wrapper supplies these for
    /// occurrences.
    /// </summary>
    DatumFeature IDatumFeature.Master
    {
      get { return this; }
    }

    IDatumFeature IDatumFeature.Original
    {
      // Always null, since a master has no original.
      get { return null; }
    }

    public new IDatumFeature GetOccurrence (IList<Instance> instancePath)
    {
      return (IDatumFeature) base.GetOccurrence (instancePath);
    }

    public new IDatumFeature GetOccurrence (Instance instance)
    {
      return (IDatumFeature) base.GetOccurrence (instance);
    }

    public new IDatumFeature GetOccurrence (IDocObject companionOcc)
    {
      return (IDatumFeature) base.GetOccurrence (companionOcc);
    }

    public new Part Parent
    {
      // The cast assumes a master datum feature always sits directly under a Part.
      get { return (Part) base.Parent; }
    }

    IPart IDatumFeature.Parent
    {
      get { return Parent; }
    }

    public string Label
    {
      // Reads on any thread with read access; the lambda runs inside Result, so Subject is
      // resolved there.
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Label); }
    }

    public ICollection<IDesignFace> Faces
    {
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap (Subject.Determinants)); }
    }
    /// <summary>
    /// Registered for the master interface; the occurrence interface has its own creator in
    /// DatumFeatureGeneral.
    /// </summary>
    [Extension (typeof (OblaLio.IDatumFeature))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper (IEvaluation subject)
      {
        return new DatumFeature ((OblaLio.IDatumFeature) subject);
      }
    }
    #endregion
  }
}
