#nullable disable
namespace OblaLio;

using System.Collections.Generic;
using OblaLio.Collections;

/// <summary>
///     Occurrence of the ICenterLinesTable evaluation.
/// </summary>
public class CenterLinesTableOcc : TransformOcc, ICenterLinesTableOcc
{
    #region Constructors

    /// <summary>
    ///     This constructor is used internally to create the root instance
    ///     so that the original for a different subassembly.
    /// </summary>
    public CenterLinesTableOcc(ITransformInstance instance, ICenterLinesTable eval)
        : base(instance, eval)
    {
    }

    #endregion

    #region ICenterLinesTableOcc Members

    /// <summary>
    ///     Create an occurrence.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance) => new CenterLinesTableOcc((ITransformInstance)instance, this);

    /// <summary>
    ///     The original evaluation.
    /// </summary>
    public ICenterLinesTable Original => (ICenterLinesTable)base.Original;

    /// <summary>
    ///     The master evaluation.
    /// </summary>
    public ICenterLinesTable Master => (ICenterLinesTable)base.Master;

    /// <summary>
    ///     Get a moniker that identifies instance.
    /// </summary>
    public IMoniker<ICenterLinesTable> Moniker => GetMoniker<ICenterLinesTable>(Context);

    /// <summary>
    ///     Gets the target moniker for a given source context. Results in 'up and over' behavior.
    /// </summary>
    public IMoniker<ICenterLinesTable> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ICenterLinesTable>(sourceContext);

    /// <summary>
    ///     Returns the first center line from the collection corresponding to geometric.
    /// </summary>
    /// <param name="geometric">A face or instance.</param>
    public ICenterLine GetFirstFaceCenterLine(IGeometric geometric)
    {
        ICollection<ICenterLine> centerLines = this.GetFaceCenterLines(geometric);
        // A table with no center lines for the geometric gives null here, not an exception.
        return centerLines.Count > 0 ? CollectionHelper.GetFirstMember(centerLines) : null;
    }

    /// <summary>
    ///     Gets the collection of center lines corresponding to input geometric.
    /// </summary>
    /// <param name="geometric">A face or instance.</param>
    public ICollection<ICenterLine> GetFaceCenterLines(IGeometric geometric)
    {
        // A null geometric fails the pattern test, and short-circuiting then skips the Parent
        // read. Geometry that is not an occurrence, or that belongs to another parent, gets the
        // shared empty collection.
        if ((geometric is not IGeometricOcc geometricOcc) || (geometric.Parent != Parent))
        {
            return EmptyCollection<ICenterLine>.Default;
        }

        // The table keys on original faces, so the lookup uses the geometric's original.
        ICollection<ICenterLine> originalResult = Original.GetFaceCenterLines(geometricOcc.Original);
        if ((originalResult is null) || (originalResult.Count < 1))
        {
            // A null or empty result is returned as is and skips the conversion to occurrences.
            return originalResult;
        }

        // Original center lines are mapped to their occurrences in this context.
        return GetOccurrences(originalResult);
    }

    /// <summary> Returns true if the input geometric matches one of the faces included in the table</summary>
    /// <param name="geometric">A face or instance.</param>
    public bool GeometricHasCenterLine(IGeometric geometric)
    {
        // This guard matches GetFaceCenterLines: null, non-occurrence or foreign-parent input
        // gives false.
        if ((geometric is not IGeometricOcc geometricOcc) || (geometric.Parent != Parent))
        {
            return false;
        }

        return Original.GeometricHasCenterLine(geometricOcc.Original);
    }

    #endregion
}
