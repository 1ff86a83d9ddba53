/*
 * Presents one face of a design body as it appears inside a transformed instance, by delegating
 * every query to the master or original face. Point, projection, bounding box and geometry queries
 * go to Master, with points mapped in through TransformToMaster and results mapped out through
 * TransformFromMaster. Adjacent faces, edges and nominal faces come from Original and are wrapped
 * as occurrences. The explicit interface members send each interface's Original, Master and
 * Moniker to the typed members.
 */
#pragma warning disable 618

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public abstract class DesignFaceOcc : TransformOcc, IDesignFaceOcc
	{
		protected DesignFaceOcc(ITransformInstance instance, IDesignFace original) : base(instance, original)
		{
		}

		public new IDesignFace Original
		{
			get { return (IDesignFace)base.Original; }
		}

		public new IDesignFace Master
		{
			get { return (IDesignFace)base.Master; }
		}

		/// <summary>
		/// Uses the caller's context, while Moniker below uses this occurrence's own Context.
		/// </summary>
		public IMoniker<IDesignFace> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDesignFace>(sourceContext);
		}

		public IMoniker<IDesignFace> Moniker
		{
			get
			{
				return this.GetMoniker<IDesignFace>(this.Context);
			}
		}

		public new IDesignBody Parent
		{
			get { return (IDesignBody)base.Parent; }
		}
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original
		{
			get { return Original; }
		}

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master
		{
			get { return Master; }
		}

		IGeometric IOccurrence<IGeometric>.Original
		{
			get { return Original; }
		}

		IGeometric IOccurrence<IGeometric>.Master
		{
			get { return Master; }
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		public bool IsReversed
		{
			get { return Master.IsReversed; }
		}

		/// <summary>
		/// Returns false when the master has no geometry or its transformed copy is null, and true
		/// only when both succeed.
		/// </summary>
		public bool TryGetGeometry(out IGeometry geometry)
		{
			if (Master.TryGetGeometry(out geometry))
			{
				geometry = geometry.CreateTransformedCopy(TransformFromMaster);
				return geometry != null;
			}

			return false;
		}

		/// <summary>
		/// A null from the master is passed on as null rather than copied.
		/// </summary>
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			TGeometry geometry = Master.GetGeometry<TGeometry>();
			if (geometry != null)
			{
				return (TGeometry)geometry.CreateTransformedCopy(TransformFromMaster);
			}

			return default(TGeometry);
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return Master.IsGeometry<TGeometry>();
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Read through the IDesignFace interface, because the public ModelerFace here throws. A
		/// null face gives false.
		/// </summary>
		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
		{
			boundedSpatial = ((IDesignFace) this).ModelerFace;
			return boundedSpatial != null;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
		}

		public Point3D ProjectPoint(Point3D point)
		{
			// Maps the point into master space, projects it onto the master face, and maps the
			// result back. For a translation of (0,5,0), the point (1,6,2) is projected as
			// (1,1,2), and the answer moves back up by 5.
			return TransformFromMaster * Master.ProjectPoint(TransformToMaster * point);
		}

		public bool ContainsPoint(Point3D point)
		{
			// A containment answer needs no outbound mapping.
			return Master.ContainsPoint(TransformToMaster * point);
		}

		public Box GetBoundingBox(Matrix trans)
		{
			// The master computes its box under TransformFromMaster followed by the caller's
			// trans, so no box is transformed afterward.
			return ((IBounded)Master).GetBoundingBox(trans * TransformFromMaster);
		}
		IBoundedGeometric IBoundedGeometricOcc.Original
		{
			get { return Original; }
		}

		IBoundedGeometric IBoundedGeometricOcc.Master
		{
			get { return Master; }
		}

		IGeometric IGeometricOcc.Original
		{
			get { return Original; }
		}

		IGeometric IGeometricOcc.Master
		{
			get { return Master; }
		}

		public IFace ModelerFace
		{
			// Always throws here.
			get { throw Error.AbstractMemberException(this); }
		}

		public ICollection<IDesignFace> AdjacentFaces
		{
			// Each adjacent face of the original is wrapped as an occurrence in this instance, and
			// the same holds for Edges and Faces below.
			get { return this.GetOccurrences<IDesignFace>(Original.AdjacentFaces); }
		}

		public ICollection<IDesignEdge> Edges
		{
			get { return this.GetOccurrences<IDesignEdge>(Original.Edges); }
		}

		public ICollection<INominalFace> Faces
		{
			get { return this.GetOccurrences<INominalFace>(Original.Faces); }
		}
	}
}
