/*
 * Reads a XAML page written by the matching writer in this namespace and turns each stored body
 * back into a FacetBody, paired with its transform matrix and color. Load checks the resource
 * header for version 1.4 and a body count, then reads three sections in order: one block per body
 * (a key string plus a MeshGeometry3D), the DiffuseMaterial colors, and the MatrixTransform3D
 * transforms. The three sections are joined on the index carried in each x:Key. Attributes are
 * read by position rather than by name, so the file must keep the writer's attribute order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Triple = OblaLio.Collections.Triple<OblaLio.TranslatorUtilities.FacetBody, OblaLio.Geometry.Matrix, System.Drawing.Color>;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.TranslatorUtilities
{
    public class XamlReader
    {
        private const double XamlStreamVersion = 1.4;

        private readonly string fileName;

        /// <summary>
        /// Created anew by each Load call and closed in its finally block, so it is only valid
        /// during a Load.
        /// </summary>
        private XmlReader reader;

        public XamlReader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Always hands back a list, never null. A wrong version, a wrong header or a missing
        /// attribute leaves the list empty instead of throwing. Other exceptions, such as parse
        /// errors or duplicate indices, propagate to the caller.
        /// </summary>
        public void Load(out IList<Triple> facetBodies)
        {
            facetBodies = new List<Triple>();

            var isError = false;

            reader = XmlReader.Create(fileName);
            try
            {
                // Create a dictionary of Body Facet data and resource names
                reader.ReadToFollowing("s:String");

                // The first attribute is the x:Key, which the writer formats as "Version:1.4". The
                // version is compared exactly, so any other version is silently skipped and the
                // list stays empty.
                if (reader.HasAttributes)
                {
                    var keyInfo = reader[0].Split(':');
                    if (keyInfo[0] == "Version" && XmlConvert.ToDouble(keyInfo[1]) == XamlStreamVersion)
                    {
                        // ReadString returns the element text, for example "Bodies:3", which gives
                        // a count of 3. That count bounds all three section loops below.
                        var bodiesInfo = reader.ReadString().Split(':');
                        if (bodiesInfo.Length == 2 && bodiesInfo[0] == "Bodies")
                        {
                            int count = XmlConvert.ToInt32(bodiesInfo[1]);

                            // The sections are keyed by the index in each x:Key rather than by
                            // read order, so a body whose color or transform is missing still gets
                            // a default.
                            IDictionary<int, FacetBody> bodies = new Dictionary<int, FacetBody>();
                            IDictionary<int, System.Drawing.Color> colors = new Dictionary<int, System.Drawing.Color>();
                            IDictionary<int, Matrix> matrices = new Dictionary<int, Matrix>();

                            int i;
                            for (i = 0; i < count; i++)
                            {
                                // Get Body Info
                                reader.ReadToFollowing("s:String");

                                // A key such as "Body:2:0:1" gives index 2, version 0 and token 1.
                                var bodyInfo = reader[0].Split(':');
                                if (bodyInfo[0] == "Body")
                                {
                                    var index = XmlConvert.ToInt32(bodyInfo[1]);
                                    var version = XmlConvert.ToInt32(bodyInfo[2]);
                                    var tokenId = XmlConvert.ToInt32(bodyInfo[3]);
                                    ObjectId objectId = new ObjectId(version, tokenId);
                                    // The element text is the facet header stream; it is decoded
                                    // by ReadFacets together with the three mesh attributes.
                                    var value = reader.ReadString();

                                    // Get Mesh Info
                                    reader.ReadToFollowing("MeshGeometry3D");
                                    // Index 0 is the x:Key "Mesh:n". Indices 1 to 3 are Positions,
                                    // Normals and TriangleIndices, in the order the writer emits
                                    // them.
                                    var meshInfo = reader[0].Split(':');
                                    if (meshInfo[0] == "Mesh")
                                    {
                                        var positionValue = reader[1];
                                        var normalValue = reader[2];
                                        var indexValue = reader[3];

                                        BodyDisplay displayBody;

                                        displayBody = BodyDisplay.CreateBodyDisplay(false);

                                        if (!displayBody.ReadFacets(value, positionValue, normalValue, indexValue))
                                        {
                                            // A body that fails to decode is skipped but still
                                            // uses up one of the count slots. Its color and
                                            // transform are read later and then ignored, because
                                            // no body has that index.
                                            continue;
                                        }

                                        var bodyNew = new FacetBody();
                                        foreach (var fi in displayBody.PerFaceInfoIncomplete.Values)
                                        {
                                            bodyNew.CreateGroup(fi, System.Drawing.Color.Empty);
                                        }
                                        // A repeated index throws ArgumentException, which the
                                        // general catch rethrows.
                                        bodies.Add(index, bodyNew);
                                        continue;
                                    }
                                    isError = true;
                                    break;
                                }
                                isError = true;
                                break;
                            }

                            // i only falls short of count when a break ended the loop early.
                            // Reading still continues into the color and transform sections
                            // afterward.
                            if (i < count)
                                isError = true;

                            for (i = 0; i < count; i++)
                            {
                                if (reader.ReadToFollowing("DiffuseMaterial"))
                                {
                                    var colorInfo = reader[0].Split(':');

                                    if (colorInfo[0] == "Material")
                                    {
                                        var index = XmlConvert.ToInt32(colorInfo[1]);
                                        // The writer emits "#AARRGGBB". For example, "#FF0000FF"
                                        // parses to 0xFF0000FF, which is opaque blue. Color.Empty
                                        // is written as "#00000000".
                                        var color = System.Drawing.Color.FromArgb(
                                            int.Parse(reader[1].TrimStart('#'), NumberStyles.HexNumber));
                                        colors.Add(index, color);
                                        continue;
                                    }
                                    isError = true;
                                    break;
                                }
                                isError = true;
                                break;
                            }

                            for (i = 0; i < count; i++)
                            {
                                // ReadToFollowing only moves forward. The resource transforms come
                                // before the page's "Projection" transform, so count reads land on
                                // the resources. With too few resources, the Projection element is
                                // reached, and its first attribute is not "Transform:…".
                                if (reader.ReadToFollowing("MatrixTransform3D"))
                                {
                                    var matrixInfo = reader[0].Split(':');
                                    if (matrixInfo[0] == "Transform")
                                    {
                                        var index = XmlConvert.ToInt32(matrixInfo[1]);
                                        var matrixSettings = reader[1].Split(',');
                                        // The array holds 16 slots in the writer's element order.
                                        // If fewer values are given, the remaining slots stay
                                        // zero.
                                        double[] matrixValues = new double[16];
                                        for (var j = 0; j < matrixSettings.Length; j++)
                                        {
                                            matrixValues[j] = double.Parse(matrixSettings[j], CultureInfo.InvariantCulture);
                                        }
                                        var matrix = Matrix.Create(matrixValues);
                                        matrices.Add(index, matrix);
                                        continue;
                                    }
                                    isError = true;
                                    break;
                                }
                                isError = true;
                                break;
                            }

                            // Bodies with no matching transform or color default to identity and
                            // Color.Empty.
                            foreach (var bb in bodies)
                            {
                                var index = bb.Key;
                                var matrix = Matrix.Identity;
                                var color = System.Drawing.Color.Empty;

                                if (matrices.ContainsKey(index)) matrix = matrices[index];
                                if (colors.ContainsKey(index)) color = colors[index];

                                facetBodies.Add(new Triple(bb.Value, matrix, color));
                            }
                        }
                        else
                            isError = true;
                    }
                }

                // By this point facetBodies already holds everything that was assembled, so this
                // only ends the method early.
                if (isError)
                {
                    return;
                }
            }
            catch (ArgumentOutOfRangeException e)
            {
                // The int indexer reader[n] throws this when an element has fewer attributes than
                // expected. It is traced and swallowed; since assembly comes last, the caller gets
                // an empty list.
                Trace.WriteLine(e);
                isError = true;
                return;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // XmlReader.Create runs before the try, so the reader is always set here.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
    }
}
