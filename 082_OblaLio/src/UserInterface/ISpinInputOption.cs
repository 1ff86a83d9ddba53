/*
 * Double-valued spin inputs: the base reads, sets, clears and focuses the value, also as an
 * integer; the derived interface adds a default, watermark text and conflict and modified flags.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISpinInputOption : IValueOption<double>, IOverlayHelpId
    {
        double GetValue();
        void SetValue(double value);
        int GetIntegerValue();
        void Focus();

        void ClearValue();
    }

    public interface ISpinInputOptionWithDefault : ISpinInputOption
    {
        /// <summary>
        /// DefaultValue is nullable, so an option can have no default at all.
        /// </summary>
        double? DefaultValue { get; set; }
        bool IsDefault { get; }
        bool ShowDefaultWatermark { get; set; }
        string WatermarkDisplayText { get; set; }
        bool HasConflicts { get; set; }
        bool IsUserModified { get; set; }
    }

    public delegate void InputValueChangedEventHandler(object sender, InputValueChangedEventArgs e);
}
