/*
 * Callback that receives a panel's FormResult, possibly with high-bit flags OR'ed in.
 */
namespace ZaltaVex.Licensing.v3
{
    using  ZaltaVex.Licensing.v3;
    using System.Windows.Forms;

    internal delegate void PanelResultHandler(FormResult result);
}
