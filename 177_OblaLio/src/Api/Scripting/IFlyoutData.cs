using System.Collections.Generic;

namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// What an API version's scripting gives the script editor's flyout for a value: its text and
    /// the objects to highlight for it.
    /// </summary>
    public interface IFlyoutData
    {
        string GetObjectText(object item);

        IEnumerable<object> GetObjectHighlights(object item);
    }
}
