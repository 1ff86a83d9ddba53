/*
 * Converts a padstack description to and from a "Padstack" XML element. WriteXml builds the
 * element from the Name and via attributes, then adds at most one hole child chosen by HoleType.
 * ReadXml reverses this: it takes the attributes from the reader's current element, then scans
 * that element's subtree for a hole child. The HoleTypeStr constants serve both as HoleType values
 * and as the hole element names, so the two methods agree on them.
 */
using System.Xml;
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.SimSetupData;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class PadstackInfo
    {
        /// <summary>
        /// Required for serialization: both WriteXml and ReadXml return null when it is missing.
        /// </summary>
        public string Name { get; set; }
        public string ViaMaterial { get; set; }
        public string ViaPlatingPercent { get; set; }
        /// <summary>
        /// Expected to hold one of the HoleTypeStr constants; any other value writes no hole
        /// element.
        /// </summary>
        public string HoleType { get; set; }
        /// <summary>
        /// Holds the diameter for a circle, the size for a square, or the X size for a rectangle.
        /// </summary>
        public string HoleDim1 { get; set; }
        public string HoleDim2 { get; set; }

        public PadstackInfo(string nm)
        {
            this.Name = nm;
        }

        /// <summary>
        /// Returns null, and builds nothing, when the name is null or empty; the caller must append
        /// the returned element itself.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, PadstackInfo pstack)
        {
            if (string.IsNullOrEmpty(pstack.Name))
                return null;

            XmlElement xmlPadstack = doc.CreateElement("Padstack");
            xmlPadstack.SetAttribute("Name", pstack.Name);

            // Whitespace-only or null optional values are left out instead of being written as
            // empty attributes.
            if (!string.IsNullOrWhiteSpace(pstack.ViaMaterial))
            {
                xmlPadstack.SetAttribute("ViaMaterial", pstack.ViaMaterial);
            }

            if (!string.IsNullOrWhiteSpace(pstack.ViaPlatingPercent))
            {
                xmlPadstack.SetAttribute("ViaPlatingPercent", pstack.ViaPlatingPercent);
            }

            if (!string.IsNullOrWhiteSpace(pstack.HoleType))
            {
                switch (pstack.HoleType)
                {
                    case HoleTypeStr.NoneHole:
                        XmlElement xmlNone = doc.CreateElement("NoneHole");
                        xmlPadstack.AppendChild(xmlNone);
                        break;
                    case HoleTypeStr.CircleHole:
                        // A circle or square hole without HoleDim1 gets no child element at all,
                        // so it reads back with HoleType unset.
                        if (!string.IsNullOrWhiteSpace(pstack.HoleDim1))
                        {
                            XmlElement xmlCircle = doc.CreateElement("CircleHole");
                            xmlCircle.SetAttribute("Diameter", pstack.HoleDim1);
                            xmlPadstack.AppendChild(xmlCircle);
                        }
                        break;
                    case HoleTypeStr.SquareHole:
                        if (!string.IsNullOrWhiteSpace(pstack.HoleDim1))
                        {
                            XmlElement xmlSquare = doc.CreateElement("SquareHole");
                            xmlSquare.SetAttribute("Size", pstack.HoleDim1);
                            xmlPadstack.AppendChild(xmlSquare);
                        }
                        break;
                    case HoleTypeStr.RectangleHole:
                        // Both dimensions are needed; if either is blank, the rectangle child is
                        // skipped.
                        if (!string.IsNullOrWhiteSpace(pstack.HoleDim1) && !string.IsNullOrWhiteSpace(pstack.HoleDim2))
                        {
                            XmlElement xmlRect = doc.CreateElement("RectangleHole");
                            xmlRect.SetAttribute("XSize", pstack.HoleDim1);
                            xmlRect.SetAttribute("YSize", pstack.HoleDim2);
                            xmlPadstack.AppendChild(xmlRect);
                        }
                        break;
                }
            }

            return xmlPadstack;
        }

        /// <summary>
        /// Expects the reader to be positioned on a Padstack element.
        /// </summary>
        public static PadstackInfo ReadXml(XmlReader reader)
        {
            string name = reader["Name"];
            if (string.IsNullOrWhiteSpace(name))
                return null;

            PadstackInfo pstack = new PadstackInfo(name);
            // Attributes are read before ReadSubtree because reading the subtree moves the
            // underlying reader away from this element.
            pstack.ViaMaterial = reader["ViaMaterial"];
            pstack.ViaPlatingPercent = reader["ViaPlatingPercent"];

            XmlReader readerSub = reader.ReadSubtree();
            // The subtree includes the Padstack element itself, whose name matches no case, so
            // only the hole children set HoleType.
            while (readerSub.Read())
            {
                switch (readerSub.Name)
                {
                    case HoleTypeStr.NoneHole:
                        pstack.HoleType = HoleTypeStr.NoneHole;
                        break;
                    case HoleTypeStr.CircleHole:
                        pstack.HoleType = HoleTypeStr.CircleHole;
                        pstack.HoleDim1 = readerSub["Diameter"];
                        break;
                    case HoleTypeStr.SquareHole:
                        pstack.HoleType = HoleTypeStr.SquareHole;
                        pstack.HoleDim1 = readerSub["Size"];
                        break;
                    case HoleTypeStr.RectangleHole:
                        pstack.HoleType = HoleTypeStr.RectangleHole;
                        pstack.HoleDim1 = readerSub["XSize"];
                        pstack.HoleDim2 = readerSub["YSize"];
                        break;
                }
            }

            return pstack;
        }

        public sealed class HoleTypeStr
        {
            public const string NoneHole = "NoneHole";
            public const string CircleHole = "CircleHole";
            public const string SquareHole = "SquareHole";
            public const string RectangleHole = "RectangleHole";

            /// <summary>
            /// The private constructor keeps this a holder of constants only.
            /// </summary>
            private HoleTypeStr() { }
        }
    }
}
