using System.Collections.Generic;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Adds the selected document objects to the base selection.
    /// </summary>
    public interface IScriptSelection : IScriptSelectionBase
    {
        ICollection<IDocObject> Items { get; }
    }
}
