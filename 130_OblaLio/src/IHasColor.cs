namespace OblaLio
{
    /// <summary>
    /// Marks an evaluation that has a colour. It carries no members of its own: the colour is read
    /// and set through AppearanceHelper (overrides, then the layer).
    /// </summary>
    public interface IHasColor : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
    }
}
