using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Wrapper for a datum feature occurrence, giving it the same IDatumFeature surface as the master
  /// type.
  /// </summary>
  internal class DatumFeatureGeneral : DocObjectGeneral, IDatumFeature
  {
    #region General
    internal DatumFeatureGeneral (OblaLio.IDatumFeatureOcc subject)
      : base (subject)
    {
    }

    private OblaLio.IDatumFeatureOcc Subject
    {
      // Goes through Unwrap with the argument name "this", so a wrapper that cannot be unwrapped
      // is reported against this object.
      get { return (OblaLio.IDatumFeatureOcc) Unwrap ("this", this); }
    }

    internal static IDatumFeature Wrap (OblaLio.IDatumFeature subject)
    {
      // Lets the registered creators choose the wrapper, so a master comes back as DatumFeature
      // and an occurrence as this class.
      return (IDatumFeature) Wrap ((IEvaluation) subject);
    }

    internal static IList<IDatumFeature> Wrap (IList<OblaLio.IDatumFeature> subjects)
    {
      // The cast picks the ICollection overload of ToArray; the result is an array, which also
      // satisfies IList.
      return ((ICollection<OblaLio.IDatumFeature>) subjects).ToArray (Wrap);
    }

    internal static OblaLio.IDatumFeature Unwrap (string argName, IDatumFeature wrapper)
    {
      return (OblaLio.IDatumFeature) Unwrap (argName, (IDocObject) wrapper);
    }
    #endregion

    public Moniker<IDatumFeature> Moniker
    {
      get { return V23.Moniker<IDatumFeature>.GetMoniker (Subject); }
    }

    /// <summary>
    /// These members only narrow the base result by casting, so the base must return the datum
    /// feature type.
    /// </summary>
    public new IDatumFeature Original
    {
      get { return (IDatumFeature) base.Original; }
    }

    public new DatumFeature Master
    {
      get { return (DatumFeature) base.Master; }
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

    public new IPart Parent
    {
      get { return (IPart) base.Parent; }
    }

    public string Label
    {
      // Reads on any thread with read access; the lambda runs inside Result, so Subject is
      // resolved there.
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Label); }
    }

    public ICollection<IDesignFace> Faces
    {
      // Faces come from the subject's Determinants, wrapped as design faces.
      get { return RemoteObject.Result (RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignFaceGeneral.Wrap (Subject.Determinants)); }
    }

    /// <summary>
    /// Registered for the occurrence interface, so only occurrences get this wrapper.
    /// </summary>
    [Extension (typeof (OblaLio.IDatumFeatureOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper (IEvaluation subject)
      {
        return new DatumFeatureGeneral ((OblaLio.IDatumFeatureOcc) subject);
      }
    }
  }
}
