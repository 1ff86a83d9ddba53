/*
 * Wraps one face of the Stride kernel as an IFace, identified by three unsigned keys: one for the
 * modeler, one for the owning blob and one for the face. A static weak table maps face keys to
 * their wrappers, and Resolve(int) reads it. Most surface queries read the cached ISurface through
 * the Surface property and pass the work on to it. When nothing is cached, that property throws
 * NotSupportedException, so those queries throw as well. Members that read topology, measure the
 * face or edit it either throw or return fixed answers such as false, null or an empty list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Stride;

namespace OblaLio.Modeler
{
	[Serializable]
	public partial class StrideFace : IStrideFace, ISerializable, IDisposable
	{
		/// <summary>
		/// Source of the ITopology key built in get_ITopology_Key; it is a separate field from
		/// _faceKey, so a face's ITopology key and IFace key need not match.
		/// </summary>
		private uint _modelerKey;
		/// <summary>
		/// Key of the owning blob; Body casts it to int to look up the body wrapper.
		/// </summary>
		private uint _blobKey;
		/// <summary>
		/// Source of the IFace key returned by Key.
		/// </summary>
		private uint _faceKey;
		private string _pName;
		private static Dictionary<ulong, uint> modelerKeyDictionary = new Dictionary<ulong, uint>();
		/// <summary>
		/// Static table shared by every StrideFace, mapping a face key to its wrapper; Resolve(int)
		/// reads it.
		/// </summary>
		private static WeakDictionary<uint, StrideFace> faceDictionary = new WeakDictionary<uint, StrideFace>(CompactionPolicy.Gc, 100);
		private IFilletInfo m_filletInfo;

		/// <summary>
		/// Surface returns this field while it is set and throws NotSupportedException while it is
		/// null.
		/// </summary>
		private ISurface _cachedSurface;

		private BoxUV _cachedBox;

		/// <summary>
		/// Drops both cached values. Afterwards Surface throws, and so does every member that reads
		/// it, until _cachedSurface is set again.
		/// </summary>
		internal void ClearCaches()
		{
			_cachedSurface = null;
			_cachedBox = BoxUV.Empty;
		}

		/// <summary>
		/// Casts the untyped pointers to Blob* and Stride.Face* and forwards them to the typed
		/// overload. Callers must pass pointers of those kinds, because the cast does not check
		/// them.
		/// </summary>
		unsafe public static IFace Resolve(void* blob, void* face)
		{
			return Resolve((Blob*)blob, (Stride.Face*)face);
		}

		/// <summary>
		/// Looks the key up in faceDictionary after an unchecked cast to uint, so a negative int
		/// maps to a large key: -1 becomes 4294967295. If the table has no entry, the result is
		/// null and no exception is thrown.
		/// </summary>
		public static IFace Resolve(int key)
		{
			StrideFace face = null;

			if (faceDictionary.TryGetValue((uint)key, out face))
			{
				return face;
			}
			return null;
		}

		/// <summary>
		/// The kernel face of blob, found in the face table or added to it.
		/// </summary>
		internal static unsafe IFace Resolve(Blob* blob, Stride.Face* face)
		{
			throw new NotSupportedException("The Stride kernel is not available to read a face.");
		}

		/// <summary>
		/// The body that holds the face: the wrapper registered under its blob key.
		/// </summary>
		public virtual IBodyWithFaces Body
		{
			get
			{
				// The unchecked cast to int wraps keys above int.MaxValue: 2147483648 becomes
				// -2147483648. That wrapped value is the key that reaches InternalBody.GetWrapper.
				return InternalBody.GetWrapper((int)_blobKey);
			}
		}

		IBody ITopology.Body
		{
			get
			{
				// Same wrapper as the public Body, seen through ITopology's narrower IBody type.
				return Body;
			}
		}

		Key<ITopology> ITopology.Key
		{
			get
			{
				// Built from _modelerKey, unlike the public Key, which is built from _faceKey.
				return get_ITopology_Key();
			}
		}

		ISurfaceEvaluation IHasSurface.ProjectPoint(Point3D point)
		{
			// Returns the whole ISurfaceEvaluation, whereas the public ProjectPoint keeps only its
			// Point.
			return ITrimmedSurface_ProjectPoint(point);
		}

		IGeometry IHasGeometry.Geometry
		{
			get
			{
				// This goes to get_IBoundedGeometry_Geometry, which throws
				// NotImplementedException, and not to the public Geometry property that returns an
				// IFaceGeometry.
				return get_IBoundedGeometry_Geometry();
			}
		}

		/// <summary>
		/// The face's surface, kept once read from the kernel.
		/// </summary>
		public virtual ISurface Surface
		{
			get
			{
				// Throws here rather than returning null, so callers never see a null surface from
				// this getter.
				if (_cachedSurface == null)
					throw new NotSupportedException("The Stride kernel is not available to read a face's surface.");
				return _cachedSurface;
			}
		}

		public virtual SurfaceType SurfaceType
		{
			get
			{
				return Surface.SurfaceType;
			}
		}

		public virtual bool IsAnalytic
		{
			get
			{
				return Surface.IsAnalytic;
			}
		}

		public virtual ISurfaceEvaluation Evaluate(ParamUV param)
		{
			return Surface.Evaluate(param);
		}

		public virtual bool IsNurbs
		{
			get
			{
				// Reads Surface through SurfaceType, so this throws NotSupportedException whenever
				// no surface is cached.
				return SurfaceType == SurfaceType.Nurbs;
			}
		}

		public virtual bool IsRotational
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's surface.");
			}
		}

		public virtual bool IsReversed
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's sense.");
			}
		}

		public virtual bool IsDeleted
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face.");
			}
		}

		public virtual ICollection<ILoop> Loops
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's loops.");
			}
		}

		public virtual ICollection<IEdge> Edges
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's edges.");
			}
		}

		public virtual ICollection<IFace> AdjacentFaces
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's neighbours.");
			}
		}

		public virtual IFace GetAdjacentFace(IEdge edge)
		{
			throw new NotSupportedException("The Stride kernel is not available to read a face's neighbours.");
		}

		public virtual double Area
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to measure a face.");
			}
		}

		public virtual Point3D GetCenterOfMass()
		{
			throw new NotSupportedException("The Stride kernel is not available to measure a face.");
		}

		public virtual NurbsSurfaceData GetNurbsData(bool needClamped)
		{
			throw new NotSupportedException("The Stride kernel is not available to read a face's surface.");
		}

		public virtual bool IsSliverFace(double tolerance)
		{
			throw new NotSupportedException("The Stride kernel is not available to measure a face.");
		}

		public virtual BoxUV BoxUV
		{
			get
			{
				throw new NotSupportedException("The Stride kernel is not available to read a face's parameter box.");
			}
		}

		public virtual ISurfaceEvaluation EvalProportion(double u, double v)
		{
			throw new NotSupportedException("The Stride kernel is not available to evaluate a face.");
		}

		public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			throw new NotSupportedException("The Stride kernel is not available to measure a face.");
		}

		public virtual Box GetBoundingBox(Matrix trans)
		{
			throw new NotSupportedException("The Stride kernel is not available to bound a face.");
		}

		public virtual bool ContainsPoint(Point3D point)
		{
			throw new NotSupportedException("The Stride kernel is not available to measure a face.");
		}

		public virtual string GetAttribute(AttributeType type)
		{
			throw new NotSupportedException("The Stride kernel is not available to read attributes.");
		}

		public virtual void SetAttribute(AttributeType type, string value)
		{
			throw new NotSupportedException("The Stride kernel is not available to set attributes.");
		}

		public virtual bool HasAttribute(string attribName)
		{
			throw new NotSupportedException("The Stride kernel is not available to read attributes.");
		}

		public virtual string GetStringAttribute(string attribName, string defaultAttrib)
		{
			throw new NotSupportedException("The Stride kernel is not available to read attributes.");
		}

		public virtual bool SetStringAttribute(string attribName, string value)
		{
			throw new NotSupportedException("The Stride kernel is not available to set attributes.");
		}

		private void clq() { }
		private void clr() { }
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			// Ignores modelerBehavior and forwards to the four-argument overload, so both
			// overloads always give the same result.
			return TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
		}

		public virtual int Priority
		{
			get
			{
				// Maps each surface type to a fixed rank: Plane 1, Cylinder 2, Cone 3, Sphere and
				// Torus both 4, Nurbs 99. Sphere and torus faces therefore tie. Reading
				// SurfaceType needs a cached surface.
				switch (SurfaceType)
				{
					case SurfaceType.Plane:
						return 1;

					case SurfaceType.Cylinder:
						return 2;

					case SurfaceType.Cone:
						return 3;

					case SurfaceType.Sphere:
						return 4;

					case SurfaceType.Torus:
						return 4;

					case SurfaceType.Nurbs:
						return 99;

					default:
						// Any other surface type is reported through Debug.UnexpectedEnum, and
						// then the surface's own Priority is used instead of a fixed rank.
						Debug.UnexpectedEnum(SurfaceType);
						return Surface.Priority;
				}
			}
		}

		public virtual bool IsOffset
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public virtual bool IsRuledSurface
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				ISurface surface = Surface;
				if (surface == null)
				{
					return false;
				}
				// Counts the face as ruled if the surface is ruled in either parameter direction.
				// For example, U ruled and V not gives true.
				UV<bool> isRuled = surface.IsRuled;
				return isRuled.U || isRuled.V;
			}
		}

		public virtual UV<bool> IsRuled
		{
			get
			{
				throw new NotImplementedException("StrideFace::IsRuled::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual UorV IsDevelopable
		{
			get
			{
				throw new NotImplementedException("StrideFace::IsDevelopable::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual double Transparency
		{
			get
			{
				throw new NotImplementedException("StrideFace::Transparency::get" + " Not implemented for StrideFace.");
			}
			set
			{
				throw new NotImplementedException("StrideFace::Transparency::set" + " Not implemented for StrideFace.");
			}
		}

		public virtual int RGB
		{
			get
			{
				throw new NotImplementedException("StrideFace::RGB::get" + " Not implemented for StrideFace.");
			}
			set
			{
				throw new NotImplementedException("StrideFace::RGB::set" + " Not implemented for StrideFace.");
			}
		}

		public virtual Key<IFace> Key
		{
			get
			{
				// A new key is built on every read from _faceKey and tagged
				// ModelerImplementation.Stride. Two reads compare by value, not by reference.
				Key<IFace> result = new Key<IFace>((int)_faceKey, ModelerImplementation.Stride);
				return result;
			}
		}

		public virtual IFaceGeometry Geometry
		{
			get
			{
				// Reads Surface first and then IsReversed, which throws NotSupportedException, so
				// the getter throws before any FaceGeometry is built.
				ISurface surface = Surface;
				if (surface == null)
				{
					return null;
				}
				bool isReversed = IsReversed;
				return new FaceGeometry(this, surface, isReversed);
			}
		}

		public virtual void CheckVentFace()
		{
			throw new NotImplementedException("StrideFace::CheckVentFace" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsVentFace()
		{
			throw new NotImplementedException("StrideFace::IsVentFace" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasOverlap(Matrix transform, IFace otherface)
		{
			return false;
		}

		public virtual bool NativeFillet
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				throw new NotImplementedException("StrideFace::NativeFillet::set" + " Not implemented for StrideFace.");
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ContainsCurve(ITrimmedCurve curve, [MarshalAs(UnmanagedType.U1)] bool partialOk)
		{
			return false;
		}

		public virtual ICollection<IEdge> GetCommonEdges(IFace anotherFace)
		{
			// Keeps each edge of this face whose Faces collection contains anotherFace, in the
			// order Edges yields them. The Edges getter throws NotSupportedException, so that
			// exception reaches the caller before any edge is examined.
			List<IEdge> list = new List<IEdge>();
			foreach (IEdge edge in Edges)
			{
				if (edge.Faces.Contains(anotherFace))
				{
					list.Add(edge);
				}
			}
			return list;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsAdjacent(IFace otherFace)
		{
			throw new NotImplementedException("StrideFace::IsAdjacent" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsDisjoint(IFace otherFace)
		{
			throw new NotImplementedException("StrideFace::IsDisjoint" + " Not implemented for StrideFace.");
		}

		public virtual ILoop GetAdjacentLoop(IEdge edge)
		{
			throw new NotImplementedException("StrideFace::IFace_GetAdjacentLoop" + " Not implemented for StrideFace.");
		}

		public virtual ICollection<IEdge> GetLaminarEdges()
		{
			return new List<IEdge>();
		}

		public virtual Point3D GetCenterOfMass(out IList<Pair<double, Direction>> principalMomentsAndAxes)
		{
			throw new NotImplementedException("StrideFace::IFace_GetCenterOfMass" + " Not implemented for StrideFace.");
		}

		public virtual ITrimmedCurve SweepPath
		{
			get
			{
				throw new NotImplementedException("StrideFace::SweepPath::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual ITrimmedCurve SweepProfile
		{
			get
			{
				throw new NotImplementedException("StrideFace::SweepProfile::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual ITrimmedCurve GetUParamCurve(double v)
		{
			throw new NotImplementedException("StrideFace::ITrimmedSurface_GetUParamCurve" + " Not implemented for StrideFace.");
		}

		public virtual ITrimmedCurve GetVParamCurve(double u)
		{
			throw new NotImplementedException("StrideFace::ITrimmedSurface_GetVParamCurve" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TryGetThreePointsOnCylinderEdge(IEdge cylinderEdge, out Point3D startPoint, out Point3D midPoint, out Point3D endPoint, out bool isClosed)
		{
			throw new NotImplementedException("StrideFace::IFace_TryGetThreePointsOnCylinderEdge" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool GetSingularVertexFilletSupports(Point3D midPoint, out IFace left, out IFace right)
		{
			throw new NotImplementedException("StrideFace::IFace_GetSingularVertexFilletSupports" + " Not implemented for StrideFace.");
		}

		public virtual IFace GetSupportFaceForTransition(ICollection<IFace> filletNeighbors)
		{
			throw new NotImplementedException("StrideFace::IFace_GetSupportFaceForTransition" + " Not implemented for StrideFace.");
		}

		public virtual Containment GetContainment(Point3D pt)
		{
			throw new NotImplementedException("StrideFace::IFace_GetContainment" + " Not implemented for StrideFace.");
		}

		public virtual GeometryRepairStatus Repair(double tol, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::Repair" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ExtractIsoParamCurve(UorV dir, double param, out IList<ITrimmedCurve> isoCurves)
		{
			isoCurves = null;
			return false;
		}

		public virtual SurfaceHelper.uvGridRes GetUVgridCurve(UorV transversalGridDir, out IList<double> curvatures, out ITrimmedCurve gridTCurve)
		{
			gridTCurve = null;
			curvatures = null;
			return SurfaceHelper.uvGridRes.OneEdgeOfFaceOnGrid;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Split(Point3D point, [MarshalAs(UnmanagedType.U1)] bool u_dir, ITracker tracker, [MarshalAs(UnmanagedType.U1)] bool ignoreSlivers)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Split(Point3D point, [MarshalAs(UnmanagedType.U1)] bool u_dir, ITracker tracker)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TrimSurfaceToFace()
		{
			throw new NotImplementedException("StrideFace::IFace_TrimSurfaceToFace" + " Not implemented for StrideFace.");
		}

		public virtual void AddKnot(ParamUV param, UorV uOrV, int multiplicity, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_AddKnot" + " Not implemented for StrideFace.");
		}

		public virtual ISolidBody ConvertToSpline()
		{
			throw new NotImplementedException("StrideFace::IFace_ConvertToSpline" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ConvertToSplineInPlace(ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_ConvertToSplineInPlace" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool RemoveInternalLoop(ILoop loop, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::RemoveInternalLoop" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool RemoveInternalLoops(ICollection<ILoop> loops, ITracker tracker, ICollection<ILoop> errorLoops)
		{
			throw new NotImplementedException("StrideFace::RemoveInternalLoops" + " Not implemented for StrideFace.");
		}

		public virtual int CheckFaults(out string faultsMessage)
		{
			faultsMessage = null;
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Simplify(ISurface surface)
		{
			throw new NotImplementedException("StrideFace::IFace_Simplify" + " Not implemented for StrideFace.");
		}

		public virtual Point3D[] CreatePointGrid(int numU, int numV)
		{
			throw new NotImplementedException("StrideFace::IFace_CreatePointGrid" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TryOptimizeEdgesVerticesPrecision(ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_TryOptimizeEdgesVerticesPrecision" + " Not implemented for StrideFace.");
		}

		public virtual double GetEdgesVerticesPrecision()
		{
			throw new NotImplementedException("StrideFace::IFace_GetEdgesVerticesPrecision" + " Not implemented for StrideFace.");
		}

		public virtual void JournalArea(string journalName)
		{
			throw new NotImplementedException("StrideFace::IFace_JournalArea" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ImprintConnectedCurves(ICollection<ITrimmedCurve> curves, double precision, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_ImprintConnectedCurves" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ImprintCurve(ITrimmedCurve curve, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_ImprintCurve" + " Not implemented for StrideFace.");
		}

		public virtual ICollection<ITrimmedCurve> ProjectCurveToSurface(ITrimmedCurve trimmedCurve, ITracker tracker)
		{
			throw new NotImplementedException("StrideFace::IFace_ProjectCurveToSurface" + " Not implemented for StrideFace.");
		}

		public virtual ICollection<ITrimmedCurve> GetSilhouetteEdges(Direction viewDirection)
		{
			return new List<ITrimmedCurve>();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool OneAdjacentFace()
		{
			throw new NotImplementedException("StrideFace::OneAdjacentFace" + " Not implemented for StrideFace.");
		}

		public virtual IFilletInfo FilletInfo
		{
			get
			{
				// Plain storage: null until set, and the value is returned exactly as it was set.
				return m_filletInfo;
			}
			set
			{
				m_filletInfo = value;
			}
		}

		public virtual Point3D ProjectPoint(Point3D point)
		{
			// Projects through the cached surface and keeps only the point, dropping the parameter
			// and derivative data that ITrimmedSurface_ProjectPoint returns.
			return Surface.ProjectPoint(point).Point;
		}

		public virtual ISurfaceEvaluation ITrimmedSurface_ProjectPoint(Point3D point)
		{
			return Surface.ProjectPoint(point);
		}

		public virtual IParameterization ParameterizationU
		{
			get
			{
				// U, V and the combined Parameterization all come straight from the cached
				// surface, so the face reports the surface's parameter ranges and not a range
				// trimmed to the face.
				return Surface.ParameterizationU;
			}
		}

		public virtual IParameterization ParameterizationV
		{
			get
			{
				return Surface.ParameterizationV;
			}
		}

		public virtual UV<IParameterization> Parameterization
		{
			get
			{
				return Surface.Parameterization;
			}
		}

		public virtual ICollection<double> DiscontinuitiesU
		{
			get
			{
				throw new NotImplementedException("StrideFace::DiscontinuitiesU::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual ICollection<double> DiscontinuitiesV
		{
			get
			{
				throw new NotImplementedException("StrideFace::DiscontinuitiesV::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual ICollection<ISurfaceCurveIntPoint> IntersectCurve(ITrimmedCurve curve)
		{
			return new List<ISurfaceCurveIntPoint>();
		}

		public virtual ICollection<ISurfaceCurveIntPoint> IntersectCurves(IList<ITrimmedCurve> curves)
		{
			ICollection<ISurfaceCurveIntPoint> intPoints;
			// Joins the per-curve results in input order and skips any null result. Duplicate
			// points are kept. IntersectCurve returns an empty list, so three curves give an empty
			// result.
			ICollection<ISurfaceCurveIntPoint> result = new List<ISurfaceCurveIntPoint>();
			foreach (ITrimmedCurve curve in curves)
			{
				intPoints = IntersectCurve(curve);
				if (intPoints != null)
				{
					foreach (ISurfaceCurveIntPoint intPoint in intPoints)
					{
						result.Add(intPoint);
					}
				}
			}
			return result;
		}

		public virtual ISurfaceSurfaceIntersection IntersectSurface(ISurface surface)
		{
			// Reads Surface before building the intersection, so with no cached surface this
			// throws instead of returning an intersection object.
			return new SurfaceSurfaceIntersection(Surface, surface);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TightenPCurves(double tol)
		{
			throw new NotImplementedException("StrideFace::TightenPCurves" + " Not implemented for StrideFace.");
		}

		public virtual ISurface SurfaceCreateTransformedCopy(Matrix trans)
		{
			// Copies the underlying surface only. The result is a plain ISurface with no face
			// boundary or keys.
			return Surface.CreateTransformedCopy(trans);
		}

		public virtual void GetUVKnots(out IList<double> uKnots, out IList<double> vKnots)
		{
			throw new NotImplementedException("StrideFace::ITrimmedSurface_GetUVKnots" + " Not implemented for StrideFace.");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ContainsParam(ParamUV param)
		{
			throw new NotImplementedException("StrideFace::ITrimmedSurface_ContainsParam" + " Not implemented for StrideFace.");
		}

		public virtual TSurface GetSurface<TSurface>() where TSurface : class, ISurface
		{
			// The same lookup as GetGeometry, narrowed to surface types by the constraint.
			return GetGeometry<TSurface>();
		}

		public virtual string DebugToString()
		{
			throw new NotImplementedException("StrideFace::IDebugPrint_DebugToString" + " Not implemented for StrideFace.");
		}

		public virtual void DebugWrite()
		{
			throw new NotImplementedException("StrideFace::IDebugPrint_DebugWrite" + " Not implemented for StrideFace.");
		}

		public virtual IModel Model
		{
			get
			{
				throw new NotImplementedException("StrideFace::Model::get" + " Not implemented for StrideFace.");
			}
		}

		[SpecialName]
		public virtual Key<ITopology> get_ITopology_Key()
		{
			// A new value is built on each call from _modelerKey and tagged
			// ModelerImplementation.Stride, like Key but from the other field.
			Key<ITopology> result = new Key<ITopology>((int)_modelerKey, ModelerImplementation.Stride);
			return result;
		}

		public virtual ITopologyExtreme GetExtreme(IFrame frame)
		{
			throw new NotImplementedException("StrideFace::ITopology_GetExtreme" + " Not implemented for StrideFace.");
		}

		public virtual TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			ISurface surface = Surface;
			if (surface == null)
			{
				// With the class constraint, default(TGeometry) is null. The call is then answered
				// by the surface's own GetGeometry.
				return default(TGeometry);
			}
			return surface.GetGeometry<TGeometry>();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			ISurface surface = Surface;
			if (surface == null)
			{
				return false;
			}
			// Answers for the underlying surface. The check on the face is the same as the check
			// on its surface.
			return surface.IsGeometry<TGeometry>();
		}

		public virtual ISurfaceMathEvaluation EvaluateMath(ParamUV param)
		{
			ISurface surface = Surface;
			if (surface == null)
			{
				return null;
			}
			// Evaluates the untrimmed surface at the given parameter, so a parameter outside the
			// face's boundary still gets a result.
			return surface.EvaluateMath(param);
		}

		public virtual ISurfaceEvaluation ProjectPointToSurface(Point3D point)
		{
			ISurface surface = Surface;
			if (surface == null)
			{
				return null;
			}
			return surface.ProjectPointToSurface(point);
		}

		public virtual GeometryComparison CompareGeometry(IHasGeometry other)
		{
			// Null is answered before Surface is read, so this branch returns Dissimilar even when
			// no surface is cached.
			if (other == null)
			{
				return GeometryComparison.Dissimilar;
			}
			ISurface surface = Surface;
			if (surface == null)
			{
				return GeometryComparison.Dissimilar;
			}
			// Takes the other surface either directly as an ISurface or through IHasSurface, so
			// another face can be compared with this one. Anything else gives Dissimilar.
			ISurface surface2 = other as ISurface;
			if (surface2 == null)
			{
				IHasSurface hasSurface = other as IHasSurface;
				if (hasSurface != null)
				{
					surface2 = hasSurface.Surface;
				}
				if (surface2 == null)
				{
					return GeometryComparison.Dissimilar;
				}
			}
			// Different surface types end the comparison early. For example, a plane against a
			// cylinder gives Dissimilar without calling surface.CompareGeometry. Only same-type
			// pairs reach the detailed comparison.
			if (surface2.SurfaceType != surface.SurfaceType)
			{
				return GeometryComparison.Dissimilar;
			}
			return surface.CompareGeometry(surface2);
		}

		public virtual UV<Bounds<bool>> IsSingular
		{
			get
			{
				throw new NotImplementedException("StrideFace::IsSingular::get" + " Not implemented for StrideFace.");
			}
		}

		public virtual void RemoveAttributes(Traversal traversal)
		{
			throw new NotImplementedException("StrideFace::RemoveAttributes" + " Not implemented for StrideFace.");
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			throw new NotImplementedException("StrideFace::ISerializable_GetObjectData" + " Not implemented for StrideBody.");
		}

		[SpecialName]
		protected virtual IGeometry get_IBoundedGeometry_Geometry()
		{
			throw new NotImplementedException("StrideFace::IBoundedGeometry_Geometry::get" + " Not implemented for StrideFace.");
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			// Calls the overload with disposing set to true, then tells the runtime not to
			// finalize this object. The overload does no work, so disposing releases nothing and
			// leaves the face's fields and cache as they were.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
