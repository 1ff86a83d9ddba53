using System;
using System.Globalization;
using System.IO;
using OblaLio.Modeler;

namespace OblaLio.Translator
{
    public static partial class TranslatorHelper
    {
        /// <summary>
        /// Reads the Parasolid file and writes its bodies again to outputFile in the Parasolid
        /// version given as its major version followed by its minor digit ("310" for 31.0), so a
        /// translator that reads only older versions can take it. A binary input (.x_b) gives a
        /// binary output. False when the session's modeler is not the one named, the version is no
        /// number, or the file cannot be read or written.
        /// </summary>
        public static bool TranslateParasolidToParasolid(ModelerImplementation modeler, string inputFile, string outputFile, string version)
        {
            int versionNumber;
            if (!int.TryParse(version, NumberStyles.Integer, CultureInfo.InvariantCulture, out versionNumber) || versionNumber < 10)
                return false;
            if (!File.Exists(inputFile))
                return false;

            IModel model = DefaultModeler.Modeler.CreateModel();
            if (model.Type != modeler)
                return false;

            bool binary = string.Equals(Path.GetExtension(inputFile), ".x_b", StringComparison.OrdinalIgnoreCase);
            GeometryContainer container;
            if (!model.LoadPart(inputFile, binary, new LoadPartOptions(ConverterType.PkInternal), out container) || container == null)
                return false;

            var options = new ModelerFileSaveOptions(binary, versionNumber / 10, versionNumber % 10, 0);
            return model.SaveEntities(outputFile, container, options, false, false);
        }
    }
}
