/*
 * Callback signature taking the RTF instance as its sender.
 */
namespace OblaLio.Annotations.Rtf
{
    internal delegate void ClassDelegate(RTF sender);
}
