using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates beams along paths, with the cross section of a beam profile part.
    /// </summary>
    public class CreateBeamsCommand
    {
        /// <summary>
        /// Creates a beam along each path in the context's master part, its section from the
        /// profile part. The sketch curves made for the beams (none for paths along existing
        /// segments) are added to curves. Returns the beams created.
        /// </summary>
        public static ICollection<IBeam> CreateBeams(IDesignContext context, IPart profilePart, ICollection<IDerivedTrimmedCurveGeometry> paths, ICollection<ISketchCurve> curves)
        {
            var beams = new List<IBeam>();
            IPart parent = context.MasterPart;
            foreach (IDerivedTrimmedCurveGeometry path in paths)
            {
                IBeam beam = Beam.Create(parent, path);
                if (beam == null)
                    continue;
                beam.SectionSource = profilePart;
                beams.Add(beam);
            }
            return beams;
        }
    }
}
