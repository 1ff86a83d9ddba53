/*
 * Presents a block volume as seen through a transformed instance. Layer, visibility, lock and
 * activity settings are read from and written to Original, including through the explicit
 * IHasLayer members. Geometry is adjusted only in GetBoundingBox, which composes the caller's
 * matrix with TransformFromMaster before asking Master. Parent and BlockFaces pass through
 * GetOccurrence or GetOccurrences, while the corner arrays and the super and swept face arrays
 * come straight from Original. IsDeleted depends on Parent.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.BlockModeler;

namespace OblaLio
{
	public class BlockVolumeOcc : TransformOcc, IBlockVolumeOcc, IBlockVolume, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasModifiableMasterVisibility, IHasMasterVisibility, IClip, IBounded, IOccurrence<IBlockVolume>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		/// <summary>
		/// Hides the base member and stores the nullable override on Original instead.
		/// </summary>
		public new bool? MasterOverrideVisibility
		{
			get
			{
				return ((IHasModifiableMasterVisibility)Original).MasterOverrideVisibility;
			}
			set
			{
				((IHasModifiableMasterVisibility)Original).MasterOverrideVisibility = value;
			}
		}

		public new bool IsLayerReadOnly
		{
			get
			{
				return ((IHasLayer)Original).IsLayerReadOnly;
			}
		}

		public new ILayer Layer
		{
			get
			{
				return ((IHasLayer)Original).Layer;
			}
			set
			{
				((IHasLayer)Original).Layer = value;
			}
		}

		/// <summary>
		/// These explicit implementations are reached only through an IHasLayer reference and
		/// forward lock, line style and line weight to Original.
		/// </summary>
		bool IHasLayer.IsLocked
		{
			get
			{
				return ((IHasLayer)Original).IsLocked;
			}
			set
			{
				((IHasLayer)Original).IsLocked = value;
			}
		}

		ILineStyle IHasLayer.LineStyle
		{
			get
			{
				return ((IHasLayer)Original).LineStyle;
			}
			set
			{
				((IHasLayer)Original).LineStyle = value;
			}
		}

		LineWeight IHasLayer.LineWeight
		{
			get
			{
				return ((IHasLayer)Original).LineWeight;
			}
			set
			{
				((IHasLayer)Original).LineWeight = value;
			}
		}

		public BlockVolumeOcc(ITransformInstance instance, IBlockVolume eval)
			: base(instance, eval)
		{
		}

		public override sealed IOccurrence CreateOccurrence(IInstance instance)
		{
			// Wraps this occurrence itself, so nesting builds a chain of occurrences.
			return new BlockVolumeOcc((ITransformInstance)instance, this);
		}

		public Box GetBoundingBox(Matrix trans)
		{
			// Points are mapped as matrix * point, so trans * TransformFromMaster applies
			// TransformFromMaster first and then trans. With TransformFromMaster a +5 x-shift and
			// trans the identity, Master receives just the shift.
			return ((IBounded)Master).GetBoundingBox(trans * TransformFromMaster);
		}

		public new IBlockVolume Original
		{
			get
			{
				return (IBlockVolume)base.Original;
			}
		}

		public new IBlockVolume Master
		{
			get
			{
				return (IBlockVolume)base.Master;
			}
		}

		public IBlocking Parent
		{
			get
			{
				// Parent is passed through GetOccurrence rather than read from the base class.
				return GetOccurrence<IBlocking>(Original.Parent);
			}
		}

		public int HexaId
		{
			get
			{
				return Original.HexaId;
			}
		}

		public int SuperBlock
		{
			get
			{
				return Original.SuperBlock;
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

		public bool Locked
		{
			get
			{
				return Original.Locked;
			}
			set
			{
				Original.Locked = value;
			}
		}

		public bool Sheet
		{
			get
			{
				return Original.Sheet;
			}
		}

		public bool SheetStructured
		{
			get
			{
				return Original.SheetStructured;
			}
		}

		public IBlockMaterial BlockMaterial
		{
			get
			{
				return Original.BlockMaterial;
			}
		}

		public ICollection<IBlockFace> BlockFaces
		{
			get
			{
				// Faces are passed through GetOccurrences here, whereas SuperFaces, SUBlockFaces,
				// UBlockSuperFaces and UBlockSweptFaces return Original's objects unchanged.
				return GetOccurrences(Original.BlockFaces);
			}
		}

		public bool HasBlankedFaces()
		{
			return Original.HasBlankedFaces();
		}

		public bool ContainsEdge(IBlockEdge blkEdge)
		{
			return Original.ContainsEdge(blkEdge);
		}

		public IBlockVertex[] Corners
		{
			get
			{
				// Corners and CornerLocs return Original's arrays as is, so the locations are not
				// carried through TransformFromMaster the way GetBoundingBox is.
				return Original.Corners;
			}
		}

		public Point3D[] CornerLocs
		{
			get
			{
				return Original.CornerLocs;
			}
		}

		public HexaBlockType HexaBlockType
		{
			get
			{
				return Original.HexaBlockType;
			}
		}

		public void AddSuperFace(IBlockFace blkFace)
		{
			Original.AddSuperFace(blkFace);
		}

		public ICollection<IBlockFace> SuperFaces
		{
			get
			{
				return Original.SuperFaces;
			}
		}

		public IBlockFace[] SUBlockFaces
		{
			get
			{
				return Original.SUBlockFaces;
			}
		}

		public IBlockFace[] UBlockSuperFaces
		{
			get
			{
				return Original.UBlockSuperFaces;
			}
		}

		public IBlockFace[] UBlockSweptFaces
		{
			get
			{
				return Original.UBlockSweptFaces;
			}
		}

		public int UBlockNumber
		{
			get
			{
				return Original.UBlockNumber;
			}
		}

		public void Delete()
		{
		}

		public bool IsDeleted
		{
			get
			{
				// A null Parent counts as deleted. The || short-circuits, so the cast is never
				// applied to null.
				return Parent == null || ((IDeleteStateProvider)Parent).IsDeleted;
			}
		}

		public IMoniker<IBlockVolume> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBlockVolume>(sourceContext);
		}
	}
}
