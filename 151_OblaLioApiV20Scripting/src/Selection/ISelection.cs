using System.Collections.Generic;

namespace OblaLio.Api.V20.Scripting.Selection
{
    /// <summary>
    /// A script selection (as V17's and V18's are written), with the members the V20 callers use:
    /// its items and whether they are still valid.
    /// </summary>
    public interface ISelection
    {
        ICollection<IDocObject> Items { get; }

        bool IsValid();
    }
}
