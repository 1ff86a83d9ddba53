namespace OblaLio.SheetMetal
{
	/// <summary>
	/// The bend relief corresponding to one end of the edge;
	/// used by the FoldCutTool.
	/// </summary>
	public class SheetMetalBendReliefPoint
	{
		// The reference point, only reliable while the sketch annotations are still being edited
		private OblaLio.Geometry.Point3D? cornerPoint;

		// Cached corner data
		private double cutWidth;
		private double cutDepth;
		private Geometry.Direction widthDirection;
		private double reliefDepth;
		private double? radius;
		private SheetMetalBendReliefType bendReliefType = SheetMetalBendReliefType.None;

		public INominalFace SheetFace
		{
			// Faces may be deleted by later modelling; the getter returns the face itself while it
			// lives, else its first survivor, or null when none survive.
			get { return FindSurvivorNomFace(sheetFace, null); }
			set { sheetFace = value; }
		}

		public INominalFace SheetOffsetFace
		{
			get { return FindSurvivorNomFace(sheetOffsetFace, null); }
			set { sheetOffsetFace = value; }
		}

		public INominalFace BendFace
		{
			get { return FindSurvivorNomFace(bendFace, null); }
			set { bendFace = value; }
		}

		public INominalFace BendOffsetFace
		{
			get { return FindSurvivorNomFace(bendOffsetFace, null); }
			set { bendOffsetFace = value; }
		}

		public INominalFace BendThicknessFace
		{
			// Unlike the other faces, a deleted thickness face is resolved to the survivor that
			// contains RefPoint, since it can split into several pieces and only the one at this
			// end is wanted.
			get { return FindSurvivorNomFace(bendThicknessFace, RefPoint); }
			set { bendThicknessFace = value; }
		}

		public INominalFace WallFace
		{
			get { return FindSurvivorNomFace(wallFace, null); }
			set { wallFace = value; }
		}

		public INominalFace WallOffsetFace
		{
			get { return FindSurvivorNomFace(wallOffsetFace, null); }
			set { wallOffsetFace = value; }
		}

		public INominalEdge RefNomEdge
		{
			// The edge survivor must contain refPoint; if no survivor does, this returns null and
			// IsValid then reports false.
			get { return FindSurvivorNomEdge(refNomEdge, refPoint); }
			set { refNomEdge = value; }
		}

		// Either the start vertex or end vertex of the edge -- the one we are adding a bend relief to
		public Geometry.Point3D RefPoint
		{
			get { return refPoint; }
			set { refPoint = value; }
		}

		// This is the vertex that we 'go out', which is along same edge that it starts
		// it may not be the same thing as RefPoint
		public Modeler.IVertex NearVertex
		{
			get { return nearVertex; }
			set { nearVertex = value; }
		}

		public Geometry.Point3D? CornerPoint
		{
			get { return cornerPoint; }
			set { cornerPoint = value; }
		}

		public Geometry.Direction WidthDirection
		{
			get { return widthDirection; }
			set { widthDirection = value; }
		}

		public double CutWidth
		{
			get { return cutWidth; }
			set { cutWidth = value; }
		}

		public double CutDepth
		{
			get { return cutDepth; }
			set { cutDepth = value; }
		}

		public double ReliefDepth
		{
			get { return reliefDepth; }
			set { reliefDepth = value; }
		}

		public double? Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		public SheetMetalBendReliefType BendReliefType
		{
			get { return bendReliefType; }
			set { bendReliefType = value; }
		}

		public ReliefLocation Location
		{
			get { return location; }
		}

		public bool FlippedWallCorner
		{
			get { return flippedWallCorner; }
			set { flippedWallCorner = value; }
		}

		/// <summary>
		/// Whether the reference point corresponds to a *convex* sheet-metal
		/// corner of this line, as opposed to a line end that is
		/// a concave sheet corner or a non-sheet-metal end.
		/// </summary>
		/// <value>
		/// True if this bend relief point is a convex sheet metal corner; false
		/// otherwise.
		/// </value>
		public bool IsConvexCorner
		{
			// Convexity is inferred solely from whether a corner point was recorded, so clearing
			// CornerPoint also turns off the convex-only checks in IsValid.
			get { return cornerPoint.HasValue; }
		}

		/// <summary>
		/// True to treat this bend relief point as a corner relief bend relief point for the SketchFoldCutTool when IsConvexCorner is also false;
		/// false if this should be a regular bend relief.
		/// </summary>
		public bool IsCornerRelief
		{
			get { return isCornerRelief; }
			set { isCornerRelief = value; }
		}

		public bool IsValid()
		{
			// These getters resolve survivors, so validity can change after the model is edited
			// even though the stored fields did not.
			if (RefNomEdge == null || SheetFace == null)
				return false;

			if (!RefPoint.IsSet)
				return false;

			// Only a convex corner needs the full set of sheet, bend, thickness and wall faces;
			// any other end is valid with just the edge, sheet face and point.
			if (IsConvexCorner)
			{
				if (SheetOffsetFace == null)
					return false;

				if (BendFace == null || BendOffsetFace == null || BendThicknessFace == null)
					return false;

				if (WallFace == null || WallOffsetFace == null)
					return false;
			}

			return true;
		}

		private INominalEdge FindSurvivorNomEdge(INominalEdge nomEdge, Geometry.Point3D? point)
		{
			if (nomEdge != null)
			{
				if (!nomEdge.IsDeleted)
					return nomEdge;

				foreach (IEvaluation eval in nomEdge.Survivors)
				{
					INominalEdge survivor = eval as INominalEdge;
					// With no point to test, the first survivor in enumeration order is taken,
					// which is arbitrary when the edge has split.
					if (!point.HasValue)
						return survivor;

					// Assumes every survivor is an INominalEdge; any other evaluation type yields
					// null here and throws.
					if (survivor.ModelerEdge.ContainsPoint(point.Value))
						return survivor;
				}
			}
			return null;
		}

		private INominalFace FindSurvivorNomFace(INominalFace nomFace, Geometry.Point3D? point)
		{
			if (nomFace != null)
			{
				if (!nomFace.IsDeleted)
					return nomFace;

				foreach (IEvaluation eval in nomFace.Survivors)
				{
					INominalFace survivor = eval as INominalFace;
					if (!point.HasValue)
						return survivor;

					// An unset point cannot be tested for containment, so it falls back to the
					// first survivor.
					if (!point.Value.IsSet)
						return survivor;

					if (survivor.ModelerFace.ContainsPoint(point.Value))
						return survivor;
				}
			}
			return null;
		}

		public SheetMetalBendReliefPoint(ReliefLocation location, Geometry.Point3D refPoint)
		{
			this.refPoint = refPoint;

			sheetFace = null;
			bendThicknessFace = null;
			wallFace = null;

			refNomEdge = null;

			// The reference point, only reliable while the sketch annotations are still being edited
			cornerPoint = null;

			// Cached corner data
			widthDirection = Geometry.Direction.Zero;
			cutWidth = 0;
			cutDepth = 0;
			radius = null;
			bendReliefType = SheetMetalBendReliefType.None;

			NearVertex = null;
			this.location = location;
		}

		// Start is start of the overlap, if true, else is end (SketchCutTool version only)
		public static SheetMetalBendReliefPoint Create(SheetMetalBendReliefType reliefType, INominalEdge nomEdge, Geometry.LineSegment overlap, double width, double depth, double? radius, bool start)
		{
			// Returns null rather than a partial point when the edge or its sheet face is missing
			// or deleted.
			if (nomEdge == null || nomEdge.IsDeleted) return null;

			INominalFace sheetNomFace = SheetMetalGeometry.GetSheetFace(nomEdge);
			if (sheetNomFace == null || sheetNomFace.IsDeleted) return null;

			SheetMetalBendReliefPoint reliefPoint = new SheetMetalBendReliefPoint(start ? ReliefLocation.Start : ReliefLocation.End, start ? overlap.StartPoint : overlap.EndPoint);

			reliefPoint.bendReliefType = reliefType;

			reliefPoint.RefNomEdge = nomEdge;
			reliefPoint.SheetFace = sheetNomFace;

			reliefPoint.CutWidth = width;
			// Width runs outward from the overlap: at the start it points back against the overlap
			// direction, at the end along it.
			reliefPoint.WidthDirection = start ? -overlap.Direction : overlap.Direction;

			reliefPoint.CutDepth = depth;
			// ReliefDepth starts equal to the cut depth and can be changed independently
			// afterwards.
			reliefPoint.ReliefDepth = depth;

			reliefPoint.Radius = radius;

			Modeler.IEdge edge = nomEdge.ModelerEdge;
			// Exact direction equality picks the vertex whose outgoing tangent matches the width
			// direction; any mismatch, including rounding, falls to edge.End.
			if (Modeler.EdgeHelper.StartTangentOut(edge) == reliefPoint.WidthDirection)
				reliefPoint.NearVertex = edge.Start;
			else
				reliefPoint.NearVertex = edge.End;

			// Must run after RefNomEdge and SheetFace are set, because FindCornerInfo reads them
			// through their getters.
			reliefPoint.isCornerRelief = FindCornerInfo(reliefPoint);

			return reliefPoint;
		}

		// Set limit for corner relief radius, bendface thickness, depth
		// [returns true, if there will be a bendface corner, return false when is already a wall,
		// set corner point and all relevant nominal faces]
		private static bool FindCornerInfo(SheetMetalBendReliefPoint reliefPoint)
		{
			INominalEdge nomEdge = reliefPoint.RefNomEdge;
			if (nomEdge == null)
				return false;

			INominalFace sheetNomFace = reliefPoint.SheetFace;
			if (sheetNomFace == null)
				return false;

			// modeler geometry for the reference face and edge
			Modeler.IEdge refEdge = nomEdge.ModelerEdge;

			// The cut goes along an edge
			INominalEdge nextNomEdge = OffsetRelationshipHelper.GetNextEdge(nomEdge, reliefPoint.RefPoint);
			if (nextNomEdge == null || nextNomEdge.IsDeleted)
				return false;

			Modeler.IEdge nextEdge = nextNomEdge.ModelerEdge;

			// Check for 2 cases:
			// 1) The next edge is a bend corner:
			//    - smooth edge with 2 bend faces
			//    - Not cross-perpendicular(not a bend)
			// 2) The reference edge corresponds to a convex sheet metal
			//    corner.  (Next side is an end face.)
			foreach (INominalFace nextNomFace in nextNomEdge.Faces)
			{
				if (nextNomFace == sheetNomFace)
					continue;

				// A smooth edge shared with a bend face means a bend meets this end; recording
				// CornerPoint here is what makes IsConvexCorner true.
				if (nextEdge.IsSmooth && SheetMetalGeometry.IsBendFace(nextNomFace))
				{
					reliefPoint.BendFace = nextNomFace;
					reliefPoint.CornerPoint = reliefPoint.RefPoint;
					break;

				}
				else if (SheetMetalGeometry.IsEndFace(nextNomFace))
				{
					// Determine whether we have a convex sheet metal
					// corner in our vicinity: To find out, determine
					// whether the angle between the passed and reference
					// directions is greater than zero.

					// 1.) find direction of nextEdge's start/end tangent
					Geometry.Direction cornerTangentDirection;
					// The tangent is taken leaving RefPoint so it points away from this corner
					// whichever end of nextEdge it is.
					if (reliefPoint.RefPoint == Modeler.EdgeHelper.Start(nextEdge))
						cornerTangentDirection = Modeler.EdgeHelper.StartTangentOut(nextEdge);
					else
						cornerTangentDirection = Modeler.EdgeHelper.EndTangentOut(nextEdge);

					// 2.) find reference face's normal on nextEdge's start/end point
					Geometry.Direction referenceNormal = Modeler.EdgeHelper.OutwardNormal(sheetNomFace.ModelerFace, refEdge, reliefPoint.RefPoint);

					// 3.) check if the tangent points outwards
					if (Geometry.Vector.Dot(referenceNormal, -cornerTangentDirection) > 0)
						return true;
				}
			}

			// If we haven't found the bend or end face, then corner point not found
			// so it's not a corner
			if (reliefPoint.IsConvexCorner)
			{
				// Reached only through the bend-face branch, so BendFace is non-null here.
				reliefPoint.SheetOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(reliefPoint.SheetFace);
				reliefPoint.BendOffsetFace = SheetMetalGeometry.GetOtherBendFace(reliefPoint.BendFace);

				foreach (INominalFace testFace in nomEdge.Faces)
				{
					// Preferred thickness face: a face of the reference edge touching both bend
					// faces.
					if (testFace != sheetNomFace && testFace.AdjacentFaces.Contains(reliefPoint.BendFace) && testFace.AdjacentFaces.Contains(reliefPoint.BendOffsetFace))
					{
						reliefPoint.BendThicknessFace = testFace;
						break;
					}
				}

				// On the 90 corner bend relief edge, find the bendface thickness face
				if (reliefPoint.BendThicknessFace == null)
				{
					INominalFace thickFace = null;

					// Fallback search through the bend face's edges at RefPoint, converting the
					// modeler face back to a design face.
					foreach (Modeler.IEdge edge in reliefPoint.BendFace.ModelerFace.Edges)
					{
						if (edge.StartVertexPoint == reliefPoint.RefPoint || edge.EndVertexPoint == reliefPoint.RefPoint)
						{
							foreach (Modeler.IFace face in edge.Faces)
							{
								if (face != reliefPoint.BendFace.ModelerFace && face != sheetNomFace.ModelerFace && face.AdjacentFaces.Contains(reliefPoint.BendFace.ModelerFace))
								{
									thickFace = reliefPoint.BendFace.Parent.Form.GetDesignFace(face);

									if (thickFace != null)
									{
										reliefPoint.BendThicknessFace = thickFace;
										break;
									}
								}
							}

							if (thickFace != null)
								break;
						}
					}
				}

				foreach (INominalEdge edge in reliefPoint.BendFace.Edges)
				{
					Geometry.ILine line;
					// The wall is found across a smooth, straight edge of the bend face that is
					// not on the sheet face; the first such edge wins.
					if (edge.ModelerEdge.IsSmooth && !sheetNomFace.Edges.Contains(edge) && Modeler.EdgeHelper.IsLinearEdge(edge.ModelerEdge, out line))
					{
						foreach (INominalFace face in edge.Faces)
						{
							if (face != reliefPoint.BendFace)
							{
								reliefPoint.WallFace = face;
								reliefPoint.WallOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(face);

								return true;
							}
						}
					}
				}

				// Still true when no wall is found, leaving WallFace null so IsValid fails.
				return true;
			}

			return false;
		}

		private INominalEdge refNomEdge;

		private INominalFace sheetFace;
		private INominalFace sheetOffsetFace;

		private INominalFace bendFace;
		private INominalFace bendOffsetFace;
		private INominalFace bendThicknessFace;

		private INominalFace wallFace;
		private INominalFace wallOffsetFace;

		private OblaLio.Geometry.Point3D refPoint;

		private Modeler.IVertex nearVertex;

		private readonly ReliefLocation location;

		private bool flippedWallCorner;

		// True on a thin rectangular sheet where each of two opposite edges is a
		// convex corner relief, having one hole per edge (as opposed to cases like
		// standard corner relief, bend relief, or a convex corner relief with two
		// holes).
		private bool isCornerRelief;
	}
}
