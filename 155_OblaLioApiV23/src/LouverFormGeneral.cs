using System.Collections.Generic;
using System.Runtime.Remoting.Contexts;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;

using OblaLio.Api.V23;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23
{
  using SheetMetal;

  internal class LouverFormGeneral : SheetMetalFormGeneral, ILouverForm
  {
    internal LouverFormGeneral(ISheetMetalFormOcc subject)
      : base(subject)
    {}

    internal new ISheetMetalFormOcc RawSubject
    {
      get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; }
    }

    #region Interface/implementation pairs

    ISheetMetalFormOcc Subject
    {
      // The double cast through object assumes this wrapper was created around an occurrence.
      get { return (ISheetMetalFormOcc)(object)Unwrap("this", (ILouverForm)this); }
    }


    internal static new ILouverForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
    {
      return (ILouverForm)SheetMetalFormGeneral.Wrap(subject);
    }
    
    internal static new ICollection<ILouverForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<ILouverForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
    {
      return CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ILouverForm wrapper)
    {
      return SheetMetalFormGeneral.Unwrap(argName, (ISheetMetalForm)wrapper);
    }

    internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<ILouverForm> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<ILouverForm> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    public Moniker<ILouverForm> Moniker
    {
      get { return OblaLio.Api.V23.Moniker<ILouverForm>.GetMoniker(Subject); }
    }

    public ILouverForm Original
    {
      get { return (ILouverForm)base.Original; }
    }

    public LouverForm Master
    {
      // Master is cast to LouverForm, so the master of a louver occurrence must be a LouverForm or
      // the cast throws.
      get { return (LouverForm)base.Master; }
    }

    public new ILouverForm GetOccurrence(IList<Instance> instancePath)
    {
      return (ILouverForm)base.GetOccurrence(instancePath);
    }

    public new ILouverForm GetOccurrence(Instance instance)
    {
      return (ILouverForm)base.GetOccurrence(instance);
    }

    public new ILouverForm GetOccurrence(IDocObject companionOcc)
    {
      return (ILouverForm)base.GetOccurrence(companionOcc);
    }

    public new ILouverForm Copy(IDesignFace substrate, Frame frame)
    {
      return (ILouverForm)base.Copy(substrate, frame);
    }
    
    public double Height
    {
        get
        {
          // Sizes are read from the master, so every occurrence of one master reports the same
          // values.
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


    #endregion

    [Extension(typeof(ISheetMetalFormOcc))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        // Registered for occurrence subjects; each occurrence is wrapped as a louver occurrence
        // here.
        return new LouverFormGeneral((ISheetMetalFormOcc)subject);
      }
    }

  }
}
