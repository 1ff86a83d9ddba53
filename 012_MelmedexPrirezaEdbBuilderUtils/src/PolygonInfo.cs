/*
 * Reads polygon outlines from XML. For each "Polygon" element under the current one, it takes the
 * Layer and Net attributes, collects the Point and Arc children into a PolygonData, and adds each
 * directly following "Hole" element to it as a hole. Polygons with no usable points, and polygons
 * whose parsing throws, are silently left out of the result.
 */
using System;
using System.Xml;

using Melmedex.Prireza.Edb.Geometry;
using Melmedex.Prireza.Edb.Utility;
using System.Collections.Generic;


namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class PolygonInfo
    {
        public string Layer { get; set; }

        public string Net { get; set; }

        public PolygonData Polygon { get; set; }
       
        public static IList<PolygonInfo> ReadXml(XmlReader reader)
        {
            List<PolygonInfo> polygons = new List<PolygonInfo>();
            
            // A missing LengthUnit becomes "" before it is passed to ParseDimensionAttribute.
            string units = reader["LengthUnit"] == null ? "" : reader["LengthUnit"];

            XmlReader parseReader = reader.ReadSubtree();
            if (!parseReader.ReadToFollowing("Polygon"))
                return polygons;

            do
            {
                try
                {
                    PolygonInfo poly = new PolygonInfo();
                    poly.Layer = parseReader["Layer"];
                    poly.Net = parseReader["Net"];                    

                    PolygonData newPoly = ReadPolygonDataXml(reader, units);

                    // After the outline, the reader may rest on a Hole start element. Each hole is
                    // read the same way, kept only when non-empty, and its end element is consumed
                    // before checking for another.
                    while (reader.Name == "Hole" && reader.IsStartElement())
                    {
                        PolygonData hole = ReadPolygonDataXml(reader, units);
                        if (hole != null && !hole.IsNull())
                        {
                            newPoly.AddHole(hole);
                        }
                        reader.ReadEndElement();
                    }

                    if (newPoly != null && !newPoly.IsNull())
                    {
                        poly.Polygon = newPoly;
                        polygons.Add(poly);
                    }

                }
                catch (Exception)
                {                   
                }
            } while (parseReader.ReadToFollowing("Polygon"));           

            return polygons;
        }

        /// <summary>
        /// Advances the reader until a node named "Polygon" or "Hole", start or end, collecting
        /// points on the way. That stop is what lets the caller detect the following holes. Returns
        /// null when no point was collected or the built PolygonData reports IsNull.
        /// </summary>
        private static PolygonData ReadPolygonDataXml(XmlReader reader, string units)
        {
            List<PointData> points = new List<PointData>();
            while (reader.Read() && reader.Name != "Polygon" && reader.Name != "Hole")
            {
                if (reader.IsStartElement())
                {
                    switch (reader.Name)
                    {
                        case "Point":
                            {
                                string x = SetupInfo.ParseDimensionAttribute(reader, "x", units);
                                string y = SetupInfo.ParseDimensionAttribute(reader, "y", units);

                                // A Point missing either coordinate is skipped rather than failing
                                // the polygon.
                                if (x != null && y != null)
                                    points.Add(new PointData(x, y));
                                break;
                            }
                        // An arc becomes two entries: a marker point holding the arc height as x
                        // and double.MaxValue as y, then the arc's end point. The height is
                        // negated when isCW is false or missing, so h="1e-4" counter-clockwise
                        // gives ("-1e-4", MaxValue) followed by (x, y).
                        case "Arc":
                            {
                                string x = SetupInfo.ParseDimensionAttribute(reader, "x", units);
                                string y = SetupInfo.ParseDimensionAttribute(reader, "y", units);
                                string arcHeight = SetupInfo.ParseDimensionAttribute(reader, "h", units);
                                bool isCW = Convert.ToBoolean(reader["isCW"]);                                
                                if (x != null && y != null && arcHeight != null)
                                {
                                    points.Add(new PointData(isCW ? arcHeight : ("-" + arcHeight), double.MaxValue));
                                    points.Add(new PointData(x, y));
                                }
                                break;
                            }
                    }
                }
            }

            if (points.Count > 0)
            {
                PolygonData newPoly = new PolygonData( points, true );
                if ( !newPoly.IsNull())
                {
                    return newPoly;
                }
            }
            return null;
        }
    }
}
