namespace OblaLio.Translator
{
    using OblaLio.TranslatorUtilities;

    /// <summary>
    /// A translator of the program's own: its executable, named by the file type's entry, runs
    /// from the translator folder of that type (Stride's translator derives from it).
    /// </summary>
    public class OblaLioTranslator : Translator
    {
        public OblaLioTranslator(TranUtil.SuffixAndType suffixAndType, ModelerImplementation modeler,
                                 string translatorDirectory, bool interactive)
            : base(suffixAndType, modeler, translatorDirectory, interactive)
        {
        }
    }
}
