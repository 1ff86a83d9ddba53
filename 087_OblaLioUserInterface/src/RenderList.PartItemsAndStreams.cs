/*
 * Turns the pending render entries for a part into a RenderPartItem with one RenderBodyItem per
 * body, tallying each visible body into per-style counters and growing the scene bounding boxes.
 * It also answers lookups against the sketch, body and part maps and writes the parts to two
 * binary stream formats. CreateRenderPartItem adds to entireBox and visibleBox as it goes, while
 * UpdateEntireBoxes rebuilds both boxes from every stored part. Both stream writers emit the same
 * per-part record in a fixed order. ToWebLinkStream also writes face colors for every body, and it
 * can append a blocking section.
 */
using OblaLio.UserInterface;

using System;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public sealed partial class RenderList
	{
		/// <summary>
		/// Works out the key into listIncomplete.items and, only if an entry exists there, builds
		/// the part item and its bodies and adds it at startIndex. Parts with no pending entry are
		/// skipped and nothing is added.
		/// </summary>
		private void CreateRenderPartItem(IPart part, IPart rootPart, IDocument document, IEvalContext context, RenderListIncomplete listIncomplete, IComponent[] path, int offset, Matrix transFromMaster, int startIndex, RenderListBuildData data)
		{
			IPart key;
			// The occurrence is resolved only from the part of the path at or after offset. For
			// example, a path of 3 instances with offset 1 gives a 2-instance subpath. If offset
			// is at or past the end, the part itself is the key.
			if (path.Length != 0 && offset < path.Length)
			{
				// Find the subpath that leads to the occurrence (this avoids descending into subassemblies unnecessarily)
				//NOTE: Do not use part.GetPath as it has a bug where it checks Selectable instead of Occurrence.Selectable.
				var subPath = new SubList<IInstance>(path, offset, path.Length - offset);
				key = Occurrence.GetEquivalentOccurrence(subPath, part);
			}
			else
				key = part;

			RenderItemIncomplete item;
			if (listIncomplete.items.TryGetValue(key, out item))
			{
				var renderItem = new RenderPartItem(rootPart, document, part, path, data);
				renderItem.isDimmed = item.isDimmed;
				renderItem.Transform = transFromMaster;
				// The bodies array is sized to item.subItems, so body j here always matches
				// pending entry j.
				renderItem.bodies = CreateArray<RenderBodyItem>(item.subItems.Length);

				// This starts at Empty and is raised with Max only by bodies that have a display.
				// A part with no displays keeps Empty.
				var displayState = BodyDisplayUpdateState.Empty;

				for (int j = 0; j < item.subItems.Length; j++)
				{
					RenderBodyItem subItem = new RenderBodyItem(renderItem);
					var subItemIncomplete = item.subItems[j];
					subItem.visible = subItemIncomplete.visible;
					subItem.fillStyle = subItemIncomplete.fillStyle;
					subItem.bodyType = subItemIncomplete.bodyType;
					subItem.renderingStyle = subItemIncomplete.renderingStyle;
					subItem.finishStyle = subItemIncomplete.finishStyle;
					subItem.transform = subItemIncomplete.transform;
					// SetColors must run before the counting below, because the counting reads
					// subItem.bodyColor.
					subItem.SetColors(subItemIncomplete.color, ColorValue.Empty);
					subItem.updateColor = true;

					// Displays are matched by document plus object id. If none is found, both
					// display fields keep their constructor values and the body adds nothing to
					// the boxes.
					var targetId = new TargetId<ObjectId>(document, subItemIncomplete.objectId);
					BodyDisplay display;
					if (GraphicsSceneContext.IncompleteBodyDisplays.TryGetValue(targetId, out display))
					{
						subItem.bodyDisplay = display;
						subItem.actualBodyDisplay = display;
					}

					Box entireSubBox;
					// The display's box is moved into master space by the part transform, so all
					// boxes add up in one space.
					if (subItem.bodyDisplay != null)
						entireSubBox = renderItem.Transform * subItem.bodyDisplay.BoundingBox;
					else
						entireSubBox = Box.Empty;
					// Each visible body bumps exactly one main counter, and possibly one extra
					// counter for mixed faces. Hidden bodies are not counted at all.
					if (subItem.IsVisible)
					{
						// Any alpha below 255 takes the translucent branch. For example, A = 128
						// lands here, and only A = 255 goes to the else branch.
						if (subItem.bodyColor.A < 255)
						{
							// This extra tally depends on hasOpaqueFace. It is made in addition to
							// the counter chosen below, not instead of it.
							if (subItem.hasOpaqueFace)
							{
								// The metal test comes before the rendering-style tests. So an
								// OpaqueMetal fill with a Sketch rendering style is counted as
								// metallic, not sketch.
								if (subItem.FillStyle == FillStyle.OpaqueMetal || subItem.renderingStyle == RenderingStyle.Metallic)
									metallicMO.Count++;
								else if (subItem.renderingStyle == RenderingStyle.Sketch)
									sketchMO.Count++;
								else if (subItem.renderingStyle == RenderingStyle.Hatch)
									hatchMO.Count++;
								else if (subItem.texture == null)
									plasticMO.Count++;
								else
									texturedMO.Count++;
							}
							// A null eval.eval picks the counter ending in L (TL here). Otherwise
							// the plain one is used.
							if (subItem.FillStyle == FillStyle.OpaqueMetal || subItem.renderingStyle == RenderingStyle.Metallic)
							{
								if (subItem.eval.eval == null)
									metallicTL.Count++;
								else
									metallicT.Count++;
							}
							else if (subItem.renderingStyle == RenderingStyle.Sketch)
							{
								if (subItem.eval.eval == null)
									sketchTL.Count++;
								else
									sketchT.Count++;
							}
							else if (subItem.renderingStyle == RenderingStyle.Hatch)
							{
								if (subItem.eval.eval == null)
									hatchTL.Count++;
								else
									hatchT.Count++;
							}
							else
							{
								// Here the eval test comes before the texture test, so a textured
								// body with a null eval is counted in plasticTL, not texturedT.
								if (subItem.eval.eval == null)
									plasticTL.Count++;
								else if (subItem.texture == null)
									plasticT.Count++;
								else
									texturedT.Count++;
							}
						}
						else
						{
							// hasTranspFace adds one extra tally on top of the main counter chosen
							// below.
							if (subItem.hasTranspFace)
							{
								if (subItem.FillStyle == FillStyle.OpaqueMetal || subItem.renderingStyle == RenderingStyle.Metallic)
									metallicMT.Count++;
								else if (subItem.renderingStyle == RenderingStyle.Sketch)
									sketchMT.Count++;
								else if (subItem.renderingStyle == RenderingStyle.Hatch)
									hatchMT.Count++;
								else if (subItem.texture == null)
									plasticMT.Count++;
								else
									texturedMT.Count++;
							}
							// In this branch texture is tested first. A textured body always
							// counts as textured, whatever its style or eval.
							if (subItem.texture != null)
								textured.Count++;
							else if (subItem.FillStyle == FillStyle.OpaqueMetal || subItem.renderingStyle == RenderingStyle.Metallic)
							{
								if (subItem.eval.eval == null)
									metallicL.Count++;
								else
									metallic.Count++;
							}
							else if (subItem.renderingStyle == RenderingStyle.Sketch)
							{
								if (subItem.eval.eval == null)
									sketchL.Count++;
								else
									sketch.Count++;
							}
							else if (subItem.renderingStyle == RenderingStyle.Hatch)
							{
								if (subItem.eval.eval == null)
									hatchL.Count++;
								else
									hatch.Count++;
							}
							else
							{
								if (subItem.eval.eval == null)
									plasticL.Count++;
								else
									plastic.Count++;
							}
						}
					}
					// entireBox takes every body with a display, hidden or not, and visibleBox
					// only the visible ones. Both are running fields, so repeated calls keep
					// growing them until UpdateEntireBoxes replaces them.
					if (subItem.bodyDisplay != null)
					{
						if (subItem.IsVisible)
							visibleBox += entireSubBox;
						entireBox += entireSubBox;
						displayState = BodyDisplayUpdateState.Max(displayState, subItem.bodyDisplay.RuntimeUpdateState);
					}

					renderItem.bodies[j] = subItem;
				}

				// The highest update state among this part's displayed bodies is stored here, and
				// UpdateEntireBoxes rebuilds it the same way.
				renderItem.lastMaximumDisplayUpdateState = displayState;
				AddRenderItem(renderItem, startIndex);
			}
		}
		/// <summary>
		/// Returns null, not an exception, when the container has no sketch item.
		/// </summary>
		public RenderSketchItem GetSketchItem(Sketch.ISketchCurveContainer container)
		{
			RenderSketchItem sketchItem;
			if (sketchToSketchItem.TryGetValue(container, out sketchItem))
				return sketchItem;
			else
				return null;
		}

		/// <summary>
		/// Returns true only when the body is mapped and its item has a per-face color table.
		/// Unmapped bodies give false.
		/// </summary>
		public bool HasFaceColorOverride(IDesignBody body)
		{
			RenderBodyItem bodyItem;
			if (bodyToItem.TryGetValue(body, out bodyItem))
			{
				return bodyItem.perFaceColor != null;
			}
			return false;
		}
		/// <summary>
		/// Returns false for unmapped bodies, and otherwise the item's explicitEdgeColor flag.
		/// </summary>
		public bool HasEdgeColorOverride(IDesignBody body)
		{
			RenderBodyItem bodyItem;
			if (bodyToItem.TryGetValue(body, out bodyItem))
			{
				return bodyItem.explicitEdgeColor;
			}
			return false;
		}
		public bool TryGetRenderPartItem(IPart key, out RenderPartItem item)
		{
			return this.partToItem.TryGetValue(key, out item);
		}
		/// <summary>
		/// Rebuilds both scene boxes and each part's maximum update state from scratch. It uses the
		/// same rules as CreateRenderPartItem, but only the bodies arrays are read.
		/// </summary>
		private void UpdateEntireBoxes()
		{
			var entrBox = Geometry.Box.Empty;
			var visBox = Geometry.Box.Empty;

			foreach (var partItem in this.parts)
			{
				// This is raised over every body with a display, visible or not.
				var opaqueFaceOnlyState = BodyDisplayUpdateState.Empty;

				foreach (var bodyItem in partItem.bodies)
				{
					Box entireSubBox;
					if (bodyItem.bodyDisplay != null)
						entireSubBox = partItem.Transform * bodyItem.bodyDisplay.BoundingBox;
					else
						entireSubBox = Box.Empty;

					if (bodyItem.bodyDisplay != null)
					{
						if (bodyItem.IsVisible)
							visBox += entireSubBox;
						entrBox += entireSubBox;
						opaqueFaceOnlyState = BodyDisplayUpdateState.Max(opaqueFaceOnlyState, bodyItem.bodyDisplay.RuntimeUpdateState);
					}
				}

				partItem.lastMaximumDisplayUpdateState = opaqueFaceOnlyState;
			}

			// The fields are replaced here, not added to, unlike the running sums in
			// CreateRenderPartItem.
			this.entireBox = entrBox;
			this.visibleBox = visBox;
		}

		/// <summary>
		/// Writes the part count, then one record per part. A record holds the id, name, transform,
		/// path ids, body and mesh records, then sketch curves. A reader has to take the fields
		/// back in this exact order.
		/// </summary>
		public void ToConnectStream(System.IO.BinaryWriter writer, GraphicsScene scene)
		{
			writer.Write(parts.Count);
			foreach (var part in parts)
			{
				var ipart = part.part;
				writer.Write(ipart.Id.VersionIndex);
				writer.Write(ipart.Id.Value);

				string name;
				if (Part.IsRootPart(ipart))
					name = DocManager.Instance.GetDocumentName(ipart.Context.Document);
				else
					name = CaptionHelper.GetName(ipart, true);
				// Names are written as an int char count followed by one 16-bit short per char.
				// For example, "abc" is 3 then three shorts. Null or empty names write only a 0
				// count.
				if (!string.IsNullOrEmpty(name))
				{
					char[] nameChars = name.ToCharArray();
					writer.Write(nameChars.Length);
					foreach (char ch in nameChars)
						writer.Write((short)ch);
				}
				else
					writer.Write(0);


				var doubles = part.transform.ToDouble();
				for (int i = 0; i < doubles.Length; ++i)
					writer.Write(doubles[i]);

				writer.Write(part.path.Length);
				for (int i = 0; i < part.path.Length; ++i)
				{
					writer.Write(part.path[i].Id.VersionIndex);
					writer.Write(part.path[i].Id.Value);
				}

				// The count covers bodies and meshes together. The records follow with no
				// separator, bodies first. A null meshes array adds nothing.
				var bodyItems = part.bodies.Length;
				if (part.meshes != null)
					bodyItems += part.meshes.Length;

				writer.Write(bodyItems);
				bool isMeshArray = false;
				// Bodies come first and meshes second. isMeshArray stays false for the first array
				// and is set after it ends, and a null array is skipped by the items != null test.
				foreach (var items in new[] { part.bodies, part.meshes })
				{
					int j = 0;
					for (; items != null && j < items.Length; j++)
					{
						RenderBodyItem subItem = items[j];
						// A zero pair stands in for a missing master eval, so every record keeps
						// the same leading fields.
						if (subItem.master.eval != null)
						{
							writer.Write(subItem.master.eval.Id.VersionIndex);
							writer.Write(subItem.master.eval.Id.Value);
						}
						else
						{
							writer.Write(0);
							writer.Write(0);
						}
						writer.Write(subItem.actualBodyDisplay.runtimeId);

						if (subItem.eval.eval != null)
							name = CaptionHelper.GetName(subItem.eval.eval, true);
						else
							name = null;
						if (!string.IsNullOrEmpty(name))
						{
							char[] nameChars = name.ToCharArray();
							writer.Write(nameChars.Length);
							foreach (char ch in nameChars)
								writer.Write((short)ch);
						}
						else
							writer.Write(0);


						// This branch is meant to write the face distinct colors once for all bodies of the part.
						// Theoretically, these could differ per body - supporting that is significantly more difficult.
						List<Pair<ObjectId, ColorValue>> faceColors = null;
						// j restarts for each array, so this also runs for the first mesh item,
						// not only the first body.
						if (j == 0)
						{
							faceColors = new List<Pair<ObjectId, ColorValue>>();
							// Overlay colors are added first and per-face colors after. A face
							// present in both maps appears twice, overlay entry first. Only keys
							// that are faces known to PerFaceInfo are kept.
							if (subItem.overlayOverride != null)
							{
								var perFaceInfo = subItem.actualBodyDisplay.PerFaceInfo;
								foreach (var pair in subItem.overlayOverride.ObjectsToColorsMap)
								{
									var face = pair.Key as Modeler.IFace;
									Modeler.IFaceInfo info;
									if (face != null && perFaceInfo.TryGetValue(face, out info))
									{
										var color = ColorValue.FromColor(pair.Value.Color);
										if (subItem.fillStyle == FillStyle.Transparent)
										{
											color = ColorValue.FromColorValue(90, color);
										}
										faceColors.Add(new Pair<ObjectId, ColorValue>(((FaceInfo)info).Id, color));
									}
								}
							}
							if (subItem.perFaceColor?.color != null)
							{
								var perFaceInfo = subItem.actualBodyDisplay.PerFaceInfo;
								foreach (var pair in subItem.perFaceColor.color)
								{
									Modeler.IFaceInfo info;
									if (perFaceInfo.TryGetValue(pair.Key, out info))
									{
										var color = ColorValue.FromColor(pair.Value.Color);
										if (subItem.fillStyle == FillStyle.Transparent)
										{
											color = ColorValue.FromColorValue(90, color);
										}
										faceColors.Add(new Pair<ObjectId, ColorValue>(((FaceInfo)info).Id, color));
									}
								}
							}
							// An empty list becomes null, so flag 4 and the color table are left
							// out.
							if (faceColors.Count == 0)
								faceColors = null;
						}


						Pair<int, ColorValue>[] edgeColors = null;
						// Only mesh items carry facet colors, read from the MeshDisplay cast of
						// the display.
						if (isMeshArray)
						{
							edgeColors = ((MeshDisplay)subItem.actualBodyDisplay).facetColor;
						}


						// Bit 1 means a transform ends the record, bit 2 marks a mesh item, and
						// bit 4 means a color table follows. For example, a mesh with a transform
						// and facet colors writes 1|2|4 = 7.
						int flags = 0;
						int visible = subItem.visible ? 1 : 0;

						if (subItem.transform != null)
							flags |= 1;
						if (isMeshArray)
							flags |= 2;
						if (faceColors != null || edgeColors != null)
							flags |= 4;

						writer.Write(flags);
						writer.Write((uint)subItem.bodyColor.Value);
						writer.Write((byte)visible);
						writer.Write((byte)subItem.fillStyle);
						writer.Write((byte)subItem.bodyType);
						writer.Write((byte)subItem.renderingStyle);
						writer.Write((byte)subItem.finishStyle);

						// Face colors take priority. When both tables exist, only the face colors
						// are written, as a count then (VersionIndex, Value, color) triples. Facet
						// colors are written as (int, color) pairs.
						if (faceColors != null)
						{
							writer.Write(faceColors.Count);
							foreach (var pair in faceColors)
							{
								writer.Write(pair.First.VersionIndex);
								writer.Write(pair.First.Value);
								writer.Write(pair.Second.Value);
							}
						}
						else if (edgeColors != null)
						{
							writer.Write(edgeColors.Length);
							foreach (var pair in edgeColors)
							{
								writer.Write(pair.First);
								writer.Write(pair.Second.Value);
							}
						}

						// The transform is written last and only when bit 1 is set, so the reader
						// uses the flag to know whether it is there.
						if (subItem.transform != null)
						{
							doubles = subItem.transform.ToDouble();
							for (int i = 0; i < doubles.Length; ++i)
								writer.Write(doubles[i]);
						}
					}
					isMeshArray = true;
				}

				// The curves are walked twice, first to count and then to write, so the count
				// comes before the records. Both passes call ProcessArguments with the same
				// arguments and must yield the same curves, or the count will not match.
				if (part.sketches != null)
				{
					int sketchCurveCount = 0;
					bool anyHidden = false;
					foreach (RenderSketchItem sketchItem in part.sketches)
					{
						if (sketchItem.ProcessArguments(false, false, ref anyHidden))
						{
							foreach (var pair in sketchItem.masterSketchRenderingData.WalkSketchCurves(
								Sketch.SectionPlaneInfo.Empty,
								sketchItem.curveVisibilityRanges,
								false,
								null,
								true))
							{
								sketchCurveCount++;
							}
						}
					}
					writer.Write(sketchCurveCount);
					// With zero curves, the count of 0 is the whole sketch section for this part.
					if (sketchCurveCount > 0)
					{
						var adjustColorVisibility = scene.AdjustSketchColor;
						foreach (RenderSketchItem sketchItem in part.sketches)
						{
							if (sketchItem.ProcessArguments(false, false, ref anyHidden))
							{
								foreach (var pair in sketchItem.masterSketchRenderingData.WalkSketchCurves(Sketch.SectionPlaneInfo.Empty, sketchItem.curveVisibilityRanges, false, null, true))
								{
									// Each curve record holds the walk value's id, the curve's id
									// pair, its name, its ARGB color as an int and a visibility
									// byte.
									writer.Write(pair.Value.id);
									writer.Write(pair.Key.Id.VersionIndex);
									writer.Write(pair.Key.Id.Value);

									var sketchName = CaptionHelper.GetName(pair.Key, true);
									if (!string.IsNullOrEmpty(sketchName))
									{
										char[] nameChars = sketchName.ToCharArray();
										writer.Write(nameChars.Length);
										foreach (char ch in nameChars)
											writer.Write((short)ch);
									}
									else
										writer.Write(0);

									ObjectLineStyleData curveLineStyleData = sketchItem.SketchLineStyleRenderingData.CurveLineStyleData[pair.Key];
									var color = GraphicsScene.GetSketchColor(curveLineStyleData.Color, curveLineStyleData.IsColorOverriden, adjustColorVisibility, false);
									writer.Write(color.ToArgb());

									// Visibility is resolved on the occurrence under this part's
									// path, using the stored build overrides rather than the
									// curve's own state.
									var isVisible = AppearanceHelper.IsVisible((IHasVisibility)Occurrence.GetEquivalentOccurrence(part.path, pair.Key), buildData.overrides);
									writer.Write((byte)(isVisible ? 1 : 0));
								}
							}
						}
					}
				}
				else
					writer.Write(0);
			}
		}

		/// <summary>
		/// Writes the same per-part layout as ToConnectStream, with two differences. Face colors
		/// are gathered for every body item rather than the first of each array, and a blocking
		/// section follows when AmiIntegration is on.
		/// </summary>
		public void ToWebLinkStream(System.IO.BinaryWriter writer, GraphicsScene scene)
		{
			writer.Write(parts.Count);
			foreach (var part in parts)
			{
				var ipart = part.part;
				writer.Write(ipart.Id.VersionIndex);
				writer.Write(ipart.Id.Value);

				string name;
				if (Part.IsRootPart(ipart))
					name = DocManager.Instance.GetDocumentName(ipart.Context.Document);
				else
					name = CaptionHelper.GetName(ipart, true);
				if (!string.IsNullOrEmpty(name))
				{
					char[] nameChars = name.ToCharArray();
					writer.Write(nameChars.Length);
					foreach (char ch in nameChars)
						writer.Write((short)ch);
				}
				else
					writer.Write(0);


				var doubles = part.transform.ToDouble();
				for (int i = 0; i < doubles.Length; ++i)
					writer.Write(doubles[i]);

				writer.Write(part.path.Length);
				for (int i = 0; i < part.path.Length; ++i)
				{
					writer.Write(part.path[i].Id.VersionIndex);
					writer.Write(part.path[i].Id.Value);
				}

				var bodyItems = part.bodies.Length;
				if (part.meshes != null)
					bodyItems += part.meshes.Length;

				writer.Write(bodyItems);
				bool isMeshArray = false;
				foreach (var items in new[] { part.bodies, part.meshes })
				{
					int j = 0;
					for (; items != null && j < items.Length; j++)
					{
						RenderBodyItem subItem = items[j];
						if (subItem.master.eval != null)
						{
							writer.Write(subItem.master.eval.Id.VersionIndex);
							writer.Write(subItem.master.eval.Id.Value);
						}
						else
						{
							writer.Write(0);
							writer.Write(0);
						}
						writer.Write(subItem.actualBodyDisplay.runtimeId);

						if (subItem.eval.eval != null)
							name = CaptionHelper.GetName(subItem.eval.eval, true);
						else
							name = null;
						if (!string.IsNullOrEmpty(name))
						{
							char[] nameChars = name.ToCharArray();
							writer.Write(nameChars.Length);
							foreach (char ch in nameChars)
								writer.Write((short)ch);
						}
						else
							writer.Write(0);


						List<Pair<ObjectId, ColorValue>> faceColors = null;
						// Every non-mesh item gets its own face color table here. Mesh items never
						// do, so for them flag 4 comes only from facet colors.
						if (! isMeshArray)
						{
							faceColors = new List<Pair<ObjectId, ColorValue>>();
							if (subItem.overlayOverride != null)
							{
								var perFaceInfo = subItem.actualBodyDisplay.PerFaceInfo;
								foreach (var pair in subItem.overlayOverride.ObjectsToColorsMap)
								{
									var face = pair.Key as Modeler.IFace;
									Modeler.IFaceInfo info;
									if (face != null && perFaceInfo.TryGetValue(face, out info))
									{
										var color = ColorValue.FromColor(pair.Value.Color);
										if (subItem.fillStyle == FillStyle.Transparent)
										{
											color = ColorValue.FromColorValue(90, color);
										}
										faceColors.Add(new Pair<ObjectId, ColorValue>(((FaceInfo)info).Id, color));
									}
								}
							}
							if (subItem.perFaceColor?.color != null)
							{
								var perFaceInfo = subItem.actualBodyDisplay.PerFaceInfo;
								foreach (var pair in subItem.perFaceColor.color)
								{
									Modeler.IFaceInfo info;
									if (perFaceInfo.TryGetValue(pair.Key, out info))
									{
										var color = ColorValue.FromColor(pair.Value.Color);
										if (subItem.fillStyle == FillStyle.Transparent)
										{
											color = ColorValue.FromColorValue(90, color);
										}
										faceColors.Add(new Pair<ObjectId, ColorValue>(((FaceInfo)info).Id, color));
									}
								}
							}
							if (faceColors.Count == 0)
								faceColors = null;
						}


						Pair<int, ColorValue>[] edgeColors = null;
						if (isMeshArray)
						{
							edgeColors = ((MeshDisplay)subItem.actualBodyDisplay).facetColor;
						}


						int flags = 0;
						int visible = subItem.visible ? 1 : 0;

						if (subItem.transform != null)
							flags |= 1;
						if (isMeshArray)
							flags |= 2;
						if (faceColors != null || edgeColors != null)
							flags |= 4;

						writer.Write(flags);
						writer.Write((uint)subItem.bodyColor.Value);
						writer.Write((byte)visible);
						writer.Write((byte)subItem.fillStyle);
						writer.Write((byte)subItem.bodyType);
						writer.Write((byte)subItem.renderingStyle);
						writer.Write((byte)subItem.finishStyle);

						if (faceColors != null)
						{
							writer.Write(faceColors.Count);
							foreach (var pair in faceColors)
							{
								writer.Write(pair.First.VersionIndex);
								writer.Write(pair.First.Value);
								writer.Write(pair.Second.Value);
							}
						}
						else if (edgeColors != null)
						{
							writer.Write(edgeColors.Length);
							foreach (var pair in edgeColors)
							{
								writer.Write(pair.First);
								writer.Write(pair.Second.Value);
							}
						}

						if (subItem.transform != null)
						{
							doubles = subItem.transform.ToDouble();
							for (int i = 0; i < doubles.Length; ++i)
								writer.Write(doubles[i]);
						}
					}
					isMeshArray = true;
				}

				if (part.sketches != null)
				{
					int sketchCurveCount = 0;
					bool anyHidden = false;
					foreach (RenderSketchItem sketchItem in part.sketches)
					{
						if (sketchItem.ProcessArguments(false, false, ref anyHidden))
						{
							foreach (var pair in sketchItem.masterSketchRenderingData.WalkSketchCurves(
								Sketch.SectionPlaneInfo.Empty,
								sketchItem.curveVisibilityRanges,
								false,
								null,
								true))
							{
								sketchCurveCount++;
							}
						}
					}
					writer.Write(sketchCurveCount);
					if (sketchCurveCount > 0)
					{
						var adjustColorVisibility = scene.AdjustSketchColor;
						foreach (RenderSketchItem sketchItem in part.sketches)
						{
							if (sketchItem.ProcessArguments(false, false, ref anyHidden))
							{
								foreach (var pair in sketchItem.masterSketchRenderingData.WalkSketchCurves(Sketch.SectionPlaneInfo.Empty, sketchItem.curveVisibilityRanges, false, null, true))
								{
									writer.Write(pair.Value.id);
									writer.Write(pair.Key.Id.VersionIndex);
									writer.Write(pair.Key.Id.Value);

									var sketchName = CaptionHelper.GetName(pair.Key, true);
									if (!string.IsNullOrEmpty(sketchName))
									{
										char[] nameChars = sketchName.ToCharArray();
										writer.Write(nameChars.Length);
										foreach (char ch in nameChars)
											writer.Write((short)ch);
									}
									else
										writer.Write(0);

									ObjectLineStyleData curveLineStyleData = sketchItem.SketchLineStyleRenderingData.CurveLineStyleData[pair.Key];
									var color = GraphicsScene.GetSketchColor(curveLineStyleData.Color, curveLineStyleData.IsColorOverriden, adjustColorVisibility, false);
									writer.Write(color.ToArgb());

									var isVisible = AppearanceHelper.IsVisible((IHasVisibility)Occurrence.GetEquivalentOccurrence(part.path, pair.Key), buildData.overrides);
									writer.Write((byte)(isVisible ? 1 : 0));
								}
							}
						}
					}
				}
				else
					writer.Write(0);

				// When AmiIntegration is off, nothing at all is written here. The reader must know
				// the same setting to parse the record.
				if (GraphicsSceneContext.AmiIntegration)
				{
					// A part with no blocking array writes a count of 0.
					if (part.blocking != null)
					{
						writer.Write(part.blocking.Length);
						foreach (RenderBlockingItem blockingItem in part.blocking)
						{
							// Each blocking record holds the master's id pair, the display
							// runtimeId, the name and a flags int whose bit 0 is visibility.
							var blockingInstance = Occurrence.GetMaster(blockingItem.Blocking);
							writer.Write(blockingInstance.Id.VersionIndex);
							writer.Write(blockingInstance.Id.Value);
							writer.Write(blockingItem.Display.runtimeId);
							var blockingName = CaptionHelper.GetName(blockingItem.Blocking, true);
							if (!string.IsNullOrEmpty(blockingName))
							{
								char[] nameChars = blockingName.ToCharArray();
								writer.Write(nameChars.Length);
								foreach (char ch in nameChars)
									writer.Write((short)ch);
							}
							else
								writer.Write(0);

							var FillStyleFlag = 0;
							if (blockingItem.IsVisible)
								FillStyleFlag = 1 << 0;
							writer.Write(FillStyleFlag);
							writer.Write(blockingInstance.BlockMaterials.Count);
							// One scratch RenderBodyItem, tied to this part, is reused to turn
							// each material body's colors into the written values. Each value is
							// read right after its own SetColors call.
							var rbi = new RenderBodyItem(null);
							rbi.item = part;
							foreach (var material in blockingInstance.BlockMaterials)
							{
								writer.Write(material.HexaId);

								// Bit 0 marks an active material and bit 1 a visible one. For
								// example, active and visible gives 3, and visible but inactive
								// gives 2.
								FillStyleFlag = 0;
								if (material.IsActive)
									FillStyleFlag = 1 << 0;
								if (RenderPartItem.IsBlockMaterialVisible(material, part.path, buildData.overrides))
									FillStyleFlag |= 1 << 1;

								writer.Write(FillStyleFlag);

								// Each material body writes its id pair, its body color and edge
								// color as uints, and its fill style as a byte.
								writer.Write(material.Bodies.Count);
								foreach (var materialBody in material.Bodies)
								{
									writer.Write(materialBody.Id.VersionIndex);
									writer.Write(materialBody.Id.Value);

									var color = AppearanceHelper.GetColor(materialBody, buildData.overrides);
									var edgeColor = RenderBodyItem.GetEdgeColor(materialBody, buildData.overrides);
									rbi.SetColors(color, edgeColor);
									var fillStyle = AppearanceHelper.GetFillStyle(materialBody, buildData.overrides);
									writer.Write((uint)rbi.bodyColor.Value);
									writer.Write((uint)rbi.edgeColor.Value);
									writer.Write((byte)fillStyle);
								}

							}
						}
					}
					else
						writer.Write(0);
				}
			}
		}
	}
}
