/*
 * A no or yes print-to-PDF option whose string conversion goes through PrintToPdfConverter.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(PrintToPdfConverter))]
    public enum PrintToPdf
    {
        No,
        Yes
    }
}
