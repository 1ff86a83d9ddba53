/*
 * Callback signature identical to ClassDelegate, also passed the RTF sender.
 */
namespace OblaLio.Annotations.Rtf
{
    internal delegate void DestinationDelegate(RTF Sender);
}
