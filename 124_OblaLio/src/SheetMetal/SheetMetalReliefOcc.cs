/*
 * Presents a relief as seen through a transform instance and forwards most data to the relief it
 * wraps. Bends and faces are read from the original and mapped to their occurrences. Scaling is
 * read from and written to the master. Monikers are built in the occurrence's context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
  public class SheetMetalReliefOcc<TEnum> : SheetMetalObjectWithParametersOcc<TEnum>, ISheetMetalReliefOcc<TEnum> where TEnum : struct
  {
    public SheetMetalScalingOptions Scaling
    {
      get { return Master.Scaling; }
      set { Master.Scaling = value; }
    }

    /// <summary>
    /// Each call maps the original's current bend collection to occurrences anew.
    /// </summary>
    public ICollection<ISheetMetalBend> Bends => GetOccurrences(Original.Bends);

    public ICollection<INominalFace> Faces => GetOccurrences(Original.Faces);

    public SheetMetalReliefOcc(ITransformInstance instance, ISheetMetalRelief<TEnum> original) : base(instance, original)
    { }

    public new ISheetMetalRelief<TEnum> Original => (ISheetMetalRelief<TEnum>)base.Original;
    public new ISheetMetalRelief<TEnum> Master => (ISheetMetalRelief<TEnum>)base.Master;

    public IMoniker<ISheetMetalRelief<TEnum>> GetTargetMoniker(IEvalContext sourceContext)
    {
      // Builds the moniker in the given source context, whereas Moniker uses this occurrence's own
      // context.
      return GetMoniker<ISheetMetalRelief<TEnum>>(sourceContext);
    }

    public IMoniker<ISheetMetalRelief<TEnum>> Moniker => GetMoniker<ISheetMetalRelief<TEnum>>(Context);

    public new ISheetMetalReliefDef<TEnum> Definition => (ISheetMetalReliefDef<TEnum>)base.Definition;

    public new IPart Parent
    {
      get { return base.Parent; }
      // Reparenting an occurrence is not supported; any assignment throws.
      set { throw ErrorNotSupported; }
    }

    public override IOccurrence CreateOccurrence(IInstance instance)
    {
      // Wraps this occurrence itself, not its original, under the new instance, which must be an
      // ITransformInstance or the cast throws.
      return new SheetMetalReliefOcc<TEnum>((ITransformInstance)instance, this);
    }
  }
}
