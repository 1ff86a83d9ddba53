/*
 * Declares the handler signature for network message events that carry a NetworkMessageEventArgs.
 */
namespace ZaltaVex.Licensing.v3
{
    using ZaltaVex.Licensing.v4;

    internal delegate void NetworkMessageEventHandler(object sender, NetworkMessageEventArgs e);
}
