namespace OblaLio.Api.V19
{
    /// <summary>
    /// Higher levels recover more damage but make a larger code, for example High at 30% against
    /// Low at 7%.
    /// </summary>
    public enum QRCodeErrorCorrectionLevel
    {
        /// <summary>
        /// QR code is 7% error correctable.
        /// </summary>
        Low,
        /// <summary>
        /// QR code is 15% error correctable.
        /// </summary>
        Medium,
        /// <summary>
        /// QR code is 25% error correctable
        /// </summary>
        Quartil,
        /// <summary>
        /// QR code is 30% error correctable.
        /// </summary>
        High
    }
}
