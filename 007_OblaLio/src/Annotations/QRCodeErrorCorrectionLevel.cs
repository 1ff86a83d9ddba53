/*
 * QR code error correction levels, ordered from lowest to highest.
 */
namespace OblaLio.Annotations
{
    public enum QRCodeErrorCorrectionLevel
    {
        Low,
        Medium,
        Quartil,
        High,
    }
}
