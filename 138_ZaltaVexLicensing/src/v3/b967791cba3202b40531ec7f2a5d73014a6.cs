/*
 * Declares the handler signature for validation help events that carry a ValidationHelpEventArgs.
 */
namespace ZaltaVex.Licensing.v3
{
    using ZaltaVex.Licensing.v4;

    internal delegate void ValidationHelpEventHandler(object sender, ValidationHelpEventArgs e);
}
