namespace OblaLio
{
    /// <summary>
    /// AWS is 0 and therefore the default standard.
    /// </summary>
    public enum WeldingSymbolStandard
    {
        AWS,
        ISO,
        /// <summary>The DIN standard (new number); AWS A2.4 is the AWS standard, ISO 3098-1 the ISO one.</summary>
        DIN,
        AWS_A2_4 = AWS,
        AWSA2FourPointZeroDotFour = AWS,
        ISO3098Dot1 = ISO
    }
}
