/*
 * Presents a block vertex as seen through a transformed instance, forwarding most flags and
 * settings to Original and adjusting only geometry. Position, ProjectedVertexLoc and
 * TryGetTransformFrame share one rule: when TransformFromMaster is the identity they read Original
 * directly, otherwise they take Master's value and carry it through TransformFromMaster. Writing
 * Position goes the other way, through TransformToMaster onto Master. Related edges, faces, twin
 * and design entities pass through GetOccurrence or GetOccurrences before being returned, and
 * deletion state is read from Parent.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.BlockModeler;

namespace OblaLio
{
	public class BlockVertexOcc : TransformOcc, IBlockVertexOcc, IBlockVertex, IBlockPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IOccurrence<IBlockVertex>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		public BlockVertexOcc(ITransformInstance instance, IBlockVertex eval)
			: base(instance, eval)
		{
		}

		public override sealed IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passes this occurrence as the evaluation, so an occurrence of an occurrence wraps
			// this object rather than its Original.
			return new BlockVertexOcc((ITransformInstance)instance, this);
		}

		public new IBlockVertex Original
		{
			get
			{
				return (IBlockVertex)base.Original;
			}
		}

		public new IBlockVertex Master
		{
			get
			{
				return (IBlockVertex)base.Master;
			}
		}

		public IBlocking Parent
		{
			get
			{
				return (IBlocking)base.Parent;
			}
		}

		public Point3D Position
		{
			get
			{
				// With an identity transform, Original's position is returned unchanged. Otherwise
				// Master's position is mapped: a translation by (10,0,0) turns a master point
				// (1,2,3) into (11,2,3).
				if (TransformFromMaster != Matrix.Identity)
				{
					return TransformFromMaster * ((IBlockPoint)Master).Position;
				}
				return ((IBlockPoint)Original).Position;
			}
			// Maps the value back into Master's frame before storing it, so under the same
			// translation, setting (11,2,3) stores (1,2,3) on Master.
			set
			{
				((IBlockPoint)Master).Position = TransformToMaster * value;
			}
		}

		public int HexaNumber
		{
			get
			{
				return Original.HexaNumber;
			}
		}

		public bool SuperNode
		{
			get
			{
				return Original.SuperNode;
			}
		}

		public int Dimension
		{
			get
			{
				return ((IBlockPoint)Original).Dimension;
			}
			set
			{
				((IBlockPoint)Original).Dimension = value;
			}
		}

		public double MinEdgeLength
		{
			get
			{
				return Original.MinEdgeLength;
			}
			set
			{
				Original.MinEdgeLength = value;
			}
		}

		public bool IsActive
		{
			get
			{
				return Original.IsActive;
			}
			set
			{
				Original.IsActive = value;
			}
		}

		public bool LockedVolume
		{
			get
			{
				return Original.LockedVolume;
			}
		}

		public IBlockVertex PeriodicTwin
		{
			get
			{
				return GetOccurrence<IBlockVertex>(Original.PeriodicTwin);
			}
			// The getter wraps Original's twin through GetOccurrence, while the setter hands the
			// given value to Original without mapping it back.
			set
			{
				Original.PeriodicTwin = value;
			}
		}

		public bool Marked
		{
			get
			{
				return Original.Marked;
			}
			set
			{
				Original.Marked = value;
			}
		}

		public void AddBlockEdge(IBlockEdge blkEdge)
		{
			Original.AddBlockEdge(blkEdge);
		}

		public ICollection<IBlockEdge> BlockEdges
		{
			get
			{
				return GetOccurrences(Original.BlockEdges);
			}
		}

		public ICollection<IBlockFace> BlockFaces
		{
			get
			{
				return GetOccurrences(Original.BlockFaces);
			}
		}

		public IEvaluation AssocDesign
		{
			get
			{
				return GetOccurrence<IEvaluation>(Original.AssocDesign);
			}
			set
			{
				Original.AssocDesign = value;
			}
		}

		public ICollection<IEvaluation> GetAssociatedDesignEvals()
		{
			return GetOccurrences(Original.GetAssociatedDesignEvals());
		}

		public bool TryGetTransformFrame(out IFrame frame, out Transformations transformations)
		{
			if (TransformFromMaster == Matrix.Identity)
			{
				return Original.TryGetTransformFrame(out frame, out transformations);
			}
			// For a transformed occurrence, the frame is built at the transformed Position with
			// the Z direction carried by TransformFromMaster. Transformations is set to -1 cast to
			// Transformations, and this branch always reports success.
			Direction vNorm = TransformFromMaster * Direction.DirZ;
			frame = new Frame(Position, vNorm);
			transformations = unchecked((Transformations)(-1));
			return true;
		}

		public bool UpdateProjectedLoc()
		{
			return Original.UpdateProjectedLoc();
		}

		public Point3D ProjectedVertexLoc()
		{
			if (TransformFromMaster == Matrix.Identity)
			{
				return Original.ProjectedVertexLoc();
			}
			return TransformFromMaster * Master.ProjectedVertexLoc();
		}

		public void Delete()
		{
		}

		public bool IsDeleted
		{
			get
			{
				// Deletion follows the parent blocking rather than any state held by this
				// occurrence.
				return ((IDeleteStateProvider)Parent).IsDeleted;
			}
		}

		public IMoniker<IBlockVertex> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBlockVertex>(sourceContext);
		}

		public override string ToString()
		{
			return base.ToString() + " " + HexaNumber;
		}
	}
}
