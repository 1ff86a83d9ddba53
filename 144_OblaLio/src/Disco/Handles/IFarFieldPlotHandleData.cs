namespace OblaLio.Disco.Handles
{
    /// <summary>
    /// The far-field plot handle's data: only its frame, as the plot has no scale to drag.
    /// </summary>
    internal interface IFarFieldPlotHandleData : IHandleData
    {
    }
}
