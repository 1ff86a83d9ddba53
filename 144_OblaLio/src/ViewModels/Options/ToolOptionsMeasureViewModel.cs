using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// A measure button of the tool options: each value holds two texts, the derived value it
    /// measures and a flag, as IMeasureOption gives them.
    /// </summary>
    internal class ToolOptionsMeasureViewModel : ToolOptionsBaseViewModel, IMeasureOption
    {
        /// <summary>
        /// The list is held by reference, as the expander holds its values.
        /// </summary>
        public ToolOptionsMeasureViewModel(IList<Tuple<string, string, IDerivedValue, bool>> values)
        {
            Values = values;
        }

        /// <inheritdoc/>
        public bool Checked { get; set; }

        /// <summary>
        /// Gets and sets the image of the button.
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        /// <summary>
        /// Gets and sets the measured values.
        /// </summary>
        public IList<Tuple<string, string, IDerivedValue, bool>> Values { get; set; }
    }
}
