/*
 * Units and error provider used by a numeric text box.
 */
using OblaLio.Numeric;
using System.Windows.Forms;

namespace OblaLio
{
    internal interface INumericTextBoxInfo
    {
        IUnits Units { get; }

        ErrorProvider ErrorProvider { get; }
    }
}
