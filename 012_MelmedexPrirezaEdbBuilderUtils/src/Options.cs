/*
 * Holds import options: the port naming template, whether to import extended nets together with
 * optional R, L and C thresholds, and four optional default roughness pairs. WriteXml and ReadXml
 * move these to and from an Options element, and GetPortName expands the template for a padstack
 * instance from its pin, net, component and part names. Null or empty values stand for "not set":
 * they are not written, and on reading, a missing element leaves the constructor default in place.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Definition;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class Options
    {
        /// <summary>
        /// $REFDES, $PINNAME, $PARTNAME, $NETNAME
        /// </summary>
        public string PortNamingConvention { get; set; }
        /// <summary>
        /// Import nets that are not part of any file.
        /// Use this option very carefully because it might significatly increase the 3D model complexity. 
        /// </summary>
        public bool ImportXNets { get; set; }
        /// <summary>
        /// Threshold strings are stored as read and are written as attributes of ImportXNets only
        /// when non-empty.
        /// </summary>
        public string XNetRThreshold { get; set; }

        public string XNetLThreshold { get; set; }

        public string XNetCThreshold { get; set; }

        /// <summary>
        /// Item1 is the roughness value and Item2 the Hall-Huray surface ratio; a null tuple means
        /// no default is set.
        /// </summary>
        public Tuple<string, string> DefaultRoughness { get; set; }
        public Tuple<string, string> DefaultTopRoughness { get; set; }
        public Tuple<string, string> DefaultBottomRoughness { get; set; }
        public Tuple<string, string> DefaultInternalRoughness { get; set; }

        #region Constructors

        public Options()
        {
            // With this default, component U1, net GND and pin 5 give the port name U1.GND.5.
            PortNamingConvention = @"$REFDES.$NETNAME.$PINNAME";
            ImportXNets = false;
            XNetRThreshold = null;
            XNetLThreshold = null;
            XNetCThreshold = null;
            DefaultRoughness = null;
            DefaultTopRoughness = null;
            DefaultBottomRoughness = null;
            DefaultInternalRoughness = null;
        }
        #endregion

        public static XmlElement WriteXml(XmlDocument doc, Options opts)
        {
            var element = doc.CreateElement("Options");

            var portNameNode = doc.CreateElement("PortNamingConvention");
            portNameNode.SetAttribute("Value", opts.PortNamingConvention);
            element.AppendChild(portNameNode);

            // Convert.ToString of a bool is always True or False and never empty, so the helper
            // always returns an element and the threshold attributes below can be set on it
            // without a null check.
            var xnetsEl = SetupInfo.AppendChildElementWithInnerText(doc, element, @"ImportXNets",
                Convert.ToString(opts.ImportXNets));

            if (!string.IsNullOrEmpty(opts.XNetRThreshold))
                xnetsEl.SetAttribute("RThreshold", opts.XNetRThreshold);
            if (!string.IsNullOrEmpty(opts.XNetLThreshold))
                xnetsEl.SetAttribute("LThreshold", opts.XNetLThreshold);
            if (!string.IsNullOrEmpty(opts.XNetCThreshold))
                xnetsEl.SetAttribute("CThreshold", opts.XNetCThreshold);

            if (opts.DefaultRoughness != null)
            {
                var roughorr = doc.CreateElement("DefaultRoughness");
                // Each half of the pair is written only when non-empty, so a tuple whose halves
                // are both empty still yields an empty element.
                if (!string.IsNullOrEmpty(opts.DefaultRoughness.Item1))
                    roughorr.SetAttribute("RoughnessVal", opts.DefaultRoughness.Item1);
                if (!string.IsNullOrEmpty(opts.DefaultRoughness.Item2))
                    roughorr.SetAttribute("HallHuraySurfaceRatio", opts.DefaultRoughness.Item2);
                element.AppendChild(roughorr);
            }
            if (opts.DefaultTopRoughness != null)
            {
                var roughorr = doc.CreateElement("DefaultTopRoughness");
                if (!string.IsNullOrEmpty(opts.DefaultTopRoughness.Item1))
                    roughorr.SetAttribute("RoughnessVal", opts.DefaultTopRoughness.Item1);
                if (!string.IsNullOrEmpty(opts.DefaultTopRoughness.Item2))
                    roughorr.SetAttribute("HallHuraySurfaceRatio", opts.DefaultTopRoughness.Item2);
                element.AppendChild(roughorr);
            }
            if (opts.DefaultBottomRoughness != null)
            {
                var roughorr = doc.CreateElement("DefaultBottomRoughness");
                if (!string.IsNullOrEmpty(opts.DefaultBottomRoughness.Item1))
                    roughorr.SetAttribute("RoughnessVal", opts.DefaultBottomRoughness.Item1);
                if (!string.IsNullOrEmpty(opts.DefaultBottomRoughness.Item2))
                    roughorr.SetAttribute("HallHuraySurfaceRatio", opts.DefaultBottomRoughness.Item2);
                element.AppendChild(roughorr);
            }
            if (opts.DefaultInternalRoughness != null)
            {
                var roughorr = doc.CreateElement("DefaultInternalRoughness");
                if (!string.IsNullOrEmpty(opts.DefaultInternalRoughness.Item1))
                    roughorr.SetAttribute("RoughnessVal", opts.DefaultInternalRoughness.Item1);
                if (!string.IsNullOrEmpty(opts.DefaultInternalRoughness.Item2))
                    roughorr.SetAttribute("HallHuraySurfaceRatio", opts.DefaultInternalRoughness.Item2);
                element.AppendChild(roughorr);
            }
            return element;
        }

        /// <summary>
        /// Visits every node in the Options subtree and fills a fresh Options; unknown elements are
        /// ignored, and missing ones keep the constructor defaults.
        /// </summary>
        public static Options ReadXml(XmlReader reader)
        {
            Options ret = new Options();

            XmlReader r = reader.ReadSubtree();
            while (r.Read())
            {
                // The switch also sees end elements and text nodes; for those the attribute
                // lookups return null, and the null and empty checks turn that into a skip.
                switch (r.Name)
                {
                    case "PortNamingConvention":
                        var val = r["Value"];
                        if (val == null)
                            continue;
                        ret.PortNamingConvention = val;
                        break;
                    case "ImportXNets":
                        // The end tag shares this name, but only the start element carries the
                        // attributes and the inner text.
                        if (r.NodeType != XmlNodeType.Element)
                            continue;
                        ret.XNetRThreshold = r["RThreshold"];
                        ret.XNetLThreshold = r["LThreshold"];
                        ret.XNetCThreshold = r["CThreshold"];
                        // Convert.ToBoolean accepts only true or false text, in any letter case;
                        // other text such as 1 throws FormatException, which is not caught here.
                        ret.ImportXNets = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(r));
                        break;
                    case "DefaultRoughness":
                        var roughnessVal = r["RoughnessVal"];
                        var hhRatio = r["HallHuraySurfaceRatio"];
                        // A roughness element without RoughnessVal is ignored, while a missing
                        // surface ratio is kept as null in Item2.
                        if (string.IsNullOrEmpty(roughnessVal))
                            continue;
                        ret.DefaultRoughness = new Tuple<string, string>(roughnessVal, hhRatio);
                        break;
                    case "DefaultTopRoughness":
                        roughnessVal = r["RoughnessVal"];
                        hhRatio = r["HallHuraySurfaceRatio"];
                        if (string.IsNullOrEmpty(roughnessVal))
                            continue;
                        ret.DefaultTopRoughness = new Tuple<string, string>(roughnessVal, hhRatio);
                        break;
                    case "DefaultBottomRoughness":
                        roughnessVal = r["RoughnessVal"];
                        hhRatio = r["HallHuraySurfaceRatio"];
                        if (string.IsNullOrEmpty(roughnessVal))
                            continue;
                        ret.DefaultBottomRoughness = new Tuple<string, string>(roughnessVal, hhRatio);
                        break;
                    case "DefaultInternalRoughness":
                        roughnessVal = r["RoughnessVal"];
                        hhRatio = r["HallHuraySurfaceRatio"];
                        if (string.IsNullOrEmpty(roughnessVal))
                            continue;
                        ret.DefaultInternalRoughness = new Tuple<string, string>(roughnessVal, hhRatio);
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Collects the pin, net, component and part names, using an empty string for each one
        /// whose net, component or component definition is null, then substitutes them into
        /// PortNamingConvention. For example, with no net the default template gives U1..5.
        /// </summary>
        public string GetPortName(PadstackInstance pinst)
        {
            var pins = pinst.GetName();
            var nets = "";
            var parts = "";
            var comps = "";

            var net = pinst.GetNet();
            if (!net.IsNull())
            {
                nets = net.GetName();
            }
            var comp = pinst.GetComponent();
            if (!comp.IsNull())
            {
                comps = comp.GetName();
                var partDef = comp.GetComponentDef();
                if (!partDef.IsNull())
                {
                    parts = partDef.GetName();
                }
            }
            // All tokens are replaced in a single pass and names are inserted literally.
            var porName = Regex.Replace(PortNamingConvention, @"\$(PINNAME|NETNAME|REFDES|PARTNAME)",
                m => m.Groups[1].Value == "PINNAME" ? pins
                    : m.Groups[1].Value == "NETNAME" ? nets
                    : m.Groups[1].Value == "REFDES" ? comps
                    : parts);

            return porName;
        }

        /// <summary>
        /// True when at least one of the four case-sensitive tokens occurs anywhere, so
        /// PORT_$PINNAME is valid and PORT is not; a null argument makes Regex.IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        public static bool IsValidNamingConvention(string str)
        {
            return Regex.IsMatch(str, @"\$PINNAME|\$NETNAME|\$REFDES|\$PARTNAME");
        }
    }
}
