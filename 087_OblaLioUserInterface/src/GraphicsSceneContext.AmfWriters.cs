/*
 * Exports tessellated geometry in two formats. BodyAmfWriter and MeshAmfWriter each write one AMF
 * object: they first gather vertices from the per-face renderings (or a connected mesh) into one
 * list, then write that list and a volume whose triangles index into it after the transform and
 * length factor are applied. FacetsWriter writes a collection of body displays either as a binary
 * stream or as a XAML page. The binary form is a header, a count of non-null displays and one
 * record per display. The XAML page holds material resources, an orthographic camera fitted to the
 * scene's bounding box, a directional light and the body geometry. CancelProxy reports
 * cancellation from the current session's interrupted state.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace OblaLio.UserInterface
{
	public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
	{
		private partial class BodyAmfWriter : IFacetsAmfWriter
		{
			/// <summary>
			/// Runs in two passes. The first pass concatenates the vertices of every face rendering
			/// into allVertices and records each rendering's half-open range. The second pass
			/// writes those vertices, then one volume whose triangles use global indices. When
			/// bodyRendering is null nothing is written, yet the method still reports true.
			/// </summary>
			public bool Write(double lengthFactor)
			{
				XmlTextWriter writer = this.amfWriter.Writer;
				if (this.bodyRendering != null)
				{
					// The order of this list is the order of the vertices element, so every
					// triangle index written later must be computed against it.
					IList<FacetVertex> allVertices = new List<FacetVertex>();
					IList<GraphicsSceneContext.BodyAmfWriter.FaceFacetInfo> faceInfos = new List<GraphicsSceneContext.BodyAmfWriter.FaceFacetInfo>();
					foreach (KeyValuePair<IFace, IFaceRendering> keyValuePair in this.bodyRendering.FaceRendering)
					{
						IFace key = keyValuePair.Key;
						IList<IFaceRendering> renderings = new List<IFaceRendering>();
						renderings.Add(keyValuePair.Value);
						// Only reference images whose wrap data points at this face are kept; they
						// drive both the outline imprint and the texture maps of this face's
						// triangles.
						IList<IRefImage> faceImages = new List<IRefImage>();
						if (this.refImages != null && this.refImages.Count > 0)
						{
							foreach (IRefImage refImage in this.refImages.Keys)
							{
								RefImageWrapData wrapData = refImage.WrapData;
								if (wrapData != null && wrapData.ModelerFace == key)
								{
									faceImages.Add(refImage);
								}
							}
						}
						bool imprint = false;
						foreach (IRefImage ir in faceImages)
						{
							if (AmfHelper.NeedImprintImageOutline(ir))
							{
								imprint = true;
								break;
							}
						}
						// When any image needs its outline imprinted, the face's own rendering is
						// dropped. It is replaced by the renderings of a one-face copy into which
						// all such outlines have been imprinted.
						if (imprint)
						{
							renderings.Clear();
							// The copy is disposed after its renderings are read; only the
							// rendering objects are kept in renderings.
							using (ISolidBody solidBody = ((ISolidBodyInternal)this.bodyDisplay.SolidBody).CopyFacesIntoNewBody(CollectionHelper.Create<IFace>(new IFace[]
							{
								key
							})))
							{
								// Outlines from every image that needs one are gathered first, so
								// the copy is imprinted in a single ImprintCurves call.
								IList<ITrimmedCurve> outlines = new List<ITrimmedCurve>();
								foreach (IRefImage ir2 in faceImages)
								{
									if (AmfHelper.NeedImprintImageOutline(ir2))
									{
										IList<ITrimmedCurve> imageOutline = AmfHelper.GetImageOutline(ir2);
										CollectionHelper.AddRange<ITrimmedCurve>(outlines, imageOutline);
									}
								}
								((IBodyWithFacesInternal)solidBody).ImprintCurves(outlines);
								// Every rendering the copy yields, however many, is attributed to
								// the original face key in the FaceFacetInfo built below.
								foreach (IFaceRendering item in ((IBodyWithFacesInternal)solidBody).GetFacetRendering(null, this.amfWriter.TessellationInfo).FaceRendering.Values)
								{
									renderings.Add(item);
								}
							}
						}
						// Maps each rendering to its [start, end) slice of allVertices. For
						// example, if 120 vertices are already stored and a rendering has 30, its
						// range is (120, 150), and a facet vertex index of 5 later becomes 125.
						Dictionary<IFaceRendering, Pair<int, int>> dictionary = new Dictionary<IFaceRendering, Pair<int, int>>();
						foreach (IFaceRendering key2 in renderings)
						{
							int start = allVertices.Count;
							foreach (FacetVertex item2 in key2.Vertices)
							{
								allVertices.Add(item2);
							}
							int end = allVertices.Count;
							Pair<int, int> value = new Pair<int, int>(start, end);
							// Dictionary.Add throws if the same rendering object occurs twice in
							// renderings.
							dictionary.Add(key2, value);
						}
						faceInfos.Add(new GraphicsSceneContext.BodyAmfWriter.FaceFacetInfo(key, dictionary, faceImages));
					}
					using (new StartElement(writer, "object"))
					{
						writer.WriteAttributeString("id", this.bodyId.ToString(CultureInfo.InvariantCulture));
						AmfHelper.WriteMetadata(writer, "name", this.bodyName);
						// The object-level color is written only when the body item's color is
						// set; Color.FromArgb rebuilds a System.Drawing color from its four
						// components.
						if (!this.bodyItem.bodyColor.IsEmpty)
						{
							Color color = Color.FromArgb((int)this.bodyItem.bodyColor.A, (int)this.bodyItem.bodyColor.R, (int)this.bodyItem.bodyColor.G, (int)this.bodyItem.bodyColor.B);
							AmfHelper.WriteColor(writer, color);
						}
						using (new StartElement(writer, "mesh"))
						{
							using (new StartElement(writer, "vertices"))
							{
								foreach (FacetVertex facetVertex in allVertices)
								{
									// Positions and normals both go through transform, but only
									// positions are scaled. With lengthFactor 1000, a transformed
									// position of (0.01, 0, 0) is written as (10, 0, 0).
									Point3D point = this.transform * facetVertex.Position;
									if (lengthFactor != 1.0)
									{
										point *= lengthFactor;
									}
									AmfHelper.WriteVertex(writer, point, new Direction?(this.transform * facetVertex.Normal));
								}
							}
							using (new StartElement(writer, "volume"))
							{
								// A materialid attribute is added only for a non-default material,
								// taken from its evaluation Id.
								if (this.material != null && !this.material.IsDefaultMaterial)
								{
									writer.WriteAttributeString("materialid", ((IEvaluation)this.material).Id.Value.ToString(CultureInfo.InvariantCulture));
								}
								foreach (GraphicsSceneContext.BodyAmfWriter.FaceFacetInfo faceFacetInfo in faceInfos)
								{
									IFace hasColor = faceFacetInfo.Face;
									IColor color2 = null;
									Color? value2 = null;
									// When the face has no color of its own, value2 stays null and
									// the triangles are written without a per-triangle color.
									if (TryGetFaceColor(hasColor, this.bodyItem, out color2))
									{
										value2 = new Color?(color2.Color);
									}
									foreach (KeyValuePair<IFaceRendering, Pair<int, int>> keyValuePair2 in faceFacetInfo.FaceRenderings)
									{
										IFaceRendering key4 = keyValuePair2.Key;
										Pair<int, int> value4 = keyValuePair2.Value;
										// Facet vertex numbers are local to their rendering;
										// adding the range start turns them into indices into
										// allVertices.
										int first = value4.First;
										foreach (IFacetStrip facetStrip in key4.FacetStrips)
										{
											foreach (Facet facet in facetStrip.GetFacets(0))
											{
												int fromReferenced = first + facet.Vertex0;
												int fromReferenced2 = first + facet.Vertex1;
												int fromReferenced3 = first + facet.Vertex2;
												IList<TextureMap> textureMaps = new List<TextureMap>();
												foreach (IRefImage key5 in faceFacetInfo.RefImages)
												{
													// If the image is absent from refImages or the map
													// is empty, value5 keeps its default value and is
													// still used for the texture map.
													Quadruple<int, int, int, int> value5 = default(Quadruple<int, int, int, int>);
													if (key5 != null && this.refImages != null && this.refImages.Count > 0)
													{
														this.refImages.TryGetValue(key5, out value5);
													}
													if (key5 != null)
													{
														FacetVertex facetVertex2 = allVertices[fromReferenced];
														FacetVertex facetVertex3 = allVertices[fromReferenced2];
														FacetVertex facetVertex4 = allVertices[fromReferenced3];
														// Each corner's surface UV is mapped into image UV.
														// A texture map for this image is added only when
														// all three corners map; otherwise the triangle gets
														// no map for that image.
														ParamUV? imageUvFromSurfaceUv = AmfHelper.GetImageUvFromSurfaceUv(key5, facetVertex2.UV);
														ParamUV? imageUvFromSurfaceUv2 = AmfHelper.GetImageUvFromSurfaceUv(key5, facetVertex3.UV);
														ParamUV? imageUvFromSurfaceUv3 = AmfHelper.GetImageUvFromSurfaceUv(key5, facetVertex4.UV);
														if (imageUvFromSurfaceUv != null && imageUvFromSurfaceUv2 != null && imageUvFromSurfaceUv3 != null)
														{
															// The four integers stored for the image in
															// refImages are passed through unchanged, followed
															// by U and V for each corner with a null third
															// coordinate.
															TextureMap item3 = new TextureMap(value5.First, value5.Second, value5.Third, new int?(value5.Fourth), imageUvFromSurfaceUv.Value.U, imageUvFromSurfaceUv.Value.V, null, imageUvFromSurfaceUv2.Value.U, imageUvFromSurfaceUv2.Value.V, null, imageUvFromSurfaceUv3.Value.U, imageUvFromSurfaceUv3.Value.V, null);
															textureMaps.Add(item3);
														}
													}
												}
												// One triangle per facet, carrying the face color
												// (or none) and zero or more texture maps.
												AmfHelper.WriteTriangle(writer, fromReferenced, fromReferenced2, fromReferenced3, value2, textureMaps);
											}
										}
									}
								}
							}
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Immutable result of the first pass, linking a face to the vertex ranges of its
			/// renderings and to the images that target it; the volume pass reads it back in the
			/// same order.
			/// </summary>
			private class FaceFacetInfo
			{
				public FaceFacetInfo(IFace face, IDictionary<IFaceRendering, Pair<int, int>> faceRenderings, IList<IRefImage> refImages)
				{
					this.face = face;
					this.faceRenderings = faceRenderings;
					this.refImages = refImages;
				}

				public IFace Face
				{
					get
					{
						return this.face;
					}
				}

				public IDictionary<IFaceRendering, Pair<int, int>> FaceRenderings
				{
					get
					{
						return this.faceRenderings;
					}
				}

				public IList<IRefImage> RefImages
				{
					get
					{
						return this.refImages;
					}
				}

				private readonly IFace face;

				private readonly IDictionary<IFaceRendering, Pair<int, int>> faceRenderings;

				private readonly IList<IRefImage> refImages;
			}
		}

		private class MeshAmfWriter : IFacetsAmfWriter
		{
			/// <summary>
			/// meshItem supplies the object color and the master mesh whose facet colors are looked
			/// up; bodyDisplay supplies the geometry.
			/// </summary>
			internal MeshAmfWriter(AmfWriter amfWriter, RenderBodyItem meshItem, BodyDisplay bodyDisplay, Matrix transform, int meshId, string meshName)
			{
				this.amfWriter = amfWriter;
				this.meshItem = meshItem;
				this.bodyDisplay = bodyDisplay;
				this.transform = transform;
				this.meshId = meshId;
				this.meshName = meshName;
			}

			public int Id
			{
				get
				{
					return this.meshId;
				}
			}

			public int FacetCount
			{
				get
				{
					return this.bodyDisplay.FacetCount;
				}
			}

			/// <summary>
			/// Takes one of two paths. If the display has a connected mesh, its shared positions
			/// are written without normals and its faces index them directly. Otherwise per-face
			/// vertex lists are concatenated with ranges, as in BodyAmfWriter, and written without
			/// any colors. Both paths return true.
			/// </summary>
			public bool Write(double lengthFactor)
			{
				XmlTextWriter writer = this.amfWriter.Writer;
				ConnectedMesh connectedMesh = this.bodyDisplay.ConnectedMesh;
				if (connectedMesh != null)
				{
					ConnectedMesh.VerticesPositions verticesPositions = connectedMesh.GetVerticesPositions();
					ConnectedMesh.FaceList faces = connectedMesh.Faces;
					using (new StartElement(writer, "object"))
					{
						writer.WriteAttributeString("id", this.meshId.ToString(CultureInfo.InvariantCulture));
						AmfHelper.WriteMetadata(writer, "name", this.meshName);
						if (!this.meshItem.bodyColor.IsEmpty)
						{
							Color color = Color.FromArgb((int)this.meshItem.bodyColor.A, (int)this.meshItem.bodyColor.R, (int)this.meshItem.bodyColor.G, (int)this.meshItem.bodyColor.B);
							AmfHelper.WriteColor(writer, color);
						}
						using (new StartElement(writer, "mesh"))
						{
							using (new StartElement(writer, "vertices"))
							{
								for (int i = 0; i < verticesPositions.Count; i++)
								{
									Point3D point = this.transform * verticesPositions[i];
									if (lengthFactor != 1.0)
									{
										point *= lengthFactor;
									}
									AmfHelper.WriteVertex(writer, point, null);
								}
							}
							using (new StartElement(writer, "volume"))
							{
								IMesh mesh = this.meshItem.master.mesh;
								for (int j = 0; j < faces.Count; j++)
								{
									ConnectedMeshFace connectedMeshFace = faces[j];
									Color? value = null;
									// The facet color is found by a linear scan of FacetColor for
									// a pair whose First equals the face index j, and the first
									// match wins. A pair (3, c) colors only face 3, and each face
									// may scan the whole list.
									if (mesh != null && mesh.FacetColor != null)
									{
										using (IEnumerator<Pair<int, ColorValue>> enumerator = ((IEnumerable<Pair<int, ColorValue>>)mesh.FacetColor).GetEnumerator())
										{
											while (enumerator.MoveNext())
											{
												Pair<int, ColorValue> pair = enumerator.Current;
												if (j == pair.First)
												{
													value = new Color?(pair.Second.Color);
													break;
												}
											}
										}
									}
									// Face corner numbers are used as they are, because the
									// connected mesh's position list is written unchanged and in
									// order.
									AmfHelper.WriteTriangle(writer, connectedMeshFace.V0, connectedMeshFace.V1, connectedMeshFace.V2, value, null);
								}
							}
						}
					}
					return true;
				}
				IList<FaceVertex> list = new List<FaceVertex>();
				IDictionary<FaceInfo, Pair<int, int>> dictionary = new Dictionary<FaceInfo, Pair<int, int>>();
				// Each face's vertices are appended and its [start, end) range stored under the
				// face info; the cast to FaceInfo throws InvalidCastException for any other
				// IFaceInfo implementation.
				foreach (IFaceInfo faceInfo in this.bodyDisplay.PerFaceInfoIncomplete.Values)
				{
					int count = list.Count;
					FacetsVertices facetsVertices = faceInfo.GetFacetsVertices();
					for (int k = 0; k < facetsVertices.Count; k++)
					{
						list.Add(facetsVertices[k]);
					}
					int count2 = list.Count;
					dictionary.Add((FaceInfo)faceInfo, new Pair<int, int>(count, count2));
				}
				using (new StartElement(writer, "object"))
				{
					writer.WriteAttributeString("id", this.meshId.ToString(CultureInfo.InvariantCulture));
					AmfHelper.WriteMetadata(writer, "name", this.meshName);
					using (new StartElement(writer, "mesh"))
					{
						using (new StartElement(writer, "vertices"))
						{
							foreach (FaceVertex faceVertex in list)
							{
								Point3D point2 = this.transform * faceVertex.Position;
								if (lengthFactor != 1.0)
								{
									point2 *= lengthFactor;
								}
								AmfHelper.WriteVertex(writer, point2, new Direction?(this.transform * faceVertex.Normal));
							}
						}
						using (new StartElement(writer, "volume"))
						{
							foreach (IFaceInfo key in this.bodyDisplay.PerFaceInfoIncomplete.Values)
							{
								Pair<int, int> pair2;
								// The range recorded for this face gives first, the offset that
								// turns face-local indices into indices into list.
								dictionary.TryGetValue((FaceInfo)key, out pair2);
								int first = pair2.First;
								FacetsIndices facetsIndices = key.GetFacetsIndices();
								int index = 0;
								// The index list is read as consecutive triples, one triangle
								// each, so its Count is expected to be a multiple of three.
								while (index < facetsIndices.Count)
								{
									int fromReferenced = first + facetsIndices[index++];
									int fromReferenced2 = first + facetsIndices[index++];
									int fromReferenced3 = first + facetsIndices[index++];
									AmfHelper.WriteTriangle(writer, fromReferenced, fromReferenced2, fromReferenced3, null, null);
								}
							}
						}
					}
				}
				return true;
			}

			private readonly RenderBodyItem meshItem;

			private readonly BodyDisplay bodyDisplay;

			/// <summary>
			/// Applied to every written position, and in the fallback path also to every normal.
			/// </summary>
			private readonly Matrix transform;

			private readonly int meshId;

			private readonly string meshName;

			private readonly AmfWriter amfWriter;
		}

		/// <summary>
		/// Reports cancellation whenever the current session has been interrupted, so long
		/// operations polling Canceled stop with it.
		/// </summary>
		private class CancelProxy : ObjCancelProxy
		{
			public override bool Canceled()
			{
				return Session.Current.Interrupted;
			}
		}

		/// <summary>
		/// Undoable map from target ids to body displays; its three overrides only forward to the
		/// base class.
		/// </summary>
		internal class IncompleteBodyToDisplay : UndoableDictionary<TargetId<ObjectId>, BodyDisplay>
		{
			protected override void SetEntry(TargetId<ObjectId> key, BodyDisplay value)
			{
				base.SetEntry(key, value);
			}

			protected override bool RemoveEntry(TargetId<ObjectId> key)
			{
				return base.RemoveEntry(key);
			}

			protected override void BeforeBaseClear()
			{
				base.BeforeBaseClear();
			}
		}

		private partial class FacetsWriter : IFacetsWriter
		{
			private FacetsWriter()
			{
			}

			/// <summary>
			/// A null collection is replaced by an empty one and count stays 0. Otherwise count is
			/// the number of entries, including entries whose display is null.
			/// </summary>
			internal FacetsWriter(GraphicsSceneContext.FacetsWriterType type, ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> displays, bool bin, bool incremental)
			{
				this.type = type;
				if (displays != null)
				{
					this.bodyDisplays = displays;
					this.count = displays.Count;
				}
				else
				{
					this.bodyDisplays = EmptyCollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>>.Default;
				}
				this.bin = bin;
				this.incremental = incremental;
			}

			/// <summary>
			/// Chooses the binary or XAML format and times the write with the scene stopwatch. With
			/// debug options on, the elapsed milliseconds are logged as seconds, so 2500 ms appears
			/// as 2.500.
			/// </summary>
			public void Write(Stream stream)
			{
				double totalMilliseconds = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				if (this.bin)
				{
					this.WriteBin(this.type, stream);
				}
				else
				{
					this.WriteXaml(stream);
				}
				totalMilliseconds = GraphicsScene.Stopwatch.ElapsedMilliseconds - totalMilliseconds;
				if (Session.ShowDebugOptions)
				{
					DebugOrTrace.WriteLine(string.Format("ash: save facets {0:F3} s.", totalMilliseconds / 1000.0));
				}
			}

			/// <summary>
			/// Writes the two stream id values, then a version that depends on whether the type is
			/// PartFacets, then the count, then one record per non-null display in enumeration
			/// order. The IntPtr-to-ObjectId dictionary is shared across all records of the stream.
			/// </summary>
			private void WriteBin(GraphicsSceneContext.FacetsWriterType type, Stream stream)
			{
				try
				{
					using (BinaryStreamWriter binaryStreamWriter = new BinaryStreamWriter(stream, 65536))
					{
						binaryStreamWriter.Write(GraphicsSceneContext.FacetsBinStreamId.First);
						binaryStreamWriter.Write(GraphicsSceneContext.FacetsBinStreamId.Second);
						binaryStreamWriter.Write((type == GraphicsSceneContext.FacetsWriterType.PartFacets) ? GraphicsSceneContext.FacetsBinStreamVersion4 : GraphicsSceneContext.FacetsBinStreamVersion3);
						// The count written here covers only non-null displays, matching the
						// records written below.
						binaryStreamWriter.Write(GraphicsSceneContext.FacetsWriter.CountNonNullDisplays(this.bodyDisplays));
						int written = 0;
						Dictionary<IntPtr, ObjectId> dictionary = new Dictionary<IntPtr, ObjectId>();
						foreach (KeyValuePair<TargetId<ObjectId>, IBodyDisplay> keyValuePair in this.bodyDisplays)
						{
							BodyDisplay bodyDisplay = (BodyDisplay)keyValuePair.Value;
							if (bodyDisplay != null)
							{
								bodyDisplay.WriteBodyInfo(type, keyValuePair.Key.Id, binaryStreamWriter, dictionary, this.incremental);
								written++;
							}
						}
						binaryStreamWriter.Flush();
					}
				}
				catch (Exception ex)
				{
					// On any failure the stream is aborted before the exception is rethrown, so a
					// partly written stream is not left as a result.
					StreamHelper.Abort(stream);
					throw ex;
				}
			}

			/// <summary>
			/// For three entries of which one has a null display, the result is 2.
			/// </summary>
			private static int CountNonNullDisplays(IEnumerable<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> bodyDisplays)
			{
				int result = 0;
				foreach (KeyValuePair<TargetId<ObjectId>, IBodyDisplay> keyValuePair in bodyDisplays)
				{
					if (keyValuePair.Value != null)
					{
						result++;
					}
				}
				return result;
			}

			/// <summary>
			/// Writes the resources first, because they also compute the bounding box that the
			/// camera is fitted to; the light and the bodies come after the camera.
			/// </summary>
			private void WriteXaml(Stream stream)
			{
				using (XmlWriter xmlWriter = XmlWriter.Create(stream))
				{
					Matrix matrix = ViewProjection.FixedInstance.Trimetric;
					try
					{
						xmlWriter.WriteStartDocument();
						using (new StartElement(xmlWriter, null, "Page", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"))
						{
							xmlWriter.WriteAttributeString("xmlns", "x", null, "http://schemas.microsoft.com/winfx/2006/xaml");
							xmlWriter.WriteAttributeString("xmlns", "s", null, "clr-namespace:System;assembly=mscorlib");
							int bodyCount;
							Box box;
							using (new StartElement(xmlWriter, "Page.Resources"))
							{
								using (new StartElement(xmlWriter, "s", "String"))
								{
									// The resource string records the XAML stream version as its
									// key and the number of entries given to the constructor as
									// its text.
									xmlWriter.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, "Version:{0}", GraphicsSceneContext.xamlStreamVersion));
									xmlWriter.WriteString(string.Format(CultureInfo.InvariantCulture, "Bodies:{0}", this.count));
								}
								box = GraphicsSceneContext.FacetsWriter.WriteResources(this.bodyDisplays, xmlWriter, out bodyCount);
							}
							Point3D point;
							Direction direction;
							Direction direction2;
							// An empty box gets the origin added so that its center is defined,
							// and the view matrix stays unscaled. Otherwise the matrix is scaled
							// so that the larger projected extent becomes 0.99; a 200 by 50
							// projection gives a factor of 0.99 / 200 = 0.00495.
							if (box.IsEmpty)
							{
								box += Point3D.Origin;
							}
							else
							{
								Box box2 = matrix * box;
								double viewSize = System.Math.Max(box2.Size.X, box2.Size.Y);
								matrix = Matrix.CreateScale(0.99 / viewSize) * matrix;
							}
							// The box is moved into view space before the matrix is inverted. The
							// camera position and up direction are the view-space point (0, 0, 10)
							// and the Y axis mapped back to model space. The look direction is
							// built from that point toward the view-space box center.
							box = matrix * box;
							matrix = matrix.Inverse;
							point = matrix * new Point3D(0.0, 0.0, 10.0);
							direction = matrix * new Direction(0.0, 1.0, 0.0);
							direction2 = matrix * new Direction(new Point3D(0.0, 0.0, 10.0), box.Center);
							using (new StartElement(xmlWriter, "Viewport3D"))
							{
								using (new StartElement(xmlWriter, "Viewport3D.Camera"))
								{
									using (new StartElement(xmlWriter, "OrthographicCamera"))
									{
										double scale = matrix.Scale;
										xmlWriter.WriteAttributeString("x", "Name", null, "Camera");
										xmlWriter.WriteAttributeString("Position", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point.X, point.Y, point.Z));
										xmlWriter.WriteAttributeString("LookDirection", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", direction2.X, direction2.Y, direction2.Z));
										xmlWriter.WriteAttributeString("UpDirection", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", direction.X, direction.Y, direction.Z));
										xmlWriter.WriteAttributeString("Width", string.Format(CultureInfo.InvariantCulture, "{0}", scale));
									}
								}
								using (new StartElement(xmlWriter, "ModelVisual3D"))
								{
									using (new StartElement(xmlWriter, "ModelVisual3D.Content"))
									{
										using (new StartElement(xmlWriter, "Model3DGroup"))
										{
											// The fixed light direction is normalized to unit
											// length before it is written.
											Vector3 vector = new Vector3(-2f, -3f, -6f);
											vector.Normalize();
											using (new StartElement(xmlWriter, "DirectionalLight"))
											{
												xmlWriter.WriteAttributeString("x", "Name", null, "Light");
												xmlWriter.WriteAttributeString("Color", "#FFFFFF");
												xmlWriter.WriteAttributeString("Direction", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", vector.X, vector.Y, vector.Z));
											}
											GraphicsSceneContext.FacetsWriter.WriteBodies(this.bodyDisplays, xmlWriter);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						StreamHelper.Abort(stream);
						throw ex;
					}
				}
			}

			/// <summary>
			/// The first loop writes per-body resources for non-null displays and unites their
			/// boxes. The second loop writes one DiffuseMaterial keyed Fill:n for every entry,
			/// where n is the entry's position. bodyCnt ends up as the total number of entries.
			/// </summary>
			private static Box WriteResources(IEnumerable<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> bodyDisplays, XmlWriter writer, out int bodyCnt)
			{
				Box box = Box.Empty;
				bodyCnt = 0;
				foreach (KeyValuePair<TargetId<ObjectId>, IBodyDisplay> keyValuePair in bodyDisplays)
				{
					BodyDisplay bodyDisplay = (BodyDisplay)keyValuePair.Value;
					if (bodyDisplay != null)
					{
						box = Box.Unite(box, GraphicsSceneContext.FacetsWriter.WriteBodyDisplayResources(writer, bodyCnt, keyValuePair.Key, bodyDisplay));
					}
					// The counter advances for null displays too, so the index passed for a body
					// matches its Fill:n position in the second loop.
					bodyCnt++;
				}
				int fillIndex = 0;
				using (IEnumerator<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> enumerator = bodyDisplays.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<TargetId<ObjectId>, IBodyDisplay> keyValuePair2 = enumerator.Current;
						ObjectId id = keyValuePair2.Key.Id;
						// Unlike the first loop this one does not skip null displays; they get
						// the default fill.
						BodyDisplay bodyDisplay2 = (BodyDisplay)keyValuePair2.Value;
						Color? color = null;
						// Color sources are tried in order: the mesh evaluation looked up in the
						// document's context when the display has a connected mesh, then a body
						// field that is itself a mesh, then the Body property. With none of these,
						// the fixed default brush below is used.
						if (bodyDisplay2 != null && bodyDisplay2.ConnectedMesh != null)
						{
							IMesh mesh = (IMesh)DocManager.Instance.GetContext(keyValuePair2.Key.Document).GetEvaluation(id);
							color = new Color?(AppearanceHelper.GetColor(mesh));
						}
						else if (bodyDisplay2 != null && bodyDisplay2.body != null && bodyDisplay2.body is IMesh)
						{
							IMesh hasColor = bodyDisplay2.body as IMesh;
							color = new Color?(AppearanceHelper.GetColor(hasColor));
						}
						else if (bodyDisplay2 != null && bodyDisplay2.Body != null)
						{
							color = new Color?(AppearanceHelper.GetColor(bodyDisplay2.Body));
						}
						using (new StartElement(writer, "DiffuseMaterial"))
						{
							writer.WriteAttributeString("x", "Key", null, string.Format(CultureInfo.InvariantCulture, string.Format("Fill:{0}", fillIndex)));
							if (color != null)
							{
								// Written as eight hex digits of ARGB, so an alpha below 0x10
								// keeps its place.
								writer.WriteAttributeString("Brush", string.Format("#{0:X8}", color.Value.ToArgb()));
							}
							else
							{
								writer.WriteAttributeString("Brush", "#FFDFFFDF");
							}
						}
						fillIndex++;
					}
				}
				return box;
			}

			private GraphicsSceneContext.FacetsWriterType type;

			/// <summary>
			/// Selects the binary format over XAML in Write.
			/// </summary>
			private bool bin;

			/// <summary>
			/// Passed unchanged to each display's WriteBodyInfo in the binary format.
			/// </summary>
			private bool incremental;

			/// <summary>
			/// Used only for the body count in the XAML resource string.
			/// </summary>
			private int count;

			private ICollection<KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> bodyDisplays;
		}
	}
}
