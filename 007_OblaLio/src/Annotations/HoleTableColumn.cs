/*
 * Supplies a fixed set of hole table columns, each pairing a numeric id and a default title with a
 * delegate that builds a cell's text, either from one hole label or from a group of similarly
 * shaped features. The per-label columns find the feature the label was created from by scanning
 * the parent table's hole chart. They then format a coordinate or a depth in the table's display
 * units. Only the Value overload whose delegate a column was built with has a provider, so callers
 * must use the overload that matches the column. TryGetHoleTableColumnById maps a stored id back
 * to the matching static instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio;
using static OblaLio.Dimension;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.Annotations
{
	public class HoleTableColumn : IHoleTableColumn
	{
		/// <summary>
		/// The first delegate serves columns with one row per hole label, the second serves hole
		/// chart columns with one row per group of similarly shaped features, and the third
		/// computes a title from the table instead of using the fixed one.
		/// </summary>
		public delegate string ValueProvider(IHoleTableLabel label);
		public delegate string HoleChartValueProvider(ISimilarlyShapedFeatures similarlyShapedFeatures);
		public delegate string TitleProvider(IHoleTable holeTable);

		private readonly string title = string.Empty;
		private readonly ulong id;
		private readonly ValueProvider valueProvider;
		private readonly HoleChartValueProvider holeChartValueProvider;
		private readonly TitleProvider titleProvider;

		/// <summary>
		/// Sets only the per-label provider, so Title always returns the fixed title.
		/// </summary>
		private HoleTableColumn(ulong id, string title, ValueProvider valueProvider)
		{
			this.id = id;
			this.title = title;
			this.valueProvider = valueProvider;
		}

		/// <summary>
		/// Used by X and Y, whose titles come from the table's coordinate origin labels.
		/// </summary>
		private HoleTableColumn(ulong id, string title, ValueProvider valueProvider, TitleProvider titleProvider)
		{
			this.id = id;
			this.title = title;
			this.valueProvider = valueProvider;
			this.titleProvider = titleProvider;
		}

		/// <summary>
		/// Sets only the group provider, leaving valueProvider null, so only the
		/// ISimilarlyShapedFeatures overload of Value applies.
		/// </summary>
		private HoleTableColumn(ulong id, string title, HoleChartValueProvider holeChartValueProvider)
		{
			this.id = id;
			this.title = title;
			this.holeChartValueProvider = holeChartValueProvider;
		}

		public ulong Id
		{
			get { return id; }
		}

		public string DefaultTitle
		{
			get { return title; }
		}

		/// <summary>
		/// Falls back to the fixed title whenever no title provider was supplied, which holds for
		/// every column except X and Y.
		/// </summary>
		public string Title(IHoleTable holeTable)
		{
			if (titleProvider == null)
			{
				return title;
			}
			return titleProvider(holeTable);
		}

		public string Value(IHoleTableLabel label)
		{
			return valueProvider(label);
		}

		public string Value(ISimilarlyShapedFeatures similarlyShapedFeatures)
		{
			return holeChartValueProvider(similarlyShapedFeatures);
		}

		/// <summary>
		/// Drops the first and last characters of the label text, so a 4-character label yields its
		/// middle 2; a label shorter than 2 characters makes Substring throw.
		/// </summary>
		private static string HoleValue(IHoleTableLabel label)
		{
			var labelStr = label.Label.String;
			labelStr = labelStr.Substring(1, labelStr.Length - 2);
			return labelStr;
		}

		/// <summary>
		/// Gives the hole's signed offset from the table frame's origin along its X direction. For
		/// example, a feature origin projecting to 35 and a frame origin projecting to 10 give 25,
		/// formatted in the table's units. Returns empty when the table has no origin or no feature
		/// in the chart matches the label.
		/// </summary>
		private static string XValue(IHoleTableLabel label)
		{
			if (label.Parent.HasOrigin)
			{
				IUnits units, areaUnits;
				// The display units are taken from the parent table; the first match ends both
				// loops.
				DimensionTextHelper.GetDimensionDisplayUnits(null, label.Parent, out units, out areaUnits);
				foreach (var similarlyShapedFeature in label.Parent.HoleChart)
				{
					foreach (var holeTableFeature in similarlyShapedFeature.HoleTableFeatures)
					{
						if (label.CreatedFrom(holeTableFeature))
						{
							var frame = label.Parent.FrameInPartSpace;
							return
								Length.Format(
									holeTableFeature.OriginInPartSpace.GetProjection(frame.DirX) - frame.Origin.GetProjection(frame.DirX),
									units);
						}
					}
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Same search as XValue, but projects onto the frame's Y direction.
		/// </summary>
		private static string YValue(IHoleTableLabel label)
		{
			if (label.Parent.HasOrigin)
			{
				IUnits units, areaUnits;
				DimensionTextHelper.GetDimensionDisplayUnits(null, label.Parent, out units, out areaUnits);
				foreach (var similarlyShapedFeature in label.Parent.HoleChart)
				{
					foreach (var holeTableFeature in similarlyShapedFeature.HoleTableFeatures)
					{
						if (label.CreatedFrom(holeTableFeature))
						{
							var frame = label.Parent.FrameInPartSpace;
							return
								Length.Format(
									holeTableFeature.OriginInPartSpace.GetProjection(frame.DirY) - frame.Origin.GetProjection(frame.DirY),
									units);
						}
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Derives the depth cell from the geometry of the label's feature and, unlike X and Y,
		/// does not require the table to have an origin. From each nominal edge of the feature, it
		/// looks for a cylindrical face with exactly two edges whose other edge is closed and
		/// shared by two faces. If the planar face beyond that edge touches only the cylinder, the
		/// hole is blind and the depth is the distance along frame Z between the two circle
		/// centres, so centres at Z 0 and -12 give 12. A through hole gives the Thru text, and no
		/// match gives an empty string.
		/// </summary>
		private static string ZValue(IHoleTableLabel label)
		{
			IUnits units, areaUnits;
			DimensionTextHelper.GetDimensionDisplayUnits(null, label.Parent, out units, out areaUnits);
			foreach (var similarlyShapedFeature in label.Parent.HoleChart)
			{
				foreach (var holeTableFeature in similarlyShapedFeature.HoleTableFeatures)
				{
					if (label.CreatedFrom(holeTableFeature))
					{
						foreach (IEvaluation eval in holeTableFeature.FeatureEvaluations)
						{
							var occ = eval as INominalEdgeOcc;
							// An edge occurrence is replaced by its master, so instanced and
							// direct edges are handled alike.
							var nominalEdge = occ != null ? occ.Master : eval as INominalEdge;
							if (nominalEdge != null)
							{
								foreach (var nominalFace1 in nominalEdge.Faces)
								{
									if (nominalFace1.IsGeometry<ICylinder>() && nominalFace1.Edges.Count == 2)
									{
										foreach (var nominalEdge2 in nominalFace1.Edges)
										{
											if (nominalEdge2 != nominalEdge)
											{
												var nominalEdge2Edge = nominalEdge2.ModelerEdge;
												var circle = nominalEdge2.GetGeometry<ICircle>();

												// The far edge must be closed and bound exactly two
												// faces, the cylinder and the face beyond it.
												if (nominalEdge2Edge.StartPoint == nominalEdge2Edge.EndPoint && (nominalEdge2.Faces.Count == 2))
												{
													if (circle != null)
													{
														foreach (var nominalFace2 in nominalEdge2.Faces)
														{
															if (nominalFace2 != nominalFace1 && nominalFace2.IsGeometry<IPlane>())
															{
																// this is either a blind hole that ends with a planar bottom
																if (nominalFace2.AdjacentFaces.Count == 1 && nominalFace2.AdjacentFaces.Contains(nominalFace1) && nominalEdge.GetGeometry<ICircle>() != null)
																{
																	var frame = label.Parent.FrameInPartSpace;
																	return
																		Length.Format(
																			Math.Abs((nominalEdge.GetGeometry<ICircle>().Origin.GetProjection(frame.DirZ) -
																								circle.Origin.GetProjection(frame.DirZ))),
																			units, true);
																}
																// this is a thru hole so there are two planar bottoms
																if (IsHoleThru(nominalFace1))
																{
																	return Resources.Thru;
																}
															}
														}
													}
													// handle the case of elliptical holes
													if (nominalEdge2.GetGeometry<IEllipse>() != null)
													{
														foreach (var nominalFace2 in nominalEdge2.Faces)
														{
															if (nominalFace2 != nominalFace1 && nominalFace2.IsGeometry<IPlane>()&& IsHoleThru(nominalFace1))
															{
																return Resources.Thru; 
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
					}
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Treats a cylinder as a through hole only when it has exactly two adjacent faces, both
		/// planar, and their normals pass IsOppositeTo with a tolerance of π/2. Then the two planes
		/// must also be joined through other faces that bypass the cylinder, which the recursive
		/// overload checks.
		/// </summary>
		private static bool IsHoleThru(INominalFace face)
		{
			if (face.IsGeometry<ICylinder>() && face.AdjacentFaces.Count == 2)
			{
				INominalFace planarFace1 = null;
				INominalFace planarFace2 = null;

				foreach (var nominalFace in face.AdjacentFaces)
				{
					if (nominalFace.IsGeometry<IPlane>())
					{
						if (planarFace1 == null)
						{
							planarFace1 = nominalFace;
						}
						else
						{
							planarFace2 = nominalFace;
						}
					}
				}
				if (planarFace1 != null && planarFace2 != null)
				{
					if (!(planarFace1.ModelerFace.Normal().IsOppositeTo(planarFace2.ModelerFace.Normal(), Math.PI / 2)))
					{
						return false;
					}
					var visited = new List<INominalFace>();
					return IsHoleThru(planarFace1, planarFace2, face, visited);
				}
			}
			return false;
		}

		/// <summary>
		/// Depth-first search over face adjacency from planarFace1, never stepping onto the
		/// cylinder. It returns true as soon as planarFace2 is reached. The shared visited list
		/// stops cycles, so each other face is expanded at most once.
		/// </summary>
		private static bool IsHoleThru(INominalFace planarFace1, INominalFace planarFace2, INominalFace cylinder, List<INominalFace> visited)
		{
			foreach (var adjacentFace in planarFace1.AdjacentFaces)
			{
				if (adjacentFace == planarFace2)
				{
					return true;
				}
				if (adjacentFace != cylinder)
				{
					if (!visited.Contains(adjacentFace))
					{
						visited.Add(adjacentFace);
						if (IsHoleThru(adjacentFace, planarFace2, cylinder, visited))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the description of the group that holds the label's feature, or empty if no
		/// group holds it.
		/// </summary>
		private static string DescriptionValue(IHoleTableLabel label)
		{
			foreach (var similarlyShapedFeature in label.Parent.HoleChart)
			{
				foreach (var holeTableFeaturePair in similarlyShapedFeature.HoleTableFeatures)
				{
					if (label.CreatedFrom(holeTableFeaturePair))
					{
						return similarlyShapedFeature.Description;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Strips the first and last characters of the origin's X label, with the same length rule
		/// as HoleValue.
		/// </summary>
		private static string XTitle(IHoleTable holeTable)
		{
			var labelStr = holeTable.RectangularCoordinateOrigin.LabelX.String;
			labelStr = labelStr.Substring(1, labelStr.Length - 2);
			return labelStr;
		}

		/// <summary>
		/// Same as XTitle, but for the origin's Y label.
		/// </summary>
		private static string YTitle(IHoleTable holeTable)
		{
			var labelStr = holeTable.RectangularCoordinateOrigin.LabelY.String;
			labelStr = labelStr.Substring(1, labelStr.Length - 2);
			return labelStr;
		}

		private static string HoleChartHoleValue(ISimilarlyShapedFeatures similarlyShapedFeatures)
		{
			return similarlyShapedFeatures.Label;
		}

		private static string HoleChartDescriptionValue(ISimilarlyShapedFeatures similarlyShapedFeatures)
		{
			return similarlyShapedFeatures.Description;
		}

		/// <summary>
		/// The quantity is the number of features in the group, written as a decimal integer.
		/// </summary>
		private static string HoleChartQtyValue(ISimilarlyShapedFeatures similarlyShapedFeatures)
		{
			return similarlyShapedFeatures.HoleTableFeatures.Count.ToString();
		}

		/// <summary>
		/// The ids, 10 to 80 in steps of 10, are what TryGetHoleTableColumnById matches on. The
		/// hole chart columns reuse the hole and description titles but have their own ids.
		/// </summary>
		public static HoleTableColumn Hole = new HoleTableColumn(10, Resources.HoleColumnName, HoleValue);
		public static HoleTableColumn X = new HoleTableColumn(20, Resources.XColumnName, XValue, XTitle);
		public static HoleTableColumn Y = new HoleTableColumn(30, Resources.YColumnName, YValue, YTitle);
		public static HoleTableColumn Depth = new HoleTableColumn(40, Resources.DepthColumnName, ZValue);
		public static HoleTableColumn Description = new HoleTableColumn(50, Resources.DescriptionColumnName, DescriptionValue);
		public static HoleTableColumn HoleChartHole = new HoleTableColumn(60, Resources.HoleColumnName,
			HoleChartHoleValue);
		public static HoleTableColumn HoleChartDescription = new HoleTableColumn(70, Resources.DescriptionColumnName,
			HoleChartDescriptionValue);
		public static HoleTableColumn HoleChartQty = new HoleTableColumn(80, Resources.QtyColumnName, HoleChartQtyValue);

		/// <summary>
		/// Compares the id with each static column in turn. An id such as 15 matches none, leaves
		/// the output null and returns false.
		/// </summary>
		public static bool TryGetHoleTableColumnById(ulong id, out IHoleTableColumn holeTableColumn)
		{
			holeTableColumn = null;
			if (id == Hole.Id)
			{
				holeTableColumn = Hole;
			}
			else
				if (id == X.Id)
				{
					holeTableColumn = X;
				}
				else
					if (id == Y.Id)
					{
						holeTableColumn = Y;
					}
					else
						if (id == Depth.Id)
						{
							holeTableColumn = Depth;
						}
						else
							if (id == Description.Id)
							{
								holeTableColumn = Description;
							}
							else
								if (id == HoleChartHole.Id)
								{
									holeTableColumn = HoleChartHole;
								}
								else
									if (id == HoleChartDescription.Id)
									{
										holeTableColumn = HoleChartDescription;
									}
									else
										if (id == HoleChartQty.Id)
										{
											holeTableColumn = HoleChartQty;
										}
			return (holeTableColumn != null);
		}

	}
}
