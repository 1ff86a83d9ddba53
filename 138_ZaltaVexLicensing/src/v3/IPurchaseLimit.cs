/*
 * Contract for a limit that carries a settable purchase URL string.
 */
namespace ZaltaVex.Licensing.v3
{
    internal interface IPurchaseLimit
    {
        string PurchaseUrl { get; set; }
    }
}
