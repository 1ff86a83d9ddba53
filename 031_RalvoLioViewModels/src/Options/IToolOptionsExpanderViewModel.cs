namespace RalvoLio.ViewModels.Options
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ViewModel associated with the tool options expander control.
    /// </summary>
    public interface IToolOptionsExpanderViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets or sets the expander "inner" header.
        /// </summary>
        string Header { get; set; }

        /// <summary>
        /// Gets or sets a collection of header values.
        /// </summary>
        IList<Tuple<string, object>> Values { get; set; }
    }
}
