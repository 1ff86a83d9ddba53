/*
 * Represents a design body as an occurrence that answers geometric queries by moving points into
 * the master body's space and back. TransformToMaster carries points into master space, and
 * TransformFromMaster carries results out again. Faces and edges are occurrences of the original's
 * items. Permission checks and body type are handed through to the master or original.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;

	public abstract class DesignBodyOcc : LayeredTransformOcc, IDesignBodyOcc, IBoundedGeometricOcc
	{
		protected DesignBodyOcc(ITransformInstance instance, IDesignBody original)
			: base(instance, original)
		{
		}

		#region IDesignBody Members
		public IDesignBody Original => (IDesignBody)base.Original;


		public IDesignBody Master => (IDesignBody)base.Master;


		/// <summary>
		/// Explicit interface members return the same typed Master and Original, so each interface
		/// view sees one object.
		/// </summary>
		IHasLayer IOccurrence<IHasLayer>.Master => Master;


		IHasLayer IOccurrence<IHasLayer>.Original => Original;


		public IMoniker<IDesignBody> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDesignBody>(sourceContext);
		}


		public IMoniker<IDesignBody> Moniker => GetMoniker<IDesignBody>(Context);


		IBoundedGeometric IBoundedGeometricOcc.Original => Original;


		IBoundedGeometric IBoundedGeometricOcc.Master => Master;


		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => GetMoniker<IBoundedGeometric>(Context);


		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoundedGeometric>(sourceContext);
		}

		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
		{
			boundedSpatial = null;
			IBoundedSpatialWithExtremePointsAndSpan ss;
			// Only when the master yields geometry is it wrapped, so the caller sees the master's
			// shape placed by TransformFromMaster.
			if (Master.TryGetBoundedGeometry(out ss))
			{
				boundedSpatial = new TransformedBoundedSpatial(ss, TransformFromMaster);
				return true;
			}
			else
				return false;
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
			// The point is carried into master space, projected there, and the result carried
			// back. For example, with a pure shift of +5 in x from master, a point at x=7 is
			// projected at x=2 and the answer moved by +5.
			return TransformFromMaster * Master.ProjectPoint(TransformToMaster * point);
		}

		public bool ContainsPoint(Point3D point)
		{
			// Only the point is transformed, and the master's answer is returned unchanged.
			return Master.ContainsPoint(TransformToMaster * point);
		}
		#endregion

		#region IBoundedGeometric Members
		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => GetMoniker<IBoundedGeometric>(Context);


		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IBoundedGeometric>(sourceContext);
		}
		#endregion

		#region IOccurrence<IBoundedGeometric> Members
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original => Original;
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master => Master;
		#endregion

		public bool IsDirectGeometryModificationAllowed()
		{
			// Whether direct geometry edits are allowed is decided by the master, not by this
			// occurrence.
			return Master.IsDirectGeometryModificationAllowed();
		}

		public bool IsDirectGeometryModificationAllowed(out string message)
		{
			return Master.IsDirectGeometryModificationAllowed(out message);
		}

		#region IBody Members
		/// <summary>
		/// Each face of the original is mapped to its occurrence in this instance. Edges below are
		/// mapped the same way.
		/// </summary>
		public ICollection<IDesignFace> Faces => GetOccurrences(Original.Faces);


		public ICollection<IDesignEdge> Edges => GetOccurrences(Original.Edges);


		public IBodyForm Form
		{
			// Form cannot be read through an occurrence, and every read throws.
			get { throw Occurrence.ErrorNotSupported; }
		}


		public DesignBodyType Type
		{
			get { return Original.Type; }
			// Setting the type writes straight to the original body rather than to this
			// occurrence.
			set { Original.Type = value; }
		}
		#endregion

		#region IDesignBody Members
		/// <summary>
		/// The master box is taken in the composed frame. TransformFromMaster is applied first and trans
		/// last.
		/// </summary>
		public Box GetBoundingBox(Matrix trans)
		{
			return Master.GetBoundingBox(trans * TransformFromMaster);
		}
		#endregion
	}
}
