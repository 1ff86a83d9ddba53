/*
 * Declares the handler signature for licence events that carry a LicenseEventArgs.
 */
namespace ZaltaVex.Licensing.v3
{
    using ZaltaVex.Licensing.v4;

    internal delegate void LicenseEventHandler(object sender, LicenseEventArgs e);
}
