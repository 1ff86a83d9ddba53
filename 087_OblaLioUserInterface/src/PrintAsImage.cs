/*
 * A no or yes print-as-image option, converted to and from its member names by
 * PrintAsImageConverter.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(PrintAsImageConverter))]
    public enum PrintAsImage
    {
        No,
        Yes
    }
}
