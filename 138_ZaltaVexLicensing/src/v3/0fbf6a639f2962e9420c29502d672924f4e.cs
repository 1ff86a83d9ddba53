/*
 * Declares the handler signature for change events that carry a ChangeEventArgs.
 */
namespace ZaltaVex.Licensing.v3
{
    using ZaltaVex.Licensing.v4;

    internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
}
