using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Hem wrapper for an occurrence; Style reads and writes go to the master hem, so a change
  /// affects every occurrence.
  /// </summary>
  internal class HemBendGeneral : BendGeneral, IHemBend
  {
    #region Custom
    internal HemBendGeneral(ISheetMetalHemOcc subject) : base(subject) { }
    #endregion
    #region Properties
    #region RawSubject
    internal new ISheetMetalHemOcc RawSubject
    { get { return (ISheetMetalHemOcc)base.RawSubject; } }
    #endregion
    #region Subject
    /// <summary>
    /// The cast assumes the unwrapped subject is always an ISheetMetalHemOcc, which holds for
    /// wrappers built by Creator below.
    /// </summary>
    private ISheetMetalHemOcc Subject
    { get { return (ISheetMetalHemOcc)Unwrap("this", this); } }
    #endregion
    #region Wrap
    internal static IHemBend Wrap(ISheetMetalHem subject)
    {
      // The cast to IHemBend depends on the wrapper type registered for the subject's evaluation
      // type.
      return (IHemBend)BendGeneral.Wrap(subject);
    }

    internal static ICollection<IHemBend> Wrap(ICollection<ISheetMetalHem> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<IHemBend> Wrap(IList<ISheetMetalHem> subjects)
    {
      return ((ICollection<ISheetMetalHem>)subjects).ToArray(Wrap);
    }
    #endregion
    #region Unwrap
    internal static new ISheetMetalHem Unwrap(string argName, IHemBend wrapper)
    {
      return (ISheetMetalHem)BendGeneral.Unwrap(argName, wrapper);
    }

    internal static ICollection<ISheetMetalHem> Unwrap(string argName, ICollection<IHemBend> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ISheetMetalHem> Unwrap(string argName, IList<IHemBend> wrappers)
    {
      return ((ICollection<IHemBend>)wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
    }
    #endregion
    #region Moniker
    public OblaLio.Api.V23.Moniker<IHemBend> Moniker
    { get { return OblaLio.Api.V23.Moniker<IHemBend>.GetMoniker(this.Subject); } }
    #endregion
    #region Original
    public new IHemBend Original { get { return (IHemBend)base.Original ; } }
    #endregion
    #region Master
    /// <summary>
    /// The cast assumes the base master of a hem occurrence is always a HemBend.
    /// </summary>
    public new HemBend Master { get { return (HemBend)base.Master ; } }
    #endregion
    #region IHemBend methods
    public new IHemBend GetOccurrence(IList<Instance> instancePath)
    {
      return (IHemBend)base.GetOccurrence(instancePath);
    }

    public new IHemBend GetOccurrence(Instance instance)
    {
      return (IHemBend)base.GetOccurrence(instance);
    }

    public new IHemBend GetOccurrence(IDocObject companionOcc)
    {
      return (IHemBend)base.GetOccurrence(companionOcc);
    }
    #endregion
    /// <summary>
    /// Delegates to the master, so thickness checks use the master's sheet thickness.
    /// </summary>
    public HemStyle Style
    {
      get { return Master.Style; }
      set { Master.Style = value; }
    }
    #endregion

    #region Wrapper
    /// <summary>
    /// Registers this factory for hem occurrences, separate from HemBend, which handles the hem
    /// definitions.
    /// </summary>
    [Extension(typeof(ISheetMetalHemOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      ///<inheritdoc/>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new HemBendGeneral((ISheetMetalHemOcc)subject);
      }
    }
    #endregion
  }
}
