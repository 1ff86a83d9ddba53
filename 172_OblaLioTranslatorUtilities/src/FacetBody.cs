/*
 * Holds a tessellated body as a list of facet groups and reads and writes such bodies in a binary
 * file. FacetBody adds groups built from a face rendering's strips or from a face's triangle
 * indices, and it keeps running totals of vertices, facets and bounds as each group is added. It
 * can mirror, scale or transform every group. FacetStrip and FacetFan share FacetGroup's flat
 * vertex and normal storage and differ only in how consecutive vertices form triangles; FacetBody
 * casts to them so each transformed group keeps its kind. Save writes a header, a version and each
 * body's vertices, triangle indices and facet colours, and Load reads each body back as a single
 * FacetGroup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// The totals stay right only when groups go through Add; adding straight to the public Groups
    /// list leaves VertexCount, FacetCount and BoundingBox unchanged.
    /// </summary>
    public class FacetBody
    {
        /// <summary>
        /// Starts with no groups, an empty box, zero counts and an empty colour, and is visible;
        /// Clear restores this same state.
        /// </summary>
        public FacetBody()
        {
            Groups = new List<FacetGroup>();
            BoundingBox = Box.Empty;
            VertexCount = 0;
            FacetCount = 0;
            BodyColor = Color.Empty;
            BodyVisibility = true;
        }

        /// <summary>
        /// True only when no group has been added; a group with no vertices still makes the body
        /// non-empty.
        /// </summary>
        public bool IsEmpty { get { return Groups.Count == 0; } }

        /// <summary>
        /// Used by Scale and Transform before they re-add the new groups; it also puts BodyColor
        /// back to empty and BodyVisibility back to true, so those two are not carried across the
        /// rebuild.
        /// </summary>
        void Clear()
        {
            Groups = new List<FacetGroup>();
            BoundingBox = Box.Empty;
            VertexCount = 0;
            FacetCount = 0;
            BodyColor = Color.Empty;
            BodyVisibility = true;
        }

        public List<FacetGroup> Groups { get; private set; }

        public Box BoundingBox { get; private set; }

        /// <summary>
        /// Sum of Count over all added groups; Save writes it as the number of stored vertices.
        /// </summary>
        public int VertexCount { get; private set; }

        /// <summary>
        /// Sum of each group's FacetCount; for strips and fans each group contributes Count - 2.
        /// </summary>
        public int FacetCount { get; private set; }

        public Color BodyColor { get; set; }

        public bool BodyVisibility { get; set; }

        /// <summary>
        /// Keeps the totals in step with Groups: the group's box is combined into BoundingBox
        /// through Box's + operator, and its vertex and facet counts are added.
        /// </summary>
        public void Add(FacetGroup facetGroup)
        {
            Groups.Add(facetGroup);
            BoundingBox += facetGroup.BoundingBox;
            VertexCount += facetGroup.Count;
            FacetCount += facetGroup.FacetCount;
        }

        /// <summary>
        /// Adds a face's rendering, one strip group for each of its facet strips, as Save(fileName,
        /// bodies) builds them. A colour that is not empty is given to every facet of those groups
        /// (facet index to the colour's ARGB value).
        /// </summary>
        public void CreateGroup(IFaceRendering faceRendering, Color color)
        {
            var vertices = faceRendering.Vertices;
            foreach (var facetStrip in faceRendering.FacetStrips)
            {
                IList<double> vertexList = new List<double>();
                IList<double> normalList = new List<double>();
                // GetStrip gives vertex indices in strip order, and each one is copied out as
                // three coordinates and three normal components. A vertex used twice is stored
                // twice, so FacetStrip can read its triangles from consecutive entries.
                foreach (var index in facetStrip.GetStrip(FacetStripType.Strip))
                {
                    var vertex = vertices[index];
                    vertexList.Add(vertex.Position.X);
                    vertexList.Add(vertex.Position.Y);
                    vertexList.Add(vertex.Position.Z);
                    normalList.Add(vertex.Normal.X);
                    normalList.Add(vertex.Normal.Y);
                    normalList.Add(vertex.Normal.Z);
                }

                FacetStrip strip = new FacetStrip(vertexList, normalList);
                // Color.Empty means no per-facet colour, and ColorDict is left as the constructor
                // made it.
                if (color != Color.Empty)
                {
                    for (int facet = 0; facet < strip.FacetCount; facet++)
                    {
                        strip.ColorDict[facet] = color.ToArgb();
                    }
                }
                Add(strip);
            }
        }

        /// <summary>
        /// Adds a face's mesh as one group of triangles, three indices a facet, as CreateGroup
        /// does for a face's rendering. A colour that is not empty is given to every facet of the
        /// group (facet index to the colour's ARGB value).
        /// </summary>
        public void CreateGroup(IFaceInfo faceInfo, Color color)
        {
            FacetsIndices indices = faceInfo.GetFacetsIndices();
            FacetsVertices vertices = faceInfo.GetFacetsVertices();
            IList<double> vertexList = new List<double>();
            IList<double> normalList = new List<double>();
            // Steps three indices at a time and stops when fewer than three remain; with 7 indices
            // it builds two triangles from indices 0 to 5 and drops index 6.
            for (int i = 0; i + 2 < indices.Count; i += 3)
            {
                for (int corner = 0; corner < 3; corner++)
                {
                    FaceVertex vertex = vertices[indices[i + corner]];
                    vertexList.Add(vertex.P.X);
                    vertexList.Add(vertex.P.Y);
                    vertexList.Add(vertex.P.Z);
                    normalList.Add(vertex.N.X);
                    normalList.Add(vertex.N.Y);
                    normalList.Add(vertex.N.Z);
                }
            }

            // A plain FacetGroup rather than a strip or fan, because the lists hold each
            // triangle's three corners in turn.
            FacetGroup group = new FacetGroup(vertexList, normalList);
            if (color != Color.Empty)
            {
                for (int facet = 0; facet < group.FacetCount; facet++)
                {
                    group.ColorDict[facet] = color.ToArgb();
                }
            }
            Add(group);
        }

        /// <summary>
        /// A vertex's coordinate over the whole body: index counts the vertices of the groups in
        /// order (0 to VertexCount - 1); components and component are read as FacetGroup reads them.
        /// </summary>
        public double this[int components, int index, int component]
        {
            get
            {
                // Walks the groups in order, subtracting each group's Count until index falls
                // inside one. With groups of 4 and 6 vertices, index 7 becomes index 3 of the
                // second group, and an index at or beyond VertexCount throws.
                foreach (var group in Groups)
                {
                    if (index < group.Count)
                    {
                        return group[components, index, component];
                    }
                    index -= group.Count;
                }
                throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// The casts reach FacetStrip.Mirror and FacetFan.Mirror, which hide rather than override
        /// the base method, so each copy stays a strip or fan. The new body's colour and visibility
        /// stay at their defaults.
        /// </summary>
        public FacetBody Mirror(IPlane plane)
        {
            FacetBody mirrored = new FacetBody();
            foreach (FacetGroup group in Groups)
            {
                mirrored.Add(group is FacetStrip ? (FacetGroup)((FacetStrip)group).Mirror(plane)
                    : group is FacetFan ? (FacetGroup)((FacetFan)group).Mirror(plane) : group.Mirror(plane));
            }

            return mirrored;
        }

        public void Scale(NonUniformScale scale)
        {
            // A null or unity scale returns at once and leaves the body untouched, including its
            // colour and visibility.
            if (scale == null || scale.IsUnity)
                return;

            // Scaled groups are collected first and re-added after Clear, so the vertex, facet and
            // box totals are rebuilt from the new groups alone.
            IList<FacetGroup> newGroups = new List<FacetGroup>();
            foreach (var group in Groups)
            {
                newGroups.Add(group is FacetStrip ? (FacetGroup)((FacetStrip)group).Scale(scale)
                    : group is FacetFan ? (FacetGroup)((FacetFan)group).Scale(scale) : group.Scale(scale));
            }
            Clear();
            foreach (var newGroup in newGroups)
            {
                Add(newGroup);
            }
        }

        public void Transform(Matrix trans)
        {
            // Works like Scale: null or identity returns at once; otherwise the groups are rebuilt
            // through Clear and Add, which also resets colour and visibility.
            if (trans == null || trans.IsIdentity)
                return;

            IList<FacetGroup> newGroups = new List<FacetGroup>();
            foreach (var group in Groups)
            {
                newGroups.Add(group is FacetStrip ? (FacetGroup)((FacetStrip)group).Transform(trans)
                    : group is FacetFan ? (FacetGroup)((FacetFan)group).Transform(trans) : group.Transform(trans));
            }
            Clear();
            foreach (var newGroup in newGroups)
            {
                Add(newGroup);
            }
        }
        /// <summary>
        /// Reads one body in the order Save(BinaryWriter) writes it: ARGB colour, visibility,
        /// vertex count and index count, then each vertex as point and normal floats, then the
        /// triangle indices and the facet-to-colour pairs.
        /// </summary>
        static FacetBody Load(BinaryReader reader)
        {
            int bodyColor = reader.ReadInt32();
            bool bodyVis = reader.ReadBoolean();
            int vertexCount = reader.ReadInt32();
            // Holds what Save writes as FacetCount * 3, the number of triangle indices that follow
            // the vertices.
            int uniqueVertexCount = reader.ReadInt32();

            IList<Point3D> points = new List<Point3D>();
            IList<Direction> normals = new List<Direction>();

            for (int idx = 0; idx < vertexCount; idx++)
            {
                points.Add(new Point3D(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
                normals.Add(new Direction(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
            }

            IList<double> vertexList = new List<double>();
            IList<double> normalList = new List<double>();

            // Each index copies its point and normal into the flat lists, so shared vertices are
            // duplicated and every triangle's corners sit in turn; an index outside the vertex
            // list throws.
            for (int tri = 0; tri < uniqueVertexCount; tri++)
            {
                int pointIdx = reader.ReadInt32();

                vertexList.Add(points[pointIdx].X);
                vertexList.Add(points[pointIdx].Y);
                vertexList.Add(points[pointIdx].Z);

                normalList.Add(normals[pointIdx].X);
                normalList.Add(normals[pointIdx].Y);
                normalList.Add(normals[pointIdx].Z);
            }

            int colorDictionarySize = reader.ReadInt32();
            IDictionary<int, int> colorDictionary = new Dictionary<int, int>();

            for (int idx = 0; idx < colorDictionarySize; idx++)
            {
                int facetIndex = reader.ReadInt32();
                int colorIndex = reader.ReadInt32();
                // Keys are body-wide facet indices, as Save offsets them, and a repeated key makes
                // Dictionary.Add throw.
                colorDictionary.Add(facetIndex, colorIndex);
            }

            FacetBody facetBody = new FacetBody {BodyColor = Color.FromArgb(bodyColor), BodyVisibility = bodyVis};
            // Only one group is added, so strips and fans that were saved come back as a single
            // FacetGroup.
            facetBody.Add(new FacetGroup(vertexList, normalList, colorDictionary));
            return facetBody;
        }

        public static IList<FacetBody> Load(string fileName)
        {
            try
            {
                using (var fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var binReader = new BinaryReader(fileStream))
                    {
                        // Skips the 16-byte header that Save writes.
                        binReader.ReadBytes(16);
                        int version = binReader.ReadInt32();

                        // The body count comes first, and then each body is read in order by the
                        // private Load.
                        int bodyCount = binReader.ReadInt32();
                        IList<FacetBody> facetBodies = new List<FacetBody>();
                        for (int ii = 0; ii < bodyCount; ++ii)
                        {
                            facetBodies.Add(Load(binReader));
                        }
                        return facetBodies;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are traced and then passed on to the caller, whereas Save returns
                // false.
                Trace.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Vertices are written group by group, so the vertex numbers run across groups in the same
        /// order the indexer uses.
        /// </summary>
        bool Save(BinaryWriter binWriter)
        {
            binWriter.Write(BodyColor.ToArgb());
            binWriter.Write(BodyVisibility);
            binWriter.Write(VertexCount);
            // The number of triangle indices written below, three for each facet.
            binWriter.Write(FacetCount * 3);

            // vertices and normals
            foreach (var group in Groups)
            {
                for (int index = 0; index < group.Count; ++index)
                {
                    for (int components = 0; components < 2; ++components)
                    {
                        for (int component = 0; component < 3; ++component)
                        {
                            // For each vertex, components 0 and then 1 are written as three floats
                            // each, matching Load's point-then-normal read; the doubles are
                            // narrowed to float.
                            binWriter.Write((float)group[components, index, component]);
                        }
                    }
                }
            }

            // triangles
            int offset = 0;
            foreach (var group in Groups)
            {
                foreach (var facet in group.Facets())
                {
                    // offset moves each group's local vertex indices into the body-wide numbering;
                    // after a first group of 4 vertices, the second group's vertex 0 is written as
                    // 4.
                    binWriter.Write(offset + facet.First);
                    binWriter.Write(offset + facet.Second);
                    binWriter.Write(offset + facet.Third);
                }
                offset += group.Count;
            }

            // colors
            int colorDictCount = 0;
            foreach (var group in Groups)
            {
                // The total is written before any pair, so Load knows how many pairs to read.
                colorDictCount += group.ColorDict.Count;
            }
            binWriter.Write(colorDictCount);
            offset = 0;
            foreach (var group in Groups)
            {
                foreach (var kvp in group.ColorDict)
                {
                    binWriter.Write(offset + kvp.Key);
                    binWriter.Write(kvp.Value);
                }
                // Colour keys are facet indices, so they are shifted by the earlier groups'
                // FacetCount, not by their vertex Count.
                offset += group.FacetCount;
            }
            return true;
        }

        /// <summary>
        /// Writes a 16-byte header, version 1, the body count and then each body; any exception is
        /// traced and turned into a false return.
        /// </summary>
        public static bool Save(string fileName, IList<FacetBody> facetBodies)
        {
            try
            {
                byte[] hdr = new byte[16];
                // The 16-byte header holds the ASCII bytes of "OblaLio" followed by zero
                // padding; Load skips all 16 bytes.
                Encoding.ASCII.GetBytes("OblaLio", 0, "OblaLio".Length, hdr, 0);
                int version = 1;
                // FileMode.Create replaces any existing file of that name.
                using (var binWriter = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                {
                    binWriter.Write(hdr);
                    binWriter.Write(version);
                    binWriter.Write(facetBodies.Count);
                    foreach (var facetBody in facetBodies)
                    {
                        facetBody.Save(binWriter);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Tessellates each solid using the user's quality and multithreading settings, then saves
        /// the results through the list overload.
        /// </summary>
        public static bool Save(string fileName, IList<ISolidBody> bodies)
        {
            IList<FacetBody> facetBodies = new List<FacetBody>();
            var info = new TessellationInfo(
                UserSettings.Default.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
            foreach (var body in bodies)
            {
                FacetBody facetBody = new FacetBody();
                // OR with -16777216 sets the alpha byte to 255, so the colour is opaque whatever
                // RGB holds.
                facetBody.BodyColor = Color.FromArgb(body.RGB | -16777216);
                var visible = body.GetAttribute(AttributeType.Visibility);
                // Only the attribute value "0" hides the body; a missing or empty value leaves it
                // visible.
                if (!string.IsNullOrEmpty(visible) && visible == "0")
                {
                    facetBody.BodyVisibility = false;
                }
                var facetRendering = body.GetFacetRendering(null, info);
                foreach (var faceRendering in facetRendering.FaceRendering.Values)
                {
                    var vertices = faceRendering.Vertices;
                    // Builds strips the same way CreateGroup(IFaceRendering, Color) does, but
                    // without facet colours.
                    foreach (var facetStrip in faceRendering.FacetStrips)
                    {
                        IList<double> vertexList = new List<double>();
                        IList<double> normalList = new List<double>();
                        foreach (var index in facetStrip.GetStrip(FacetStripType.Strip))
                        {
                            var vertex = vertices[index];
                            vertexList.Add(vertex.Position.X);
                            vertexList.Add(vertex.Position.Y);
                            vertexList.Add(vertex.Position.Z);
                            normalList.Add(vertex.Normal.X);
                            normalList.Add(vertex.Normal.Y);
                            normalList.Add(vertex.Normal.Z);
                        }

                        FacetStrip mirroredStrip = new FacetStrip(vertexList, normalList);
                        facetBody.Add(mirroredStrip);
                    }
                }
                facetBodies.Add(facetBody);
            }

            return Save(fileName, facetBodies);
        }
    }

    public class FacetStrip : FacetGroup
    {
        public FacetStrip(IList<double> vertexList, IList<double> normalList)
            : base(vertexList, normalList)
        { }

        public FacetStrip(IList<double> vertexList, IList<double> normalList, IDictionary<int, int> colorDict)
            : base(vertexList, normalList, colorDict)
        { }

        /// <summary>
        /// Count - 2 matches the number of triangles Facets yields once Count is at least 2; 5
        /// vertices give 3.
        /// </summary>
        public override int FacetCount { get { return Count - 2; } }

        public override IEnumerable<Triple<int, int, int>> Facets()
        {
            for (int i = 2; i < Count; ++i)
            {
                int a = i - 2, b = i - 1, c = i;
                // Odd positions swap the first two indices so that every triangle keeps the same
                // winding: vertices 0 to 4 give (0,1,2), (2,1,3) and (2,3,4).
                if (i % 2 == 0)
                {
                    yield return new Triple<int, int, int>(a, b, c);
                }
                else
                {
                    yield return new Triple<int, int, int>(b, a, c);
                }
            }
        }

        public FacetStrip Mirror(IPlane plane)
        {
            FacetGroup mirror = base.Mirror(plane);

            // Rewraps the base result's lists and colours so the copy keeps the strip triangle
            // rule; Scale and Transform below do the same.
            return new FacetStrip(mirror.vertexList, mirror.normalList, mirror.colorDict);
        }

        public FacetStrip Scale(NonUniformScale scale)
        {
            FacetGroup scaled = base.Scale(scale);

            return new FacetStrip(scaled.vertexList, scaled.normalList, scaled.colorDict);
        }

        public FacetStrip Transform(Matrix trans)
        {
            FacetGroup transformed = base.Transform(trans);

            return new FacetStrip(transformed.vertexList, transformed.normalList, transformed.colorDict);
        }
    }

    public class FacetFan : FacetGroup
    {
        public FacetFan(IList<double> vertexList, IList<double> normalList)
            : base(vertexList, normalList)
        { }

        public FacetFan(IList<double> vertexList, IList<double> normalList, IDictionary<int, int> colorDict)
            : base(vertexList, normalList, colorDict)
        { }

        /// <summary>
        /// Each vertex after the first two adds one triangle around vertex 0.
        /// </summary>
        public override int FacetCount { get { return Count - 2; } }

        public override IEnumerable<Triple<int, int, int>> Facets()
        {
            // Every triangle shares vertex 0: 5 vertices give (0,1,2), (0,2,3) and (0,3,4).
            for (int i = 2; i < Count; ++i)
            {
                int b = i - 1, c = i;
                yield return new Triple<int, int, int>(0, b, c);
            }
        }

        public FacetFan Mirror(IPlane plane)
        {
            FacetGroup mirror = base.Mirror(plane);

            // Rewraps the base result so the copy stays a fan and keeps its triangles around
            // vertex 0.
            return new FacetFan(mirror.vertexList, mirror.normalList, mirror.colorDict);
        }

        public FacetFan Scale(NonUniformScale scale)
        {
            FacetGroup scaled = base.Scale(scale);

            return new FacetFan(scaled.vertexList, scaled.normalList, scaled.colorDict);
        }

        public FacetFan Transform(Matrix trans)
        {
            FacetGroup transformed = base.Transform(trans);

            return new FacetFan(transformed.vertexList, transformed.normalList, transformed.colorDict);
        }
    }
}
