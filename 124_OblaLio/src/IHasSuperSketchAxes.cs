namespace OblaLio
{
    /// <summary>
    /// Marks an object that carries the axes of a super sketch (a sketch container or a section
    /// datum); datums under it are implicit sketch axes.
    /// </summary>
    public interface IHasSuperSketchAxes : IEvaluation
    {
    }
}
