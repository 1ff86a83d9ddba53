/*
 * Picks blocking items in 3D: vertices with edge split points, then edges, volumes and faces. Each
 * kind is gated by its own filter and by the BlockingVisibility settings. Every section walks the
 * part's visible blockings again and adds to one shared list, which is compressed at the end. With
 * partial select, one touching point or segment is enough; otherwise an item's points are tested
 * together with SelectPoints.
 */
using System;
using System.Collections.Generic;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class BlockingSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			// Without a part there is nothing to walk, so 3D picking returns empty.
			if (pickBoxInfo.Part == null)
			{
				return EmptyCollection<IEvaluation>.Default;
			}

			return SelectBlocking(pickBoxInfo);
		}

		private ICollection<IEvaluation> SelectBlocking(PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();
			// Edges, volumes and faces are pickable only while blocking is shown shaded or as
			// wire; vertices depend on ShowVertices alone.
			bool renderEdgesAndVolumes = BlockingVisibility.ShowShaded || BlockingVisibility.ShowWire;

			if (BlockingVisibility.ShowVertices &&
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.BlockPoint))
			{
				foreach (IBlocking blocking in pickBoxInfo.Part.WalkChildren<IBlocking>(pickBoxInfo.Part))
				{
					if (!AppearanceHelper.IsVisible(blocking, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						continue;
					}

					foreach (IBlockVertex vertex in blocking.BlockVertices)
					{
						if (vertex.IsActive &&
							PickBoxHelper.SelectPoint(pickBoxInfo, vertex.Position))
						{
							ret.Add(vertex);
						}
					}

					foreach (IBlockEdge edge in blocking.BlockEdges)
					{
						if (edge.IsActive)
						{
							// Split points on active edges are picked under the BlockPoint filter
							// too; an edge whose EdgeSplitPoints is null contributes none.
							if (edge.EdgeSplitPoints != null)
							{
								foreach (var edgePoint in edge.EdgeSplitPoints)
								{
									if (PickBoxHelper.SelectPoint(pickBoxInfo, edgePoint.Position))
									{
										ret.Add(edgePoint);
									}
								}
							}
						}
					}
				}

			}

			if (renderEdgesAndVolumes &&
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.BlockEdge))
			{
				foreach (IBlocking blocking in pickBoxInfo.Part.WalkChildren<IBlocking>(pickBoxInfo.Part))
				{
					if (!AppearanceHelper.IsVisible(blocking, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						continue;
					}
					foreach (var edge in blocking.BlockEdges)
					{
						if (!edge.IsActive)
						{
							continue;
						}

						// The edge is tested from inside its volume loop, so an edge that borders
						// no volume is never picked.
						foreach (IBlockVolume volume in edge.BlockVolumes)
						{
							if (pickBoxInfo.PartialSelect)
							{
								// Consecutive segment points form the tested segments; for
								// example, three points give segments 0-1 and 1-2, and the break
								// stops after the first hit.
								for (int j = 0; j < edge.SegmentPoints.Length - 1; j++)
								{
									var p1 = edge.SegmentPoints[j];
									var p2 = edge.SegmentPoints[j + 1];
									var seg = new LineSegment(p1, p2);
									if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, seg))
									{
										ret.Add(edge);
										break;
									}
								}
							}
							else if (PickBoxHelper.SelectPoints(pickBoxInfo, edge.SegmentPoints))
							{
								ret.Add(edge);
								break;
							}
						}
					}
				}
			}

			if (renderEdgesAndVolumes &&
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.BlockVolume))
			{
				//Blocking cannot add subitems to any blocks that are not children of a blocking.
				foreach (IBlocking blocking in pickBoxInfo.Part.WalkChildren<IBlocking>(pickBoxInfo.Part))
				{
					if (!AppearanceHelper.IsVisible(blocking, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						continue;
					}

					foreach (IBlockVolume volume in blocking.BlockVolumes)
					{
						if (!volume.IsActive)
						{
							continue;
						}

						// With partial select, one point of any active face inside the box selects
						// the volume. Otherwise every face must be active and pass SelectPoints,
						// and one failing face rejects the volume. A volume with no faces stays
						// selected in the non-partial case.
						var selectThisVolume = true;
						if (pickBoxInfo.PartialSelect)
						{
							selectThisVolume = false;
							foreach (IBlockFace face in volume.BlockFaces)
							{
								foreach (Point3D point in face.FacePoints)
								{
									if (face.IsActive && PickBoxHelper.SelectPoint(pickBoxInfo, point))
									{
										selectThisVolume = true;
										break;
									}
								}
							}
						}
						else
						{
							foreach (IBlockFace face in volume.BlockFaces)
							{
								Point3D[] points = face.FacePoints;
								if (!face.IsActive || !PickBoxHelper.SelectPoints(pickBoxInfo, points))
								{
									selectThisVolume = false;
									break;
								}
							}
						}

						if (selectThisVolume)
						{
							ret.Add(volume);
						}
					}
				}
			}

			if (renderEdgesAndVolumes &&
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.BlockFace))
			{
				//Blocking cannot add subitems to any blocks that are not children of a blocking.
				foreach (var blocking in pickBoxInfo.Part.WalkChildren<IBlocking>(pickBoxInfo.Part))
				{
					if (!AppearanceHelper.IsVisible(blocking, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						continue;
					}

					foreach (IBlockFace face in blocking.BlockFaces)
					{
						// Fillet faces are never picked.
						if (face.HexaBlockType == HexaBlockType.Fillet)
						{
							continue;
						}

						Point3D[] points = face.FacePoints;
						if (pickBoxInfo.PartialSelect)
						{
							foreach (Point3D point in points)
							{
								// The Contains check stops a face from being added once for every
								// point of it that lies in the box.
								if (face.IsActive && PickBoxHelper.SelectPoint(pickBoxInfo, point) &&
									!ret.Contains(face))
								{
									ret.Add(face);
								}
							}
						}
						else
						{
							if (face.IsActive && PickBoxHelper.SelectPoints(pickBoxInfo, face.FacePoints) &&
								!ret.Contains(face))
							{
								ret.Add(face);
							}
						}
					}
				}
			}

			return SelectionHelper.CompressSelection(ret.List);
		}
	}
}
