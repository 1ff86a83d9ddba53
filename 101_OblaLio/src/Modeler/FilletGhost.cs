/*
 * FilletGhost pairs one fin of a fillet face with a substitute ("ghost") surface, installs that
 * surface into the fin's LostSupport and can later put the earlier support back. Create and
 * CreateForFullRound walk a fillet face's non-degenerate fins and pick a ghost for each fin from
 * the neighbouring face geometry. Create also uses the ring-like classification from
 * IdentifyRingLikeFillet. BuildGhostSurfaces groups the results per face, and ApplyMany installs
 * every ghost in such a grouping. Apply has to run before SetBack, because Apply stores the fin's
 * earlier support in existSupport and SetBack writes that stored value back.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds one fin-to-ghost pairing plus the state needed to undo the swap on the fin.
    /// </summary>
    public class FilletGhost
    {
        IFin owner;
        ISurface ghostSurf;
        /// <summary>
        /// True while ghostSurf is installed as owner.LostSupport; Apply and SetBack each act only
        /// in the opposite state.
        /// </summary>
        bool isAssigned;
        /// <summary>
        /// The LostSupport the fin had before the first Apply; it is captured only while still
        /// null, so repeated Apply/SetBack cycles keep the first captured value.
        /// </summary>
        ISurface existSupport;

        public FilletGhost()
            : this(null, null, false)
        {
        }

        public FilletGhost(IFin owner)
            : this(owner, null, false)
        {
        }

        public FilletGhost(IFin owner, ISurface ghostSurf)
            : this(owner, ghostSurf, false)
        {
        }

        public FilletGhost(IFin owner, ISurface ghostSurf, bool isAssigned)
        {
            this.owner = owner;
            this.ghostSurf = ghostSurf;
            this.isAssigned = isAssigned;
        }

        public IFin Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        /// <summary>
        /// Dereferences owner directly, so Owner must be set before this is read.
        /// </summary>
        public IEdge OwnerEdge
        {
            get { return this.owner.Edge; }
        }

        public IFace NeighborFace
        {
            get
            {
                // The partner fin lies on the other side of the same edge; with no partner there
                // is no neighbouring face and null is returned.
                IFin partner = FinHelper.GetPartner(owner);
                if (partner != null)
                    return partner.Face;
                return null;
            }
        }

        public IFace OwnerFace { get { return owner.Face; } }

        public ISurface GhostSurf
        {
            get { return this.ghostSurf; }
            set { this.ghostSurf = value; }
        }

        public bool IsAssigned
        {
            get { return this.isAssigned; }
            set { this.isAssigned = value; }
        }

		/// <summary>
		/// Installs every ghost of every face key; a null dictionary is a no-op.
		/// </summary>
		public static void ApplyMany(IMultiValueDictionary<IFace, FilletGhost> faceToGhosts)
		{
			if((null == faceToGhosts))
			{
				return;
			}
			// Ghosts that are already assigned, or that lack a surface or owner, are skipped
			// inside Apply, so calling this twice changes nothing the second time.
			foreach(FilletGhost item in faceToGhosts.Values)
			{
				item.Apply();
			}
		}

		public void Apply()
		{
			while(true)
			{
				if((true == isAssigned) || (null == this.ghostSurf) || (null == this.owner))
				{
					return;
				}
				// Only the first capture is kept, so after Apply, SetBack and Apply the original
				// support is still the one SetBack restores; if that support was null, the next
				// Apply captures whatever is current then.
				if(null == this.existSupport)
				{
					this.existSupport = this.owner.LostSupport;
				}
				this.owner.LostSupport = this.ghostSurf;
				this.isAssigned = true;
				return;
			}
		}

		public bool SetBack()
		{
			while(true)
			{
				// Returns false when nothing is installed or the fin is gone or deleted, so the
				// caller can tell whether a restore actually happened.
				if((false == isAssigned) || (null == this.owner) || (true == this.owner.IsDeleted))
				{
					return false;
				}
				this.owner.LostSupport = this.existSupport;
				// Clearing the flag lets a later Apply install the ghost again.
				this.isAssigned = false;
				return true;
			}
		}

		public static IMultiValueDictionary<IFace, FilletGhost> BuildGhostSurfaces(ICollection<IFace> filletFaces, bool doNativeOnly)
		{
			while(true)
			{
				IMultiValueDictionary<IFace, FilletGhost> result = new MultiValueDictionary<IFace, FilletGhost>();
				foreach(IFace filletFace in filletFaces)
				{
					var ghosts = Create(filletFace, doNativeOnly);
					// Faces that yield no ghosts get no key, so every key in the result maps to at
					// least one ghost.
					if(ghosts.Count > 0)
						result.AddRange(filletFace, ghosts);
				}
				return result;
			}
		}

		static ISurface MakeGhostSurface(IFace filletFace)
		{
			while(true)
			{
				ISurface result = null;
				ISurface surf = filletFace.Surface;
				ICylinder cylSurf = (surf as ICylinder);
				ICone coneSurf = (surf as ICone);
				ITorus torusSurf = (surf as ITorus);
				IModelerSurface msurf = (surf as IModelerSurface);
				// Cylinders, cones and modeler surfaces all get a plane tangent to the face at its
				// parametric centre, taken at proportion 0.5 in both directions.
				if((null != cylSurf) || (null != coneSurf) || (null != msurf))
				{
					ISurfaceEvaluation se = filletFace.EvalProportion(0.5, 0.5);
					result = new Plane(se.Point, se.Normal);
				}
				else if(null != torusSurf)
				{
					ISurfaceEvaluation se = filletFace.EvalProportion(0.5, 0.5);
					// A torus gives a tangent plane when its direction is parallel to the centre
					// normal; when the direction is oblique to the normal no branch matches and
					// null is returned.
					if(torusSurf.Direction.IsParallelTo(se.Normal))
					{
						result = new Plane(se.Point, se.Normal);
					}
					else if(torusSurf.Direction.IsPerpendicularTo(se.Normal))
					{
						// With a perpendicular normal the side is decided by distance from the
						// axis, e.g. major radius 10 and minor radius 2: a centre point 12 from
						// the axis gives a cylinder of radius 12, a point 8 away gives a cone of
						// radius 8.
						if(se.Point.GetDistanceToLine(torusSurf.Axis) > torusSurf.MajorRadius)
						{
							result = new Cylinder(torusSurf.Axis.Origin, torusSurf.Axis.Direction, torusSurf.MajorRadius + torusSurf.MinorRadius);
						}
						else
						{
							result = new Cone(torusSurf.Axis.Origin, torusSurf.Axis.Direction, torusSurf.MajorRadius - torusSurf.MinorRadius, Math.PI);
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Constrains only fillet faces lying on a cylinder; ghosts on every other face type fit
		/// without any check.
		/// </summary>
		static bool IsGhostFit(ISurface ghost1, ISurface ghost2, IFace filletFace)
		{
			while(true)
			{
				IPlane plane1 = ghost1 as IPlane, plane2 = ghost2 as IPlane;
				ICylinder cylinder = filletFace.GetSurface<ICylinder>();
				// Both ghosts must be planes whose directions have an absolute dot product of at
				// least 0.826351822, so planes facing opposite ways still count as aligned.
				if(null != cylinder)
				{
					// Both ghosts should be plane
					if(null == plane1 || null == plane2)
						return false;
					// Coincident dir
					if(Math.Abs(Vector.Dot(plane1.Direction, plane2.Direction)) < 0.826351822)
						return false;
					// Not coincident origin
					Direction dir = plane1.Direction;
					// The offset between the origins is measured along the first plane's
					// direction; e.g. radius 4 allows up to 2, so an offset of 1.5 passes and 2.5
					// fails.
					if(Math.Abs(Vector.Dot(plane2.Origin - plane1.Origin, dir)) > 0.5 * cylinder.Radius)
						return false;
				}
				// All else is ok
				return true;
			}
		}

		/// <summary>
		/// Builds a plane at the edge midpoint from the edge tangent and the cross product of the
		/// face normal with that tangent.
		/// </summary>
		static IPlane GetVerticalPlane(IFace face, IEdge edge)
		{
			while(true)
			{
				Point3D mid = edge.MidPoint;
				Direction tang = EdgeHelper.GetEdgeTangent(edge, mid);
				Direction norm = EdgeHelper.OutwardNormal(face, edge, mid);
				// On concave edges the outward normal is reversed before being combined with the
				// tangent.
				if(edge.IsConcave)
				{
					norm = -norm;
				}
				Direction dirVert = Direction.Cross(norm, tang);
				return new Plane(mid, tang, dirVert);
			}
		}

		/// <summary>
		/// Same inputs as GetVerticalPlane, but the plane is built from the tangent and the normal
		/// itself rather than their cross product.
		/// </summary>
		static IPlane GetParallelPlane(IFace face, IEdge edge)
		{
			Point3D mid = edge.MidPoint;
			Direction tang = EdgeHelper.GetEdgeTangent(edge, mid);
			Direction norm = EdgeHelper.OutwardNormal(face, edge, mid);
			if(edge.IsConcave)
			{
				norm = -norm;
			}
			return new Plane(mid, tang, norm);
		}

		/// <summary>
		/// Constructs a collection of ghost surfaces from fillet faces This method is for full round fillets only
		/// </summary>
		/// <returns>
		/// Ghosts of the fillet face's fins
		/// </returns>
		public static IList<FilletGhost> CreateForFullRound(IFace filletFace, bool useDefaultForNative, bool onlyForSup)
		{
			while(true)
			{
				List<FilletGhost> result = new List<FilletGhost>();
				if(null == filletFace || filletFace.IsDeleted)
				{
					return result;
				}
				// Faces without fillet info, or whose fillet info is not full round, yield an
				// empty list.
				IFilletInfo info = FilletFace.GetFilletInfo(filletFace);
				if(null == info || !info.IsFullRound)
				{
					return result;
				}
				// Make ghost surface
				ISurface mainSurf = MakeGhostSurface(filletFace);
				FaceNonDegenerateFinEnumerator enumer = new FaceNonDegenerateFinEnumerator(filletFace);
				// For native fillets each fin's existing LostSupport is reused when it fits
				// mainSurf; these ghosts are created already assigned, because that surface is
				// already installed.
				if(filletFace.NativeFillet && useDefaultForNative)
				{
					foreach(IFin fin in enumer.WalkFins)
					{
						if(null != fin.LostSupport)
						{
							ISurface support = fin.LostSupport;
							if(IsGhostFit(mainSurf, support, filletFace))
							{
								result.Add(new FilletGhost(fin, support, true));
							}
						}
					}
					// If we already found ghost of native fillet, we can continue
					if(result.Count > 0)
					{
						// When no existing support fits, control falls through to the
						// shared-surface loop below, and mainSurf is not null-checked on that
						// path.
						return result;
					}
				}
				else if(null == mainSurf)
				{
					return result;
				}
				// With onlyForSup, a fin gets a ghost only if GetFinSlope succeeds and the slope
				// is at most this threshold, e.g. 0.1 passes and 0.2 does not; a failed slope
				// lookup excludes the fin.
				double threshold = 0.176327;
				foreach(IFin fin in enumer.WalkFins)
				{
					double slope;
					// Every accepted fin shares the same mainSurf instance as its ghost.
					if(!onlyForSup || ((FinHelper.GetFinSlope(fin, info.IsAlongU, out slope)) && !(slope > threshold)))
					{
						result.Add(new FilletGhost(fin, mainSurf, false));
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Constructs a collection of ghost surfaces from fillet faces
		/// </summary>
		/// <param name="doNativeOnly">	Whether only do native fillet</param>
		/// <returns>
		/// Ghosts of the fillet face's fins
		/// </returns>
		public static IList<FilletGhost> Create(IFace filletFace, bool doNativeOnly)
		{
			while(true)
			{
				List<FilletGhost> result = new List<FilletGhost>();
				if((null == filletFace) || (true == filletFace.IsDeleted))
				{
					return result;
				}
				ILoop biggerLoop = null, smallerLoop = null;
				// The ring type and the two loops are used only by the torus and modeler-surface
				// branches below.
				RingLikeFilletType type = IdentifyRingLikeFillet(filletFace, out biggerLoop, out smallerLoop);
				IPlane mainPlane;
				ICylinder cylSurf = filletFace.GetSurface<ICylinder>();
				ICone coneSurf = filletFace.GetSurface<ICone>();
				ITorus torusSurf = filletFace.GetSurface<ITorus>();
				IModelerSurface msurf = filletFace.GetSurface<IModelerSurface>();
				// Fins on smooth edges next to planar faces, keyed to that plane; these are merged
				// last and may be rewritten by the angle check.
				Dictionary<IFin, ISurface> finToVerticalGhost = new Dictionary<IFin, ISurface>();
				Dictionary<IFin, ISurface> finToGhost = new Dictionary<IFin, ISurface>();
				// Ghosts in the order they were found; each loop pass adds at most one pair, so a
				// fin never appears twice.
				IList<KeyValuePair<IFin, ISurface>> finToTempGhost = new List<KeyValuePair<IFin, ISurface>>();
				// Set when a smooth edge meets another fillet face where no ghost can be made; the
				// whole face then yields no ghosts.
				bool someFinDoesNotHaveGhost = false;
				// With doNativeOnly, non-native faces skip the fin walk and end with an empty
				// result.
				if(!doNativeOnly || filletFace.NativeFillet)
				{
					FaceNonDegenerateFinEnumerator enumer = new FaceNonDegenerateFinEnumerator(filletFace);
					foreach(IFin fin in enumer.WalkFins)
					{
						double radius;
						if(!FilletFace.IsFilletSideFin(fin, 1.0, out radius))
						{
							continue;
						}
						IEdge edge = fin.Edge;
						IFace neighborFace = null;
						// Only a manifold edge has a single neighbour face to read geometry from.
						if(null != edge && edge.Type == EdgeType.Manifold)
						{
							neighborFace = EdgeHelper.GetNeighborFace(edge, filletFace);
						}
						if(null == neighborFace)
						{
							continue;
						}
						// Find vertical plane ghost
						ILine line = edge.GetCurve<ILine>();
						ICircle circle = edge.GetCurve<ICircle>();
						// Edges that are neither line nor circle are simplified, if possible, so
						// the line and circle tests below still apply.
						if((null == line) && (null == circle) && CurveSimplifyHelper.TrySimplifyGeometry(edge, out ITrimmedCurve tr, out CurveType ct))
						{
							line = tr.GetCurve<ILine>();
							circle = tr.GetCurve<ICircle>();
						}
						mainPlane = neighborFace.GetSurface<IPlane>();
						ISurface vertGhost = null;
						// Smooth edges: a planar neighbour is used directly; a non-fillet
						// neighbour lends its own surface; a fillet neighbour is skipped for
						// torus-circle fins and otherwise stops the whole face.
						if(edge.IsSmooth)
						{
							if(null != mainPlane)
							{
								finToVerticalGhost[fin] = mainPlane;
								continue;
							}
							if(!FilletFace.IsFilletFace(neighborFace))
							{
								vertGhost = neighborFace.Surface;
								// These entries are placed at the front of the list instead of the
								// end.
								finToTempGhost.Insert(0, new KeyValuePair<IFin, ISurface>(fin, vertGhost));
								continue;
							}
							else
							{
								if((null != torusSurf) && (null != circle))
								{
									continue;
								}
								someFinDoesNotHaveGhost = true;
								break;
							}
						}
						else if((null != cylSurf) && (null != line))
						{
							// Searches the other straight-edged fins for one whose neighbour is
							// planar; main ends as the first such plane found, or null.
							IPlane main = null;
							if(null != mainPlane)
							{
								foreach(IFin other in enumer.WalkFins)
								{
									if(fin == other)
										continue;
									IEdge otherEdge = other.Edge;
									if(otherEdge.GetCurve<ILine>() == null)
										continue;
									IFace otherFace = null;
									if(null != otherEdge && otherEdge.Type == EdgeType.Manifold)
										otherFace = EdgeHelper.GetNeighborFace(otherEdge, filletFace);
									if(otherFace != null)
										main = otherFace.GetSurface<IPlane>();
									if(main != null)
										break;
								}
							}
							// A clearly non-parallel second plane (absolute dot below 0.7, e.g.
							// perpendicular walls give 0) lets the neighbour plane itself serve as
							// ghost; otherwise a plane is built from the edge.
							if((null != main) && Math.Abs(Vector.Dot(mainPlane.Direction, main.Direction)) < 0.7)
							{
								vertGhost = mainPlane;
							}
							else
							{
								vertGhost = GetVerticalPlane(neighborFace, edge);
							}
							KeyValuePair<IFin, ISurface> pair = new KeyValuePair<IFin, ISurface>(fin, vertGhost);
							finToTempGhost.Add(pair);
							continue;
						}
						else if((null != torusSurf) && (null != circle))
						{
							Point3D axisOrigin = circle.Origin;
							// Ring types choose either a cylinder through the edge circle along
							// its direction or a plane through the circle's centre.
							switch(type)
							{
								case RingLikeFilletType.Volcano:
								case RingLikeFilletType.VolcanoBowl:
								case RingLikeFilletType.Bowl:
								case RingLikeFilletType.BottomUpBowl:
								case RingLikeFilletType.CoveredBowl:
									vertGhost = new Cylinder(axisOrigin, circle.Direction, circle.Radius);
									break;
								case RingLikeFilletType.BoltCap:
								case RingLikeFilletType.NailEmbrace:
								case RingLikeFilletType.BoltEmbrace:
									vertGhost = new Plane(axisOrigin, circle.Direction);
									break;
								// NailCap, Normal, Unknown and any other type land here: a
								// cylindrical neighbour gives a plane built from the edge,
								// otherwise a planar neighbour is required to orient a cylinder of
								// the circle's radius.
								default:
									if((null != neighborFace.GetSurface<ICylinder>()))
									{
										vertGhost = GetVerticalPlane(neighborFace, edge);
									}
									else
									{
										if((null == mainPlane))
										{
											continue;
										}
										vertGhost = new Cylinder(axisOrigin, mainPlane.Direction, circle.Radius);
									}
									break;
							}
							KeyValuePair<IFin, ISurface> pair = new KeyValuePair<IFin, ISurface>(fin, vertGhost);
							finToTempGhost.Add(pair);
							continue;
						}
						else if(null != msurf)
						{
							bool gotSurface = false;
							ITrimmedCurve curve = null;
							bool closedCurve = TrimmedCurve.IsClosed(edge, EdgeHelper.PrecisionWithVertices(edge));
							if(closedCurve)
							{
								// Closed edges on the smaller loop of BoltCap or BoltEmbrace
								// fillets use the plane that contains the edge, when there is one.
								if(type == RingLikeFilletType.BoltCap || type == RingLikeFilletType.BoltEmbrace)
								{
									if(fin.Loop == smallerLoop)
									{
										if(TrimmedCurve.IsPlanarSet(CollectionHelper.Create<ITrimmedCurve>(edge), out IPlane plane))
										{
											vertGhost = plane;
											gotSurface = true;
										}
									}
								}
							}
							if((false == gotSurface))
							{
								if(!closedCurve)
								{
									// An open edge qualifies only if it is a circle in a loop of
									// exactly two fins whose other edge is also a circle.
									if((false == edge.IsGeometry<ICircle>()) || fin.Next == fin || fin.Next.Next != fin || (false == fin.Next.Edge.IsGeometry<ICircle>()))
									{
										continue;
									}
									ICircle c1 = edge.GetCurve<ICircle>();
									ICircle c2 = fin.Next.Edge.GetCurve<ICircle>();
									// Circle pairs compared as mirrored tangent or mirrored
									// parallel are skipped; otherwise the full circle of the first
									// edge is swept.
									GeometryComparison comp = Circle.CompareCircles(c1, c2);
									if(comp == GeometryComparison.MirroredTangent || comp == GeometryComparison.MirroredParallel)
										continue;
									curve = TrimmedCurve.Create(c1);
								}
								else
								{
									curve = edge;
								}
								if(null == mainPlane)
								{
									continue;
								}
								Direction normal = mainPlane.Direction;
								// The sweep reaches one body-box diagonal to each side of the
								// start vertex, e.g. box size (3,4,0) gives extent 5 and a sweep
								// vector of length 10 along the plane normal.
								Box faceBox = filletFace.Body.GetBoundingBox(Matrix.Identity);
								Vector boxDim = faceBox.Size;
								double extent = boxDim.Magnitude;
								Point3D sweepFrom = edge.StartVertexPoint - extent * normal;
								Point3D sweepTo = edge.StartVertexPoint + extent * normal;
								Vector sweepVect = new Vector(sweepFrom, sweepTo);
								gotSurface = GeometryHelper.TryCreateRuledSurface(curve, sweepVect, out vertGhost);
							}
							// The pair is recorded even when ruled-surface creation fails, leaving
							// a null ghost that Apply later ignores.
							KeyValuePair<IFin, ISurface> pair = new KeyValuePair<IFin, ISurface>(fin, vertGhost);
							finToTempGhost.Add(pair);
						}
					}
				}
				// assemble real list
				foreach(KeyValuePair<IFin, ISurface> pair in finToTempGhost)
				{
					finToGhost.Add(pair.Key, pair.Value);
				}
				if(someFinDoesNotHaveGhost)
				{
					return result;
				}
				// A single smooth fin against a plane with no other ghost produces nothing.
				if(CollectionHelper.IsEmpty(finToGhost) && finToVerticalGhost.Count == 1)
				{
					return result;
				}
				// check for a very small angle between the two ghosts
				bool doneSolver = false;
				// With exactly one found ghost and some planar-neighbour fins on a cylinder or
				// torus face, the two kinds are reconciled instead of simply merged.
				if(finToGhost.Count == 1 && finToVerticalGhost.Count > 0)
				{
					if((null != cylSurf) || (null != torusSurf))
					{
						ISurface vert1 = CollectionHelper.GetFirstMember(finToGhost.Values);
						IPlane v1 = vert1.GetGeometry<IPlane>();
						foreach(IFin f in finToVerticalGhost.Keys)
						{
							ISurface vert2 = finToVerticalGhost[f];
							IPlane v2 = vert2.GetGeometry<IPlane>();
							// Stays 0 unless both surfaces are planes, which sends that fin to the
							// shared-ghost branch.
							double angle = 0;
							if(null != v1 && null != v2)
							{
								angle = AngleHelper.GetAngle(v1.Direction, v2.Direction);
							}
							// A small but nonzero angle, e.g. 0.05, moves the single ghost fin
							// onto the neighbour plane and leaves fin f without a ghost; an angle
							// of 0.5 gives f the found ghost instead.
							if(angle > Accuracy.AngleAccuracy && angle < 0.088)
							{
								finToGhost[CollectionHelper.GetFirstMember(finToGhost.Keys)] = vert2;
							}
							else
							{
								finToGhost[f] = vert1;
							}
						}
						doneSolver = true;
					}
				}
				// Without reconciliation every planar-neighbour fin keeps its neighbour plane.
				if(!doneSolver)
				{
					foreach(IFin key in finToVerticalGhost.Keys)
					{
						finToGhost.Add(key, finToVerticalGhost[key]);
					}
				}
				foreach(KeyValuePair<IFin, ISurface> pair in finToGhost)
				{
					result.Add(new FilletGhost(pair.Key, pair.Value, false));
				}
				return result;
			}
		}
		
		/// <summary>
		/// Classifies a fillet face with exactly two loops by loop smoothness, concavity, length,
		/// neighbour adjacency and radius sign; bigLoop and smallLoop are set only once the loop
		/// data is complete.
		/// </summary>
		public static RingLikeFilletType IdentifyRingLikeFillet(IFace face, out ILoop bigLoop, out ILoop smallLoop)
		{
			while(true)
			{
				bigLoop = null;
				smallLoop = null;
				if((null == face) || (true == face.IsDeleted))
				{
					return RingLikeFilletType.Unknown;
				}
				IFilletInfo info = FilletFace.GetFilletInfo(face);
				if((null == info) || (false == info.IsFillet) || (null == info.BlendRadius))
				{
					return RingLikeFilletType.Unknown;
				}
				if(face.Loops.Count != 2)
				{
					return RingLikeFilletType.Normal;
				}
				// Convex means a constant signed radius below zero, or, for variable radii, any
				// fillet point with a negative signed radius.
				bool convex = false;
				if(info.BlendRadius.IsConstant)
				{
					convex = info.BlendRadius.SignedRadius < 0;
				}
				else if(null != info.BlendRadius.FilletPoints)
				{
					foreach(IFilletPoint filletPoint in info.BlendRadius.FilletPoints)
					{
						if(filletPoint.SignedRadius < 0)
						{
							convex = true;
							break;
						}
					}
				}
				ILoop overlywindingLoop = null, shortChainLoop = null;
				List<ILoop> verticalLoops = new List<ILoop>();
				List<ILoop> faceLoops = new List<ILoop>(face.Loops);
				List<double> loopLengths = new List<double>();
				MultiValueDictionary<ILoop, IFace> loopToNeighborFaces = new MultiValueDictionary<ILoop, IFace>();
				// Every edge in a loop must border two faces and share the loop's smoothness and
				// concavity, otherwise the face is Normal.
				foreach(ILoop loop in faceLoops)
				{
					double length = 0;
					bool? edgeIsSmooth = null;
					bool? edgeIsConcave = null;
					// A loop stays vertical only if every neighbour face exists and has at most
					// one adjacent face.
					bool invertedUVSurface = true;
					foreach(IEdge edge in loop.Edges)
					{
						if(edge.Faces.Count != 2)
						{
							return RingLikeFilletType.Normal;
						}
						length += edge.Length;
						if(edgeIsSmooth.HasValue)
						{
							if(edge.IsSmooth != edgeIsSmooth.Value)
							{
								return RingLikeFilletType.Normal;
							}
						}
						else
						{
							// first time only
							edgeIsSmooth = edge.IsSmooth;
						}
						// Smooth edges never count as concave, so a smooth loop never becomes
						// shortChainLoop.
						bool currentEdgeIsConcave = (!edgeIsSmooth.Value) && edge.IsConcave;
						if(edgeIsConcave.HasValue)
						{
							if(currentEdgeIsConcave != edgeIsConcave.Value)
							{
								return RingLikeFilletType.Normal;
							}
						}
						else
						{
							// first time only
							edgeIsConcave = currentEdgeIsConcave;
						}
						IFace neighborFace = EdgeHelper.GetNeighborFace(edge, face);
						loopToNeighborFaces.Add(loop, neighborFace);
						if(null == neighborFace || neighborFace.AdjacentFaces.Count > 1)
						{
							invertedUVSurface = false;
						}
					}
					loopLengths.Add(length);
					// A second smooth loop makes the face Normal; a second concave loop makes it
					// Unknown, and no smooth loop at all also gives Unknown.
					if(edgeIsSmooth.Value)
					{
						if(null != overlywindingLoop)
						{
							return RingLikeFilletType.Normal;
						}
						overlywindingLoop = loop;
					}
					if(invertedUVSurface)
					{
						verticalLoops.Add(loop);
					}
					if(edgeIsConcave.Value)
					{
						if(null != shortChainLoop)
						{
							return RingLikeFilletType.Unknown;
						}
						shortChainLoop = loop;
					}
				}
				if(null == overlywindingLoop)
				{
					return RingLikeFilletType.Unknown;
				}
				// Longer loop is big, e.g. lengths 20 and 12 make loop 0 big; on a tie loop 0 is
				// big.
				if(loopLengths[0] < loopLengths[1])
				{
					bigLoop = faceLoops[1];
					smallLoop = faceLoops[0];
				}
				else
				{
					bigLoop = faceLoops[0];
					smallLoop = faceLoops[1];
				}
				// Identified loops
				if(verticalLoops.Count == 2)
				{
					// Both loops vertical: only a non-convex face with the small loop smooth and
					// the big loop not concave is CoveredBowl.
					if(convex)
						return RingLikeFilletType.Normal;
					if((smallLoop == overlywindingLoop) && (bigLoop != shortChainLoop))
					{
						return RingLikeFilletType.CoveredBowl;
					}
					else
					{
						return RingLikeFilletType.Normal;
					}
				}
				// No vertical loop: convex faces split by which loop is smooth; non-convex faces
				// also need both first neighbours to have a non-default surface type.
				if(verticalLoops.Count == 0)
				{
					if(convex)
					{
						if((bigLoop == overlywindingLoop) && (null == shortChainLoop))
						{
							return RingLikeFilletType.BoltEmbrace;
						}
						if((smallLoop == overlywindingLoop) && (bigLoop != shortChainLoop))
						{
							return RingLikeFilletType.BoltCap;
						}
						else
						{
							return RingLikeFilletType.Normal;
						}
					}
					else
					{
						ICollection<IFace> bigNeighb = loopToNeighborFaces.GetValues(bigLoop);
						ICollection<IFace> smallNeighb = loopToNeighborFaces.GetValues(smallLoop);
						if(bigNeighb.Count == 0 || smallNeighb.Count == 0)
						{
							return RingLikeFilletType.Normal;
						}
						IFace bigF = CollectionHelper.GetFirstMember(bigNeighb), smallF = CollectionHelper.GetFirstMember(smallNeighb);
						if(bigF.SurfaceType == default(SurfaceType) || smallF.SurfaceType == default(SurfaceType))
						{
							return RingLikeFilletType.Normal;
						}
						if(bigLoop == overlywindingLoop)
						{
							return RingLikeFilletType.BoltCap;
						}
						if(smallLoop == overlywindingLoop)
						{
							return RingLikeFilletType.BoltEmbrace;
						}
						return RingLikeFilletType.Normal;
					}
				}
				// Exactly one vertical loop remains; loop2 is the other loop of the face.
				ILoop loop1 = verticalLoops[0];
				ILoop loop2 = ((loop1 == faceLoops[0])) ? faceLoops[1] : faceLoops[0];
				if(convex)
				{
					if((loop1 != shortChainLoop) && (loop1 != overlywindingLoop))
					{
						if(loop1 == smallLoop)
						{
							return RingLikeFilletType.Volcano;
						}
						else
						{
							return RingLikeFilletType.NailCap;
						}
					}
					if((loop2 != shortChainLoop) && (loop2 != overlywindingLoop) && (loop2 == bigLoop))
					{
						return RingLikeFilletType.Bowl;
					}
					else
					{
						return RingLikeFilletType.Normal;
					}
				}
				else
				{
					if((loop1 == shortChainLoop) && (loop1 == smallLoop))
					{
						return RingLikeFilletType.VolcanoBowl;
					}
					if((smallLoop == loop1) && (bigLoop == shortChainLoop))
					{
						return RingLikeFilletType.BottomUpBowl;
					}
					else
					{
						return RingLikeFilletType.Normal;
					}
				}
			}
		}

		public static bool IsSphereCap(IFace sphereFace, out IFin circularFin)
		{
			while(true)
			{
				circularFin = null;
				// A cap is a non-deleted sphere face bounded by a single edge.
				if((null == sphereFace) || (true == sphereFace.IsDeleted) || (SurfaceType.Sphere != sphereFace.SurfaceType) || (sphereFace.Edges.Count != 1))
				{
					return false;
				}
				IEdge bottomEdge = CollectionHelper.GetFirstMember(sphereFace.Edges);
				// circularFin is assigned before the remaining checks, so it can be non-null even
				// when false is returned.
				circularFin = EdgeHelper.GetFin(bottomEdge, sphereFace);
				if((bottomEdge.Faces.Count != 2) || (null == bottomEdge.GetGeometry<ICircle>()))
				{
					return false;
				}
				// The edge must be a circle shared by two faces, and the face across it must be
				// cylindrical.
				if(null == (EdgeHelper.GetNeighborFace(bottomEdge, sphereFace).GetGeometry<ICylinder>()))
				{
					return false;
				}
				return true;
			}
		}
	}
}
