namespace OblaLio.Translator
{
    /// <summary>The HOOPS Exchange translator, which a translator override folder may hold.</summary>
    public static class HoopsTranslator
    {
        /// <summary>The translator's executable, the one the import runs for HOOPS Exchange.</summary>
        public const string executable = "HoopsExchangeTranslator.exe";
    }
}
