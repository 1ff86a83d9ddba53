/*
 * Turns a beam's cross-section face into a section definition. GetSectionProfile reads the profile
 * face, maps its loops onto the local z=0 plane and puts the outer loop first, with each edge
 * stored as a segment carrying its combined orientation. Create then tries fixed shape recognizers
 * in a set order and falls back to an arbitrary section when none matches. The protected helpers
 * (polygon test, circular loop walks, directed line matching) serve the recognizers, and
 * SectionAttributeData is a plain holder for section attribute values.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections {

    /// <summary>
    /// Base class of the processed section data.
    /// It is used to process the data coming from the section edges.
    /// </summary>
    internal abstract class MelmedexSectionDefinition {

        protected MelmedexSectionDefinition(int nQuarterTurns, ParamUV origin) {
            QuarterTurnRotations = nQuarterTurns;
            Origin = origin;
        }

        public ParamUV Origin {
            get; private set;
        }

        public int QuarterTurnRotations {
            get; private set;
        }

        public abstract string PropertyType {
            get;
        }

        public abstract string PropertyValues {
            get;
        }

        /// <summary>
        /// The first recognizer returning non-null wins, so the order is significant: tubes before
        /// solids, circular before rectangular, and the quarter-turn shapes only after those.
        /// rotatedFrame starts as a copy of the world frame.
        /// </summary>
        public static MelmedexSectionDefinition Create(IBeam beamBody, out Frame rotatedFrame) {
            rotatedFrame = new Frame(Frame.World);

            IList<ICollection<MelmedexCurveSegment>> sectionProfile = GetSectionProfile(beamBody);

            // An empty profile means there was no profile aspect or no section face, so no edge
            // geometry exists to recognize.
            if (sectionProfile.Count == 0)
                return MelmedexUserIntegratedSectionDefinition.GetSection(beamBody);

            MelmedexSectionDefinition sectionDefinition;

            // Check if it is a user custom section, ignoring the solid section check
            BeamProfileAspect SectionAspect = BeamProfileAspect.GetBeamProfileAspect(beamBody.SectionSource);
            // Custom beam properties bypass every shape recognizer, even when the profile would
            // match a standard shape.
            if (SectionAspect != null && SectionAspect.BeamProperties != null && SectionAspect.HasCustomBeamProperties)
                return MelmedexArbitrarySectionDefinition.GetSection(sectionProfile, beamBody);

            if ((sectionDefinition = MelmedexRectangularTubeSectionDefinition.GetSection(sectionProfile, 0)) != null) return sectionDefinition;
            if ((sectionDefinition = MelmedexCircularTubeSectionDefinition.GetSection(sectionProfile, 0)) != null) return sectionDefinition;
            // Solids
            if ((sectionDefinition = MelmedexCircularSectionDefinition.GetSection(sectionProfile, 0, out rotatedFrame)) != null) return sectionDefinition;
            if ((sectionDefinition = MelmedexRectangularSectionDefinition.GetSection(sectionProfile, 0)) != null) return sectionDefinition;
            // Quarter turns are tried from 3 down to 0. For each turn all six open shapes are
            // tested before moving to the next turn.
            for (int i = 3; i >= 0; i--) {
                if ((sectionDefinition = MelmedexHatSectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
                if ((sectionDefinition = MelmedexTSectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
                if ((sectionDefinition = MelmedexLSectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
                if ((sectionDefinition = MelmedexZSectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
                if ((sectionDefinition = MelmedexISectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
                if ((sectionDefinition = MelmedexChannelSectionDefinition.GetSection(sectionProfile, i, out rotatedFrame)) != null) return sectionDefinition;
            }

            // couldn't figure it out by recognition
            return MelmedexArbitrarySectionDefinition.GetSection(sectionProfile, beamBody);
        }

        /// <summary>
        /// Only the remainder modulo 4 matters: 5 behaves like 1, where the old DirY and the
        /// negated DirX are passed as the new axis pair. A negative count gives a negative
        /// remainder in C#, hits the default label and returns the frame unchanged.
        /// </summary>
        public static Frame RotateFrame(Frame frame, int nQuarterTurns) {
            switch (nQuarterTurns % 4) {
                default:
                case 0: return frame;
                case 1: return new Frame(frame.Origin, frame.DirY, -frame.DirX);
                case 2: return new Frame(frame.Origin, -frame.DirX, -frame.DirY);
                case 3: return new Frame(frame.Origin, -frame.DirY, frame.DirX);
            }
        }

        /// <summary>
        /// True only when the loop has exactly nSides segments and every one is a straight line.
        /// </summary>
        protected static bool IsPolygon(ICollection<MelmedexCurveSegment> loop, int nSides) {
            return (loop.Count == nSides) && loop.All(segment => segment.TrimmedCurve.GetGeometry<Line>() != null);
        }

        /// <summary>
        /// Yields one sequence per segment, each running once around the loop from that segment, so
        /// a recognizer can test every possible starting edge. The array snapshot is taken when
        /// enumeration begins, not when the method is called.
        /// </summary>
        protected static IEnumerable<IEnumerable<MelmedexCurveSegment>> WalkLoop(ICollection<MelmedexCurveSegment> loop) {
            var segments = loop.ToArray();

            for (int start = 0; start < segments.Length; start++)
                yield return WalkCircular(segments, start);
        }

        private static IEnumerable<T> WalkCircular<T>(T[] array, int start) {
            foreach (int i in Walk.CircularList(start, array.Length))
                yield return array[i];
        }

        /// <summary>
        /// Takes the orientation flag into account, so this is the start in loop direction, not the
        /// curve's parametric start.
        /// </summary>
        protected static Point3D GetStart(MelmedexCurveSegment segment) {
            return segment.IsReversed ? segment.TrimmedCurve.EndPoint : segment.TrimmedCurve.StartPoint;
        }

        protected static bool MatchLine(MelmedexCurveSegment segment, Direction dir) {
            double length;
            return MatchLine(segment, dir, out length);
        }

        /// <summary>
        /// The direction must match exactly, while the length is compared within the Accuracy
        /// length tolerance.
        /// </summary>
        protected static bool MatchLine(MelmedexCurveSegment segment, Direction dir, double length) {
            double segmentLength;
            return MatchLine(segment, dir, out segmentLength)
                && Accuracy.EqualLengths(segmentLength, length);
        }

        /// <summary>
        /// Precondition: the segment's geometry must be a Line, as IsPolygon checks, or the cast
        /// throws. The direction is flipped for reversed segments before comparing. On a mismatch,
        /// length is set through TryGetHelper.Failed and false is returned.
        /// </summary>
        protected static bool MatchLine(MelmedexCurveSegment segment, Direction dir, out double length) {
            Direction curveDir = ((Line)segment.TrimmedCurve.Geometry).Direction;
            if (segment.IsReversed) curveDir = -curveDir;

            if (curveDir != dir)
                return TryGetHelper.Failed(out length);

            length = segment.TrimmedCurve.Length;
            return true;
        }

        /// <summary>
        /// Recognizers rely on index 0 being the outer loop. Only the first outer loop found is
        /// taken, and all inner loops follow in face order. When there is no aspect or no face, the
        /// shared empty list is returned.
        /// </summary>
        protected static IList<ICollection<MelmedexCurveSegment>> GetSectionProfile(IBeam beamBody) {
            BeamProfileAspect beamProfile = BeamProfileAspect.GetBeamProfileAspect(beamBody.SectionSource);
            if (beamProfile == null)
                return EmptyList<ICollection<MelmedexCurveSegment>>.Default;

            IFrame beamFrame;
            IFace face = beamProfile.GetSectionFace(out beamFrame);
            if (face == null)
                return EmptyList<ICollection<MelmedexCurveSegment>>.Default;

            // This transform will convert to local coordinates on the z=0 plane
            Matrix transToXY = Matrix.CreateTransformToFrame(beamFrame).Inverse;

            ICollection<ILoop> loops = face.Loops;
            var result = new List<ICollection<MelmedexCurveSegment>>(loops.Count);

            // Outer loop comes first
            foreach (ILoop loop in loops) {
                if (loop.IsOuter) {
                    result.Add(GetLoop(loop, transToXY));
                    break;
                }
            }

            // Then inner any loops after the outer loop has been processed
            foreach (ILoop loop in loops) {
                if (!loop.IsOuter) {
                    result.Add(GetLoop(loop, transToXY));
                }
            }

            return result;
        }

        private static ICollection<MelmedexCurveSegment> GetLoop(ILoop loop, Matrix transToXY) {
            return loop.Fins.ConvertAll(fin => {
                IEdge edge = fin.Edge;
                ITrimmedCurve curve = TrimmedCurve.Create(edge, transToXY);
                // The segment is reversed when exactly one of the fin and edge flags is set. Two
                // reversals cancel out.
                bool reverse = !(fin.IsReversed == edge.IsReversed);
                return new MelmedexCurveSegment(curve, reverse);
            });
        }
    }

    /// <summary>
    /// IsValid stays false until a caller sets it, so a new instance reads as invalid.
    /// </summary>
    public class SectionAttributeData {
        public SectionAttributeData() {
            IsValid = false;
        }
        public bool IsValid { get; set; }
        public string SectionOffset { get; set; }
        public IAnsDoubleColl SectionOffset2 { get; set; }
        public string SectionAlignment { get; set; }
        public IAnsDoubleColl SectionAlignment2 { get; set; }
        public string SectionDefinition { get; set; }
    }
}
