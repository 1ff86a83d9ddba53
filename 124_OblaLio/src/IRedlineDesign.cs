using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A redline (markup) design.
    /// </summary>
    public interface IRedlineDesign : IDesign, IHasMoniker<IRedlineDesign>
    {
        new IMoniker<IRedlineDesign> Moniker { get; }
        new IMoniker<IRedlineDesign> GetTargetMoniker(IEvalContext sourceContext);
        new IRedlineDesignDef Definition { get; }

        ICollection<IRedlinePart> Parts { get; }
        new IRedlinePart RootPart { get; }
    }
}
