/*
 * Ribbon versions V7 to V19 take the values 0 to 12, and Latest aliases V19.
 */
using System.Windows.Forms;

namespace OblaLio
{
    public enum RibbonVersion
    {
        V7, V8, V9, V10, V11, V12, V13, V14, V15, V16, V17, V18, V19,

        Latest = V19,
    }
}
