/*
 * Serializes displayed bodies into WPF XAML markup and provides undo actions and a suspension
 * token that act on static state of GraphicsSceneContext. FacetsWriter writes per-body string and
 * mesh resources, then GeometryModel3D elements that point back to them by key.
 * UndoDeletedHiddenFaces replays three flat lists against the static HiddenFacesInternal map,
 * which is keyed by host window. GraphicsSuspendedInternal pops the suspended-graphics state when
 * disposed. XamlWriter.Save makes two passes over the render list: the first assigns indices to
 * meshes, colors and transforms, and the second writes a Page with resources, camera, lights and
 * models that refer to those indices through DynamicResource keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows;
using System.Windows.Media.Media3D;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using System.Collections;
using DxWrapper;
using Environment = System.Environment;
namespace OblaLio.UserInterface
{
	public partial class GraphicsSceneContext : DisposableWithNotify, IGraphicsSceneContext, ISheetMetalTextEvent, IBodyFacetingProxy, IVisualDebug
	{
		private partial class FacetsWriter : IFacetsWriter
		{
			/// <summary>
			/// Writes two resources for one body: a String element carrying body info and a
			/// MeshGeometry3D with its triangles, both keyed by bodyCnt. It then returns the body's
			/// bounding box.
			/// </summary>
			private static global::OblaLio.Geometry.Box WriteBodyDisplayResources(global::System.Xml.XmlWriter writer, int bodyCnt, TargetId<ObjectId> targetId, BodyDisplay bodyDisplay)
			{
				ObjectId id = targetId.Id;
				// Faceting is ensured first, because the body info, the mesh and the bounding box
				// below are all read from the same display.
				bodyDisplay.EnsureBodyFaceting();
				using (new StartElement(writer, "s", "String"))
				{
					// The key is built with the invariant culture so the digits do not depend on
					// the user's locale. For example, bodyCnt 3, VersionIndex 2 and Value 41 give
					// "Body:3:2:41".
					writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Body:{0}:{1}:{2}", new object[3]
					{
						bodyCnt,
						id.VersionIndex,
						id.Value
					}));
					bodyDisplay.WriteBodyInfo(writer);
				}
				using (new StartElement(writer, "MeshGeometry3D"))
				{
					writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Mesh:{0}", new object[1]
					{
						bodyCnt
					}));
					// A body with a connected mesh is written from the document's evaluation of
					// the id, using its master transform. The cast to IMesh throws if that
					// evaluation is some other kind of object.
					if (bodyDisplay.ConnectedMesh != null)
					{
						IMesh mesh = (IMesh)DocManager.Instance.GetContext(targetId.Document).GetEvaluation(id);
						bodyDisplay.WriteMeshMesh(writer, mesh.MasterTransform, LengthType.Millimeter);
					}
					else
					{
						// A null face list is also what XamlWriter.WriteBodies passes when a body
						// is written as a single mesh.
						bodyDisplay.WriteBodyMesh(writer, null, LengthType.Millimeter);
					}
				}
				return bodyDisplay.BoundingBox;
			}

			/// <summary>
			/// Emits one GeometryModel3D per non-null display. Each one names its geometry through
			/// the "Mesh:n" key that WriteBodyDisplayResources writes for the same n.
			/// </summary>
			private static void WriteBodies(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TargetId<ObjectId>, IBodyDisplay>> bodyDisplays, XmlWriter writer)
			{
				int bodyIndex = 0;
				foreach (System.Collections.Generic.KeyValuePair<TargetId<ObjectId>, IBodyDisplay> bodyDisplay in bodyDisplays)
				{
					if (bodyDisplay.Value != null)
					{
						using (new StartElement(writer, "GeometryModel3D"))
						{
							writer.WriteAttributeString("x", "Name", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Body_{0}", new object[1]
							{
								bodyIndex
							}));
							writer.WriteAttributeString("Geometry", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{{DynamicResource Mesh:{0}}}", new object[1]
							{
								bodyIndex
							}));
							// Every body model here shares the single "Fill:0" material resource.
							writer.WriteAttributeString("Material", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{{DynamicResource Fill:0}}", Array.Empty<object>()));
						}
					}
					// The index also advances past null displays, so n stays equal to the entry's
					// position in the sequence rather than to the number of models written.
					bodyIndex++;
				}
			}
		}

		private partial class UndoCloseWindowWithHiddenFaces : IDeferrableUndoAction, IUndoAction
		{
			private bool redo;

			private int winId;

			/// <summary>
			/// For each body, the set of its faces that are hidden in one window.
			/// </summary>
			private System.Collections.Generic.Dictionary<INominalBody, System.Collections.Generic.HashSet<INominalFace>> hiddenFaces;
		}

		/// <summary>
		/// Holds hidden faces as three flat, nested runs. Each wndList pair is a window id and how
		/// many consecutive undoBodyList entries belong to that window. Each undoBodyList pair is a
		/// body and how many consecutive undoFaceList entries belong to that body. For example,
		/// wndList [(7,2)], bodies [(A,3),(B,1)] and faces [f0,f1,f2,g0] give window 7, body A with
		/// f0..f2 and body B with g0.
		/// </summary>
		private class UndoDeletedHiddenFaces : IDeferrableUndoAction, IUndoAction
		{
			private bool redo;

			private System.Collections.Generic.List<INominalFace> undoFaceList;

			private System.Collections.Generic.List<global::OblaLio.Collections.Pair<INominalBody, int>> undoBodyList;

			private System.Collections.Generic.List<global::OblaLio.Collections.Pair<int, int>> wndList;

			public UndoDeletedHiddenFaces(bool redo, System.Collections.Generic.List<INominalFace> undoFaceList, System.Collections.Generic.List<global::OblaLio.Collections.Pair<INominalBody, int>> undoBodyList, System.Collections.Generic.List<global::OblaLio.Collections.Pair<int, int>> wndList)
			{
				this.redo = redo;
				this.undoFaceList = undoFaceList;
				this.undoBodyList = undoBodyList;
				this.wndList = wndList;
			}

			/// <summary>
			/// The opposite action gets the same three list instances with the flag flipped, so
			/// undo and redo share them and the lists must not be changed afterwards.
			/// </summary>
			public IUndoAction GetRedoAction()
			{
				return new UndoDeletedHiddenFaces(!redo, undoFaceList, undoBodyList, wndList);
			}

			/// <summary>
			/// When redo is set, the listed faces are taken out of each window's hidden-face map.
			/// Otherwise they are put back. In both directions the body cursor and the face cursor
			/// advance in step with the nested runs, even when a window or body is skipped.
			/// </summary>
			public void Apply()
			{
				if (redo)
				{
					System.Collections.Generic.Dictionary<INominalBody, System.Collections.Generic.HashSet<INominalFace>> dictionary;
					int i = 0;
					int faceIndex = 0;
					using (System.Collections.Generic.List<global::OblaLio.Collections.Pair<int, int>>.Enumerator enumerator = wndList.GetEnumerator())
					{
						global::OblaLio.Collections.Pair<int, int> pair;
						while (enumerator.MoveNext())
						{
							pair = enumerator.Current;
							int windowEnd = i + pair.Second;
							IHostWindow hostWindow = GraphicsSceneContext.GetHostWindowFromId(pair.First);
							// A window that no longer exists, or that has no hidden-face map, has
							// its body run skipped by moving i to windowEnd. faceIndex is
							// advanced past that window's faces in this branch.
							if (hostWindow == null || !GraphicsSceneContext.HiddenFacesInternal.TryGetValue(hostWindow, out dictionary))
							{
								for (; i < windowEnd; i++)
								{
									faceIndex += undoBodyList[i].Second;
								}
								continue;
							}
							System.Collections.Generic.HashSet<INominalFace> hashSet;
							for (; i < windowEnd; i++)
							{
								int faceCount = undoBodyList[i].Second;
								int faceEnd = faceIndex + faceCount;
								INominalBody body = undoBodyList[i].First;
								// A body with no set in this window removes nothing, but faceIndex
								// still moves to faceEnd below, so later bodies read their own
								// faces.
								if (dictionary.TryGetValue(body, out hashSet))
								{
									for (int j = faceIndex; j < faceEnd; j++)
									{
										INominalFace face = undoFaceList[j];
										hashSet.Remove(face);
									}
									// Emptied body sets are dropped, and below an emptied window
									// map is dropped as well, so the static map holds no empty
									// entries.
									if (hashSet.Count < 1)
									{
										dictionary.Remove(body);
									}
								}
								faceIndex = faceEnd;
							}
							if (dictionary.Count < 1)
							{
								GraphicsSceneContext.HiddenFacesInternal.Remove(hostWindow);
							}
							i = windowEnd;
						}
						return;
					}
				}
				// Restore direction: the faces become hidden again in every window that still
				// exists.
				System.Collections.Generic.Dictionary<INominalBody, System.Collections.Generic.HashSet<INominalFace>> value;
				int k = 0;
				int nextFace = 0;
				using (System.Collections.Generic.List<global::OblaLio.Collections.Pair<int, int>>.Enumerator enumerator = wndList.GetEnumerator())
				{
					global::OblaLio.Collections.Pair<int, int> pair;
					while (enumerator.MoveNext())
					{
						pair = enumerator.Current;
						int windowEnd = k + pair.Second;
						IHostWindow hostWindow = GraphicsSceneContext.GetHostWindowFromId(pair.First);
						// A missing window is skipped, but k still moves to windowEnd. nextFace is
						// advanced past the skipped window's faces.
						if (hostWindow != null)
						{
							// A window or body with no entry yet gets a new map or set on demand.
							// Adding a face that is already present leaves the HashSet unchanged.
							if (!GraphicsSceneContext.HiddenFacesInternal.TryGetValue(hostWindow, out value))
							{
								value = new System.Collections.Generic.Dictionary<INominalBody, System.Collections.Generic.HashSet<INominalFace>>();
								GraphicsSceneContext.HiddenFacesInternal.Add(hostWindow, value);
							}
							System.Collections.Generic.HashSet<INominalFace> hashSet;
							for (int l = k; l < windowEnd; l++)
							{
								int faceCount = undoBodyList[l].Second;
								int faceEnd = nextFace + faceCount;
								INominalBody body = undoBodyList[l].First;
								if (!value.TryGetValue(body, out hashSet))
								{
									hashSet = new System.Collections.Generic.HashSet<INominalFace>();
									value.Add(body, hashSet);
								}
								for (int m = nextFace; m < faceEnd; m++)
								{
									INominalFace face = undoFaceList[m];
									hashSet.Add(face);
								}
								nextFace = faceEnd;
							}
						}
						else
						{
							for (int l = k; l < windowEnd; l++)
							{
								nextFace += undoBodyList[l].Second;
							}
						}
						k = windowEnd;
					}
					return;
				}
			}

			public bool CanBeUndone => true;

			public void HandleUndoFailure()
			{
			}
		}

		/// <summary>
		/// A disposable token for suspended graphics. Disposing it undoes one suspension level
		/// through PopGraphicsSuspended.
		/// </summary>
		public class GraphicsSuspendedInternal : global::OblaLio.RememberToDispose, IGraphicsSuspended, IDisposable
		{
			private bool pop;

			/// <summary>
			/// Passed to PopGraphicsSuspended when the token is disposed.
			/// </summary>
			public bool UpdateNow;

			internal GraphicsSuspendedInternal()
			{
				pop = true;
			}

			protected override void Dispose(bool disposing)
			{
				try
				{
					// Clearing pop before the call makes a second Dispose do nothing, so one token
					// never pops twice.
					if (pop)
					{
						pop = false;
						GraphicsSceneContext.PopGraphicsSuspended(UpdateNow);
					}
				}
				finally
				{
					// The base disposal runs in finally, so it still happens if
					// PopGraphicsSuspended throws.
					base.Dispose(disposing);
				}
			}
		}

		private class XamlWriter : IXamlWriter
		{
			/// <summary>
			/// Per-display record of where its mesh resources start and which faces carry their own
			/// colors.
			/// </summary>
			private class ColorTable
			{
				/// <summary>
				/// The first "Body:n" resource index reserved for this display. Its meshes take
				/// consecutive indices from here.
				/// </summary>
				internal int Index;

				/// <summary>
				/// Maps a face to its color. It is null when the body has no per-face colors and is
				/// written as one mesh.
				/// </summary>
				internal System.Collections.Generic.IDictionary<IFace, IColor> Table;

				internal System.Collections.Generic.ICollection<IColor> Values => Table.Values;

				internal ColorTable(int count, System.Collections.Generic.IDictionary<IFace, IColor> table)
				{
					Index = count;
					Table = table;
				}
			}

			private readonly GraphicsScene scene;

			private readonly IAbstractView abstractView;

			private readonly IPart rootPart;

			private XmlTextWriter writer;

			/// <summary>
			/// Each distinct display is registered once, so several render items that share a
			/// display reuse the same mesh resources.
			/// </summary>
			private readonly System.Collections.Generic.Dictionary<IBodyDisplay, ColorTable> bodies;

			/// <summary>
			/// Maps each distinct color, alpha included, to its "Material:n" index in order of
			/// first appearance.
			/// </summary>
			private readonly System.Collections.Generic.Dictionary<System.Drawing.Color, int> colors;

			/// <summary>
			/// Maps each distinct non-identity transform to its "Transform:n" index.
			/// </summary>
			private readonly System.Collections.Generic.Dictionary<global::OblaLio.Geometry.Matrix, int> matrices;

			/// <summary>
			/// Alpha on a 0..255 scale, applied to translucent fills. The literal 140 used below is
			/// this same value.
			/// </summary>
			private const int alpha = 140;

			internal XamlWriter(IPart rootPart, GraphicsScene scene, IAbstractView abstractView)
			{
				this.rootPart = rootPart;
				this.scene = scene;
				this.abstractView = abstractView;
				bodies = new System.Collections.Generic.Dictionary<IBodyDisplay, ColorTable>();
				colors = new System.Collections.Generic.Dictionary<System.Drawing.Color, int>();
				matrices = new System.Collections.Generic.Dictionary<global::OblaLio.Geometry.Matrix, int>();
			}

			/// <summary>
			/// Writes the scene as a standalone WPF Page. The first loop assigns indices in three
			/// maps. Resources, camera, lights and models are then written in that order, because
			/// the models refer to the resources by key. Any exception is reported in a message box
			/// instead of propagating.
			/// </summary>
			public void Save(string fileName, LengthType lengthType)
			{
				// The render list is cleared on entry and again in finally, so it is reset whether
				// or not writing succeeds.
				abstractView.ClearRenderList();
				try
				{
					writer = new XmlTextWriter(fileName, Encoding.UTF8);
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					using (new StartElement(writer, null, "Page", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"))
					{
						writer.WriteAttributeString("xmlns", "x", null, "http://schemas.microsoft.com/winfx/2006/xaml");
						RenderListBuildData renderListBuildData = new RenderListBuildData(abstractView, rootPart, OblaLio.Collections.EmptyArray<IComponent>.Default, global::OblaLio.Geometry.Matrix.Identity, scene.HostWindow);
						RenderList renderList = abstractView.GetRenderList(renderListBuildData);
						if (renderList != null)
						{
							global::OblaLio.Geometry.Box bounds = global::OblaLio.Geometry.Box.Empty;
							int colorCount = 0;
							int bodyCount = 0;
							int matrixCount = 0;
							// First pass: no markup is written yet. It only reserves mesh indices,
							// color indices and matrix indices.
							for (int i = 0; i < renderList.visibleBodyItemsSorted.Length; i++)
							{
								RenderBodyItem bodyItem = renderList.visibleBodyItemsSorted[i];
								if (bodyItem.bodyDisplay == null)
								{
									continue;
								}
								IDesignBody body = bodyItem.Body;
								System.Collections.Generic.IDictionary<IFace, IColor> faceColors = bodyItem.perFaceColor?.color;
								if (!bodies.ContainsKey(bodyItem.bodyDisplay))
								{
									bodies[bodyItem.bodyDisplay] = new ColorTable(bodyCount, faceColors);
									if (faceColors != null)
									{
										// A body reserves one mesh per colored face, plus one for
										// its remaining faces if any are uncolored. For example, 3
										// colored faces out of 5 reserve 4 indices, and 5 out of 5
										// reserve 5. WriteBodies advances its counter by the same
										// rule.
										bodyCount += faceColors.Values.Count;
										if (faceColors.Values.Count < ((IBodyFaceting)bodyItem.bodyDisplay).PerFaceInfo.Count)
										{
											bodyCount++;
										}
									}
									else
									{
										bodyCount++;
									}
								}
								// The body's own color is only needed when some face has no color
								// of its own, which is when the count of face colors is below the
								// face count.
								bool needsBodyColor = true;
								if (faceColors != null)
								{
									System.Collections.Generic.ICollection<IColor> values = faceColors.Values;
									foreach (IColor item in values)
									{
										System.Drawing.Color color = item.Color;
										if (bodyItem.FillStyle == FillStyle.Translucent)
										{
											// A translucent fill changes the alpha, so the same
											// RGB used opaque and translucent becomes two separate
											// materials.
											color = System.Drawing.Color.FromArgb(140, color);
										}
										if (!colors.ContainsKey(color))
										{
											colors[color] = colorCount++;
										}
									}
									if (faceColors.Values.Count == ((IBodyFaceting)bodyItem.bodyDisplay).PerFaceInfo.Count)
									{
										needsBodyColor = false;
									}
								}
								if (needsBodyColor)
								{
									System.Drawing.Color bodyColor = bodyItem.bodyColor.Color;
									if (bodyItem.FillStyle == FillStyle.Translucent)
									{
										bodyColor = System.Drawing.Color.FromArgb(140, bodyColor);
									}
									if (!colors.ContainsKey(bodyColor))
									{
										colors[bodyColor] = colorCount++;
									}
								}
								// Identity transforms get no entry. In the second pass they map to
								// -1, and WriteBody then omits the Transform attribute.
								if (!bodyItem.item.TransformIsIdentity && !matrices.ContainsKey(bodyItem.item.Transform))
								{
									matrices[bodyItem.item.Transform] = matrixCount++;
								}
								bounds = global::OblaLio.Geometry.Box.Unite(bounds, bodyItem.item.Transform * bodyItem.bodyDisplay.BoundingBox);
							}
							// With nothing to draw, the Page is left with no resources and no
							// viewport.
							if (bodies.Count > 0)
							{
								using (new StartElement(writer, "Page.Resources"))
								{
									WriteBodies(bodies, writer, lengthType);
									WriteColors(colors, writer);
									WriteMatrices(matrices, writer);
								}
								// Camera position, direction and up are taken back through the
								// inverse world projection into model space. Only the position is
								// converted to the output length unit, since the two vectors carry
								// no length.
								global::OblaLio.Geometry.Matrix matrix = scene.WorldProjection.Inverse;
								global::OblaLio.Geometry.Point3D point3D = matrix * scene.CameraPosition;
								if (lengthType != LengthType.Millimeter)
								{
									point3D.X = OblaLio.Numeric.Length.ConvertTo(point3D.X, lengthType);
									point3D.Y = OblaLio.Numeric.Length.ConvertTo(point3D.Y, lengthType);
									point3D.Z = OblaLio.Numeric.Length.ConvertTo(point3D.Z, lengthType);
								}
								global::OblaLio.Geometry.Direction dir = matrix * scene.CameraDirection;
								global::OblaLio.Geometry.Vector vector = matrix * scene.CameraUp;
								using (new StartElement(writer, "Viewport3D"))
								{
									using (new StartElement(writer, "Viewport3D.Camera"))
									{
										if (scene.IsPerspectiveView)
										{
											// The field of view is computed in radians and
											// converted to degrees. For example, NormalizedWidth
											// 0.5 and Zoom 1 give 0.5 rad, about 28.65°.
											double fieldOfView = scene.NormalizedWidth * scene.Zoom;
											fieldOfView = fieldOfView / Math.PI * 180.0;
											using (new StartElement(writer, "PerspectiveCamera"))
											{
												writer.WriteAttributeString("x", "Name", null, "Camera");
												writer.WriteAttributeString("Position", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													point3D.X,
													point3D.Y,
													point3D.Z
												}));
												writer.WriteAttributeString("LookDirection", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													dir.X,
													dir.Y,
													dir.Z
												}));
												writer.WriteAttributeString("UpDirection", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													vector.X,
													vector.Y,
													vector.Z
												}));
												writer.WriteAttributeString("FieldOfView", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}", new object[1]
												{
													fieldOfView
												}));
											}
										}
										else
										{
											using (new StartElement(writer, "OrthographicCamera"))
											{
												// The orthographic Width is the normalized view
												// width divided by the projection scale, expressed
												// in the output unit.
												double length = scene.NormalizedWidth / scene.Projection.Scale;
												length = OblaLio.Numeric.Length.ConvertTo(length, lengthType);
												writer.WriteAttributeString("x", "Name", null, "Camera");
												writer.WriteAttributeString("Position", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													point3D.X,
													point3D.Y,
													point3D.Z
												}));
												writer.WriteAttributeString("LookDirection", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													dir.X,
													dir.Y,
													dir.Z
												}));
												writer.WriteAttributeString("UpDirection", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
												{
													vector.X,
													vector.Y,
													vector.Z
												}));
												writer.WriteAttributeString("Width", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0}", new object[1]
												{
													length
												}));
											}
										}
									}
									using (new StartElement(writer, "ModelVisual3D"))
									{
										using (new StartElement(writer, "ModelVisual3D.Content"))
										{
											using (new StartElement(writer, "Model3DGroup"))
											{
												// Normalizing makes the light direction a unit
												// vector. For example, (-2,-3,-2) has length √17 ≈
												// 4.123 and becomes about (-0.485,-0.728,-0.485).
												DxWrapper.Vector3 direction = new DxWrapper.Vector3(-2f, -3f, -2f);
												direction.Normalize();
												using (new StartElement(writer, "AmbientLight"))
												{
													writer.WriteAttributeString("x", "Name", null, "Ambient");
													writer.WriteAttributeString("Color", "#0F0F0F");
												}
												using (new StartElement(writer, "DirectionalLight"))
												{
													writer.WriteAttributeString("x", "Name", null, "Directional_0");
													writer.WriteAttributeString("Color", "#FFFFFF");
													writer.WriteAttributeString("Direction", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
													{
														direction.X,
														direction.Y,
														direction.Z
													}));
												}
												direction = new DxWrapper.Vector3(2f, 1f, -1f);
												direction.Normalize();
												using (new StartElement(writer, "DirectionalLight"))
												{
													writer.WriteAttributeString("x", "Name", null, "Directional_1");
													writer.WriteAttributeString("Color", "#FFFFFF");
													writer.WriteAttributeString("Direction", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", new object[3]
													{
														direction.X,
														direction.Y,
														direction.Z
													}));
												}
												// Second pass: one GeometryModel3D per render item.
												// It looks up the indices reserved above, so an item
												// must be skipped here exactly when it was skipped
												// in the first pass.
												for (int j = 0; j < renderList.visibleBodyItemsSorted.Length; j++)
												{
													RenderBodyItem bodyItem = renderList.visibleBodyItemsSorted[j];
													if (bodyItem.bodyDisplay == null)
													{
														continue;
													}
													// -1 marks an identity transform. Any other
													// transform was entered in matrices during the first
													// pass, so the lookup succeeds.
													int index = bodyItem.item.TransformIsIdentity ? (-1) : matrices[bodyItem.item.Transform];
													int bodyIndex = bodies[bodyItem.bodyDisplay].Index;
													bool needsBodyColor = true;
													if (bodies[bodyItem.bodyDisplay].Table != null)
													{
														System.Collections.Generic.ICollection<IColor> values = bodies[bodyItem.bodyDisplay].Values;
														foreach (IColor item in values)
														{
															System.Drawing.Color color = item.Color;
															if (bodyItem.FillStyle == FillStyle.Translucent)
															{
																color = System.Drawing.Color.FromArgb(140, color);
															}
															// Meshes take consecutive indices from Index, and
															// the n-th color value is paired with the mesh
															// written for the n-th face key. The remainder mesh,
															// if there is one, gets the next index, used below.
															WriteBody(bodyIndex++, colors[color], index, writer);
														}
														if (bodies[bodyItem.bodyDisplay].Values.Count == ((IBodyFaceting)bodyItem.bodyDisplay).PerFaceInfo.Count)
														{
															needsBodyColor = false;
														}
													}
													if (needsBodyColor)
													{
														System.Drawing.Color bodyColor = bodyItem.bodyColor.Color;
														if (bodyItem.FillStyle == FillStyle.Translucent)
														{
															bodyColor = System.Drawing.Color.FromArgb(140, bodyColor);
														}
														WriteBody(bodyIndex, colors[bodyColor], index, writer);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The exception message is shown to the user, and the file is left with
					// whatever was written before the failure.
					UIMessageBox.Show(ex.Message);
				}
				finally
				{
					// The writer is flushed and closed even after a failure, which releases the
					// file handle.
					if (writer != null)
					{
						writer.Flush();
						writer.Close();
					}
					abstractView.ClearRenderList();
				}
			}

			/// <summary>
			/// Lazily yields the faces of the display that have no entry in coloredFaces. The
			/// remainder mesh is built from these.
			/// </summary>
			private static System.Collections.Generic.IEnumerable<IFace> WalkUncoloredFaces(IBodyDisplay bodyDisplay, System.Collections.Generic.IDictionary<IFace, IColor> coloredFaces)
			{
				foreach (IFace key in ((IBodyFaceting)bodyDisplay).PerFaceInfo.Keys)
				{
					if (!coloredFaces.ContainsKey(key))
					{
						yield return key;
					}
				}
			}

			/// <summary>
			/// Writes the "Body:n" mesh resources. The counter starts at 0 and, walking the
			/// dictionary in its order, advances by the same rule Save used to reserve indices: one
			/// mesh per body without face colors, or one per colored face followed by one for the
			/// uncolored rest.
			/// </summary>
			private static void WriteBodies(System.Collections.Generic.Dictionary<IBodyDisplay, ColorTable> bodies, XmlWriter writer, LengthType lengthType)
			{
				int bodyIndex = 0;
				foreach (System.Collections.Generic.KeyValuePair<IBodyDisplay, ColorTable> body in bodies)
				{
					if (body.Value.Table == null)
					{
						using (new StartElement(writer, "MeshGeometry3D"))
						{
							writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Body:{0}", new object[1]
							{
								bodyIndex++
							}));
							body.Key.WriteBodyMesh(writer, null, lengthType);
						}
						continue;
					}
					foreach (IFace key in body.Value.Table.Keys)
					{
						using (new StartElement(writer, "MeshGeometry3D"))
						{
							writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Body:{0}", new object[1]
							{
								bodyIndex++
							}));
							body.Key.WriteBodyMesh(writer, new IFace[1]
							{
								key
							}, lengthType);
						}
					}
					// When every face has its own color, no remainder mesh is written and no index
					// is consumed, as in Save.
					if (body.Value.Table.Keys.Count >= ((IBodyFaceting)body.Key).PerFaceInfo.Count)
					{
						continue;
					}
					using (new StartElement(writer, "MeshGeometry3D"))
					{
						writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Body:{0}", new object[1]
						{
							bodyIndex++
						}));
						body.Key.WriteBodyMesh(writer, WalkUncoloredFaces(body.Key, body.Value.Table), lengthType);
					}
				}
			}

			/// <summary>
			/// Writes one DiffuseMaterial per distinct color, keyed "Material:n" with the index
			/// Save assigned.
			/// </summary>
			private static void WriteColors(System.Collections.Generic.Dictionary<System.Drawing.Color, int> colors, XmlWriter writer)
			{
				foreach (System.Collections.Generic.KeyValuePair<System.Drawing.Color, int> color in colors)
				{
					using (new StartElement(writer, "DiffuseMaterial"))
					{
						writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Material:{0}", new object[1]
						{
							color.Value
						}));
						// ToArgb puts alpha in the high byte, so a non-zero alpha yields eight hex
						// digits in WPF's #AARRGGBB form. For example, alpha 140 on pure red gives
						// "#8CFF0000".
						writer.WriteAttributeString("Brush", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "#{0:X6}", new object[1]
						{
							color.Key.ToArgb()
						}));
					}
				}
			}

			/// <summary>
			/// Writes one MatrixTransform3D per distinct transform, keyed "Transform:n".
			/// </summary>
			private static void WriteMatrices(System.Collections.Generic.Dictionary<global::OblaLio.Geometry.Matrix, int> matrices, XmlWriter writer)
			{
				foreach (System.Collections.Generic.KeyValuePair<global::OblaLio.Geometry.Matrix, int> matrix in matrices)
				{
					global::OblaLio.Geometry.Matrix key = matrix.Key;
					double m00 = key[0, 0];
					double m10 = key[1, 0];
					double m20 = key[2, 0];
					double m30 = key[3, 0];
					double m01 = key[0, 1];
					double m11 = key[1, 1];
					double m21 = key[2, 1];
					double m31 = key[3, 1];
					double m02 = key[0, 2];
					double m12 = key[1, 2];
					double m22 = key[2, 2];
					double m32 = key[3, 2];
					double m03 = key[0, 3];
					double m13 = key[1, 3];
					double m23 = key[2, 3];
					double m33 = key[3, 3];
					using (new StartElement(writer, "MatrixTransform3D"))
					{
						writer.WriteAttributeString("x", "Key", null, string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "Transform:{0}", new object[1]
						{
							matrix.Value
						}));
						// The sixteen values are written with the first index running fastest, so
						// each WPF row is filled from one column of key. The "R" format writes
						// each double so that it parses back to the same value.
						writer.WriteAttributeString("Matrix", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R},{4:R},{5:R},{6:R},{7:R},{8:R},{9:R},{10:R},{11:R},{12:R},{13:R},{14:R},{15:R}", new object[16]
						{
							m00,
							m10,
							m20,
							m30,
							m01,
							m11,
							m21,
							m31,
							m02,
							m12,
							m22,
							m32,
							m03,
							m13,
							m23,
							m33
						}));
					}
				}
			}

			/// <summary>
			/// Emits one model that binds a "Body:n" mesh to a "Material:n" brush, plus a
			/// "Transform:n" resource when matrixIndex is 0 or more.
			/// </summary>
			private static void WriteBody(int bodyIndex, int colorIndex, int matrixIndex, XmlWriter writer)
			{
				using (new StartElement(writer, "GeometryModel3D"))
				{
					writer.WriteAttributeString("Geometry", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{{DynamicResource Body:{0}}}", new object[1]
					{
						bodyIndex
					}));
					writer.WriteAttributeString("Material", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{{DynamicResource Material:{0}}}", new object[1]
					{
						colorIndex
					}));
					if (matrixIndex >= 0)
					{
						writer.WriteAttributeString("Transform", string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{{DynamicResource Transform:{0}}}", new object[1]
						{
							matrixIndex
						}));
					}
				}
			}
		}
	}
}
