/*
 * Callback and event-handler delegate types for reporting a picked color.
 */
using System.Drawing;

namespace OblaLio
{
    public delegate void ColorPickedCallBack(Color color);

    public delegate void ColorPickedEventHandler(object sender, ColorPickedEventArgs e);
}
