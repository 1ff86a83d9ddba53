using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interface for an input control of type button to run the measure tool.
    /// </summary>
    public interface IMeasureOption : IButtonOption, IOption
    {
        /// <summary>
        /// Each tuple holds two strings, an IDerivedValue and a flag, for each measured entry.
        /// </summary>
        IList<Tuple<string, string, IDerivedValue, bool>> Values { get; set; }
    }
}
