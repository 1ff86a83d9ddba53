/*
 * Gathers every section of a setup file (options, materials, layers, nets, cutout, definitions,
 * extents, components and simulation setups) and reads or writes them as one XML document.
 * WriteXml builds a document under a namespaced c:Control root and appends the element produced by
 * each section class's static WriteXml whenever that section is present. ReadXml validates the
 * file against a schema embedded in the assembly and passes each recognised element to the
 * matching static ReadXml. During reading, the FilePathResolver is given the setup file's
 * directory as a search path, and the static helpers at the end are shared by the section classes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Melmedex.Prireza.Edb.Cell;

using System;
using System.IO;
using Environment = System.Environment;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class SetupInfo
    {
        /// <summary>
        /// Passed to the Definitions and Components readers; each ReadXml call adds one more search
        /// directory to it.
        /// </summary>
        private FilePathResolver _Resolver;

        // Options
        public Options Options { get; set; }
        // Materials
        public IList<MaterialSetupInfo> MaterialSetup { get; set; }
        public LayerCollection ELayerSetup { get; set; }
        public IList<LayerSetupInfo> LayerSetup { get; set; }
        public IList<PolygonInfo> GeometrySetup { get; set; }
        /// <summary>
        /// Net Parameters
        /// </summary>
        public IList<NetSetupInfo> NetSetup { get; set; }
        /// <summary>
        /// Cutout Settings
        /// </summary>
        public CutoutSetupInfo Cutout { get; set; }

        public DefinitionsInfo Definitions { get; set; }

        public HfssExtents HfssExtents { get; set; }
        public IList<ComponentSetupInfo> ComponentSetup { get; set; }
        public IList<SimulationSetup> SimulationSetups { get; set; }
        public string SourceDataFileName { get; set; }

        #region Constructors

        /// <summary>
        /// Only Options, Definitions, the setup list and the resolver are created here; the other
        /// sections stay null until read or assigned, and WriteXml skips null sections.
        /// </summary>
        public SetupInfo()
        {
            Options = new Options();
            Definitions = new DefinitionsInfo();
            SimulationSetups= new List<SimulationSetup>();
            _Resolver = new FilePathResolver();
        }

        /// <summary>
        /// Materials and layers are not constructor parameters and start null, so they are written
        /// only if assigned afterwards.
        /// </summary>
        public SetupInfo(Options opts,
            IList<NetSetupInfo> nets, CutoutSetupInfo cutout, DefinitionsInfo defs, HfssExtents ext,
            IList<ComponentSetupInfo> comps, IList<SimulationSetup> setups, string srcDataFN)
        {
            Options = opts;
            MaterialSetup = null;
            LayerSetup = null;
            NetSetup = nets;
            Cutout = cutout;
            Definitions = defs;
            HfssExtents = ext;
            ComponentSetup = comps;
            SimulationSetups = setups;
            SourceDataFileName = srcDataFN;
            _Resolver = new FilePathResolver();
        }
        #endregion

        /// <summary>
        /// Returns the first HfssSetupInfo in list order, or null when the list is null, empty or
        /// holds none; GetFirstSIwaveSetup works the same way for SIwave setups.
        /// </summary>
        public HfssSetupInfo GetFirstHfssSetup()
        {
            if (SimulationSetups == null || SimulationSetups.Count == 0)
                return null;

            foreach (var setup in SimulationSetups)
            {
                if (setup is HfssSetupInfo info)
                    return info;
            }

            return null;
        }

        public SIwaveSetupInfo GetFirstSIwaveSetup()
        {
            if (SimulationSetups == null || SimulationSetups.Count == 0)
                return null;

            foreach (var setup in SimulationSetups)
            {
                if (setup is SIwaveSetupInfo info)
                    return info;
            }

            return null;
        }

        /// <summary>
        /// Replaces any existing file at fn, and returns false after logging the error if building
        /// or saving throws; sections are written in a fixed order, starting with Options.
        /// </summary>
        public bool WriteXml(string fn)
        {
            try
            {
                if (File.Exists(fn))
                {
                    Logger.Info($@"Xml output at ""{fn}"" already exists.  Deleting.");
                    File.Delete(fn);
                }

                var doc = new XmlDocument();

                /*/////////////////////////////////////////////////
                      *  <?xml version="1.0" encoding="utf-8"?>
                      */
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));

                const string nameSpace = @"http://www.melmedex.com/EDBBuilderUtils/SetupInfo";
                /*/////////////////////////////////////////////////
                       * <c:Control xmlns:c="http://www.melmedex.com/EDBBuilderUtils/SetupInfo">
                    */
                var control = doc.CreateElement("c", "Control", nameSpace);

                if (!string.IsNullOrEmpty(SourceDataFileName))
                    control.SetAttribute("SourceDataFileName", SourceDataFileName);

                doc.AppendChild(control);

                if (Options != null)
                    control.AppendChild(Options.WriteXml(doc, Options));

                // A Stackup element is written only when materials or layers has entries, and each
                // list appears inside it only when it is non-empty.
                bool writeMats = MaterialSetup != null && MaterialSetup.Count() > 0;
                bool writeLayers = LayerSetup != null && LayerSetup.Count() > 0;
                if (writeMats || writeLayers)
                {
                    /*/////////////////////////////////////////////////
                         * <Stackup schemaVersion="1.0">
                         */
                    var stackup = doc.CreateElement("Stackup");
                    stackup.SetAttribute("schemaVersion", "1.0");
                    if (writeMats)
                        stackup.AppendChild(MaterialSetupInfo.WriteXml(doc, MaterialSetup));
                    if (writeLayers)
                        stackup.AppendChild(LayerSetupInfo.WriteXml(doc, LayerSetup));
                    control.AppendChild(stackup);
                }

                if (NetSetup != null)
                    control.AppendChild(NetSetupInfo.WriteXml(doc, NetSetup));

                // A cutout whose Type is null is treated as absent and is not written.
                if (Cutout != null && Cutout.Type != null)
                    control.AppendChild(CutoutSetupInfo.WriteXml(doc, Cutout));

                if (Definitions != null)
                    control.AppendChild(DefinitionsInfo.WriteXml(doc, Definitions));

                if (HfssExtents != null)
                    control.AppendChild(HfssExtents.WriteXml(doc, HfssExtents));

                if (ComponentSetup != null)
                    control.AppendChild(ComponentSetupInfo.WriteXml(doc, ComponentSetup));

                if (SimulationSetups != null)
                {
                    foreach (var setup in SimulationSetups)
                    {
                        // Setups keep their list order, and an entry of any other SimulationSetup
                        // type is skipped.
                        if (setup is HfssSetupInfo info)
                            control.AppendChild(HfssSetupInfo.WriteXml(doc, info));
                        else if(setup is SIwaveSetupInfo)
                            control.AppendChild(SIwaveSetupInfo.WriteXml(doc, setup as SIwaveSetupInfo));
                    }
                }

                doc.Save(fn);
            }
            catch (Exception e)
            {
                Logger.Error($"Write xml failed: {e.Message}");
                return false;
            }
            Logger.Info($@"Xml output to ""{fn}""");
            return true;
        }

        /// <summary>
        /// Returns null and appends nothing when val is null or empty, so callers must check the
        /// result before using it.
        /// </summary>
        public static XmlElement AppendChildElementWithInnerText(XmlDocument doc, XmlElement parent, string name, string val)
        {
            if (string.IsNullOrEmpty(val))
                return null;
            var el = doc.CreateElement(name);
            el.InnerText = val;
            parent.AppendChild(el);
            return el;
        }

        /// <summary>
        /// Warnings arrive only when the flag set in ReadXml enables them; errors are logged with
        /// the line and position from the schema exception, and reading continues.
        /// </summary>
        private static void XmlValidationCallBack(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
            {
                EdbBuilderUtils.Logger.Warning(args.Message);
                return;
            }
            EdbBuilderUtils.Logger.Error(string.Format("[{0}, {1}] {2}", args.Exception.LineNumber,
                args.Exception.LinePosition, args.Message));
        }

        /// <summary>
        /// Returns false only when the file does not exist; schema problems go to the log through
        /// the callback and the method still returns true, while exceptions thrown by the section
        /// readers propagate to the caller.
        /// </summary>
        public bool ReadXml(string fn)
        {
            if (!File.Exists(fn))
            {
                Logger.Error($@"File does not exist at ""{fn}"".");
                return false;
            }

            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true,
                CloseInput = true,
                DtdProcessing = DtdProcessing.Parse,
                XmlResolver = null,
                ValidationType = ValidationType.Schema
            };

            // Any non-blank value of this environment variable turns on the reporting of schema
            // warnings.
            if (!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("EDBBUILDERUTILS_XMLSCHEMA_REPORTWARNINGS")))
                settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationEventHandler += XmlValidationCallBack;
            
            // The schema comes from an embedded resource under this manifest name, so renaming the
            // resource or its namespace stops it from loading.
            using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Melmedex.Prireza.EdbBuilderUtils.SetupInfo.xsd"))
            {
                using (var reader = XmlReader.Create(stream))
                {
                    settings.Schemas.Add(null, reader);
                }
            }

            // Added before reading so that paths in the Control attribute, the definitions and the
            // components can be looked up next to the setup file.
            _Resolver.SearchPaths.Add(Path.GetDirectoryName(fn));

            using (
                XmlReader reader = XmlReader.Create(File.OpenRead(fn),
                    settings))
            {
                // The list is replaced rather than added to, so setups from the constructor or
                // from an earlier read are discarded.
                SimulationSetups = new List<SimulationSetup>();

                while (reader.Read())
                {
                    // The loop visits start elements at any depth, which is how Materials and
                    // Layers nested inside Stackup are found.
                    if (!reader.IsStartElement()) continue;
                    switch (reader.Name)
                    {
                        // Options
                        case "c:Control":
                            {
                                // The case label matches the prefixed name c:Control, so the root
                                // must use that prefix; when the resolver returns a blank path,
                                // the raw attribute value is kept.
                                string srcDataFN = reader["SourceDataFileName"];
                                if (string.IsNullOrWhiteSpace(srcDataFN))
                                    continue;
                                SourceDataFileName = _Resolver.ResolveFilePath(srcDataFN);
                                if (string.IsNullOrWhiteSpace(SourceDataFileName))
                                    SourceDataFileName = srcDataFN;
                                continue;
                            }
                        case "Options":
                            Options = Options.ReadXml(reader);
                            break;
                        // Materials
                        case "Materials":
                            MaterialSetup = MaterialSetupInfo.ReadXml(reader).ToList();
                            break;
                        // Layers
                        case "ELayers":
                            ELayerSetup = LayerSetupInfo.ReadELayersXml(reader);
                            break;
                        case "Layers":
                            LayerSetup = LayerSetupInfo.ReadXml(reader).ToList();
                            break;
                        // Geometry
                        case "Geometry":
                            GeometrySetup = PolygonInfo.ReadXml(reader).ToList();
                            break;
                        // Nets
                        case "Nets":
                            NetSetup = NetSetupInfo.ReadXml(reader).ToList();
                            break;
                        // Cutout
                        case "CutoutSubdesign":
                            Cutout = CutoutSetupInfo.ReadXml(reader);
                            break;
                        case "Definitions":
                            Definitions = DefinitionsInfo.ReadXml(reader, _Resolver);
                            break;
                        // HFSS Extents
                        case "Boundaries":
                            HfssExtents = HfssExtents.ReadXml(reader);
                            break;
                        // Components
                        case "Components":
                            ComponentSetup = ComponentSetupInfo.ReadXml(reader, _Resolver).ToList();
                            break;
                        // Simulation Setup
                        case "Setup":
                            // Each Setup or SIwaveSetup element adds one entry, in document order.
                            SimulationSetups.Add(HfssSetupInfo.ReadXml(reader));
                            break;
                        case "SIwaveSetup":
                            SimulationSetups.Add(SIwaveSetupInfo.ReadXml(reader));
                            break;
                        default:
                            continue;
                    }
                }
                reader.Close();
            }
            return true;
        }

        /// <summary>
        /// Creates a subtree reader scoped to the current element, steps onto that element and
        /// returns its content as markup text; the caller must be positioned on a start element.
        /// </summary>
        public static string ReadInnerXmlNoAdvance(XmlReader reader)
        {
            // Get a reader that only outputs the current element
            XmlReader tmp = reader.ReadSubtree();
            tmp.Read();
            // Read xml into a string (Lousy XmlReader doesn't have this function like MSXMLDOM.
            // You have to get a XmlDocument object.
            return tmp.ReadInnerXml();
        }

        /// <summary>
        /// Appends the unit text to a non-empty attribute, so 5 with mm gives 5mm; a missing
        /// attribute returns null, and an empty one stays empty without a unit.
        /// </summary>
        public static string ParseDimensionAttribute(XmlReader reader, string attrib, string unit)
        {
            var attribValue = reader[attrib];
            if (!string.IsNullOrEmpty(attribValue))
                attribValue += unit;
            return attribValue;
        }
    }
}
