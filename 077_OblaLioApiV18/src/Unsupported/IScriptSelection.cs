using System.Collections.Generic;

namespace OblaLio.Api.V18.Unsupported
{
    /// <summary>
    /// Adds the selected document objects to the base selection (as V19's).
    /// </summary>
    public interface IScriptSelection : IScriptSelectionBase
    {
        ICollection<IDocObject> Items { get; }
    }
}
