using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  public class WeldingSymbolOcc: AnnotationOcc, IWeldingSymbolOcc
  {
    public WeldingSymbolOcc(ITransformInstance instance, IWeldingSymbol original)
      : base(instance, original)
    { }

    /// <summary>
    /// The cast holds for Original because the constructor only accepts an IWeldingSymbol original.
    /// </summary>
    public new IWeldingSymbol Original => (IWeldingSymbol)base.Original;

    public new IWeldingSymbol Master => (IWeldingSymbol)base.Master;

    public IMoniker<IWeldingSymbol> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IWeldingSymbol>(sourceContext);
    }

    /// <summary>
    /// Resolved against this occurrence's own Context, whereas GetTargetMoniker uses the context
    /// the caller passes.
    /// </summary>
    public new IMoniker<IWeldingSymbol> Moniker => GetMoniker<IWeldingSymbol>(Context);

    public new IWeldingSymbolDef Definition => (IWeldingSymbolDef)base.Definition;

    /// <summary>
    /// Sealed so that nested occurrences are always WeldingSymbolOcc; this occurrence becomes the
    /// original of the new one. The cast throws InvalidCastException if the instance is not an
    /// ITransformInstance.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new WeldingSymbolOcc((ITransformInstance)instance, this);
    }

    protected new IWeldingSymbolOcc IWeldingSymbolOcc => this;

    #region IWeldingSymbol Members

    /// <summary>
    /// Default <see cref="TextRunProperties">properties</see> used for text
    /// </summary>
    public ITextRunProperties TextProperties
    {
      // Reads and writes go to Master, not to this occurrence, so a set here changes the master
      // symbol itself.
      get => Master.TextProperties;
      set => Master.TextProperties = value;
    }

    /// <summary>
    /// First (default) ReferenceLine, which holds welding symbol or text (when not present)
    /// </summary>
    public IReferenceLine FirstReferenceLine
    {
      get => Master.FirstReferenceLine;
      set => Master.FirstReferenceLine = value;
    }

    /// <summary>
    /// Enumerates reference lines (not the first (default) one)
    /// </summary>
    public IEnumerable<IReferenceLine> ReferenceLines => Master.ReferenceLines;

    /// <summary>
    /// Number of reference lines (not the first (default) one)
    /// </summary>
    public int ReferenceLinesCount => Master.ReferenceLinesCount;

    /// <summary>
    /// Returns reference line at specified index
    /// </summary>
    public IReferenceLine this[int index]
    {
      get => Master[index];
      set => Master[index] = value;
    }

    /// <summary>
    /// Returns index of specified reference line
    /// </summary>
    public int this[IReferenceLine referenceLine] => Master[referenceLine];

    /// <summary>
    /// Adds new ReferenceLine.
    /// </summary>
    /// <param name="referenceLine">ReferenceLine to add</param>
    /// <returns>true on success, false on failure (try adding child to another parent)</returns>
    public bool AddReferenceLine(IReferenceLine referenceLine)
    {
      return Master.AddReferenceLine(referenceLine);
    }

    /// <summary>
    /// Removes reference line at specified index
    /// </summary>
    /// <returns>true on success, false on failure (reference line not present)</returns>
    public bool RemoveReferenceLine(int index)
    {
      return Master.RemoveReferenceLine(index);
    }

    /// <summary>
    /// Reorders reference lines on the given indexes
    /// </summary>
    /// <returns>true on success, false on failure (index out of range)</returns>
    public bool MoveReferenceLine(int oldIndex, int newIndex)
    {
      return Master.MoveReferenceLine(oldIndex, newIndex);
    }

    public IWeldingSymbolPresentation WeldingSymbolPresentation => Master.WeldingSymbolPresentation;

    public IWeldingSymbolNote Note => Master.Note;

    #endregion IWeldingSymbol Members

    #region IDeleteParent Members

    public new bool HandleChildDeletion(IEvaluation child)
    {
      // Deletion is decided by Master. The cast throws InvalidCastException if Master does not
      // implement IDeleteParent.
      return ((IDeleteParent)Master).HandleChildDeletion(child);
    }

    #endregion IDeleteParent Members
  }
}
