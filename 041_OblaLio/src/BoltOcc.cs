/*
 * Shows a bolt placed through a transform instance. Every bolt property and GetProperties forward
 * to Master, so writes made through any occurrence change the single underlying bolt and its
 * definition. Parent cannot be set.
 */
namespace OblaLio
{
    public class BoltOcc : LayeredTransformOcc, IBoltOcc
    {
        public BoltOcc(ITransformInstance instance, IBolt original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Original and Master narrow the base values to IBolt. Data is forwarded to Master, the
        /// underlying bolt, not to Original.
        /// </summary>
        public new IBolt Original => (IBolt)base.Original;

        public new IBolt Master => (IBolt)base.Master;

        public IMoniker<IBolt> Moniker => GetMoniker<IBolt>(Context);

        public IBoltDef Definition => (IBoltDef)base.Definition;

        /// <summary>
        /// The parent comes from the base occurrence; assigning it throws.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        public IMoniker<IBolt> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBolt>(sourceContext);
        }

        /// <summary>
        /// Sealed, so nested placements always wrap this occurrence in another BoltOcc. The
        /// instance must be an ITransformInstance.
        /// </summary>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BoltOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Reads and writes go to the master bolt, so renaming through one occurrence renames it
        /// for all.
        /// </summary>
        public string Name
        {
            get
            {
                return Master.Name;
            }
            set
            {
                Master.Name = value;
            }
        }

        public IPart BoltSource
        {
            get
            {
                return Master.BoltSource;
            }
            set
            {
                Master.BoltSource = value;
            }
        }

        /// <summary>
        /// Head and Tail are returned exactly as the master stores them; this class applies no
        /// instance transform to them.
        /// </summary>
        public OblaLio.Geometry.Point3D Head
        {
            get
            {
                return Master.Head;
            }
            set
            {
                Master.Head = value;
            }
        }

        public OblaLio.Geometry.Point3D Tail
        {
            get
            {
                return Master.Tail;
            }
            set
            {
                Master.Tail = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ISegment> HeadEdgeLoop
        {
            get
            {
                return Master.HeadEdgeLoop;
            }
            set
            {
                Master.HeadEdgeLoop = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ISegment> TailEdgeLoop
        {
            get
            {
                return Master.TailEdgeLoop;
            }
            set
            {
                Master.TailEdgeLoop = value;
            }
        }

        public bool IsBlind
        {
            get
            {
                return Master.IsBlind;
            }
            set
            {
                Master.IsBlind = value;
            }
        }

        public System.Collections.Generic.IEnumerable<IEvaluation> Locations
        {
            get
            {
                return Master.Locations;
            }
            set
            {
                Master.Locations = value;
            }
        }

        #region IBoltOcc Members

        /// <summary>
        /// Delegates to the master, which looks the properties up on its bolt source.
        /// </summary>
        public IBoltProperties GetProperties()
        {
            return Master.GetProperties();
        }

        #endregion IBoltOcc Members
    }
}
