using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
    public static partial class TranslatorHelper
    {
        /// <summary>
        /// Translates fileName with the entry's translator into a body file of the running
        /// modeler's format in the translator's temporary folder, and adds what it holds to data:
        /// the nodes of the assembly file the translator writes for an assembly (or for a
        /// multi-part file), else one node for the body file. With useCache a translated file
        /// already in the temporary folder that is newer than fileName is used again. With
        /// tryFacetBodyLoad a mesh entry is translated to facet bodies. configName picks the
        /// configuration to read; importVisualization and assemblyStructureOnly are handed to the
        /// translator as written. userDefinedAttributes receives the attributes of the nodes,
        /// by original file. 0 when the file was translated, -1 when it could not be.
        /// </summary>
        public static int Import(Translator translator, IList<TranUtil.DataArray> data, string fileName, string componentName,
            TranUtil.SuffixAndType entry, bool useCache, bool tryFacetBodyLoad, bool importVisualization, string configName,
            bool assemblyStructureOnly, out IDictionary<string, IList<UdaData>> userDefinedAttributes)
        {
            userDefinedAttributes = new Dictionary<string, IList<UdaData>>();
            string folder = translator.TempFilesFolder;
            string baseName = string.IsNullOrEmpty(componentName) ? Path.GetFileNameWithoutExtension(fileName) : componentName;
            bool facets = tryFacetBodyLoad && entry.Class == TranUtil.FileClass.Facet;
            string bodyExtension = facets ? ".facetBody" : translator.IsModelerParasolid() ? ".x_b" : ".sab";
            string bodyFile = Path.Combine(folder, baseName + bodyExtension);
            string xmlFile = Path.Combine(folder, baseName + ".xml");

            bool cached = useCache && (IsNewer(xmlFile, fileName) || IsNewer(bodyFile, fileName));
            if (!cached)
            {
                var transArgs = new TranslatorArguments(TranUtil.TranslationType.IMPORT, translator)
                {
                    InputFile = fileName,
                    InputFormat = entry.Type.ToString(),
                    ConfigName = configName,
                    OutputFile = entry.IsAssembly ? xmlFile : bodyFile,
                    OutputFormat = facets ? "FacetBody" : (translator.IsModelerParasolid() ? ModelerImplementation.Parasolid : ModelerImplementation.Acis).ToString(),
                    ImportVisualization = importVisualization,
                    AssemblyStructureOnly = assemblyStructureOnly
                };
                if (translator.Run(transArgs) != TranslatorExitCode.Success)
                {
                    return -1;
                }
            }

            int first = data.Count;
            if (File.Exists(xmlFile))
            {
                if (!new TranUtil.TranslatorXml().GetXmlAssembly(data, xmlFile, true, 1.0))
                {
                    return -1;
                }
            }
            else if (File.Exists(bodyFile))
            {
                var node = new TranUtil.DataArray
                {
                    Name = baseName,
                    OriginalName = Path.GetFileNameWithoutExtension(fileName),
                    OriginalFile = fileName,
                    TranslatedFile = bodyFile,
                    BodyFile = bodyFile,
                    ConfigName = configName,
                    Translated = true
                };
                data.Add(node);
            }
            else
            {
                return -1;
            }

            for (int i = first; i < data.Count; i++)
            {
                if (data[i].UserDefinedAttributes.Count == 0)
                {
                    continue;
                }

                string key = string.IsNullOrEmpty(data[i].OriginalFile) ? fileName : data[i].OriginalFile;
                IList<UdaData> list;
                if (!userDefinedAttributes.TryGetValue(key, out list))
                {
                    list = new List<UdaData>();
                    userDefinedAttributes[key] = list;
                }

                foreach (UdaData uda in data[i].UserDefinedAttributes)
                {
                    list.Add(uda);
                }
            }

            return 0;
        }

        static bool IsNewer(string translatedFile, string sourceFile)
        {
            return File.Exists(translatedFile) && File.Exists(sourceFile) &&
                File.GetLastWriteTimeUtc(translatedFile) >= File.GetLastWriteTimeUtc(sourceFile);
        }

        /// <summary>
        /// Loads the bodies of a translated body file (transFile, of the kind transFileExt names)
        /// into geometryContainer (what it held stays), scaled by scaleFactor (the document's length
        /// scale). With a document key the bodies are loaded into that document's partition. Wire
        /// bodies and points are read as well; bodies are cleaned when the entry is IGES or STEP.
        /// False when the file cannot be read.
        /// </summary>
        public static bool LoadModelerBodies(int? documentKey, IModel model, string transFile, string transFileExt, TranUtil.DataArray dataElement,
            TranUtil.SuffixAndType entry, double scaleFactor, ref GeometryContainer geometryContainer)
        {
            GeometryContainer loaded;
            if (!LoadModelerBodies(documentKey, model, transFile, transFileExt, dataElement, entry, scaleFactor, out loaded, null))
            {
                return false;
            }

            if (geometryContainer == null)
            {
                geometryContainer = loaded;
            }
            else
            {
                geometryContainer.Add(loaded);
            }

            return true;
        }

        /// <summary>
        /// The form for bodies that belong to no node of their own (sourceFile is the translated
        /// file of the node they are merged into; it names the file in the trace of a failure).
        /// </summary>
        public static bool LoadModelerBodies(int? documentKey, IModel model, string transFile, string transFileExt, TranUtil.DataArray dataElement,
            string sourceFile, TranUtil.SuffixAndType entry, double scaleFactor, out GeometryContainer geometryContainer, LoadProgressTracker progressTracker)
        {
            bool loaded = LoadModelerBodies(documentKey, model, transFile, transFileExt, dataElement, entry, scaleFactor, out geometryContainer, progressTracker);
            if (!loaded)
            {
                Trace.WriteLine("Could not load the bodies of " + transFile + " for " + sourceFile);
            }

            return loaded;
        }

        /// <summary>
        /// Loads the bodies of a translated body file into a new container (see the ref form);
        /// progressTracker follows the load.
        /// </summary>
        public static bool LoadModelerBodies(int? documentKey, IModel model, string transFile, string transFileExt, TranUtil.DataArray dataElement,
            TranUtil.SuffixAndType entry, double scaleFactor, out GeometryContainer geometryContainer, LoadProgressTracker progressTracker)
        {
            geometryContainer = null;
            if (string.IsNullOrEmpty(transFile) || !File.Exists(transFile))
            {
                return false;
            }

            string extension = transFileExt ?? Path.GetExtension(transFile);
            bool binary = !(extension.Equals(".x_t", StringComparison.OrdinalIgnoreCase) || extension.Equals(".sat", StringComparison.OrdinalIgnoreCase));
            bool containsIges = entry.Type == FileTypes.IGES || entry.Type == FileTypes.IgesS;
            bool containsStep = entry.Type == FileTypes.STEP || entry.Type == FileTypes.StepS;
            var options = new LoadPartOptions(containsIges, containsStep, containsIges || containsStep, false)
            {
                LoadWireBodies = true,
                LoadPoints = true
            };

            GeometryContainer container;
            bool loaded = documentKey.HasValue
                ? model.LoadPartInto(documentKey.Value, transFile, binary, options, out container, progressTracker)
                : model.LoadPart(transFile, binary, options, out container, progressTracker);
            if (!loaded || container == null)
            {
                return false;
            }

            if (scaleFactor != 1.0)
            {
                GeometryContainer scaled = container.TransformedCopy(Matrix.CreateScale(scaleFactor));
                container.Clear();
                container = scaled;
            }

            geometryContainer = container;
            return true;
        }
    }
}
