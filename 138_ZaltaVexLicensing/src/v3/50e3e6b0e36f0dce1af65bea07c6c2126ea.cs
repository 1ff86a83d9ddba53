namespace ZaltaVex.Licensing.v3
{
    /// <summary>
    /// Signature used for license-related notifications.
    /// </summary>
    internal delegate void LicenseEventHandler(object sender, LicenseEventArgs e);
}
