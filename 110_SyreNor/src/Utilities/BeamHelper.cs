/*
 * Works with beams: deciding whether a beam is visible, finding the beam built on a design curve,
 * and splitting beam collections into groups. Lookups work on master objects and use GetOccurrence
 * to map results back to the occurrence the caller passed in. WalkSimilarBeams groups beams by
 * matching section, anchor, material and type, and WalkConnectedBeams hands its work to BeamEdge.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Collections;
using SyreNor.Processing;

namespace SyreNor.Utilities
{
    static class BeamHelper
    {
        public static bool IsVisible(IBeam beam)
        {
            // When the beam's master has exactly one shape source and that source is a
            // DesignCurve, visibility comes from the curve's occurrence matching this beam. In
            // every other case it comes from the beam itself.
            IDocObject sourceAsIDocObject;
            if (beam.Master.ShapeSource.TryGetSingleMember(out sourceAsIDocObject))
            {
                DesignCurve source = sourceAsIDocObject as DesignCurve;
                if (source != null)
                {
                    return source.GetOccurrence(beam).IsVisible(null);
                }
            }
            return beam.IsVisible(null);
        }
        // This utility returns the IBeam wrapping a given IDesignCurve.
        // Can be expensive as the dictionary is not persisted; use only in serial cases.
        public static IBeam GetBeam(IDesignCurve desCurve)
        {
            // The table is keyed by master curves from the part that owns the master. The beam
            // found there is then mapped back to the context of the given curve with
            // GetOccurrence.
            OblaLio.Api.V18.DesignCurve desCurveMaster = desCurve.Master;

            Part temp = desCurveMaster.GetAncestor<Part>();

            Dictionary<Part, IDictionary<DesignCurve, Beam>> beams = new Dictionary<Part, IDictionary<DesignCurve, Beam>>();

            IDictionary<DesignCurve, Beam> curveToBeam;
            if (!beams.TryGetValue(temp, out curveToBeam))
            {
                beams[temp] = curveToBeam = CreateBeamTable(temp);
            }

            Beam beam;
            // Returns null when no beam in that part has this curve as its single shape source.
            if (!curveToBeam.TryGetValue(desCurveMaster, out beam))
                return null;

            return beam.GetOccurrence(desCurve);
        }

        private static IDictionary<DesignCurve, Beam> CreateBeamTable(Part part)
        {
            // Beams whose shape source is not exactly one DesignCurve are left out. If two beams
            // shared one source curve, Dictionary.Add would throw ArgumentException.
            ICollection<Beam> partBeams = part.Beams;
            int nBeams = partBeams.Count;
            if (nBeams == 0)
                return EmptyDictionary<DesignCurve, Beam>.Default;

            Dictionary<DesignCurve, Beam> curveToBeam = new Dictionary<DesignCurve, Beam>(nBeams);
            foreach (Beam beam in partBeams)
            {
                IDocObject sourceAsIDocObject;
                if (beam.ShapeSource.TryGetSingleMember(out sourceAsIDocObject))
                {
                    DesignCurve source = sourceAsIDocObject as DesignCurve;
                    if (source != null)
                        curveToBeam.Add(source, beam);
                }
            }
            return curveToBeam;
        }

        public static IEnumerable<ICollection<IBeam>>
            WalkSimilarBeams(this ICollection<IBeam> beams)
        {
            // Groups are yielded lazily, in the order of each group's first beam, and a beam goes
            // into no more than one group. For example, with beams A, B and C, where A and C share
            // section source, anchor, material and type and none is rigid, the groups are {A, C}
            // and then {B}.
            if (beams.Count == 0)
                yield break;

            IBeam[] beamArray = beams.ToArray<IBeam>();
            int nBeams = beamArray.Length;

            for (int startIndex = 0; startIndex < nBeams; startIndex++)
            {
                IBeam startBeam = beamArray[startIndex];

                if (startBeam == null)
                    continue;

                // Beams already placed in a group are set to null in the array, so later passes
                // skip them.
                beamArray[startIndex] = null;

                List<IBeam> similarBeams = new List<IBeam>() { startBeam };

                Beam master = startBeam.Master;
                DocObject sectionSource = master.SectionSource;
                SectionAnchor sectionAnchor = master.SectionAnchor;
                PointUV anchorLocation = master.AnchorLocation;
                DocumentMaterial material = master.Material;
                BeamType beamType = master.Type;

                for (int i = startIndex + 1; i < nBeams; i++)
                {
                    IBeam beam = beamArray[i];
                    if (beam == null)
                        continue;

                    // A rigid start beam is never grouped: the loop stops at the first remaining
                    // candidate, which yields a one-beam group. For a non-rigid start beam, rigid
                    // candidates are rejected by the check further down.
                    if (master.IsRigid)
                        break;

                    var beamMaster = beam.Master;

                    if (sectionSource != beamMaster.SectionSource || sectionAnchor != beamMaster.SectionAnchor)
                        continue;

                    // The anchor location is compared only for on-spine anchors, using
                    // PointUVHelper.Equal rather than exact equality.
                    if (sectionAnchor == SectionAnchor.Onspine
                        && !Timestamps.PointUVHelper.Equal(anchorLocation, beamMaster.AnchorLocation))
                        continue;

                    if (material != beamMaster.Material
                        || beamMaster.IsRigid
                        || beamType != beamMaster.Type)
                        continue;

                    similarBeams.Add(beam);
                    beamArray[i] = null;
                }

                yield return similarBeams;
            }
        }



        public static IEnumerable<ICollection<IBeam>>
            WalkConnectedBeams(this ICollection<IBeam> beams)
        {
            // Hands the walk to BeamEdge, which does the grouping.
            return BeamEdge.WalkConnectedBeams(beams);
        }
    }
}
