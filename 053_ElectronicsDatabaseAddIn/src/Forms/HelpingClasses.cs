/*
 * Holds the description of one layer (target name, stream number, import flag, elevation,
 * thickness and color) and builds lists of them from a layer collection or from one of three file
 * formats: a plain layer map, a tech file with a units line, and an XML control file checked
 * against a schema. The file readers return false when the file is missing or reading fails, and
 * always hand back a list even then. Layer ordering comes from CompareTo on elevation.
 * SortableLayerInfoList uses that ordering for every sort request from a bound grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.EdbBuilderUtils;
using System.Drawing;
using System.Xml.Schema;
using Logger = Melmedex.Prireza.EdbBuilderUtils.Logger;

namespace ElectronicsDatabaseAddIn.Forms
{
    public class LayerInfo : IComparable
    {
        public string Name { get; set; }
        public int StreamNumber { get; set; }
        public bool Import { get; set; }
        /// <summary>
        /// Text view of ElevationVal; setting it parses the string into a new Value, so the string
        /// and the Value never drift apart.
        /// </summary>
        public string Elevation
        {
            get
            {
                return ElevationVal.ToString();
            }
            set
            {
                ElevationVal = new Value(value);
            }
        }
        public string Thickness
        {
            get
            {
                return ThicknessVal.ToString();
            }
            set
            {
                ThicknessVal = new Value(value);
            }
        }
        public Value ElevationVal { get; set; }
        public Value ThicknessVal { get; set; }
        public Color LayerColor { get; set; }

        /// <summary>
        /// The default color argument is an empty Color, which IsLayerColorSet reports as not set.
        /// </summary>
        public LayerInfo(string nm, int strm, bool import, Value el, Value th, Color color = new Color())
        {
            Name = nm;
            StreamNumber = strm;
            Import = import;
            ElevationVal = el;
            ThicknessVal = th;
            LayerColor = color;
        }

        /// <summary>
        /// Besides the IsEmpty case, a color whose ARGB matches that of Color.Empty also counts as
        /// unset. An example is Color.FromName on a name that matches no known color, which
        /// ReadTechFile can produce.
        /// </summary>
        public bool IsLayerColorSet()
        {
            if (LayerColor.IsEmpty)
            {
                return false;
            }
            else
            {
                return LayerColor.ToArgb() != Color.Empty.ToArgb();
            }
        }

        /// <summary>
        /// Null sorts before any layer, and a non-LayerInfo argument throws. Only the numeric
        /// elevations are compared, so two layers at the same elevation compare equal whatever
        /// their names.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            LayerInfo o = obj as LayerInfo;
            if (o != null)
            {
                return ElevationVal.ToDouble().CompareTo(o.ElevationVal.ToDouble());
            }
            else
            {
                throw new ArgumentException("Object is not a LayerInfo");
            }
        }
        /// <summary>
        /// Each stackup layer becomes an imported LayerInfo with stream number -1, its lower
        /// elevation, its thickness and an empty color.
        /// </summary>
        public static IEnumerable<LayerInfo> GetFromLayerCollection(LayerCollection lc)
        {
            return from slyr in lc.Layers(LayerTypeSet.StackupLayerSet).Select(lyr => lyr as StackupLayer)
                select new LayerInfo(slyr.GetName(), -1, true, slyr.GetLowerElevationValue(),
                    slyr.GetThicknessValue());
        }
        /// <summary>
        /// A negative lineNum leaves the line number out of the message.
        /// </summary>
        private static void LogUnprocessedLine(string line, int lineNum = -1)
        {
            if (lineNum >= 0)
            {
                Logger.Info($@"Unprocessed line [{lineNum}]: ""{line}""");
            }
            else
            {
                Logger.Info($@"Unprocessed line: ""{line}""");
            }
        }

        /// <summary>
        /// Each useful line is digits, whitespace, then a non-space target name; anything after
        /// that is ignored. For example, "12 metal1 / top" gives stream 12 named metal1. Elevation
        /// and thickness are zero and the color is empty. On an exception, such as a digit run too
        /// large for Convert.ToInt32, the error is logged and false is returned, and the list keeps
        /// the layers read so far.
        /// </summary>
        public static bool ReadLayerMapFile(string lfn, out List<LayerInfo> layers)
        {
            layers = new List<LayerInfo>();
            if (!File.Exists(lfn))
            {
                return false;
            }
            try
            {
                Logger.Info($"Reading LayerMap file: {lfn}");
                using (StreamReader sr = new StreamReader(lfn))
                {
                    string ln;
                    int lineNum = 0;
                    while (null != (ln = sr.ReadLine()))
                    {
                        lineNum += 1;
                        // remove comments
                        int p = ln.IndexOf('/');
                        if (p >= 0)
                        {
                            ln = ln.Substring(0, p);
                        }
                        ln = ln.Trim();
                        if (string.IsNullOrEmpty(ln))
                        {
                            continue;  // if line is effectively empty, continue on to next line
                        }
                        var m = System.Text.RegularExpressions.Regex.Match(ln, @"^(?<source>\d+)\s+(?<target>\S+)");
                        if (m.Success)
                        {
                            var source = Convert.ToInt32(m.Groups["source"].Value);
                            string target = m.Groups["target"].Value;
                            layers.Add(new LayerInfo(target, source, true, new Value(0), new Value(0), new Color()));
                        }
                        else
                        {
                            LogUnprocessedLine(ln, lineNum);
                        }
                    }
                }
                Logger.Info($"Read LayerMap file complete: {lfn}");
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            return false;
        }

        /// <summary>
        /// A UNITS line changes the suffix added to the elevation and thickness of the layer lines
        /// after it; lines before any UNITS line use nm. For example, "UNITS um" followed by "5
        /// poly red 0.2 0.1" gives stream 5 named poly, Value("0.2um"), Value("0.1um") and
        /// Color.FromName("red"). Fields after the fifth are ignored.
        /// </summary>
        public static bool ReadTechFile(string lfn, out List<LayerInfo> layers)
        {
            layers = new List<LayerInfo>();
            if (!File.Exists(lfn))
            {
                return false;
            }
            try
            {
                Logger.Info($"Reading tech file: {lfn}");
                using (StreamReader sr = new StreamReader(lfn))
                {
                    string ln;
                    int lineNum = 0;
                    string units = "nm";
                    while (null != (ln = sr.ReadLine()))
                    {
                        lineNum += 1;
                        // remove comments and spaces
                        int p = ln.IndexOf(@"//");
                        if (p >= 0)
                        {
                            ln = ln.Substring(0, p);
                        }
                        ln = ln.Trim();
                        if (string.IsNullOrEmpty(ln))
                        {
                            continue;  // if line is effectively empty, continue on to next line
                        }
                        // The pattern has no end anchor and the alternatives are tried in order.
                        // So "UNITS mil" matches mil only after mm fails, and "UNITS meters"
                        // matches "m". The unit is kept in the case it was written.
                        var m = System.Text.RegularExpressions.Regex.Match(ln, @"^UNITS\s+(?<units>um|nm|mm|mil|in|m)",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);  // units
                        if (m.Success)
                        {
                            units = m.Groups["units"].Value;
                        }
                        else
                        {
                            m = System.Text.RegularExpressions.Regex.Match(ln, @"^(?<source>\d+)\s+(?<target>\S+)\s+(?<color>\S+)\s+(?<el>\S+)\s+(?<th>\S+)",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);  // layer
                            if (m.Success)
                            {
                                var source = Convert.ToInt32(m.Groups["source"].Value);
                                string target = m.Groups["target"].Value;
                                string color = m.Groups["color"].Value;
                                string elevation = m.Groups["el"].Value;
                                string thickness = m.Groups["th"].Value;
                                layers.Add(new LayerInfo(target, source, true,
                                    new Value(elevation + units), new Value(thickness + units), Color.FromName(color)));
                            }
                            else
                            {
                                LogUnprocessedLine(ln, lineNum);
                            }
                        }
                    }
                }
                Logger.Info($"Read tech file complete: {lfn}");
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            return false;
        }
        /// <summary>
        /// Validation problems go to XmlValidationCallBack and are logged rather than thrown, so
        /// reading continues past them. Exceptions from opening or parsing the file are not caught
        /// here. An ELayers block keeps the elevations written in the file. A Layers block has its
        /// elevations rebuilt from the thicknesses.
        /// </summary>
        public static bool ReadXmlControlFile(string lfn, out List<LayerInfo> layers)
        {
            layers = new List<LayerInfo>();
            if (!File.Exists(lfn))
            {
                return false;
            }

            XmlReaderSettings xrs = new XmlReaderSettings();
            xrs.IgnoreComments = true;
            xrs.IgnoreWhitespace = true;
            xrs.IgnoreProcessingInstructions = true;
            xrs.CloseInput = true;
            xrs.DtdProcessing = DtdProcessing.Parse;
            xrs.XmlResolver = null;
            // schema always at top-level of installation
            var xsdFile = System.IO.Path.Combine(EDBAddIn.GetInstallDirectory(), "Control.xsd");
            if (!System.IO.File.Exists(xsdFile))
            {
                Logger.Error($"No schema found at \"{xsdFile}\"");
                return false;
            }

            xrs.ValidationType = ValidationType.Schema;
            // Any non-blank value in this environment variable turns on schema warnings as well as
            // errors.
            if (!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("EDBBUILDERUTILS_XMLSCHEMA_REPORTWARNINGS")))
            {
                xrs.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
            }

            xrs.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(XmlValidationCallBack);
            // The schema must be in the settings before XmlReader.Create, because the reader takes
            // its validation setup from those settings when it is created.
            using (System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(xsdFile))
            {
                xrs.Schemas.Add(null, xtr);
            }

            using (XmlReader reader = XmlReader.Create(File.OpenRead(lfn), xrs))
            {
                while (reader.Read())
                {
                    switch (reader.Name)
                    {
                        case "ELayers":
                            // A missing LengthUnit gives an empty suffix, so the values are parsed
                            // exactly as written.
                            string unitsE = (reader["LengthUnit"] == null) ? "" : reader["LengthUnit"];
                            ReadLayers(reader.ReadSubtree(), unitsE, ref layers);
                            break;
                        case "Layers":
                            string units = (reader["LengthUnit"] == null) ? "" : reader["LengthUnit"];
                            // Marks where this block's layers start, so the elevation pass below
                            // touches only them and not layers from earlier blocks.
                            int first = layers.Count;
                            ReadLayers(reader.ReadSubtree(), units, ref layers);

                            double elev = 0;
                            // u is one unit of this block as a double. Dividing the running sum by
                            // it writes each elevation back in the block's own unit. For example,
                            // with units "um" and thicknesses 1, 2, 3 in list order, the third
                            // layer gets "0um", the second "3um" and the first "5um".
                            double u = new Value("1" + units).ToDouble();
                            // Walks from the last layer to the first of this block, so the last layer in the
                            // list sits at elevation zero and each earlier layer sits on top of
                            // the ones after it.
                            for (int i = layers.Count - 1; i >= first; --i)
                            {
                                layers[i].Elevation = (elev / u).ToString() + units;
                                elev += layers[i].ThicknessVal.ToDouble();
                            }

                            break;
                    }
                }
                reader.Close();
            }

            return true;
        }
        /// <summary>
        /// The reader is a subtree positioned at its root; ReadToFollowing moves it to the first
        /// Layer. If there is none, the body still runs once, finds no Name, and the loop ends at
        /// the condition. A Name that is not an integer skips the element, because continue in a
        /// do-while jumps to the condition.
        /// </summary>
        private static void ReadLayers(System.Xml.XmlReader reader, string units, ref List<LayerInfo> layers)
        {
            reader.ReadToFollowing("Layer");
            do
            {
                try
                {
                    int stream;
                    var strName = reader["Name"];
                    if (!int.TryParse(strName, out stream))
                    {
                        continue;
                    }

                    var target = reader["TargetLayer"];
                    // An empty or absent TargetLayer falls back to the numeric Name.
                    target = string.IsNullOrEmpty(target) ? strName : target;
                    // Missing Thickness or Elevation becomes "0" plus the block's unit.
                    string thickness = reader["Thickness"] == null ? "0" : reader["Thickness"];
                    string elevation = (reader["Elevation"] == null) ? "0" : reader["Elevation"];
                    Color c = Color.Empty;
                    var color = reader["Color"];
                    if (!string.IsNullOrEmpty(color))
                    {
                        try
                        {
                            // The color uses HTML notation, such as "#FF0000" or a known color
                            // name; a value that fails to parse leaves the color empty.
                            c = System.Drawing.ColorTranslator.FromHtml(color);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    layers.Add(new LayerInfo(target, stream, true,
                        new Value(elevation + units), new Value(thickness + units), c));
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }
            } while (reader.ReadToFollowing("Layer"));
        }
        private static void XmlValidationCallBack(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
            {
                Logger.Warning(args.Message);
            }
            else
            {
                // Errors include the line and position taken from the exception.
                Logger.Error($@"[{args.Exception.LineNumber}, {args.Exception.LinePosition}] {args.Message}");
            }
        }
    }
    public class SortableLayerInfoList : SortableBindingList<LayerInfo>
    {
        public SortableLayerInfoList(IList<LayerInfo> list)
            : base(list)
        {

        }

        /// <summary>
        /// The property the user clicked is ignored, and every sort orders by LayerInfo.CompareTo,
        /// that is by elevation. OrderBy is stable, so layers at equal elevation keep their current
        /// relative order.
        /// </summary>
        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDirection direction)
        {
            IEnumerable<LayerInfo> query = Items;

            if (direction == System.ComponentModel.ListSortDirection.Ascending)
            {
                query = query.OrderBy(lyrInf => lyrInf);
            }
            else
            {
                query = query.OrderByDescending(lyrInf => lyrInf);
            }

            // The sorted sequence is written back into Items in place, so the list object bound to
            // the grid stays the same.
            int i = 0;
            foreach (var item in query)
            {
                this.Items[i] = item;
                ++i;
            }

            isSortedValue = true;
            // A Reset notice makes bound controls reread the whole list instead of single rows.
            OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }
    }
}
