/*
 * Holds the settings that shape the region around a layout and converts them to and from XML.
 * These are the extent types for the model and the dielectric, the horizontal and vertical
 * expansion factors, the open-region kind, the frequency and several flags. WriteXml builds a
 * detached Boundaries element with one Extents child whose attributes carry all twelve properties.
 * ReadXml starts from the parameterless constructor's defaults and overwrites them from any
 * Extents element in the subtree it is given. Factors and frequency stay strings throughout, so
 * only the flags pass through Convert.
 */
using System;
using System.Xml;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class HfssExtents
    {
        /// <summary>
        /// Allowed text values for Type and DielType; the private constructor keeps the class a
        /// holder of constants only.
        /// </summary>
        public sealed class TypeStr
        {
            public const string Conformal = "conformal";
            public const string BBox = "bbox";
            public const string ConvexHull = "convexhull";
            public const string Outline = "outline";
            private TypeStr() {}
        } // TypeStr

        /// <summary>
        /// Allowed text values for OpenRegionType, with the same private-constructor pattern as
        /// TypeStr.
        /// </summary>
        public sealed class OpenRegionTypeStr
        {
            public const string Radiation = "Radiation";
            public const string PML = "PML";
            private OpenRegionTypeStr() {}
        } // OpenRegionTypeStr

        /// <summary>
        /// Defaults for new instances, and the fallback ReadXml keeps for OpenRegionType,
        /// DielHonorPrimitives, AirboxTruncateAtGround and OperatingFreq when those attributes are
        /// absent or empty. Factors such as "0.15" are stored as text and never parsed here.
        /// </summary>
        public HfssExtents()
        {
            Type = TypeStr.Conformal;
            DielType = TypeStr.Conformal;
            OpenRegionType = OpenRegionTypeStr.Radiation;
            DielHorizFactor = "0.01";
            AirboxHorizFactor = "0.15";
            AirboxVertFactorPos = "2.0";
            AirboxVertFactorNeg = "2.0";
            DielHonorPrimitives = false;
            AirboxTruncateAtGround = false;
            UseOpenRegion = true;
            OperatingFreq = "5GHz";
            UseXYDataExtentForVerticalExpansion = false;
        }

        /// <summary>
        /// Copies each argument into its property as given, with no check against TypeStr or
        /// OpenRegionTypeStr. The open-region type comes second in the argument list but the
        /// dielectric type third.
        /// </summary>
        public HfssExtents(string typ, string orTyp, string dielTyp,
                           string dielHoriz, string airHoriz, string airVertPos, string airVertNeg,
                           bool dielHonorPrim, bool airTruncateGnd, bool useOpenRgn, 
                           string opFreq, bool useXYforZexp)
        {
            Type = typ;
            OpenRegionType = orTyp;
            DielType = dielTyp;
            DielHorizFactor = dielHoriz;
            AirboxHorizFactor = airHoriz;
            AirboxVertFactorPos = airVertPos;
            AirboxVertFactorNeg = airVertNeg;
            DielHonorPrimitives = dielHonorPrim;
            AirboxTruncateAtGround = airTruncateGnd;
            UseOpenRegion = useOpenRgn;
            OperatingFreq = opFreq;
            UseXYDataExtentForVerticalExpansion = useXYforZexp;
        }

        public string Type { get; set; }
        public string OpenRegionType { get; set; }
        public string DielType { get; set; }
        public string DielHorizFactor { get; set; }
        public string AirboxHorizFactor { get; set; }
        public string AirboxVertFactorPos { get; set; }
        public string AirboxVertFactorNeg { get; set; }
        public bool DielHonorPrimitives { get; set; }
        public bool AirboxTruncateAtGround { get; set; }
        public bool UseOpenRegion { get; set; }
        public string OperatingFreq { get; set; }
        public bool UseXYDataExtentForVerticalExpansion { get; set; }

        /// <summary>
        /// Creates the elements in doc but does not attach them; the caller appends the returned
        /// Boundaries element. Flags are written with Convert.ToString, so true becomes "True",
        /// which Convert.ToBoolean in ReadXml parses back.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, HfssExtents inf)
        {
            XmlElement bndElem = doc.CreateElement("Boundaries");

            // <Extents> Element
            XmlElement extElem = doc.CreateElement("Extents");
            extElem.SetAttribute("Type", inf.Type);
            extElem.SetAttribute("OpenRegionType", inf.OpenRegionType);
            extElem.SetAttribute("DielType", inf.DielType);
            extElem.SetAttribute("DielHorizFactor", inf.DielHorizFactor);
            extElem.SetAttribute("AirboxHorizFactor", inf.AirboxHorizFactor);
            extElem.SetAttribute("AirboxVertFactorPos", inf.AirboxVertFactorPos);
            extElem.SetAttribute("AirboxVertFactorNeg", inf.AirboxVertFactorNeg);
            // UseOpenRegion is stored under the attribute name UseRadiationBoundary, and ReadXml
            // reads it back from the same name.
            extElem.SetAttribute("UseRadiationBoundary", Convert.ToString(inf.UseOpenRegion));
            extElem.SetAttribute("DielHonorPrimitives", Convert.ToString(inf.DielHonorPrimitives));
            extElem.SetAttribute("AirboxTruncateAtGround", Convert.ToString(inf.AirboxTruncateAtGround));
            extElem.SetAttribute("OperatingFrequency", inf.OperatingFreq);
            extElem.SetAttribute("UseXYDataExtentForVerticalExpansion", Convert.ToString(inf.UseXYDataExtentForVerticalExpansion));
            bndElem.AppendChild(extElem);

            return bndElem;
        }

        /// <summary>
        /// Expects reader on the element that wraps Extents; ReadSubtree limits the scan to that
        /// element and its descendants. Each Extents element found overwrites the fields, so with
        /// several the last wins; with none, the constructor defaults come back unchanged.
        /// </summary>
        public static HfssExtents ReadXml(XmlReader reader)
        {
            HfssExtents info = new HfssExtents();

            XmlReader subReader = reader.ReadSubtree();
            while (subReader.Read())
            {
                if (subReader.IsStartElement())
                {
                    switch (subReader.Name)
                    {
                        case "Extents":
                            // These attributes have no fallback: a missing one makes the indexer
                            // return null, which replaces the default.
                            info.Type = subReader["Type"];
                            info.DielType = subReader["DielType"];
                            info.DielHorizFactor = subReader["DielHorizFactor"];
                            info.AirboxHorizFactor = subReader["AirboxHorizFactor"];
                            info.AirboxVertFactorPos = subReader["AirboxVertFactorPos"];
                            info.AirboxVertFactorNeg = subReader["AirboxVertFactorNeg"];
                            // Convert.ToBoolean returns false for a null string, so a missing
                            // UseRadiationBoundary yields false even though the default is true.
                            info.UseOpenRegion = Convert.ToBoolean(subReader["UseRadiationBoundary"]);
                            // Each of these four keeps the value already in info, the constructor
                            // default, when its attribute is absent or empty.
                            info.OpenRegionType = string.IsNullOrEmpty(subReader["OpenRegionType"]) ? info.OpenRegionType : subReader["OpenRegionType"];
                            info.DielHonorPrimitives = string.IsNullOrEmpty(subReader["DielHonorPrimitives"]) ? info.DielHonorPrimitives : Convert.ToBoolean(subReader["DielHonorPrimitives"]);
                            info.AirboxTruncateAtGround = string.IsNullOrEmpty(subReader["AirboxTruncateAtGround"]) ? info.AirboxTruncateAtGround : Convert.ToBoolean(subReader["AirboxTruncateAtGround"]);
                            info.OperatingFreq = string.IsNullOrEmpty(subReader["OperatingFrequency"]) ? info.OperatingFreq : subReader["OperatingFrequency"];
                            // Here an absent or empty attribute gives true rather than the
                            // constructor's false, because the || short-circuits before the parse.
                            info.UseXYDataExtentForVerticalExpansion = string.IsNullOrEmpty(subReader["UseXYDataExtentForVerticalExpansion"]) || 
                                                                       Convert.ToBoolean(subReader["UseXYDataExtentForVerticalExpansion"]);
                            break;
                    } // switch (subReader.Name)
                } // if (subReader.IsStartElement())
            }

            return info;
        }
    } // HfssExtents


} // namespace Melmedex.Prireza.EdbBuilderUtils
