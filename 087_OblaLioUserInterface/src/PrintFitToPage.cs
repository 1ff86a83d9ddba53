/*
 * A no or yes fit-to-page print option, converted by FitToPageConverter.
 */
using System.Drawing.Design;
using System.ComponentModel;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(FitToPageConverter))]
    public enum PrintFitToPage
    {
        No,
        Yes
    }
}
