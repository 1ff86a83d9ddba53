using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.PowerSelection;

namespace OblaLio.Api.V16.Scripting.Selection
{
    #region ISelection
    /// <summary>
    /// Base selection contract. Filter takes a type argument and returns a new ISelection, whereas
    /// GetItems returns the items typed as T.
    /// </summary>
    public interface ISelection : IScriptSelectionBase
    {
        ISelection Filter<T>();
        ICollection<IDocObject> Items { get; }
        ICollection<T> GetItems<T>();
        bool IsValid();
    }
    #endregion

    #region ENUMS
    /// <summary>
    /// Primary is the zero default.
    /// </summary>
    public enum SelectionType
    {
        Primary = 0,
        Secondary = 1
    }
    #endregion
}
