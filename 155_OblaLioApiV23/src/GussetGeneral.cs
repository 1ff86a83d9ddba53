using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using System.Collections.Generic;

namespace OblaLio.Api.V23;

/// <summary>
/// Wraps a gusset occurrence; style reads and writes go through the master, so setting it on one
/// occurrence changes every occurrence of that gusset.
/// </summary>
internal class GussetGeneral : SheetMetalFeatureGeneral, IGusset
{
    internal GussetGeneral(ISheetMetalGussetOcc subject)
        : base(subject)
    {
    }

    /// <summary>
    /// Unwraps through the IGusset overload to check this wrapper before the occurrence is used.
    /// </summary>
    new ISheetMetalGussetOcc Subject
    {
        get => (ISheetMetalGussetOcc)Unwrap("this", (IGusset)this);
    }

    /// <summary>
    /// Casts to ISheetMetalFeature so the base feature unwrap does the argument checks.
    /// </summary>
    internal new static ISheetMetalGusset Unwrap(string argName, IGusset wrapper)
    {
        return (ISheetMetalGusset)SheetMetalFeatureGeneral.Unwrap(argName, (ISheetMetalFeature)wrapper);
    }

    public new Moniker<IGusset> Moniker
    {
        get => OblaLio.Api.V23.Moniker<IGusset>.GetMoniker(Subject);
    }

    public new IGusset? Original
    {
        get => (IGusset?)base.Original;
    }

    /// <summary>
    /// Master is always a Gusset, so the cast here holds for any occurrence.
    /// </summary>
    public new Gusset Master
    {
        get => (Gusset)base.Master;
    }

    public new IGusset GetOccurrence(IList<Instance> instancePath)
    {
        return (IGusset)base.GetOccurrence(instancePath);
    }

    public new IGusset GetOccurrence(Instance instance)
    {
        return (IGusset)base.GetOccurrence(instance);
    }

    public new IGusset GetOccurrence(IDocObject companionOcc)
    {
        return (IGusset)base.GetOccurrence(companionOcc);
    }

    /// <summary>
    /// The getter and setter both act on Master, not on this occurrence.
    /// </summary>
    public GussetStyle Style
    {
        get => Master.Style;
        set => Master.Style = value;
    }

    /// <summary>
    /// Registered for ISheetMetalGussetOcc, so wrapping a gusset occurrence yields a GussetGeneral.
    /// </summary>
    [Extension(typeof(ISheetMetalGussetOcc))]
    internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
        public override IDocObject CreateWrapper(IEvaluation subject)
        {
            return new GussetGeneral((ISheetMetalGussetOcc)subject);
        }
    }
}
