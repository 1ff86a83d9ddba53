/*
 * Carries the settings of a move or copy command. The copy, solid, modification and mirror
 * settings are fixed at construction, while the rest are plain mutable flags. Some getters derive
 * their answer: MakeCopy also counts copy-as-pattern, AnchoredComponent is worked out from the
 * anchored piece and cached, and the tri-state asWhole flag sets the AsWholeStart and AsWholeEnd
 * bounds.
 */
using System.Timers;

namespace OblaLio
{
	public class TransformCommandOptions
	{
		private readonly bool makeCopy;
		private readonly bool makeSolid;
		private readonly ModificationOptions modificationOptions;
		private bool showDraggedFillets;
		private bool useSingleOperation;
		private bool moveProtrusionExperiment;
		/// <summary>
		/// Null means not chosen; AsWhole reads that as false, but AsWholeStart and AsWholeEnd
		/// treat it differently from false.
		/// </summary>
		private bool? asWhole;
		public bool ReverseMoveBeamGeometry;
		private Geometry.IBounded anchoredComponentPiece;
		/// <summary>
		/// Starts as a default PatternOptions, so MakeCopy can read CopyAsPattern without a null
		/// check unless a caller assigns null.
		/// </summary>
		public PatternOptions PatternOptions = new PatternOptions();
		private bool applyOnMouseUp = true;
		private bool detchPointCurve;
		private IComponent anchoredComponent = (IComponent) null;
		private bool repairBodyIntersections = true;

		/// <summary>
		/// A move that copies nothing, shows the dragged fillets and keeps every relationship.
		/// </summary>
		public TransformCommandOptions()
			: this(false, false, true)
		{
		}

		/// <summary>
		/// Keeps every relationship (mirror, connectivity, offset) and modifies in 3D.
		/// </summary>
		public TransformCommandOptions(bool makeCopy, bool makeSolid, bool showDraggedFillets)
			: this(makeCopy, makeSolid, showDraggedFillets, new ModificationOptions(true, true, true, true))
		{
		}

		public TransformCommandOptions(bool makeCopy, bool makeSolid, bool showDraggedFillets, ModificationOptions modificationOptions)
		{
			this.makeCopy = makeCopy;
			// DetchPointCurve starts equal to makeCopy and can be changed later through its
			// setter.
			this.detchPointCurve = makeCopy;
			this.makeSolid = makeSolid;
			this.modificationOptions = modificationOptions;
			this.ShowDraggedFillets = showDraggedFillets;
            // MirrorPlane and MirrorPlaneEval are get-only, so only a constructor can set them;
            // this one leaves both null.
            this.MirrorPlane = null;
		}

		public TransformCommandOptions(bool makeCopy, bool makeSolid, bool showDraggedFillets, ModificationOptions modificationOptions, Geometry.IPlane mirrorPlane, IEvaluation mirrorPlaneEval = null)
		{
			this.makeCopy = makeCopy;
			this.detchPointCurve = makeCopy;
			this.makeSolid = makeSolid;
			this.modificationOptions = modificationOptions;
			this.ShowDraggedFillets = showDraggedFillets;
			this.MirrorPlane = mirrorPlane;
			this.MirrorPlaneEval = mirrorPlaneEval;
		}

		public bool ApplyOnMouseUp
		{
			get
			{
				return this.applyOnMouseUp;
			}
			set
			{
				this.applyOnMouseUp = value;
			}
		}

		public bool MakeCopy
		{
			get
			{
				// In legacy mode only the constructor flag counts; otherwise copy-as-pattern also
				// makes this true. Copy always returns the constructor flag.
				if (LegacyBehavior.IsLegacy(1.212))
				{
					return this.makeCopy;
				}
				return this.makeCopy || this.PatternOptions.CopyAsPattern;
			}
		}

        public bool Copy
        {
            get
            {
                return this.makeCopy;
            }
        }

        public bool MakeSolid
		{
			get
			{
				return this.makeSolid;
			}
		}

		public ModificationOptions ModificationOptions
		{
			get
			{
				return this.modificationOptions;
			}
		}

		public Geometry.IPlane MirrorPlane
		{
			get;
		}

		public IEvaluation MirrorPlaneEval
		{
			get;
		}

		public bool ShowDraggedFillets
		{
			get
			{
				return this.showDraggedFillets;
			}
			set
			{
				this.showDraggedFillets = value;
			}
		}

		public bool DetchPointCurve
		{
			get
			{
				return this.detchPointCurve;
			}
			set
			{
				this.detchPointCurve = value;
			}
		}

		public bool OnlyOneApply
		{
			get;
			set;
		}

		public bool UseSingleOperation
		{
			get
			{
				return this.useSingleOperation;
			}
			set
			{
				this.useSingleOperation = value;
			}
		}

		public bool RepairBodyIntersections
		{
			get
			{
				return this.repairBodyIntersections;
			}
			set
			{
				this.repairBodyIntersections = value;
			}
		}

		public bool MoveProtrusionExperiment
		{
			get
			{
				return this.moveProtrusionExperiment;
			}
			set
			{
				this.moveProtrusionExperiment = value;
			}
		}

		public bool AsWhole
		{
			get
			{
				if (!this.asWhole.HasValue)
				{
					return false;
				}
				return this.asWhole.Value;
			}
			set
			{
				this.asWhole = value;
			}
		}

		public Geometry.IBounded AnchoredComponentPiece
		{
			get
			{
				return this.anchoredComponentPiece;
			}
			set
			{
				this.anchoredComponentPiece = value;
				// Clears the cached component so AnchoredComponent works it out again from the new
				// piece.
				this.anchoredComponent = (IComponent) null;
			}
		}

		public IComponent AnchoredComponent
		{
			get
			{
				if (this.anchoredComponent == null)
				{
					// A piece that is itself a component is returned directly and not cached; an
					// occurrence gives its ImmediateInstance when that is a component, and any
					// other piece gives null.
					if (this.anchoredComponentPiece is IComponent)
						return this.anchoredComponentPiece as IComponent;
					IOccurrence anchoredComponentPiece = this.anchoredComponentPiece as IOccurrence;
					if (anchoredComponentPiece != null)
						this.anchoredComponent = anchoredComponentPiece.ImmediateInstance as IComponent;
				}
				return this.anchoredComponent;
			}
		}

		public int AsWholeStart
		{
			get
			{
				// Start and end pairs: legacy gives 1 and 2, unset gives 0 and 2, false gives 1
				// and 2, and true gives 0 and 1.
				if (LegacyBehavior.IsLegacy(1.104))
				{
					return 1;
				}
				if (!this.asWhole.HasValue)
				{
					return 0;
				}
				if (!this.asWhole.Value)
				{
					return 1;
				}
				return 0;
			}
		}

		public int AsWholeEnd
		{
			get
			{
				if (LegacyBehavior.IsLegacy(1.104))
				{
					return 2;
				}
				if (!this.asWhole.HasValue)
				{
					return 2;
				}
				if (!this.asWhole.Value)
				{
					return 2;
				}
				return 1;
			}
		}

		public bool SnapAssociatedVertices
		{
            get;
            set;
		}
	}
}
