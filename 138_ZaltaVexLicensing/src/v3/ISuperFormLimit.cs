/*
 * Contract for a limit that builds a SuperFormPanel per page id and exposes its custom form.
 */
namespace ZaltaVex.Licensing.v3
{
    using ZaltaVex.Licensing.v4;

    internal interface ISuperFormLimit
    {
        SuperFormPanel CreatePanel(string pageId, SecureLicenseContext context);

        string CustomForm { get; set; }
        bool FormShown { get; }
    }
}
