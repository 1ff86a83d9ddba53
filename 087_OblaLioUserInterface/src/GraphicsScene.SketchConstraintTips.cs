/*
 * Builds, hit-tests, draws and opens the on-screen icons for sketch constraints, and hit-tests and
 * draws the caret for editable markup text. CheckAddSketchCostraintRef files each constraint icon
 * into a grid keyed by plane and cell. Icons that land in the same cell merge into a group head
 * with a negative Id, whose members hang off its Next chain, while all icons of one item are
 * linked into a circular Other ring. Selection, drawing, clicking and group listing all find a
 * tip's ref by matching RefId around its item's ring and then follow Next for group members.
 * Opening a group stores its head in sketchConstraintItemOpen, lays out and unhides its members,
 * and HideSketchConstraintBox reverses that.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Places one icon for item at anchor + dir * param.ps and links it into the maps held in
		/// param. The point is projected onto the item's plane, and its UV is bucketed into square
		/// cells of side param.r with Math.Floor, so for r = 1 a U of 2.5 falls in cell 2 and a U
		/// of -0.5 in cell -1. If TryGetMate reports no mate for the cell, the new ref becomes that
		/// cell's visible entry in vSet; otherwise it joins the cell's group as a hidden member.
		/// </summary>
		private static void CheckAddSketchCostraintRef(ref CheckAddSketchCostraintRefParam param, SketchConstraintItem item, int id, Point3D anchor, Vector dir)
		{
			while (true)
			{
				Point3D point3D = anchor + dir * param.ps;
				ParamUV projected = item.Plane.ProjectPoint(point3D).Param;
				int cellU = (int)Math.Floor(projected.U / param.r);
				int cellV = (int)Math.Floor(projected.V / param.r);
				SketchConstraintItemRef sketchConstraintItemRef;
				SketchConstraintItemRef sketchConstraintItemRef3;
				SketchConstraintItemKey key = new SketchConstraintItemKey(item.Plane, cellU, cellV);
				SketchConstraintItemRef sketchConstraintItemRef2;
				if (!TryGetMate(ref param, key, point3D, out sketchConstraintItemRef2))
				{
					param.vSet[key] = (sketchConstraintItemRef = new SketchConstraintItemRef(point3D, item, id));
				}
				else
				{
					// A positive mate Id means the cell still holds a single plain icon. The mate
					// becomes a group head: a hidden copy of it is inserted as the first member in
					// its Next chain and spliced into its item's Other ring right after it, then
					// the mate's Id is negated so later code recognizes a head, and the mate is
					// hidden.
					if (sketchConstraintItemRef2.Id > 0)
					{
						sketchConstraintItemRef = new SketchConstraintItemRef(sketchConstraintItemRef2.Anchor, sketchConstraintItemRef2.Item, sketchConstraintItemRef2.Id)
						{
							Hide = true,
							Next = sketchConstraintItemRef2.Next
						};
						sketchConstraintItemRef2.Next = sketchConstraintItemRef;
						sketchConstraintItemRef.Other = sketchConstraintItemRef2.Other;
						sketchConstraintItemRef2.Other = sketchConstraintItemRef;
						sketchConstraintItemRef2.Id = -sketchConstraintItemRef2.Id;
						sketchConstraintItemRef2.Hide = true;
					}
					// The member takes the head's anchor rather than its own point, so every
					// member of a cell shares one position until the group is opened. It is pushed
					// directly after the head, so members run newest first and the head's own copy
					// ends up last.
					sketchConstraintItemRef = new SketchConstraintItemRef(sketchConstraintItemRef2.Anchor, item, id)
					{
						Hide = true,
						Next = sketchConstraintItemRef2.Next
					};
					sketchConstraintItemRef2.Next = sketchConstraintItemRef;
				}
				// hSet maps each item to one ref of its Other ring; the first ref seen for an item
				// becomes that entry, and later refs are spliced into the ring directly after it.
				if (!param.hSet.TryGetValue(sketchConstraintItemRef.Item, out sketchConstraintItemRef3))
				{
					param.hSet.Add(sketchConstraintItemRef.Item, sketchConstraintItemRef);
					break;
				}
				sketchConstraintItemRef.Other = sketchConstraintItemRef3.Other;
				sketchConstraintItemRef3.Other = sketchConstraintItemRef;
				break;
			}
		}

		/// <summary>
		/// Returns a hit for each constraint icon whose square the cursor ray crosses. While a
		/// group box is open, only the open head and its Next chain are tested, including members
		/// left hidden; otherwise every ref in visibleSketchConstraints is tested. The square lies
		/// in the section plane with a half-size of 16 pixels scaled by iconScale and DpiScale,
		/// slightly smaller than the 18 used when drawing.
		/// </summary>
		private SelectionHitList SelectSketchConstraints(RenderList renderList, ICursorRay cursorRay)
		{
			while (true)
			{
				SelectionHitList selectionHitList = new SelectionHitList();
				if (updateFitZoom)
				{
					UpdateFitZoom();
					updateFitZoom = false;
				}
				CheckUpdateVisibleSketchConstraints(renderList, out double iconScale);
				if (visibleSketchConstraints != null)
				{
					ILine ray = cursorRay.Ray;
					Point3D zero = Point3D.Origin;
					// For example, pixelSize 0.5, iconScale 1 and DpiScale 1 give a half-size of 8
					// units, so a 16-unit square around each anchor.
					double halfSize = pixelSize * iconScale * 16.0 * DpiScale;
					IPlane sectionPlane = ((IHasSectionSiteReadOnly)hostWindow).SectionPlane;
					Direction dirX = sectionPlane.DirX;
					Direction dirY = sectionPlane.DirY;
					if (sketchConstraintItemOpen != null)
					{
						SketchConstraintItemRef sketchConstraintItemRef = sketchConstraintItemOpen;
						do
						{
							Point3D anchor = sketchConstraintItemRef.Anchor;
							// With dirY taken as up, p is the upper-left corner, p2 the
							// lower-left, p3 the lower-right and p4 the upper-right. The square is
							// split into triangles (p, p2, p3) and (p3, p4, p). The second is
							// tried only when the first misses, so a ref adds at most one hit, and
							// zero receives the intersection point stored in the hit.
							Point3D point = anchor - dirX * halfSize;
							Point3D p = point + dirY * halfSize;
							Point3D p2 = point - dirY * halfSize;
							Point3D point2 = anchor + dirX * halfSize;
							Point3D p3 = point2 - dirY * halfSize;
							Point3D p4 = point2 + dirY * halfSize;
							Triangle3D triangle3D = new Triangle3D(p, p2, p3);
							if (triangle3D.Intersect2(ray, ref zero))
							{
								SketchConstraintTip sketchConstraintTip = sketchConstraintItemRef.Tip;
								if (sketchConstraintTip == null)
								{
									// The tip is created on first hit and cached on the ref, so
									// later selections and draws reuse one tip object per ref.
									sketchConstraintTip = (sketchConstraintItemRef.Tip = new SketchConstraintTip(sketchConstraintItemRef.Item.Constraint, sketchConstraintItemRef));
								}
								SelectionHit selectionHit = new SelectionHit(sketchConstraintTip, zero, ray);
								selectionHitList.Add(selectionHit);
							}
							else
							{
								triangle3D = new Triangle3D(p3, p4, p);
								if (triangle3D.Intersect2(ray, ref zero))
								{
									SketchConstraintTip sketchConstraintTip = sketchConstraintItemRef.Tip;
									if (sketchConstraintTip == null)
									{
										sketchConstraintTip = (sketchConstraintItemRef.Tip = new SketchConstraintTip(sketchConstraintItemRef.Item.Constraint, sketchConstraintItemRef));
									}
									SelectionHit selectionHit = new SelectionHit(sketchConstraintTip, zero, ray);
									selectionHitList.Add(selectionHit);
								}
							}
							sketchConstraintItemRef = sketchConstraintItemRef.Next;
						}
						while (sketchConstraintItemRef != null);
					}
					else
					{
						foreach (SketchConstraintItemRef sketchConstraintItemRef2 in visibleSketchConstraints)
						{
							Point3D anchor2 = sketchConstraintItemRef2.Anchor;
							Point3D point3 = anchor2 - dirX * halfSize;
							Point3D p5 = point3 + dirY * halfSize;
							Point3D p6 = point3 - dirY * halfSize;
							Point3D point4 = anchor2 + dirX * halfSize;
							Point3D p7 = point4 - dirY * halfSize;
							Point3D p8 = point4 + dirY * halfSize;
							Triangle3D triangle3D = new Triangle3D(p5, p6, p7);
							if (triangle3D.Intersect2(ray, ref zero))
							{
								SketchConstraintTip sketchConstraintTip = sketchConstraintItemRef2.Tip;
								if (sketchConstraintTip == null)
								{
									sketchConstraintTip = (sketchConstraintItemRef2.Tip = new SketchConstraintTip(sketchConstraintItemRef2.Item.Constraint, sketchConstraintItemRef2));
								}
								SelectionHit selectionHit = new SelectionHit(sketchConstraintTip, zero, ray);
								selectionHitList.Add(selectionHit);
							}
							else
							{
								triangle3D = new Triangle3D(p7, p8, p5);
								if (triangle3D.Intersect2(ray, ref zero))
								{
									SketchConstraintTip sketchConstraintTip = sketchConstraintItemRef2.Tip;
									if (sketchConstraintTip == null)
									{
										sketchConstraintTip = (sketchConstraintItemRef2.Tip = new SketchConstraintTip(sketchConstraintItemRef2.Item.Constraint, sketchConstraintItemRef2));
									}
									SelectionHit selectionHit = new SelectionHit(sketchConstraintTip, zero, ray);
									selectionHitList.Add(selectionHit);
								}
							}
						}
					}
				}
				return selectionHitList;
			}
		}

		/// <summary>
		/// Draws a tip's highlight. A plain tip (RefId &gt; 0) first draws the curves of its
		/// constraint's dimension selections in the selection style. The ref with the tip's RefId
		/// is then found in the item's Other ring. A group head (RefId &lt; 0) draws only the group
		/// icon at that ref. A plain tip draws every non-hidden ref of the ring, each with the
		/// atlas icon picked by its item's Id.
		/// </summary>
		internal void DrawSketchConstraintTip(ISketchConstraintTip sketchConstraintTip, SelectionStyle selectionStyle)
		{
			SketchConstraintTip masterTip = (SketchConstraintTip)Occurrence.GetMaster(sketchConstraintTip);
			if (masterTip.RefId > 0)
			{
				for (int i = 0; i < masterTip.Item.Constraint.DimensionSelections.Count; i++)
				{
					SketchSelection sketchSelection = masterTip.Item.Constraint.DimensionSelections[i];
					IEvaluation curveEval = sketchSelection.CurveEval;
					if (curveEval != null)
					{
						DrawObject(curveEval, selectionStyle);
					}
				}
			}
			if (sketchConstraints != null && sketchConstraints.TryGetValue(masterTip.Item, out SketchConstraintItemRef value))
			{
				SketchConstraintItemRef sketchConstraintItemRef = value;
				do
				{
					// If no ref in the ring matches, the walk stops back at value, which is then
					// used as the starting ref.
					if (sketchConstraintItemRef.Id == masterTip.RefId)
					{
						break;
					}
					sketchConstraintItemRef = sketchConstraintItemRef.Other;
				}
				while (sketchConstraintItemRef != value);
				value = sketchConstraintItemRef;
				// Icons shrink more slowly than the zoom and never grow past full size: a
				// zoomFit/zoom of 0.25 gives sqrt = 0.5, and any ratio of 1 or more is clamped to
				// 1.
				double iconScale = zoomFit / zoom;
				if (iconScale >= 1.0)
				{
					iconScale = 1.0;
				}
				else
				{
					iconScale = Math.Sqrt(iconScale);
				}
				double halfSize = pixelSize * iconScale * 18.0 * DpiScale;
				// Atlas entries from index 40 on form a second icon set, chosen when the
				// background brightness is at least 0.45.
				int atlasOffset = ((!(backgroundFillColorBrightness >= 0.45f)) ? 0 : 40);
				IPlane screenPlane = ScreenPlane;
				Direction dirX = screenPlane.DirX;
				Direction dirY = screenPlane.DirY;
				// Each Set call returns the state it replaced; all of them are restored in reverse
				// order once drawing ends.
				int stateOld = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
				int stateOld2 = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
				int stateOld3 = DxWrapper.Gx.Device.SetSamplerState(0, DxWrapper.Device.SamplerStateUcVcFlA1);
				DxWrapper.EffectHandle effectOld = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderRefImage);
				DxWrapper.Texture effectOld2 = DxWrapper.Gx.Device.SetTexture(0, GraphicsSceneContext.constraints);
				DxWrapper.Gx.Device.BeginProgram();
				float alphaScale = DxWrapper.Gx.Device.SetAlphaScale(0.9f);
				DxWrapper.GraphicsBufferPositionTextured graphicsBufferPositionTextured = DxWrapper.Gx.Device.DynamicPositionTextured;
				// The locked buffer holds 480 vertices, which is 80 quads of six vertices. Because
				// 480 is a multiple of 6, the counter reaches exactly 480 when the buffer is full.
				DxWrapper.Gx.Device.Dynamic.Lock(480, graphicsBufferPositionTextured);
				int vertexCount = 0;
				double texV1;
				double texV2;
				double u;
				double v;
				if (masterTip.RefId < 0)
				{
					int atlasIndex = atlasOffset;
					Point3D anchor = value.Anchor;
					Point3D point = anchor - dirX * halfSize;
					Point3D point2 = point + dirY * halfSize;
					Point3D point3 = point - dirY * halfSize;
					Point3D point4 = anchor + dirX * halfSize;
					Point3D point5 = point4 - dirY * halfSize;
					Point3D point6 = point4 + dirY * halfSize;
					// The atlas is 8 cells of 92 pixels across 736 and rows of 92 down 920, so a
					// cell spans 0.125 in U and 0.1 in V. Here v holds the left coordinate and u
					// the right one. For index 41, column 1 gives 0.125 to 0.25 and row 5 gives
					// 0.5 to 0.6.
					v = atlasIndex % 8 * 92 / 736f;
					u = v + 0.125;
					// An open head swaps its top and bottom V coordinates, so its group icon is
					// drawn flipped vertically.
					if (value.Open)
					{
						texV2 = atlasIndex / 8 * 92 / 920f;
						texV1 = texV2 + 0.1f;
					}
					else
					{
						texV1 = atlasIndex / 8 * 92 / 920f;
						texV2 = texV1 + 0.1f;
					}
					// Two triangles per quad: upper-left, lower-left, lower-right, then
					// lower-right, upper-right, upper-left, matching the winding used for hit
					// testing.
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point2, v, texV1);
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point3, v, texV2);
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point5, u, texV2);
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point5, u, texV2);
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point6, u, texV1);
					graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point2, v, texV1);
				}
				else
				{
					SketchConstraintItemRef sketchConstraintItemRef2;
					do
					{
						if (!sketchConstraintItemRef.Hide)
						{
							Point3D anchor2 = sketchConstraintItemRef.Anchor;
							Point3D point7 = anchor2 - dirX * halfSize;
							Point3D point8 = point7 + dirY * halfSize;
							Point3D point9 = point7 - dirY * halfSize;
							Point3D point10 = anchor2 + dirX * halfSize;
							Point3D point11 = point10 - dirY * halfSize;
							Point3D point12 = point10 + dirY * halfSize;
							int atlasIndex = sketchConstraintItemRef.Item.Id + atlasOffset;
							v = atlasIndex % 8 * 92 / 736f;
							texV1 = atlasIndex / 8 * 92 / 920f;
							u = v + 0.125;
							texV2 = texV1 + 0.1f;
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point8, v, texV1);
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point9, v, texV2);
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point11, u, texV2);
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point11, u, texV2);
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point12, u, texV1);
							graphicsBufferPositionTextured[vertexCount++] = new DxWrapper.CustomVertex.PositionTextured(point8, v, texV1);
							// A full buffer is drawn and relocked at once, so a ring of any length
							// is drawn in batches of 80 icons.
							if (vertexCount >= 480)
							{
								DxWrapper.Gx.Device.Dynamic.Unlock();
								DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionTextured.StrideSize);
								DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, vertexCount);
								vertexCount = 0;
								DxWrapper.Gx.Device.Dynamic.Lock(480, graphicsBufferPositionTextured);
							}
						}
						// Stops on returning to the starting ref, so each ref of the ring is
						// visited once.
						sketchConstraintItemRef2 = sketchConstraintItemRef.Other;
						sketchConstraintItemRef = sketchConstraintItemRef2;
					}
					while (sketchConstraintItemRef2 != value);
				}
				// The buffer is always unlocked, but a draw call is issued only for leftover
				// vertices.
				DxWrapper.Gx.Device.Dynamic.Unlock();
				if (vertexCount > 0)
				{
					DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionTextured.StrideSize);
					DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, vertexCount);
				}
				DxWrapper.Gx.Device.EndProgram();
				DxWrapper.Gx.Device.SetAlphaScale(alphaScale);
				DxWrapper.Gx.Device.SetTexture(0, effectOld2);
				DxWrapper.Gx.Device.SetSamplerState(0, stateOld3);
				DxWrapper.Gx.Device.SetProgram(effectOld);
				DxWrapper.Gx.Device.SetBlendState(stateOld2);
				DxWrapper.Gx.Device.SetDepthState(stateOld);
			}
		}

		/// <summary>
		/// Closes the open group box. It hides every member in the head's Next chain, clears the
		/// head's Open flag and the field, and redraws only when update is true; with no open box
		/// it does nothing. The do loop reads the first member at once, relying on each group head
		/// having at least one member, as CheckAddSketchCostraintRef always inserts one.
		/// </summary>
		public void HideSketchConstraintBox(bool update)
		{
			while (true)
			{
				if (sketchConstraintItemOpen != null)
				{
					SketchConstraintItemRef next = sketchConstraintItemOpen.Next;
					do
					{
						next.Hide = true;
						next = next.Next;
					}
					while (next != null);
					sketchConstraintItemOpen.Open = false;
					sketchConstraintItemOpen = null;
					if (update)
					{
						UpdateScene(UpdateSceneType.RedrawEtc, false, false);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Handles a click on a tip. A null tip closes any open box with a redraw and returns
		/// false. Only group-head tips (RefId &lt; 0) whose item is in sketchConstraints are
		/// handled; they redraw and return true. Clicking the open head closes its box, and
		/// clicking another head closes the previous box and opens this one. All other tips return
		/// false with no change.
		/// </summary>
		internal bool OnSketchConstraintTipClick(ISketchConstraintTip itip)
		{
			if (itip == null)
			{
				if (sketchConstraintItemOpen != null)
				{
					HideSketchConstraintBox(update: true);
				}
			}
			else
			{
				SketchConstraintTip sketchConstraintTip = (SketchConstraintTip)Occurrence.GetMaster(itip);
				if (sketchConstraintTip.RefId < 0 && sketchConstraints.TryGetValue(sketchConstraintTip.Item, out SketchConstraintItemRef value))
				{
					SketchConstraintItemRef sketchConstraintItemRef = value;
					do
					{
						if (sketchConstraintItemRef.Id == sketchConstraintTip.RefId)
						{
							break;
						}
						sketchConstraintItemRef = sketchConstraintItemRef.Other;
					}
					while (sketchConstraintItemRef != value);
					// When the ring holds no ref with this Id, nothing is toggled, but the scene
					// is still redrawn and true returned.
					if (sketchConstraintItemRef.Id == sketchConstraintTip.RefId)
					{
						if (sketchConstraintItemRef.Open)
						{
							HideSketchConstraintBox(update: false);
						}
						else
						{
							// The previous box is closed inline instead of through
							// HideSketchConstraintBox, because sketchConstraintItemOpen is
							// reassigned right after.
							if (sketchConstraintItemOpen != null)
							{
								value = sketchConstraintItemOpen.Next;
								do
								{
									value.Hide = true;
									value = value.Next;
								}
								while (value != null);
								sketchConstraintItemOpen.Open = false;
							}
							sketchConstraintItemRef.Open = true;
							sketchConstraintItemOpen = sketchConstraintItemRef;
							if (updateFitZoom)
							{
								UpdateFitZoom();
								updateFitZoom = false;
							}
							double iconScale = zoomFit / zoom;
							if (iconScale >= 1.0)
							{
								iconScale = 1.0;
							}
							else
							{
								iconScale = Math.Sqrt(iconScale);
							}
							IPlane screenPlane = ScreenPlane;
							Direction dirX = screenPlane.DirX;
							Direction dirY = screenPlane.DirY;
							double pixel = pixelSize * iconScale * DpiScale;
							// Icon centres in the box are 30 scaled screen pixels apart.
							double spacing = pixel * 30.0;
							// The first member sits one spacing right of the head anchor and one
							// spacing down, along -dirY.
							Vector vector = dirX * spacing - dirY * spacing;
							int boxMinU = 0;
							double boxMinV = spacing;
							int column = 0;
							int rows = 1;
							int maxColumns = 1;
							HashSet<SketchConstraintItem> hashSet = new HashSet<SketchConstraintItem>();
							// Each distinct item takes the next slot of a grid four columns wide.
							// Later refs to an item already placed stay hidden and keep their old
							// anchor.
							value = sketchConstraintItemOpen.Next;
							SketchConstraintItemRef next;
							do
							{
								if (!hashSet.Contains(value.Item))
								{
									value.Hide = false;
									value.Anchor = sketchConstraintItemOpen.Anchor + vector;
									// maxColumns records the widest row seen so far, which is used as
									// the box width.
									if (maxColumns < (column = column + 1))
									{
										maxColumns = column;
									}
									// After the fourth icon of a row, the column resets and the
									// offset moves to the first slot of the next row.
									if (column > 3)
									{
										column = 0;
										rows++;
										vector = dirX * spacing - dirY * spacing * (double)rows;
									}
									else
									{
										vector += dirX * spacing;
									}
									hashSet.Add(value.Item);
								}
								next = value.Next;
								value = next;
							}
							while (next != null);
							// With five items the loop ends with rows 2, column 1 and maxColumns
							// 4. With exactly four, the column wrapped to 0 and rows became 2, so
							// it drops back to 1 because the second row is empty.
							if (column == 0)
							{
								rows--;
							}
							// The box spans U from 0 to spacing * maxColumns, and V from one
							// spacing to spacing * rows, then grows by an 18-pixel margin. Five
							// items give U 0 to 138 and V 12 to 78, in pixels times pixel.
							double boxMaxU = spacing * (double)maxColumns;
							double boxMaxV = spacing * (double)rows;
							spacing = pixel * 18.0;
							boxMaxU += spacing;
							boxMinV -= spacing;
							boxMaxV += spacing;
							sketchConstraintBox = new BoxUV(new Interval(boxMinU, boxMaxU), new Interval(boxMinV, boxMaxV));
						}
					}
					UpdateScene(UpdateSceneType.RedrawEtc, false, false);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lists a group's members as tips, one per distinct item, in Next-chain order, creating
		/// and caching tips as needed. Only tips whose Many flag is set and whose ref is found in
		/// the item's ring are handled. Otherwise, or for an empty list, it returns false with
		/// group null. The first member is read at once, so the matched ref must have a Next chain.
		/// </summary>
		public bool TryGetConstraintTipGroup(ISketchConstraintTip tip, out IList<SketchConstraintTip> group)
		{
			while (true)
			{
				group = null;
				if (tip.Many)
				{
					SketchConstraintTip sketchConstraintTip = (SketchConstraintTip)Occurrence.GetMaster(tip);
					if (sketchConstraints.TryGetValue(sketchConstraintTip.Item, out SketchConstraintItemRef value))
					{
						SketchConstraintItemRef sketchConstraintItemRef = value;
						do
						{
							if (sketchConstraintItemRef.Id == sketchConstraintTip.RefId)
							{
								break;
							}
							sketchConstraintItemRef = sketchConstraintItemRef.Other;
						}
						while (sketchConstraintItemRef != value);
						if (sketchConstraintItemRef.Id == sketchConstraintTip.RefId)
						{
							group = new List<SketchConstraintTip>();
							value = sketchConstraintItemRef.Next;
							HashSet<SketchConstraintItem> hashSet = new HashSet<SketchConstraintItem>();
							SketchConstraintItemRef next;
							do
							{
								if (!hashSet.Contains(value.Item))
								{
									hashSet.Add(value.Item);
									SketchConstraintTip sketchConstraintTip2 = value.Tip;
									if (sketchConstraintTip2 == null)
									{
										sketchConstraintTip2 = (value.Tip = new SketchConstraintTip(value.Item.Constraint, value));
									}
									group.Add(sketchConstraintTip2);
								}
								next = value.Next;
								value = next;
							}
							while (next != null);
							if (group.Count > 0)
							{
								return true;
							}
							group = null;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Replays a drag selection from p0 to p1 through the tool's mouse handler. It moves to p0,
		/// presses left with the control and shift flags, then moves to p1 and releases. Both
		/// corners are first projected to screen pixels and truncated to int. DownPoint is p0
		/// during the replay and is always restored. Exceptions are only written to the trace, and
		/// tools that are not IMouseHandler get no calls.
		/// </summary>
		public void BoxSelect(IInteractionTool tool, Point3D p0, Point3D p1, bool controlSelection, bool shiftSelection)
		{
			while (true)
			{
				Point? downPoint = DownPoint;
				try
				{
					Project(ref p0);
					Project(ref p1);
					if (tool is IMouseHandler mouseHandler)
					{
						DownPoint = new Point((int)p0.X, (int)p0.Y);
						MouseHandlerEventArgs e = new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.None, 0, (int)p0.X, (int)p0.Y, 0));
						CursorRay cursorRay = new CursorRay(this, (int)p0.X, (int)p0.Y, true);
						mouseHandler.OnMouseMove(e, cursorRay);
						e = new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.Left, 0, (int)p0.X, (int)p0.Y, 0));
						e.ControlSelection = controlSelection;
						e.ShiftSelection = shiftSelection;
						mouseHandler.OnMouseDown(e, cursorRay);
						mouseDownTime = DateTime.MinValue;
						e = new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.Left, 0, (int)p1.X, (int)p1.Y, 0));
						cursorRay = new CursorRay(this, (int)p1.X, (int)p1.Y, true);
						mouseHandler.OnMouseMove(e, cursorRay);
						// The same event object carries into OnMouseUp, so any Cancel value set
						// during the move is cleared first.
						e.Cancel = false;
						mouseHandler.OnMouseUp(e, cursorRay);
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
				finally
				{
					DownPoint = downPoint;
				}
				break;
			}
		}

		/// <summary>
		/// Hit-tests screen point (x, y) against a markup text frame drawn at anchor. It returns
		/// Frame when the point is within about four pixels of a frame edge. It returns Position,
		/// with position set to the caret index, when the point maps to a valid text position. It
		/// returns Undefined for empty text or an invalid position, and position stays -1 except on
		/// Position.
		/// </summary>
		public HitTestConnectTextCode HitTestConnectText(double x, double y, string text, Point3D anchor, string font, double fontSize, ConnectMarkUp markUp, out int position)
		{
			while (true)
			{
				position = -1;
				if (string.IsNullOrEmpty(text))
				{
					return HitTestConnectTextCode.Undefined;
				}
				float factor = OblaLioWebSocketClient.Fonts[GraphicsSceneContext.MarkupFont].Factor;
				Matrix matrix = Matrix.CreateTransformToFrame(new Frame(anchor, projectionInverse.DirX, projectionInverse.DirY));
				double pixelSize = GetPixelSize(anchor);
				// The 25.4 and 96 factors turn millimetres into pixels at 96 per inch. The result
				// is then scaled by the pixel size at the anchor times the markup's pixel size
				// over the scene's pixel size, and later divided by the font's factor.
				fontSize = fontSize / 25.4 * 96.0 * pixelSize * markUp.PixelSize / this.pixelSize;
				// The string measured is the host window's ConnectText; the text argument is only
				// checked for emptiness above.
				string connectText = HostWindow.ConnectText;
				OblaLio.Annotations.Text measuredText = OblaLio.Annotations.Text.MakeText();
				measuredText.InsertText(1, connectText);
				FontProperties fontProperties = new FontProperties();
				fontProperties.FontName = GraphicsSceneContext.MarkupFont;
				fontProperties.FontSize = fontSize / (double)factor;
				fontProperties.Color = GraphicsSceneContext.MarkupFontColor;
				measuredText.SetFontProperties(fontProperties);
				double height = measuredText.Paragraphs[0].Lines[0].Height;
				double margin = this.pixelSize * 2.0;
				// Frame corners padded by two pixels: top-left p and bottom-right p2, built in the
				// anchor frame and then projected. After projection, y3 is the top, y2 the bottom,
				// x2 the left and x3 the right.
				Point3D p = matrix * new Point3D(0.0 - margin, height + margin, 0.0);
				Point3D p2 = matrix * new Point3D(0.0 + measuredText.Width + margin, height - measuredText.Height - margin, 0.0);
				Project(ref p);
				Project(ref p2);
				double y2 = p2.Y;
				double y3 = p.Y;
				double x2 = p.X;
				double x3 = p2.X;
				// Near the left or right edge within the frame's height, or near the top or bottom
				// edge within its width, counts as a frame hit, reached by breaking to the Frame
				// return.
				if (y >= y3 - 4.0 && y <= y2 + 3.0 && ((x >= x2 - 4.0 && x <= x2 + 4.0) || (x >= x3 - 4.0 && x <= x3 + 4.0)))
				{
					break;
				}
				if (x >= x2 - 4.0 && x <= x3 + 3.0)
				{
					if (y >= y3 - 4.0 && y <= y3 + 3.0)
					{
						break;
					}
					if (y >= y2 - 4.0 && y <= y2 + 3.0)
					{
						break;
					}
				}
				p = anchor;
				Project(ref p);
				// Maps the point linearly across the padded frame: x runs from 0 at the left edge
				// to Width at the right, and y from 0 at the bottom edge to Height at the top. A
				// point at the frame centre therefore maps to (Width / 2, Height / 2).
				double x4 = (x - x2) / (x3 - x2) * measuredText.Width;
				double y4 = (0.0 - (y - y2)) / (y2 - y3) * measuredText.Height;
				ITextPosition textPosition = measuredText.GetPosition(new Point3D(x4, y4, 0.0));
				if (!textPosition.IsValid)
				{
					return HitTestConnectTextCode.Undefined;
				}
				position = textPosition.Position;
				return HitTestConnectTextCode.Position;
			}
			return HitTestConnectTextCode.Frame;
		}

		/// <summary>
		/// Draws every markup POI. When a POI is being text-edited, it also places the caret at the
		/// selection start. The caret's height is the first line's height plus two pixels. Both
		/// caret ends are moved by the POI's text transform and projected, and the caret is passed
		/// as a vertical line of that pixel height placed at the projected top point.
		/// </summary>
		internal void RenderConnectPOIs()
		{
			foreach (ConnectMarkupPoi value in hostWindow.ConnectPOIs.Values)
			{
				DrawMarkupPoi(value);
			}
			if (!hostWindow.ConnectPoiTexting || hostWindow.ConnectEditingPoi == null)
			{
				return;
			}
			int connectTextSelectionStart = HostWindow.ConnectTextSelectionStart;
			IText poiText = hostWindow.ConnectEditingPoi.PoiText;
			// Text positions are one past the selection index, matching the InsertText(1, ...)
			// call used when measuring connect text.
			ITextPosition position = poiText.GetPosition(connectTextSelectionStart + 1);
			double caretHeight = poiText.Paragraphs[0].Lines[0].Height + PixelSize * 2.0;
			poiText.SetFontProperties(hostWindow.ConnectEditingPoi.FontProps);
			double caretY = hostWindow.ConnectEditingPoi.TextLocation.Y + position.Coord.Y;
			Point3D p = new Point3D(hostWindow.ConnectEditingPoi.TextLocation.X + position.Coord.X, caretY, 0.0);
			Point3D p2 = new Point3D(p.X, caretY + caretHeight, 0.0);
			p = hostWindow.ConnectEditingPoi.TextTransform * p;
			p2 = hostWindow.ConnectEditingPoi.TextTransform * p2;
			Project(ref p);
			Project(ref p2);
			Point lineUpperLeftPos = new Point(0, 0);
			Point lineLowerLeftPos = new Point(lineUpperLeftPos.X, (int)(p2.Y - p.Y));
			Point imagePos = new Point((int)p.X, (int)p.Y);
			GraphicsSceneContext.SetCaretPos(lineUpperLeftPos, lineLowerLeftPos, imagePos);
		}
	}
}
