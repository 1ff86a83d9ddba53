/*
 * What a print covers, the scene or its extents, converted through PrintContentConverter.
 */
using System.Drawing.Design;
using System.ComponentModel;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(PrintContentConverter))]
    public enum PrintContent
    {
        Scene,
        Extents
    }
}
