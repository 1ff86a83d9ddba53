namespace ZaltaVex.Licensing.v3
{
    /// <summary>
    /// Signature used for validation help notifications.
    /// </summary>
    internal delegate void ValidationHelpEventHandler(object sender, ValidationHelpEventArgs e);
}
