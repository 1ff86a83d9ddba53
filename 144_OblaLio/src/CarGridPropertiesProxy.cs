using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected car grids as the properties panel shows them, read only:
    /// interval, intervals per grid line, show baselines only, show origin, font, font size. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class CarGridPropertiesProxy : SelectionPropertiesProxy<ICarGridPresentation>
    {

        protected override string Category { get { return "Grid"; } }

        public CarGridPropertiesProxy(ICarGridPresentation[] items)
            : base(items)
        {
            Add("Interval", "Interval", typeof(double), x => x.Interval);
            Add("Intervals per Grid Line", "IntervalsPerGridLine", typeof(string), x => x.IntervalsPerGridLine);
            Add("Show Baselines Only", "ShowBaselinesOnly", typeof(string), x => x.ShowBaselinesOnly);
            Add("Show Origin", "ShowOrigin", typeof(string), x => x.ShowOrigin);
            Add("Font", "FontName", typeof(string), x => x.FontName);
            Add("Font Size", "DescriptionFontSize", typeof(double), x => x.DescriptionFontSize);
        }

        public override string JournalIdentifier
        {
            get { return "CarGrid"; }
        }
    }
}
