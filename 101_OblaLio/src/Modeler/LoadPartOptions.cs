namespace OblaLio.Modeler
{
    /// <summary>
    /// What <see cref="IModel.LoadPart"/> reads from a modeler file and how it treats the bodies.
    /// </summary>
    public class LoadPartOptions
    {
        /// <summary>
        /// Bodies are cleaned on load unless the caller turns it off (the translators do when the
        /// user did not ask for imported data to be improved).
        /// </summary>
        public LoadPartOptions()
        {
            CleanBody = true;
        }

        /// <summary>
        /// For a file that the given converter wrote.
        /// </summary>
        public LoadPartOptions(ConverterType converterType)
            : this()
        {
            ConverterType = converterType;
        }

        /// <summary>
        /// For a file translated from IGES or STEP; bodies are cleaned only when the imported data
        /// is to be improved.
        /// </summary>
        public LoadPartOptions(bool containsIges, bool containsStep, bool improveImportedData, bool convertToSheet)
        {
            ContainsIges = containsIges;
            ContainsStep = containsStep;
            CleanBody = improveImportedData;
            ConvertToSheet = convertToSheet;
        }

        public ConverterType ConverterType { get; }

        public bool ContainsIges { get; }

        public bool ContainsStep { get; }

        public bool CleanBody { get; set; }

        public bool ConvertToSheet { get; set; }

        public bool LoadWireBodies { get; set; }

        public bool LoadPoints { get; set; }
    }
}
