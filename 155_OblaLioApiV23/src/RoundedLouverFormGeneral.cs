using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

using OblaLio.Api.V23;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23
{
  using SheetMetal;
  using Scripting;

  class RoundedLouverFormGeneral : SheetMetalFormGeneral, IRoundedLouverForm
  {
    internal RoundedLouverFormGeneral(ISheetMetalFormOcc subject)
      : base(subject)
    {}

    internal new ISheetMetalFormOcc RawSubject
    {
      get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; }
    }

    #region Interface/implementation pairs

    ISheetMetalFormOcc Subject
    {
      // The double cast through object is needed because the unwrapped form type and the
      // occurrence type are not directly convertible; it assumes this wrapper was created around
      // an occurrence.
      get { return (ISheetMetalFormOcc)(object)Unwrap("this", (IRoundedLouverForm)this); }
    }


    internal static new IRoundedLouverForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
    {
      return (IRoundedLouverForm)SheetMetalFormGeneral.Wrap(subject);
    }
    
    internal static new ICollection<IRoundedLouverForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<IRoundedLouverForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IRoundedLouverForm wrapper)
    {
      return SheetMetalFormGeneral.Unwrap(argName, (ISheetMetalForm)wrapper);
    }

    internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<IRoundedLouverForm> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<IRoundedLouverForm> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    public Moniker<IRoundedLouverForm> Moniker
    {
      get { return OblaLio.Api.V23.Moniker<IRoundedLouverForm>.GetMoniker(Subject); }
    }

    /// <summary>
    /// For an occurrence, Original is whatever the base class records, cast to the rounded louver
    /// interface.
    /// </summary>
    public IRoundedLouverForm Original
    {
      get { return (IRoundedLouverForm)base.Original; }
    }

    public RoundedLouverForm Master
    {
      get { return (RoundedLouverForm)base.Master; }
    }

    public new IRoundedLouverForm GetOccurrence(IList<Instance> instancePath)
    {
      return (IRoundedLouverForm)base.GetOccurrence(instancePath);
    }

    public new IRoundedLouverForm GetOccurrence(Instance instance)
    {
      return (IRoundedLouverForm)base.GetOccurrence(instance);
    }

    public new IRoundedLouverForm GetOccurrence(IDocObject companionOcc)
    {
      return (IRoundedLouverForm)base.GetOccurrence(companionOcc);
    }

    public IRoundedLouverForm Copy(IDesignFace substrate, Frame frame)
    {
      // The copy is made through the base class and assumed to come back as a rounded louver.
      return (IRoundedLouverForm)base.Copy(substrate, frame);
    }
    
    public double Height
    {
        get
        {
          // Sizes are not stored per occurrence; each one is read from the master, so all
          // occurrences of one master report the same values.
          return Master.Height;
        }
    }

    public double Length
    {
        get
        {
          return Master.Length;
        }
    }

    public double Width
    {
        get
        {
          return Master.Width;
        }
    }

    public double TopRadius
    {
        get
        {
          return Master.TopRadius;
        }
    }

    public double BottomRadius
    {
        get
        {
          return Master.BottomRadius;
        }
    }


    #endregion

    [Extension(typeof(ISheetMetalFormOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // This wrapper is registered for occurrence subjects, while RoundedLouverForm is
        // registered for the master form subjects.
        return new RoundedLouverFormGeneral((ISheetMetalFormOcc)subject);
      }
    }

  }
}
