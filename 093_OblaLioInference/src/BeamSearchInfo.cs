using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Inference
{
    /// <summary>
    /// A <see cref="SearchInfo"/> storing <see cref="IBeam"/>s of interest
    /// </summary>
    public class BeamSearchInfo : SearchInfo
    {
        /// <inheritdoc />
        protected readonly IPart _activePart;
        /// <inheritdoc />
        protected IHasVisualOverride _windowVisualOverride;

        /// <inheritdoc />
        public BeamSearchInfo(SearchInfo searchInfo, IPart activePart,
            IHasVisualOverride windowVisualOverride) : base(searchInfo)
        {
            // The part and visual override are kept so AllBeams can re-walk the part each time it
            // is read.
            _activePart = activePart;
            _windowVisualOverride = windowVisualOverride;
        }

        /// <inheritdoc />
        public BeamSearchInfo(BeamSearchInfo other) : base(other)
        {
            _activePart = other._activePart;
            _windowVisualOverride = other._windowVisualOverride;
        }

        /// <summary>
        /// Returns a collection of all of the <see cref="IBeam"/>s in a part
        /// </summary>
        /// <param name="activePart">The part</param>
        /// <param name="windowVisualOverride">Needed to figure out if <see cref="IBeam"/>s are visible</param>
        /// <returns>An <see cref="ICollection{T}"/> of <see cref="IBeam"/>s</returns>
        public static ICollection<IBeam> GetAllBeams(IPart activePart, IHasVisualOverride windowVisualOverride)
        {
            // WalkChildren yields every beam in the part; hidden ones are dropped below, so the
            // result holds only visible beams, possibly none.
            IEnumerable<IBeam> allBeams = activePart.WalkChildren<IBeam>();
            List<IBeam> visibleBeams = new List<IBeam>();
            foreach (IBeam beam in allBeams)
            {
                ISketchCurve beamAsCurve = null;
                // A beam backed by a sketch curve takes its visibility from that curve; any other
                // beam, or a segment that is not a sketch curve, is checked directly.
                if (BeamReferenceHelper.TryGetSegmentFromBeam(beam, out ISegment seg))
                {
                    beamAsCurve = seg as ISketchCurve;
                }
                if (beamAsCurve == null
                    ? !AppearanceHelper.IsVisible(beam, windowVisualOverride)
                    : !AppearanceHelper.IsVisible(beamAsCurve, windowVisualOverride)) continue;
                visibleBeams.Add(beam);
            }

            // A new list is built on every call, so callers may change it without touching the
            // part.
            return visibleBeams;
        }

        /// <summary>
        /// Collection of all <see cref="IBeam"/>s in the part (determined from <see cref="GetAllBeams"/>)
        /// </summary>
        public ICollection<IBeam> AllBeams => GetAllBeams(_activePart, _windowVisualOverride);
    }
}
