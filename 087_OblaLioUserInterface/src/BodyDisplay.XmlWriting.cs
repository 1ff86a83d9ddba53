/*
 * Serializes a body display's tessellation and summary data into XML text and answers mesh queries
 * over the same data. The nested StreamWriter gathers numbers into a fixed-size text buffer and
 * hands them to the XmlWriter in chunks, so the caller must already have an element or attribute
 * open. WriteBodyInfo writes a flat record of ids, bounds, counts and per-face edge data, and
 * WriteBodyMesh and WriteMeshMesh write Positions, Normals and TriangleIndices attributes. Face
 * data comes from one of three sources, checked in this order: the connected mesh, the incomplete
 * per-face map keyed by design face id, and the complete per-face map keyed by modeler face. Hit
 * testing, facet lookup, vertex walks and thread overlay collection read the same sources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyDisplayBase, IBodyFaceting, ISelectable, IDisposable, IBounded
    {
        /// <summary>
        /// Reports the update state recorded on the design face's definition for a modeler face;
        /// the virtual method lets a derived proxy supply a different answer, and Instance is the
        /// shared default object.
        /// </summary>
        public class FaceUpdateStateProxy
        {
            public static FaceUpdateStateProxy Instance = new FaceUpdateStateProxy();

            /// <summary>
            /// Resolves the design face through the form and returns ObjectId.Empty when the form
            /// has no design face for it or that design face has no definition, so callers get a
            /// value rather than null.
            /// </summary>
            public virtual ObjectId GetUpdateState(IFace face, IBodyForm form)
            {
                IDesignFace designFace = form.GetDesignFace(face);

                if (designFace == null || designFace.Definition == null)
                    return ObjectId.Empty;

                return designFace.Definition.UpdateState;
            }
        }

        /// <summary>
        /// Proxy whose GetUpdateState ignores its arguments and returns ObjectId.Empty for every
        /// face.
        /// </summary>
        public class FaceUpdateStateProxyStub : FaceUpdateStateProxy
        {
            public static FaceUpdateStateProxyStub Instance = new FaceUpdateStateProxyStub();

            public override ObjectId GetUpdateState(IFace face, IBodyForm form)
            {
                return ObjectId.Empty;
            }
        }

        /// <summary>
        /// Buffers comma- or space-separated numbers and passes them to XmlWriter.WriteString when
        /// the buffer nears its limit. Values land in one continuous text stream, so a reader must
        /// consume them in the exact order and count they were written.
        /// </summary>
        internal class StreamWriter
        {
            /// <summary>
            /// Both the initial capacity and the maximum capacity of the buffer; a StringBuilder
            /// throws if an append would go past its maximum capacity.
            /// </summary>
            private static int maxCap = 40960;

            private XmlWriter xmlWriter;

            private StringBuilder cache;

            private NumberFormatInfo nfi = CultureInfo.InvariantCulture.NumberFormat;

            internal StreamWriter(XmlWriter xmlWriter)
            {
                this.xmlWriter = xmlWriter;
                // The capacity is fixed at maxCap, which is why every Write method first checks
                // that the text it is about to add still fits.
                this.cache = new StringBuilder(maxCap, maxCap);
            }

            internal bool IsEmpty
            {
                get
                {
                    return this.cache.Length == 0;
                }
            }

            /// <summary>
            /// Sends the buffered text to the XmlWriter before appending when fewer than 16
            /// characters of room remain, enough for any int plus its comma. The trailing comma
            /// stays in the chunk, so the separator between chunks is kept.
            /// </summary>
            internal void Write(int value)
            {
                if (this.cache.Length + 16 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(value.ToString(this.nfi)).Append(",");
            }

            /// <summary>
            /// Same as Write(int), but the value ends with a space instead of a comma.
            /// </summary>
            internal void Write2(int value)
            {
                if (this.cache.Length + 16 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(value.ToString(this.nfi)).Append(" ");
            }

            /// <summary>
            /// Writes true as "1," and false as "0,", reserving two characters of headroom.
            /// </summary>
            internal void Write(bool value)
            {
                if (this.cache.Length + 2 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(value ? "1" : "0").Append(",");
            }

            /// <summary>
            /// The "R" round-trip format with invariant culture keeps full precision and always
            /// uses '.' as the decimal point, whatever the current culture; 40 characters of
            /// headroom cover the longest such text.
            /// </summary>
            internal void Write(double value)
            {
                if (this.cache.Length + 40 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(value.ToString("R", this.nfi)).Append(",");
            }

            /// <summary>
            /// Writes three ints each followed by a space, e.g. 4, 5, 6 becomes "4 5 6 ", the form
            /// used for triangle index triples.
            /// </summary>
            internal void Write(int x, int y, int z)
            {
                if (this.cache.Length + 50 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(x.ToString(this.nfi)).Append(" ");
                this.cache.Append(y.ToString(this.nfi)).Append(" ");
                this.cache.Append(z.ToString(this.nfi)).Append(" ");
            }

            /// <summary>
            /// Components are separated by commas and each triple ends with a space, e.g. (1.5, 0,
            /// 2) becomes "1.5,0,2 ", so triples are space-delimited groups.
            /// </summary>
            internal void Write(double x, double y, double z)
            {
                if (this.cache.Length + 120 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(x.ToString("R", this.nfi)).Append(",");
                this.cache.Append(y.ToString("R", this.nfi)).Append(",");
                this.cache.Append(z.ToString("R", this.nfi)).Append(" ");
            }

            /// <summary>
            /// Float triple in the same "x,y,z " layout as the double overload; the mesh writers
            /// cast positions and normals to float before calling it.
            /// </summary>
            internal void Write(float x, float y, float z)
            {
                if (this.cache.Length + 100 >= maxCap)
                {
                    this.xmlWriter.WriteString(this.cache.ToString());
                    this.cache.Length = 0;
                }
                this.cache.Append(x.ToString("R", this.nfi)).Append(",");
                this.cache.Append(y.ToString("R", this.nfi)).Append(",");
                this.cache.Append(z.ToString("R", this.nfi)).Append(" ");
            }

            /// <summary>
            /// Writes the buffered text without its last character, the separator left by the last
            /// Write, and then empties the buffer. For example "1,2,3," goes out as "1,2,3". An
            /// empty buffer writes nothing.
            /// </summary>
            internal void Flush()
            {
                if (this.cache.Length > 0)
                {
                    this.xmlWriter.WriteString(this.cache.ToString(0, this.cache.Length - 1));
                    this.cache.Length = 0;
                }
            }
        }

        /// <summary>
        /// Writes the body's summary as one comma-separated run: update state id, bounding box min
        /// and max, tessellation quality, vertex and facet counts, some fixed constants, then
        /// either connected-mesh counts or a face count followed by one record per face, and a
        /// closing 0. Everything goes through a single StreamWriter and is flushed once at the end.
        /// </summary>
        internal void WriteBodyInfo(XmlWriter xmlWriter)
        {
            BodyDisplay.StreamWriter streamWriter = new BodyDisplay.StreamWriter(xmlWriter);
            streamWriter.Write(this.updateState.VersionIndex);
            streamWriter.Write(this.updateState.Value);
            Box boundingBox = this.BoundingBox;
            // An empty box gets the origin added so that Min and Max are a real point instead of
            // the values of an empty box.
            if (boundingBox.IsEmpty)
            {
                boundingBox += Point3D.Origin;
            }
            streamWriter.Write(boundingBox.Min.X);
            streamWriter.Write(boundingBox.Min.Y);
            streamWriter.Write(boundingBox.Min.Z);
            streamWriter.Write(boundingBox.Max.X);
            streamWriter.Write(boundingBox.Max.Y);
            streamWriter.Write(boundingBox.Max.Z);
            streamWriter.Write(this.TessellationQuality);
            streamWriter.Write(this.meshVertexCount);
            streamWriter.Write(this.meshFacetCount);
            // These constant values fill fixed positions in the record; a reader depends on their
            // count and order, not on their values.
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(false);
            // A connected mesh takes priority over the per-face maps. Its record has no per-face
            // entries, only fixed values plus counts taken from the triangle list.
            if (this.ConnectedMesh != null)
            {
                streamWriter.Write(1);
                streamWriter.Write(0);
                streamWriter.Write(1);
                streamWriter.Write(0);
                streamWriter.Write(1);
                // Corner count and triangle count; for 100 triangles this writes 300 and then 100,
                // matching WriteMeshMesh, which emits three unshared vertices per triangle.
                streamWriter.Write(this.ConnectedMesh.Faces.Count * 3);
                streamWriter.Write(0);
                streamWriter.Write(this.ConnectedMesh.Faces.Count);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
                streamWriter.Write(0);
            }
            else if (this.perFaceInfoIncomplete == null)
            {
                // Complete per-face map: it is keyed by modeler face, so each face is turned into
                // its design face id through the raw form template, and that id is what gets
                // written.
                streamWriter.Write(this.perFaceInfo.Count);
                // Casts the body to INominalBody; this branch needs the body to be a nominal body
                // with a definition.
                IRawFormTemplate rawFormTemplate = ((INominalBody)this.body).Definition.RawFormTemplate;
                foreach (KeyValuePair<IFace, IFaceInfo> faceEntry in this.perFaceInfo)
                {
                    ObjectId designFaceId = rawFormTemplate.GetDesignFaceId(faceEntry.Key);
                    WriteFaceInfo(streamWriter, (FaceInfo)faceEntry.Value, designFaceId);
                }
            }
            else
            {
                // Incomplete map: it is already keyed by design face id, so the key is written as
                // it stands.
                streamWriter.Write(this.perFaceInfoIncomplete.Count);
                foreach (KeyValuePair<ObjectId, IFaceInfo> faceEntry in this.perFaceInfoIncomplete)
                {
                    WriteFaceInfo(streamWriter, (FaceInfo)faceEntry.Value, faceEntry.Key);
                }
            }
            // The closing 0 ends the record before Flush strips the final trailing comma.
            streamWriter.Write(0);
            streamWriter.Flush();
        }

        /// <summary>
        /// Writes one face record: face id, the face's update state, its vertex count, its triangle
        /// count (index count divided by 3), seven fixed zeros, then the edge index list and the
        /// edge range list, each prefixed by its length.
        /// </summary>
        private static void WriteFaceInfo(BodyDisplay.StreamWriter streamWriter, FaceInfo faceInfo, ObjectId faceId)
        {
            streamWriter.Write(faceId.VersionIndex);
            streamWriter.Write(faceId.Value);
            streamWriter.Write(faceInfo.updateState.VersionIndex);
            streamWriter.Write(faceInfo.updateState.Value);
            streamWriter.Write(((FaceInfoInternal)faceInfo).FacetsVerticesCount);
            streamWriter.Write(0);
            // Indices come in triples, so 12 indices are written as 4 triangles.
            streamWriter.Write(((FaceInfoInternal)faceInfo).FacetsIndicesCount / 3);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            streamWriter.Write(0);
            // A list with no entries is written as a single 0, the same length prefix a reader
            // expects before any entries.
            EdgesIndices edgesIndices = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
            if (edgesIndices.Count == 0)
            {
                streamWriter.Write(0);
            }
            else
            {
                streamWriter.Write(edgesIndices.Count);
                for (int index = 0; index < edgesIndices.Count; index++)
                {
                    streamWriter.Write(edgesIndices[index]);
                }
            }
            // Each edge range is written as a Start and Count pair after the range count; with no
            // ranges, only 0 is written and the method returns.
            EdgesRanges edgesRanges = ((FaceInfoInternal)faceInfo).GetEdgesRanges();
            if (edgesRanges.Count == 0)
            {
                streamWriter.Write(0);
                return;
            }
            streamWriter.Write(edgesRanges.Count);
            for (int rangeIndex = 0; rangeIndex < edgesRanges.Count; rangeIndex++)
            {
                EdgeRange edgeRange = edgesRanges[rangeIndex];
                streamWriter.Write(edgeRange.Start);
                streamWriter.Write(edgeRange.Count);
            }
        }

        /// <summary>
        /// Lazily yields the FaceInfo objects to be written or walked. Because it is an iterator,
        /// each enumeration reads the maps again, so callers that walk it several times rely on the
        /// maps not changing in between.
        /// </summary>
        protected IEnumerable<FaceInfo> WalkAllOrSpecifiedFaces(IEnumerable<IFace> faces)
        {
            // With no face list, every entry is yielded; the incomplete map, if present, is used
            // alone and the complete map is skipped.
            if (faces == null)
            {
                if (this.perFaceInfoIncomplete != null)
                {
                    foreach (IFaceInfo info in this.perFaceInfoIncomplete.Values)
                    {
                        yield return (FaceInfo)info;
                    }
                    yield break;
                }
                if (this.perFaceInfo != null)
                {
                    foreach (IFaceInfo info in this.perFaceInfo.Values)
                    {
                        yield return (FaceInfo)info;
                    }
                }
                yield break;
            }
            // With a face list, faces are yielded in the caller's order, and faces the complete
            // map does not contain are skipped.
            foreach (IFace face in faces)
            {
                FaceInfo faceInfo = null;
                if (this.perFaceInfoIncomplete != null)
                {
                    // The incomplete map is keyed by design face id, so the modeler face is
                    // converted through the raw form template before the lookup.
                    faceInfo = (FaceInfo)this.perFaceInfoIncomplete[((INominalBody)this.body).Definition.RawFormTemplate.GetDesignFaceId(face)];
                }
                else
                {
                    IFaceInfo storedInfo;
                    if (this.perFaceInfo.TryGetValue(face, out storedInfo))
                    {
                        faceInfo = (FaceInfo)storedInfo;
                    }
                }
                if (faceInfo != null)
                {
                    yield return faceInfo;
                }
            }
        }

        /// <summary>
        /// Writes three XML attributes in order, Positions, Normals and TriangleIndices,
        /// enumerating the same faces three times. Each pass skips the same empty faces, so the Nth
        /// position, normal and index reference all belong to the same vertex.
        /// </summary>
        public void WriteBodyMesh(XmlWriter xmlWriter, IEnumerable<IFace> faces, LengthType lengthType)
        {
            // Running count of vertices already written; face-local triangle indices are shifted
            // by it so they point into the combined Positions list.
            int vertexOffset = 0;
            BodyDisplay.StreamWriter streamWriter = new BodyDisplay.StreamWriter(xmlWriter);
            // Flush at the end of each attribute empties the buffer, so one StreamWriter can be
            // reused across the three attributes.
            xmlWriter.WriteStartAttribute("Positions");
            foreach (FaceInfo faceInfo in this.WalkAllOrSpecifiedFaces(faces))
            {
                // A face with no vertices adds nothing to any of the three attributes and does not
                // advance vertexOffset.
                if (((FaceInfoInternal)faceInfo).FacetsVerticesCount <= 0)
                {
                    continue;
                }
                FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                // Positions are stored in meters; for other units each coordinate is converted,
                // and for meters the conversion is skipped.
                if (lengthType != LengthType.Meter)
                {
                    if (this.isTransformPending)
                    {
                        for (int index = 0; index < facetsVertices.Count; index++)
                        {
                            // The pending transform is applied to the point first and the unit
                            // conversion afterwards.
                            Point3D position = this.pendingTransform * facetsVertices[index].Position;
                            position.X = Length.ConvertTo(position.X, lengthType);
                            position.Y = Length.ConvertTo(position.Y, lengthType);
                            position.Z = Length.ConvertTo(position.Z, lengthType);
                            streamWriter.Write((float)position.X, (float)position.Y, (float)position.Z);
                        }
                    }
                    else
                    {
                        for (int index = 0; index < facetsVertices.Count; index++)
                        {
                            Point3D position = facetsVertices[index].Position;
                            position.X = Length.ConvertTo(position.X, lengthType);
                            position.Y = Length.ConvertTo(position.Y, lengthType);
                            position.Z = Length.ConvertTo(position.Z, lengthType);
                            streamWriter.Write((float)position.X, (float)position.Y, (float)position.Z);
                        }
                    }
                }
                else if (this.isTransformPending)
                {
                    for (int index = 0; index < facetsVertices.Count; index++)
                    {
                        Point3D position = this.pendingTransform * facetsVertices[index].Position;
                        streamWriter.Write((float)position.X, (float)position.Y, (float)position.Z);
                    }
                }
                else
                {
                    for (int index = 0; index < facetsVertices.Count; index++)
                    {
                        Point3D position = facetsVertices[index].Position;
                        streamWriter.Write((float)position.X, (float)position.Y, (float)position.Z);
                    }
                }
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
            // Normals go through the pending transform only; they are directions, so no
            // length-unit conversion applies.
            xmlWriter.WriteStartAttribute("Normals");
            foreach (FaceInfo faceInfo in this.WalkAllOrSpecifiedFaces(faces))
            {
                if (((FaceInfoInternal)faceInfo).FacetsVerticesCount <= 0)
                {
                    continue;
                }
                FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                if (this.isTransformPending)
                {
                    for (int index = 0; index < facetsVertices.Count; index++)
                    {
                        Direction normal = this.pendingTransform * facetsVertices[index].Normal;
                        streamWriter.Write((float)normal.X, (float)normal.Y, (float)normal.Z);
                    }
                }
                else
                {
                    for (int index = 0; index < facetsVertices.Count; index++)
                    {
                        Direction normal = facetsVertices[index].Normal;
                        streamWriter.Write((float)normal.X, (float)normal.Y, (float)normal.Z);
                    }
                }
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
            // Indices are written as space-separated int triples, one triple per triangle.
            xmlWriter.WriteStartAttribute("TriangleIndices");
            foreach (FaceInfo faceInfo in this.WalkAllOrSpecifiedFaces(faces))
            {
                if (((FaceInfoInternal)faceInfo).FacetsVerticesCount <= 0)
                {
                    continue;
                }
                FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();
                int indexPosition = 0;
                for (int triangle = 0; triangle < facetsIndices.Count / 3; triangle++)
                {
                    // C# evaluates arguments left to right, so the three increments read indices
                    // n, n+1 and n+2 in order.
                    streamWriter.Write(vertexOffset + facetsIndices[indexPosition++], vertexOffset + facetsIndices[indexPosition++], vertexOffset + facetsIndices[indexPosition++]);
                }
                // Example: if the first face has 4 vertices, a second face's local triangle 0,1,2
                // is written as 4,5,6.
                vertexOffset += ((FaceInfoInternal)faceInfo).FacetsVerticesCount;
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
        }

        /// <summary>
        /// Yields three positions per triangle, in V0, V1, V2 order, each multiplied by the
        /// transform. Shared vertices are repeated, so the output has exactly three positions per
        /// triangle.
        /// </summary>
        private static IEnumerable<Point3D> WalkConnectedMeshPositions(ConnectedMesh.VerticesPositions vertices, ConnectedMesh.FaceList faces, Matrix transform)
        {
            for (int i = 0; i < faces.Count; i++)
            {
                ConnectedMeshFace face = faces[i];
                yield return transform * vertices[face.V0];
                yield return transform * vertices[face.V1];
                yield return transform * vertices[face.V2];
            }
        }

        /// <summary>
        /// Yields one transformed normal per triangle corner, from corner 0 to three times the face
        /// count minus one, in the same order as WalkConnectedMeshPositions.
        /// </summary>
        private static IEnumerable<Direction> WalkConnectedMeshNormals(ConnectedMesh.VerticesPositions vertices, ConnectedMesh.FaceList faces, Matrix transform)
        {
            int n = faces.Count * 3;
            for (int i = 0; i < n; i++)
            {
                Direction normal = faces.GetNormal(false, i);
                normal = transform * normal;
                yield return normal;
            }
        }

        /// <summary>
        /// Writes the connected mesh as unshared triangles in the same three attributes as
        /// WriteBodyMesh, applying the given transform to positions and normals. ConnectedMesh must
        /// be non-null.
        /// </summary>
        public void WriteMeshMesh(XmlWriter xmlWriter, Matrix transform, LengthType lengthType)
        {
            BodyDisplay.StreamWriter streamWriter = new BodyDisplay.StreamWriter(xmlWriter);
            ConnectedMesh.VerticesPositions verticesPositions = this.ConnectedMesh.GetVerticesPositions();
            ConnectedMesh.FaceList faces = this.ConnectedMesh.Faces;
            xmlWriter.WriteStartAttribute("Positions");
            if (lengthType != LengthType.Meter)
            {
                foreach (Point3D position in BodyDisplay.WalkConnectedMeshPositions(verticesPositions, faces, transform))
                {
                    float x = (float)Length.ConvertTo(position.X, lengthType);
                    float y = (float)Length.ConvertTo(position.Y, lengthType);
                    float z = (float)Length.ConvertTo(position.Z, lengthType);
                    streamWriter.Write(x, y, z);
                }
            }
            else
            {
                foreach (Point3D position in BodyDisplay.WalkConnectedMeshPositions(verticesPositions, faces, transform))
                {
                    streamWriter.Write((float)position.X, (float)position.Y, (float)position.Z);
                }
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteStartAttribute("Normals");
            foreach (Direction normal in BodyDisplay.WalkConnectedMeshNormals(verticesPositions, faces, transform))
            {
                float x = (float)normal.X;
                float y = (float)normal.Y;
                float z = (float)normal.Z;
                streamWriter.Write(x, y, z);
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteStartAttribute("TriangleIndices");
            // Because every triangle got its own three vertices, the indices are simply
            // sequential: triangle 0 is "0 1 2", triangle 1 is "3 4 5", and so on.
            int vertexIndex = 0;
            for (int faceIndex = 0; faceIndex < faces.Count; faceIndex++)
            {
                streamWriter.Write(vertexIndex++, vertexIndex++, vertexIndex++);
            }
            streamWriter.Flush();
            xmlWriter.WriteEndAttribute();
        }

        /// <summary>
        /// Finds the nearest mesh hit along a ray. The ray is moved into the display's local space,
        /// the connected mesh or every face mesh is tested, and the hit with the smallest distance
        /// is kept. On a connected mesh with marked edges, a hit that does not touch a marked edge
        /// is widened to its whole polygon. Returns false and MeshHitInfoInternal.Empty when
        /// nothing is hit.
        /// </summary>
        public bool TryGetMeshIntersection(ILine masterRay, double hitradius, HitTestClipInfo clipInfo, Matrix fromMaster, bool snap, bool fine, out MeshHitInfoInternal info)
        {
            info = MeshHitInfoInternal.Empty;
            double nearestDistance = double.MaxValue;

            // Stored facets are not yet transformed, so the ray is moved by the inverse transform
            // instead, and the hit radius is passed through the same inverse.
            if (this.isTransformPending)
            {
                Matrix inverse = this.pendingTransform.Inverse;
                masterRay = masterRay.CreateTransformedCopy(inverse);
                hitradius = inverse * hitradius;
            }
            RayInfo ray = new RayInfo(masterRay, hitradius, snap, fine);
            if (this.ConnectedMesh != null)
            {
                MeshHitInfoInternal meshHitInfoInternal;
                if (D3DHelper.HitTestConnectedMesh(ref ray, IncubatorOptions.MeshLoops, this.ConnectedMesh, clipInfo, fromMaster, out meshHitInfoInternal))
                {
                    double distance = meshHitInfoInternal.Distance;
                    if (distance < nearestDistance)
                    {
                        info = meshHitInfoInternal;
                        nearestDistance = distance;
                    }
                }
            }
            else
            {
                // Uses the same map priority as WalkAllOrSpecifiedFaces: the incomplete map if
                // present, otherwise the complete map.
                ICollection<IFaceInfo> collection = null;
                if (this.perFaceInfoIncomplete != null)
                {
                    collection = this.perFaceInfoIncomplete.Values;
                }
                else if (this.perFaceInfo != null)
                {
                    collection = this.perFaceInfo.Values;
                }
                if (collection != null)
                {
                    // Faces without vertices are not tested; a later hit replaces the current one
                    // only if it is strictly closer, so on equal distances the first face wins.
                    foreach (FaceInfo current in collection)
                    {
                        MeshHitInfoInternal faceHit;
                        if (((FaceInfoInternal)current).FacetsVerticesCount > 0 && D3DHelper.HitTestFaceMesh(ref ray, (FaceInfoInternal)current, out faceHit))
                        {
                            double distance = faceHit.Distance;
                            if (distance < nearestDistance)
                            {
                                info = faceHit;
                                nearestDistance = distance;
                            }
                        }
                    }
                }
            }
            // nearestDistance only drops below MaxValue when some test reported a hit.
            if (nearestDistance < double.MaxValue)
            {
                if (this.ConnectedMesh != null)
                {
                    bool selectPolygon = false;
                    // A facet center hit always selects the polygon; a hit on a corner-related or
                    // edge point selects it only if none of the edges checked for that code are
                    // marked.
                    if (info.Code == MeshPointCode.CenterPoint)
                    {
                        selectPolygon = true;
                    }
                    else if (info.Code >= MeshPointCode.CenterPoint1 && info.Code <= MeshPointCode.CenterPoint3)
                    {
                        // This relies on CenterPoint1 to CenterPoint3 being consecutive enum
                        // values: CenterPoint2 gives edge index 1.
                        int index = info.Code - MeshPointCode.CenterPoint1;
                        selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, index);
                    }
                    else if (info.Code == MeshPointCode.EdgePoint12)
                    {
                        // EdgePoint12 selects the polygon only if both edge 0 and edge 2 are
                        // unmarked; the second check runs only when the first passed.
                        selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 0);
                        if (selectPolygon)
                        {
                            selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 2);
                        }
                    }
                    else if (info.Code == MeshPointCode.EdgePoint23)
                    {
                        // EdgePoint23 checks edges 0 and 1.
                        selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 0);
                        if (selectPolygon)
                        {
                            selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 1);
                        }
                    }
                    else if (info.Code == MeshPointCode.EdgePoint31)
                    {
                        // EdgePoint31 checks edges 1 and 2.
                        selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 1);
                        if (selectPolygon)
                        {
                            selectPolygon = !this.ConnectedMesh.IsMarkedEdge(info.FacetIndex, 2);
                        }
                    }
                    if (selectPolygon)
                    {
                        // Without marked edges, no polygon lookup happens and the triangle hit is
                        // kept as it is.
                        int[] indices = (this.ConnectedMesh.HasMarkedEdges ? this.ConnectedMesh.GetPolygonFromIndex(info.FacetIndex) : null);
                        if (indices != null)
                        {
                            // The polygon hit keeps the original hit point and distance and
                            // carries the polygon's index array.
                            info = MeshHitInfoInternal.CreateAreaHitInfo(info.HitPoint, info.Distance, indices);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every facet is reported visible; the arguments are not read.
        /// </summary>
        public bool IsMeshFacetVisible(int facetIndex, Point3D p0, Point3D p1, Point3D p2)
        {
            return true;
        }

        /// <summary>
        /// Always false here; a derived display can override it.
        /// </summary>
        public virtual bool IsThreadOverlayUpToDate(IDesignBody bodyOcc)
        {
            return false;
        }

        /// <summary>
        /// Only the complete map provides modeler faces; without it, a shared empty collection is
        /// returned.
        /// </summary>
        public virtual ICollection<IFace> Faces
        {
            get
            {
                if (this.perFaceInfo == null)
                {
                    return Collections.EmptyCollection<IFace>.Default;
                }
                return this.perFaceInfo.Keys;
            }
        }

        /// <summary>
        /// With the complete map present, every face is its own original face; otherwise the result
        /// is false and null.
        /// </summary>
        public virtual bool TryGetOriginalFace(IFace face, out IFace originalFace)
        {
            if (this.perFaceInfo != null)
            {
                originalFace = face;
                return true;
            }
            originalFace = null;
            return false;
        }

        /// <summary>
        /// Instance form: filters threads by visibility and does not collect evaluations.
        /// </summary>
        public virtual bool TryGetThreadOverlay(IDesignBody bodyOcc, out ICollection<PerfaceThreadInfo> perfaceMaterial)
        {
            IList<IEvaluation> list;
            return BodyDisplay.TryGetThreadOverlay(bodyOcc, true, out perfaceMaterial, false, out list);
        }

        /// <summary>
        /// Collects one PerfaceThreadInfo for each threaded face that lies on the same form as its
        /// thread's last seed face, for satisfied threads on a threaded nominal body. Visibility
        /// can be checked against the body's evaluation parent with overrides. When
        /// wantEvalsForVisibilityCheck is set, the thread is added once per added info, so both
        /// lists line up by index. Returns true only if at least one info was added.
        /// </summary>
        public static bool TryGetThreadOverlay(IDesignBody bodyOcc, bool checkVisibility, out ICollection<PerfaceThreadInfo> perfaceMaterial, bool wantEvalsForVisibilityCheck, out IList<IEvaluation> evalsForVisibilityCheck)
        {
            Collections.LazyList<PerfaceThreadInfo> threadInfos = default(Collections.LazyList<PerfaceThreadInfo>);
            Collections.LazyList<IEvaluation> visibilityEvals = default(Collections.LazyList<IEvaluation>);
            // Anything other than a nominal body produces no thread info.
            INominalBody nominalBody = bodyOcc as INominalBody;
            if (nominalBody != null)
            {
                IPart parent = nominalBody.Parent;
                if (parent.ThreadTable.IsNominalBodyThreaded(nominalBody))
                {
                    IHasVisualOverride evaluationParentWithOverrides;
                    if (checkVisibility)
                    {
                        // The parent with visual overrides is looked up once and reused for every
                        // thread's visibility test.
                        evaluationParentWithOverrides = AppearanceHelper.GetEvaluationParentWithOverrides((IEvaluation)bodyOcc);
                    }
                    else
                    {
                        evaluationParentWithOverrides = null;
                    }
                    foreach (INominalThread current in parent.ThreadTable.GetBodyThreads(nominalBody))
                    {
                        if (!checkVisibility || AppearanceHelper.IsVisible((IHasVisibility)current, evaluationParentWithOverrides))
                        {
                            INominalThreadMaster master = current.GetMaster();
                            // Unsatisfied threads, and satisfied ones without a last seed face,
                            // are skipped.
                            if (master.IsSatisfied)
                            {
                                INominalFace lastSeedThreadedFace = master.LastSeedThreadedFace;
                                if (lastSeedThreadedFace != null)
                                {
                                    IFace modelerFace = ((IDesignFace)lastSeedThreadedFace).ModelerFace;
                                    foreach (KeyValuePair<INominalFace, BoxUV> threadedFace in master.ThreadedFaces)
                                    {
                                        IFace threadedModelerFace = ((IDesignFace)threadedFace.Key).ModelerFace;
                                        // Only threaded faces on the same form as the seed face
                                        // get overlay info.
                                        if (FaceHelper.CoincidentForms(modelerFace, threadedModelerFace))
                                        {
                                            // Surfaces without a radius keep a hint of 0.
                                            double meshScaleHint = 0.0;
                                            IHasRadius hasRadius = ((IHasSurface)threadedModelerFace).Surface as IHasRadius;
                                            if (hasRadius != null)
                                            {
                                                ICone cone = hasRadius as ICone;
                                                if (cone != null)
                                                {
                                                    double v = ((ITrimmedSurface)threadedModelerFace).BoxUV.Center.V;
                                                    // For a cone the radius is taken at the middle of
                                                    // the face's V range: radius 5, half angle 45
                                                    // degrees and center V of 2 give 5 + 2 × tan 45° =
                                                    // 7.
                                                    meshScaleHint = ((IHasRadius)cone).Radius + v * Math.Tan(cone.HalfAngle);
                                                }
                                                else
                                                {
                                                    meshScaleHint = hasRadius.Radius;
                                                }
                                            }
                                            threadInfos.Add(new PerfaceThreadInfo(threadedModelerFace, threadedFace.Value, meshScaleHint));
                                            if (wantEvalsForVisibilityCheck)
                                            {
                                                visibilityEvals.Add((IEvaluation)current);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            perfaceMaterial = threadInfos.List;
            if (wantEvalsForVisibilityCheck)
            {
                evalsForVisibilityCheck = visibilityEvals.List;
            }
            else
            {
                evalsForVisibilityCheck = null;
            }
            return threadInfos.Count > 0;
        }

        /// <summary>
        /// Appends a text form of the body, obtained through StringHelper.SafeToString, to the base
        /// text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", base.ToString(), StringHelper.SafeToString(this.body));
        }

        public virtual bool IsClippedDisplay
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Lazily yields transformed vertex positions, first from the face meshes and then from the
        /// connected mesh, if there is one.
        /// </summary>
        public IEnumerable<Point3D> WalkPositions(Matrix transform, bool perFacet)
        {
            foreach (FaceInfo current in this.WalkAllOrSpecifiedFaces(null))
            {
                if (((FaceInfoInternal)current).FacetsVerticesCount <= 0)
                {
                    continue;
                }
                FacetsVertices facetsVertices = ((FaceInfoInternal)current).GetFacetsVertices();
                // With perFacet set, only every third vertex is yielded, i.e. the first corner of
                // each stored vertex triple.
                for (int j = 0; j < facetsVertices.Count; j += perFacet ? 3 : 1)
                {
                    yield return transform * facetsVertices[j].Position;
                }
            }
            if (this.ConnectedMesh == null)
            {
                yield break;
            }
            ConnectedMesh.VerticesPositions vertices = this.ConnectedMesh.GetVerticesPositions();
            ConnectedMesh.FaceList faces = this.ConnectedMesh.Faces;
            // With perFacet set, the index moves three faces at a time, so V0 of faces 0, 3, 6 and
            // so on is yielded; otherwise V0 of every face.
            for (int faceIndex = 0; faceIndex < faces.Count; faceIndex += perFacet ? 3 : 1)
            {
                ConnectedMeshFace face = faces[faceIndex];
                yield return transform * vertices[face.V0];
            }
        }

        /// <summary>
        /// Yields vertices three at a time: first the first three vertices of a face, then, after
        /// skipping one index, sliding triples made of the two vertices before the current index
        /// plus the current one. A face with exactly three vertices yields 0, 1, 2.
        /// </summary>
        public IEnumerable<FaceVertex> WalkVerticesPerFacet()
        {
            foreach (FaceInfo current in this.WalkAllOrSpecifiedFaces(null))
            {
                if (((FaceInfoInternal)current).FacetsVerticesCount <= 0)
                {
                    continue;
                }
                FacetsVertices facetsVertices = ((FaceInfoInternal)current).GetFacetsVertices();
                int index = 0;
                while (index < facetsVertices.Count)
                {
                    FaceVertex vertex = facetsVertices[index++];
                    yield return vertex;
                    vertex = facetsVertices[index++];
                    yield return vertex;
                    vertex = facetsVertices[index++];
                    yield return vertex;
                    // Moves past one vertex before the sliding-window loop starts.
                    index++;
                    // Each pass repeats the previous two vertices and adds the current one,
                    // advancing by one.
                    while (index < facetsVertices.Count - 1)
                    {
                        vertex = facetsVertices[index - 2];
                        yield return vertex;
                        vertex = facetsVertices[index - 1];
                        yield return vertex;
                        vertex = facetsVertices[index++];
                        yield return vertex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the three corners of facet i. The connected mesh uses its triangle list;
        /// otherwise only the first entry of PerFaceInfoIncomplete is read, with facet i at
        /// vertices 3i to 3i+2. There are no range checks on i.
        /// </summary>
        public bool TryGetMeshFacet(int i, out Point3D p0, out Point3D p1, out Point3D p2)
        {
            if (this.ConnectedMesh != null)
            {
                ConnectedMesh.FaceList faces = this.ConnectedMesh.Faces;
                ConnectedMesh.VerticesPositions verticesPositions = this.ConnectedMesh.GetVerticesPositions();
                ConnectedMeshFace face = faces[i];
                p0 = verticesPositions[face.V0];
                p1 = verticesPositions[face.V1];
                p2 = verticesPositions[face.V2];
                return true;
            }
            // The return inside the loop means only the first map entry is used; with no entries
            // the loop is skipped.
            foreach (IFaceInfo current in this.PerFaceInfoIncomplete.Values)
            {
                FacetsVertices facetsVertices = ((FaceInfoInternal)current).GetFacetsVertices();
                int index = i * 3;
                FaceVertex facetVertex = facetsVertices[index++];
                p0 = facetVertex.Position;
                facetVertex = facetsVertices[index++];
                p1 = facetVertex.Position;
                facetVertex = facetsVertices[index];
                p2 = facetVertex.Position;
                return true;
            }
            // Reached only without a connected mesh and with no incomplete entries: all three
            // points are the origin and the result is false.
            p0 = (p1 = (p2 = Point3D.Origin));
            return false;
        }

        /// <summary>
        /// Averages facet i's three corners, using the same source rules as TryGetMeshFacet;
        /// corners (0,0,0), (3,0,0) and (0,3,0) give (1,1,0). Returns the origin when no source
        /// applies.
        /// </summary>
        public Point3D GetMeshFacetCenter(int i)
        {
            if (this.ConnectedMesh != null)
            {
                ConnectedMesh.FaceList faces = this.ConnectedMesh.Faces;
                ConnectedMesh.VerticesPositions verticesPositions = this.ConnectedMesh.GetVerticesPositions();
                ConnectedMeshFace face = faces[i];
                Point3D point3D = verticesPositions[face.V0];
                Point3D point3D2 = verticesPositions[face.V1];
                Point3D point3D3 = verticesPositions[face.V2];
                return new Point3D((point3D.X + point3D2.X + point3D3.X) / 3.0, (point3D.Y + point3D2.Y + point3D3.Y) / 3.0, (point3D.Z + point3D2.Z + point3D3.Z) / 3.0);
            }
            foreach (IFaceInfo current in this.PerFaceInfoIncomplete.Values)
            {
                FacetsVertices facetsVertices = ((FaceInfoInternal)current).GetFacetsVertices();
                int index = i * 3;
                FaceVertex facetVertex = facetsVertices[index++];
                Point3D position = facetVertex.Position;
                Point3D position2 = facetsVertices[index++].Position;
                Point3D position3 = facetsVertices[index].Position;
                return new Point3D((position.X + position2.X + position3.X) / 3.0, (position.Y + position2.Y + position3.Y) / 3.0, (position.Z + position2.Z + position3.Z) / 3.0);
            }
            return Geometry.Point3D.Origin;
        }

        /// <summary>
        /// Maps the flat edge to its design edge, then through the unfold info to the folded
        /// nominal edges. Returns true if any folded edge's modeler edge is smooth and not a seam.
        /// An edge with no design edge gives false.
        /// </summary>
        public static bool IsEdgeFlatBendExtent(IEdge flatEdge, INominalForm form, ISheetMetalUnfoldInfo unfoldInfo)
        {
            INominalEdge designEdge = form.GetDesignEdge(flatEdge);
            if (designEdge != null)
            {
                foreach (INominalEdge current in unfoldInfo.GetFoldedNominalEdges(designEdge))
                {
                    IEdge modelerEdge = ((IDesignEdge)current).ModelerEdge;
                    if (modelerEdge.IsSmooth && !modelerEdge.IsSeam)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private partial class StlFaceRendering : IFaceRendering
        {
            /// <summary>
            /// Array held as given by the constructor and returned directly by Vertices.
            /// </summary>
            private OblaLio.Modeler.FacetVertex[] facetVertex;

            private Dictionary<IEdge, IEdgeRendering> edgeRednering;

            private ParamUV factor = new ParamUV(1.0, 1.0);

            /// <summary>
            /// Always one facet with three vertices, whatever the vertex array holds.
            /// </summary>
            public int FacetCount
            {
                get
                {
                    return 1;
                }
            }

            public int VertexCount
            {
                get
                {
                    return 3;
                }
            }

            public IList<FacetVertex> Vertices
            {
                get
                {
                    return this.facetVertex;
                }
            }

            /// <summary>
            /// Each call builds a new one-element array holding a new FacetStrip.
            /// </summary>
            public ICollection<IFacetStrip> FacetStrips
            {
                get
                {
                    return new BodyDisplay.StlFaceRendering.FacetStrip[]
					{
						new BodyDisplay.StlFaceRendering.FacetStrip()
					};
                }
            }

            public IDictionary<IEdge, IEdgeRendering> EdgeRendering
            {
                get
                {
                    return this.edgeRednering;
                }
            }

            /// <summary>
            /// A fixed factor of (1, 1) in U and V.
            /// </summary>
            public ParamUV UVFactor
            {
                get
                {
                    return this.factor;
                }
            }

            private partial class FacetStrip : IFacetStrip
            {
                public FacetStrip()
                {
                }
            }

            /// <summary>
            /// Stores the array and dictionary references passed in; later changes to them show
            /// through Vertices and EdgeRendering.
            /// </summary>
            public StlFaceRendering(OblaLio.Modeler.FacetVertex[] facetVertex, Dictionary<IEdge, IEdgeRendering> edgeRednering)
            {
                this.facetVertex = facetVertex;
                this.edgeRednering = edgeRednering;
            }
        }
    }
}
