/*
 * Holds the settings for cutting a subdesign out of a layout, either automatically with an
 * expansion and shape type or from named polygons. It also stores a net class for clipping and an
 * optional component cutout expansion. WriteXml and ReadXml map these settings to a
 * CutoutSubdesign element with Auto or Polygon children and a Clip child.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Edb = Melmedex.Prireza.Edb;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class CutoutSetupInfo
    {
        public sealed class TypeStr
        {
            public const string Auto = "Auto";
            public const string Polygon = "Polygon";

            private TypeStr() { }
        }

        public sealed class AutoTypeStr
        {
            public const string Conformal = "Conformal";
            public const string BBox = "BBox";
            public const string ConvexHull = "ConvexHull";

            private AutoTypeStr() { }
        }

        /// <summary>
        /// The expansion applied around components, defaulting to "0.01" on creation.
        /// </summary>
        public class ComponentCutouts
        {
            public string Expansion { get; set; }

            public ComponentCutouts()
            {
                Expansion = "0.01";
            }
        }

        public string Type { get; set; }
        public string Expansion { get; set; }
        public bool RoundCorners { get; set; }
        public string ClipNetClass { get; set; }
        public string AutoType { get; set; }
        public IList<Tuple<string, Edb.Geometry.PolygonData>> Polygons { get; set; }
        public ComponentCutouts CompCutouts { get; set; }

        /// <summary>
        /// By default the cutout is automatic and conformal, with expansion "0.01", no rounded
        /// corners, clip net class "Power/Ground", and no polygons or component cutouts.
        /// </summary>
        public CutoutSetupInfo()
        {
            Type = TypeStr.Auto;
            AutoType = AutoTypeStr.Conformal;
            Expansion = "0.01";
            RoundCorners = false;
            ClipNetClass = "Power/Ground";
            Polygons = null;
            CompCutouts = null;
        }

        public static XmlElement WriteXml(XmlDocument doc, CutoutSetupInfo inf)
        {
            XmlElement cutoutNode = doc.CreateElement("CutoutSubdesign");
            // The comparison is exact and case-sensitive; a Type that is neither "Auto" nor
            // "Polygon" writes only the Clip element.
            if (inf.Type == "Auto")
            {
                XmlElement autoNode = doc.CreateElement("Auto");
                // An empty AutoType is written as Conformal.
                autoNode.SetAttribute("Type", String.IsNullOrEmpty(inf.AutoType) ? "Conformal" : inf.AutoType);
                autoNode.SetAttribute("Expansion", inf.Expansion);
                autoNode.SetAttribute("RoundCorners", Convert.ToString(inf.RoundCorners));

                // The Components child appears only when component cutouts exist, and its
                // Expansion only when non-empty.
                if (inf.CompCutouts != null)
                {
                    XmlElement compNode = doc.CreateElement("Components");
                    if (!String.IsNullOrEmpty(inf.CompCutouts.Expansion))
                    {
                        compNode.SetAttribute("Expansion", inf.CompCutouts.Expansion);
                    }
                    autoNode.AppendChild(compNode);
                }

                cutoutNode.AppendChild(autoNode);
            }
            else if (inf.Type == "Polygon")
            {
                // Polygons must be non-null whenever Type is "Polygon".
                foreach (var poly in inf.Polygons)
                {
                    XmlElement polyNode = doc.CreateElement("Polygon");
                    if (!String.IsNullOrEmpty(poly.Item1))
                        polyNode.SetAttribute("Name", poly.Item1);
                    foreach (var pt in poly.Item2.Points)
                    {
                        XmlElement ptNode = doc.CreateElement("Point");
                        ptNode.SetAttribute("x", pt.X.ToString());
                        ptNode.SetAttribute("y", pt.Y.ToString());
                        polyNode.AppendChild(ptNode);
                    }
                    cutoutNode.AppendChild(polyNode);
                }
            }

            XmlElement clipNode = doc.CreateElement("Clip");
            clipNode.SetAttribute("NetClass", inf.ClipNetClass);
            cutoutNode.AppendChild(clipNode);

            return cutoutNode;
        }

        /// <summary>
        /// Starts from the constructor defaults but clears Type, so Type stays null unless an Auto
        /// or Polygon element is read.
        /// </summary>
        public static CutoutSetupInfo ReadXml(XmlReader reader)
        {
            CutoutSetupInfo inf = new CutoutSetupInfo();
            inf.Type = null;
            XmlReader st = reader.ReadSubtree();

            while (st.Read())
            {
                if (st.IsStartElement())
                {
                    switch (st.Name)
                    {
                        case "Auto":
                            inf.Type = "Auto";
                            inf.AutoType = st["Type"];
                            inf.Expansion = st["Expansion"];
                            inf.RoundCorners = Convert.ToBoolean(st["RoundCorners"]);
                            break;

                        case "Polygon":
                            {
                                inf.Type = "Polygon";
                                if (inf.Polygons == null)
                                    inf.Polygons = new List<Tuple<string, Edb.Geometry.PolygonData>>();

                                string name = st["Name"];

                                List<Edb.Geometry.PointData> pts = new List<Edb.Geometry.PointData>();
                                XmlReader polyReader = st.ReadSubtree();
                                // Collects every Point descendant of this Polygon, in document
                                // order.
                                if (polyReader.ReadToFollowing("Point"))
                                {
                                    do
                                    {
                                        pts.Add(new Edb.Geometry.PointData(new Edb.Utility.Value(polyReader["x"]), new Edb.Utility.Value(polyReader["y"])));
                                    } while (polyReader.ReadToFollowing("Point"));
                                }

                                // A polygon with fewer than three points is dropped, though the
                                // list it would join has already been created.
                                if (pts.Count < 3)
                                    continue;           // need a min of 3 points to create polygon

                                inf.Polygons.Add(new Tuple<string, Edb.Geometry.PolygonData>(name, new Edb.Geometry.PolygonData(pts, true)));
                            }
                            break;

                        case "Clip":
                            inf.ClipNetClass = st["NetClass"];
                            break;

                        // A missing expansion falls back to the cutout expansion read so far; for
                        // example, Auto Expansion="0.02" followed by a Components element without
                        // Expansion gives "0.02".
                        case "Components":
                            inf.CompCutouts = new ComponentCutouts();
                            inf.CompCutouts.Expansion = st["Expansion"];
                            if (String.IsNullOrEmpty(inf.CompCutouts.Expansion))
                                inf.CompCutouts.Expansion = inf.Expansion;
                            break;
                    }
                }
            }

            return inf;
        }
    }
}
