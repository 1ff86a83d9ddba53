/*
 * Builds XML fragments and flat double arrays that describe section, body and beam attributes: a
 * section definition with area and inertia values, a cross-section reference, an anchor offset, a
 * wire frame and, for arbitrary sections, a visualization profile of loops and triangles. Callers
 * combine the pieces: output of GetSectionXml and GetOffsetXml goes into GetBodyXml or GetBeamXml,
 * and the array from GetOffsetDoubleColl goes into GetBodyDoubleColl or GetBeamDoubleColl. Numbers
 * are written with the invariant culture, so the decimal separator is a period whatever the
 * machine's locale. VectorUVHelper supplies the tolerance test that decides whether a custom
 * anchor offset counts as zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using Beam = OblaLio.Api.V23.Beam;
using SectionAnchor = OblaLio.Api.V23.SectionAnchor;

namespace SyreNor.Utilities
{
    internal static class XmlHelper
    {
        public static string GetSectionDefinitionXml(uint sectionId, string name, SectionDefinition def, SectionProperties props)
        {
            // Invariant culture keeps numbers such as 1.5 from being written as "1,5" on machines
            // with a comma-decimal locale.
            var culture = CultureInfo.InvariantCulture;
            var area = props.Area;
            var ixx = props.Ixx;
            var iyy = props.Iyy;
            var ixy = props.Ixy;

            // The name is escaped before it goes into the attribute, so characters such as & or <
            // in a user section name cannot break the markup.
            name = ParseSpecialCharacters(name);

            // The placeholders have no quotation marks of their own; FormatXml passes every
            // argument through StringHelper.Quote first. props.Ixx is written as Iyy, props.Iyy as
            // Izz and props.Ixy as Iyz.
            var xmlString = FormatXml("<AGP_CS_ATTR id={0} type={1} name={2} area={3} Iyy={4} Izz={5} Iyz={6} >",
                sectionId.ToString(culture),
                def.PropertyType,
                name,
                area.ToString(culture),
                ixx.ToString(culture),
                iyy.ToString(culture),
                ixy.ToString(culture));

            var visualizationProfileString = GetVisualizationProfileString(def);
            // The order is opening tag, def.PropertyValues inserted as it is, then the
            // visualization profile, then the closing tag. The profile is an empty string unless
            // the section is an ASEC or MESH ArbitrarySection.
            return xmlString + def.PropertyValues + visualizationProfileString + "</AGP_CS_ATTR>";
        }

        public static string GetSectionXml(uint sectionId)
        {
            return FormatXml("<CROSS_SECTION id={0} winding=\"0\"/>", sectionId.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetOffsetXml(Beam beam, SectionDefinition def, Frame rotatedFrame)
        {
            // Any anchor value not listed here falls through to the CENT element after the switch.
            switch (beam.SectionAnchor)
            {
                case SectionAnchor.Center:
                    return "<OFFSET type=\"CENT\"/>";

                case SectionAnchor.ShearCenter:
                    return "<OFFSET type=\"SHRC\"/>";

                case SectionAnchor.CustomPoint:
                    {
                        var dirX = rotatedFrame.DirX;
                        var dirY = rotatedFrame.DirY;
                        // Rotates the anchor's (U,V) with the X and Y components of the frame's
                        // DirX and DirY. Example: DirX=(0,1), DirY=(-1,0) and anchor (2,3) give
                        // (0*2+1*3, -1*2+0*3) = (3,-2). The section origin is then subtracted from
                        // that point.
                        var rotatedPoint = PointUV.Create(dirX.X * beam.AnchorLocation.U + dirX.Y * beam.AnchorLocation.V,
                                                          dirY.X * beam.AnchorLocation.U + dirY.Y * beam.AnchorLocation.V);
                        var offset = rotatedPoint - def.Origin;
                        // Each component is compared with a tolerance of 1e-13, so an offset that
                        // is zero within rounding is written as ORIGIN rather than as USER with
                        // zero coordinates.
                        if (VectorUVHelper.Equal(offset, VectorUV.Zero))
                        {
                            return "<OFFSET type=\"ORIGIN\"/>";
                        }
                        return FormatXml("<OFFSET type=\"USER\" x={0} y={1}/>",
                            offset.U.ToString(CultureInfo.InvariantCulture),
                            offset.V.ToString(CultureInfo.InvariantCulture));
                    }
            }
            return "<OFFSET type=\"CENT\"/>";
        }

        public static string GetBodyXml(string sectionXml, string offsetXml)
        {
            return "<AGP_BODY_ATTR>" + sectionXml + offsetXml + "</AGP_BODY_ATTR>";
        }

        /// <summary>
        /// The frame is written as given, without the inverse transform that GetBeamDoubleColl
        /// applies. ZDIR is written before YDIR, the same order as the array layout in
        /// GetBeamDoubleColl.
        /// </summary>
        public static string GetBeamXml(string sectionXml, string offsetXml, string sectionDef, Frame sectionFrame)
        {
            var culture = CultureInfo.InvariantCulture;
            var origin = sectionFrame.Origin;
            var yDir = sectionFrame.DirY;
            var zDir = sectionFrame.DirZ;
            return "<AGP_WIRE_ATTR>" + sectionXml + offsetXml + sectionDef + FormatXml(
                             "<ORIGIN Ox={0} Oy={1} Oz={2}/>" +
                             "<ZDIR Zx={3} Zy={4} Zz={5}/>" +
                             "<YDIR Yx={6} Yy={7} Yz={8}/>" +
                             "<FRENET friendly=\"1\"/> </AGP_WIRE_ATTR>",
                             origin.X.ToString(culture),
                             origin.Y.ToString(culture),
                             origin.Z.ToString(culture),
                             zDir.X.ToString(culture),
                             zDir.Y.ToString(culture),
                             zDir.Z.ToString(culture),
                             yDir.X.ToString(culture),
                             yDir.Y.ToString(culture),
                             yDir.Z.ToString(culture));
        }

        /// <summary>
        /// offsetArray must hold at least three entries, in the layout GetOffsetDoubleColl returns.
        /// The result is the section id, the anchor code, the offset U and V, and two trailing
        /// zeros.
        /// </summary>
        public static double[] GetBodyDoubleColl(uint sectionId, double[] offsetArray)
        {
            return new double[]
            {
                Convert.ToDouble(sectionId),
                offsetArray[0],
                offsetArray[1],
                offsetArray[2],
                0.0,
                0.0
            };
        }

        public static double[] GetBeamDoubleColl(uint sectionId, double[] offsetArray, Frame sectionFrame, Matrix transform)
        {
            // Layout: 0 is the section id, 1 to 3 the offset triple, 4 to 6 the origin, 7 to 9 the
            // Z direction, 10 to 12 the Y direction, and 13 a fixed 1.0.
            var result = new double[14];

            // The section frame is mapped through the inverse of transform before its parts are
            // read. The stored origin and directions are therefore in the coordinate system that
            // transform maps from.
            var transformedFrame = transform.Inverse * sectionFrame;
            var origin = transformedFrame.Origin;
            var yDir = transformedFrame.DirY;
            var zDir = transformedFrame.DirZ;

            result[0] = Convert.ToDouble(sectionId);
            result[1] = offsetArray[0];
            result[2] = offsetArray[1];
            result[3] = offsetArray[2];
            result[4] = Convert.ToDouble(origin.X);
            result[5] = Convert.ToDouble(origin.Y);
            result[6] = Convert.ToDouble(origin.Z);
            result[7] = Convert.ToDouble(zDir.X);
            result[8] = Convert.ToDouble(zDir.Y);
            result[9] = Convert.ToDouble(zDir.Z);
            result[10] = Convert.ToDouble(yDir.X);
            result[11] = Convert.ToDouble(yDir.Y);
            result[12] = Convert.ToDouble(yDir.Z);
            result[13] = 1.0;

            return result;
        }

        public static double[] GetOffsetDoubleColl(Beam beam, SectionDefinition def, Frame rotatedFrame)
        {
            // The first slot is the anchor code stored as a double, and the next two are the U and
            // V offset. Both offsets are zero for every case except a custom point with a nonzero
            // offset.
            var anchorData = new double[3];
            switch (beam.SectionAnchor)
            {
                case SectionAnchor.Center:
                    {
                        anchorData[0] = Convert.ToDouble(SectionAnchor.Center);
                        anchorData[1] = 0.0;
                        anchorData[2] = 0.0;
                    }
                    return anchorData;

                case SectionAnchor.ShearCenter:
                    {
                        anchorData[0] = Convert.ToDouble(SectionAnchor.ShearCenter);
                        anchorData[1] = 0.0;
                        anchorData[2] = 0.0;
                    }
                    return anchorData;

                case SectionAnchor.CustomPoint:
                    {
                        var dirX = rotatedFrame.DirX;
                        var dirY = rotatedFrame.DirY;
                        var rotatedPoint = PointUV.Create(dirX.X * beam.AnchorLocation.U + dirX.Y * beam.AnchorLocation.V,
                                                          dirY.X * beam.AnchorLocation.U + dirY.Y * beam.AnchorLocation.V);
                        var offset = rotatedPoint - def.Origin;
                        // A custom point that lands on the section origin keeps the CustomPoint
                        // code and zero offsets, matching the ORIGIN branch in GetOffsetXml.
                        if (VectorUVHelper.Equal(offset, VectorUV.Zero))
                        {
                            anchorData[0] = Convert.ToDouble(SectionAnchor.CustomPoint);
                            anchorData[1] = 0.0;
                            anchorData[2] = 0.0;
                            return anchorData;
                        }

                        // A nonzero custom offset writes 3.0 in the first slot, followed by the
                        // offset U and V.
                        anchorData[0] = 3.0;
                        anchorData[1] = Convert.ToDouble(offset.U);
                        anchorData[2] = Convert.ToDouble(offset.V);
                    }
                    return anchorData;
            }
            // Unlisted anchor values are stored the same way as Center, as in GetOffsetXml.
            anchorData[0] = Convert.ToDouble(SectionAnchor.Center);
            anchorData[1] = 0.0;
            anchorData[2] = 0.0;
            return anchorData;
        }

        private static string GetVisualizationProfileString(SectionDefinition def)
        {
            // Only ASEC and MESH sections get a profile. Any other property type, or a definition
            // that is not an ArbitrarySection, yields an empty string.
            if (def.PropertyType != "ASEC" && def.PropertyType != "MESH") return "";
            //NOTE: we assume that for "ASEC" and "MESH" we have a (user-defined) arbitrary section
            var userDef = def as ArbitrarySection;
            if (userDef == null)
            {
                return "";
            }

            var tessellation = userDef.GetSectionTessellation();

            //first create our element definitions
            string faceletString = null;
            // With no tessellation, faceletString stays null and adds nothing to the concatenation
            // below, so only the profile loops are written.
            if (tessellation != null)
            {
                faceletString = def.PropertyType == "ASEC" ? GetFacetElementString(tessellation) : 
                                                             GetMeshElementString(tessellation);
            }
            
            //then the loop definitions from the "outside"
            string innerLoopString;
            // The count attribute is the number of profile loops plus one. With two profile loops
            // it reads 3, while the string holds the two profile loop elements followed by the
            // FACET loop element when a tessellation exists.
            var loopCount = GetUserDefSectionLoopsString(userDef, out innerLoopString) + 1/*for outer loop*/;

            var visualizationProfileString = "<visualizationProfile count=\"" + loopCount + "\">";
            visualizationProfileString += innerLoopString;
            visualizationProfileString += faceletString;
            visualizationProfileString += "</visualizationProfile>";

            return visualizationProfileString;
        }

        /// <summary>
        /// creates the loop element definition for a facet loop
        /// </summary>
        private static string GetFacetElementString(FaceTessellation faceTessellation)
        {
            string elementDefinition = null;
            string vertices = null;
            // The string starts as null, and += treats null as empty. With no vertices it stays
            // null and the points element is empty with count 0. "G16" writes 16 significant
            // digits.
            foreach (PositionNormalTextured vertex in faceTessellation.Vertices)
            {
                var x = vertex.Position.X;
                var y = vertex.Position.Y;
                vertices += "<point x=\"" + x.ToString("G16", CultureInfo.InvariantCulture) + "\" y=\"" + y.ToString("G16", CultureInfo.InvariantCulture) + "\"/>";
            }
            var vertexCount = faceTessellation.Vertices.Count;
            //The type must be "FACET" because the basic loop properties are not applicable for user-def sections
            elementDefinition = "<loop type=\"FACET\"><points count=\"" + vertexCount + "\">";
            elementDefinition += vertices + "</points>";

            var facetCount = faceTessellation.Facets.Count;
            elementDefinition += "<triangles count=\"" + facetCount + "\">";
            string indices = null;
            foreach (Facet facet in faceTessellation.Facets)
            {
                var a = facet.Vertex0;
                var b = facet.Vertex1;
                var c = facet.Vertex2;
                // a, b and c are indices into the points list written above, in the order the
                // tessellation lists its vertices.
                indices += "<tri a=\"" + a + "\" b=\"" + b + "\" c=\"" + c + "\"/>";
            }

            elementDefinition += indices;
            elementDefinition += "</triangles>";

            //Quadrilaterals are not supported in the OblaLio api. Just put in a empty element definition
            elementDefinition += "<quadrilaterals count=\"0\">";
            // A placeholder quad with blank attributes is written even though the count is 0.
            elementDefinition += "<quad a=\" \" b=\" \" c=\" \" d=\" \" />";
            elementDefinition += "</quadrilaterals>";
            elementDefinition += "</loop>";
            return elementDefinition;
        }
        /// <summary>
        /// creates the loop element definition for a mesh loop
        /// </summary>
        private static string GetMeshElementString(FaceTessellation faceTessellation)
        {
            // The 7 point Gauss quadrature rule requires input that is on a triangle
            IList<Tuple<double, double>> lineDivider = new List<Tuple<double, double>>();
            IList<Tuple<double, double>> faceDivider = new List<Tuple<double, double>>();
            // The original tessellation points come first in the combined point list. Their
            // positions there equal the facet vertex indices.
            IList<Tuple<double, double>> vertexInfo = faceTessellation.Vertices.Select(vertex => Tuple.Create(vertex.Position.X, vertex.Position.Y)).ToList();
            // Maps an undirected edge, keyed as (smaller index, larger index), to the position of
            // its midpoint in lineDivider. An edge shared by two neighbouring facets therefore
            // gets only one midpoint.
            IDictionary<Tuple<int, int>, int> existingLines = new Dictionary<Tuple<int, int>, int>();

            foreach (var faceInfo in faceTessellation.Facets.Select(facet => new[] { facet.Vertex0, facet.Vertex1, facet.Vertex2 }))
            {
                for (int v = 0; v < 3; v++)
                {
                    // For v = 0, 1, 2 this visits the edges (0,1), (1,2) and (2,0) of the facet.
                    int[] lineIndices = new[] { faceInfo[v % 3], faceInfo[(v + 1) % 3] };
                    var slaveKey = new Tuple<int, int>(lineIndices.Min(), lineIndices.Max());
                    if (existingLines.ContainsKey(slaveKey)) continue;
                    existingLines.Add(slaveKey, lineDivider.Count);
                    var xFirst = vertexInfo[faceInfo[v % 3]].Item1;
                    var yFirst = vertexInfo[faceInfo[v % 3]].Item2;
                    var xLast = vertexInfo[faceInfo[(v + 1) % 3]].Item1;
                    var yLast = vertexInfo[faceInfo[(v + 1) % 3]].Item2;
                    // Midpoint of the edge. Example: (0,0) and (2,0) give (1,0).
                    lineDivider.Add(Tuple.Create((xFirst + xLast) / 2, (yFirst + yLast) / 2));
                }

                //for the mesh we just calculate the barycenter
                var faceX = (vertexInfo[faceInfo[0]].Item1 + vertexInfo[faceInfo[1]].Item1 + vertexInfo[faceInfo[2]].Item1) / 3;
                // Example: vertices (0,0), (2,0) and (0,2) give the centre (2/3, 2/3). One centre
                // is added per facet, in facet order.
                var faceY = (vertexInfo[faceInfo[0]].Item2 + vertexInfo[faceInfo[1]].Item2 + vertexInfo[faceInfo[2]].Item2) / 3;
                faceDivider.Add(Tuple.Create(faceX, faceY));
            }

            var culture = CultureInfo.InvariantCulture;
            //first we collect all points in one string
            string vertices = vertexInfo.Aggregate((string)null, (current, xyTuple) => 
                current + "<point x=\"" + xyTuple.Item1.ToString("G16", culture) + "\" y=\"" + xyTuple.Item2.ToString("G16", culture) + "\"/>");
            vertices = lineDivider.Aggregate(vertices, (current, xyTuple) =>
                current + "<point x=\"" + xyTuple.Item1.ToString("G16", culture) + "\" y=\"" + xyTuple.Item2.ToString("G16", culture) + "\"/>");
            vertices = faceDivider.Aggregate(vertices, (current, xyTuple) =>
                current + "<point x=\"" + xyTuple.Item1.ToString("G16", culture) + "\" y=\"" + xyTuple.Item2.ToString("G16", culture) + "\"/>");

            // Example: 4 vertices, 5 distinct edges and 2 facets give a count of 11.
            var vertexCount = vertexInfo.Count + lineDivider.Count + faceDivider.Count;
            //the type must be "FACET" because the basic loop properties are not applicable for user-def sections
            string elementDefinition = "<loop type=\"FACET\"><points count=\"" + vertexCount + "\">";
            elementDefinition += vertices + "</points>";

            // Counts facets as they are written. faceDivider was filled in the same facet order,
            // so this counter picks out the centre of the current facet.
            var facetCount = 0;
            var numberOfTriangles = faceTessellation.Facets.Count;
            elementDefinition += "<triangles count=\"" + numberOfTriangles + "\">";
            string indicesAndSubdivision = null;
            foreach (Facet facet in faceTessellation.Facets)
            {
                int[] faceVertexIndices = new[] { facet.Vertex0, facet.Vertex1, facet.Vertex2 };
                int[] faceDividerIndices = new[] { -1, -1, -1 };
                for (int v = 0; v < 3; v++)
                {
                    int[] lineIndexPair = new[] { faceVertexIndices[v % 3], faceVertexIndices[(v + 1) % 3] };
                    var key = Tuple.Create(lineIndexPair.Min(), lineIndexPair.Max());
                    // The first loop registered every edge of these same facets, so each lookup
                    // finds an entry and replaces the -1.
                    existingLines.TryGetValue(key, out faceDividerIndices[v]);
                }
                var a = facet.Vertex0;
                var b = facet.Vertex1;
                var c = facet.Vertex2;
                var d = facet.Vertex0;
                // e, f and g are the midpoints of edges a-b, b-c and c-a, offset past the original
                // vertices. Example: with 4 vertices, midpoint number 2 becomes point 6.
                var e = vertexInfo.Count + faceDividerIndices[0];
                var f = vertexInfo.Count + faceDividerIndices[1];
                var g = vertexInfo.Count + faceDividerIndices[2];
                var h = facet.Vertex0;
                // Index of this facet's centre. Example: 4 vertices, 5 midpoints and the second
                // facet (facetCount 1) give 4+5+1 = 10.
                var i = vertexInfo.Count + lineDivider.Count + facetCount;

                //use extra "add-ons" for the subdivision, this should give us 9 triangles
                indicesAndSubdivision += "<tri a=\"" + a + "\" b=\"" + b + "\" c=\"" + c + "\" " +
                                            "d=\"" + d + "\" e=\"" + e + "\" f=\"" + f + "\" " +
                                            "g=\"" + g + "\" h=\"" + h + "\" i=\"" + i + "\"/>";
                facetCount += 1;
            }

            // The triangles count is the number of facets, and each tri element carries nine
            // attributes, a to i.
            elementDefinition += indicesAndSubdivision;
            elementDefinition += "</triangles>";

            //OblaLio does not give us this information, so lets put in an empty element definition
            elementDefinition += "<quadrilaterals count=\"0\">";
            elementDefinition += "<quad a=\" \" b=\" \" c=\" \" d=\" \" />";
            elementDefinition += "</quadrilaterals>";
            elementDefinition += "</loop>";
            return elementDefinition;
        }
    
        /// <summary>
        /// The out string collects every loop of the profile, not only the outer one. The first
        /// loop is typed OUTER and each later loop INNER. The method returns the number of profile
        /// loops.
        /// </summary>
        private static int GetUserDefSectionLoopsString(ArbitrarySection def, out string outerLoopString)
        {
            outerLoopString = null;
            //we can have multiple loops, this is "indicated" by this variable
            bool acceptInnerLoop = false;
            var loops = def.GetProfileLoopPoints();
            foreach (var loop in loops)
            {
                // These coordinates use default double formatting, unlike the "G16" format used
                // for tessellation points.
                var innerLoopString = loop.Aggregate((string) null, (current, loopPoint) => 
                    current + "<point x=\"" + loopPoint.X.ToString(CultureInfo.InvariantCulture) + 
                                    "\" y=\"" + loopPoint.Y.ToString(CultureInfo.InvariantCulture) + "\"/>");
                // The first point is read again and appended so that each loop ends where it
                // starts.
                var firstPoint = loop.GetEnumerator();
                firstPoint.MoveNext();
                innerLoopString += "<point x=\"" + firstPoint.Current.X.ToString(CultureInfo.InvariantCulture) +
                                    "\" y=\"" + firstPoint.Current.Y.ToString(CultureInfo.InvariantCulture) + "\"/>";

                //number of vertices of this loop, need to close the loop "back" to the first in its own
                var vertexCount = loop.Count + 1;
                //the type of this loop
                var loopDef = acceptInnerLoop ? "INNER" : "OUTER";
                // Example: a square given by 4 points is written with count 5, its first point
                // repeated at the end.
                outerLoopString += "<loop type=\"" + loopDef + "\"><points count=\"" + vertexCount + "\">";
                outerLoopString += innerLoopString + "</points></loop>";
                //now we allow for following loops to be marked as INNER
                acceptInnerLoop = true;
            }

            return loops.Count;
        }

        private static string FormatXml(string format, params string[] args)
        {
            var xmlFormat = format;
            // Arguments keep their positions, so args[n] replaces {n} in the format. Literal
            // braces in a format would have to be doubled for string.Format.
            var xmlPlaceholders = Array.ConvertAll(args, StringHelper.Quote);

            var xmlString = string.Format(xmlFormat, xmlPlaceholders);
            return xmlString;
        }

        private static string ParseSpecialCharacters(string name)
        {
            // & is replaced first. If it came last, the & in entities made by the later steps
            // would be escaped again, for example "&lt;" would turn into "&amp;lt;". None of these
            // patterns is a regex metacharacter, so each is matched literally.
            name = Regex.Replace(name, "&", "&amp;");
            name = Regex.Replace(name, "\"", "&quot;");
            name = Regex.Replace(name, "'", "&apos;");
            name = Regex.Replace(name, ">", "&gt;");
            name = Regex.Replace(name, "<", "&lt;");
            return name;
        }
    }

    internal static class VectorUVHelper
    {
        /// <summary>
        /// Two vectors are equal when both the U and the V components lie within the absolute
        /// tolerance of DoubleHelper.
        /// </summary>
        public static bool Equal(VectorUV a, VectorUV b)
        {
            return DoubleHelper.Equal(a.U, b.U) &&
                DoubleHelper.Equal(a.V, b.V);
        }

        static class DoubleHelper
        {
            public static int Compare(double a, double b)
            {
                // Values within the tolerance compare as 0. Otherwise the ordinary ordering of
                // doubles decides.
                if (Equal(a, b))
                    return 0;
                return Comparer<double>.Default.Compare(a, b);
            }

            public static bool Equal(double a, double b)
            {
                // The tolerance is absolute, not relative. Values 1e-14 apart count as equal,
                // while values 1e-12 apart do not, whatever their size.
                return Math.Abs(a - b) < (1.0E-13);
            }
        }
    }

}
