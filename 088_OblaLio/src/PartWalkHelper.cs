/*
 * Collects the evaluations that make up a part's content. Sketch containers contribute their
 * sketch curves rather than themselves, coordinate systems whose master is an
 * ImplicitCoordinateSystem are left out, and sheet-metal parts also contribute the notes of their
 * texts. The two-argument form walks children relative to a root part and returns a filled list at
 * once. The one-argument form uses the part's GetChildren and yields lazily, so nothing is read
 * until the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
namespace OblaLio
{

    public static class PartWalkHelper
    {
        /// <summary>
        /// Each kind is added as a block in a fixed order, so the list is grouped by kind rather
        /// than by position in the part.
        /// </summary>
        public static ICollection<IEvaluation> GetPartChildren(IPart part, IPart rootPart)
        {

            List<IEvaluation> evals = new List<IEvaluation>();
            evals.AddRange(part.WalkChildren<INominalBody>(rootPart));
            evals.AddRange(part.WalkChildren<IDatum>(rootPart));
            evals.AddRange(part.WalkChildren<IDatumLine>(rootPart));
            evals.AddRange(part.WalkChildren<IDatumPoint>(rootPart));
            evals.AddRange(part.WalkChildren<IRefImage>(rootPart));
            evals.AddRange(part.WalkChildren<ISpotWeld>(rootPart));
            evals.AddRange(part.WalkChildren<IEvaluationPattern>(rootPart));
            evals.AddRange(part.WalkChildren<IPublishedCrossSectionBase>(rootPart));
            evals.AddRange(part.WalkChildren<IMesh>(rootPart));
            evals.AddRange(part.WalkChildren<ICustomObject>(rootPart));
            evals.AddRange(part.WalkChildren<IBlocking>(rootPart));
            // Sketch containers are flattened into their sketch curves; for an EditBlendSketch
            // that means one entry per face and section.
            evals.AddRange(part.WalkChildren<ISketchCurveContainer>(rootPart).SelectMany(sketch => sketch.GetChildren<ISketchCurve>()));
            evals.AddRange(part.WalkChildren<IBeam>(rootPart));
            evals.AddRange(part.WalkChildren<ISnippet>(rootPart));
            // Coordinate systems go through the filtering helper below instead of being added
            // directly.
            evals.AddRange(WalkNonImplicitCoordinateSystems(part, rootPart));
            // Sheet-metal text contributes its Note, not the text object itself.
            if (part.Type == PartType.SheetMetal)
            {
                foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalText(part))
                {
                    evals.Add(text.Note);
                }
            }
            return evals;
        }
        /// <summary>
        /// Each coordinate system is tested only when enumeration reaches it, and it is skipped
        /// when its master is an ImplicitCoordinateSystem.
        /// </summary>
        public static IEnumerable<ICoordinateSystem> WalkNonImplicitCoordinateSystems(IPart part, IPart rootPart)
        {
            foreach (var cs in part.WalkChildren<ICoordinateSystem>(rootPart))
            {
                if (!(cs.GetMaster<ICoordinateSystem>() is ImplicitCoordinateSystem))
                {
                    yield return cs;
                }
            }
        }

        /// <summary>
        /// Uses GetChildren with no root part, and its kinds leave out IDatumPoint and ISnippet,
        /// which the overload above includes. Because it yields, each kind is read from the part
        /// only when enumeration reaches it.
        /// </summary>
        public static IEnumerable<IEvaluation> GetPartChildren(IPart part)
        {

            foreach (INominalBody body in part.GetChildren<INominalBody>())
            {
                yield return body;
            }
            foreach (IDatum datum in part.GetChildren<IDatum>())
            {
                yield return datum;
            }
            foreach (IDatumLine datumline in part.GetChildren<IDatumLine>())
            {
                yield return datumline;
            }
            foreach (IRefImage image in part.GetChildren<IRefImage>())
            {
                yield return image;
            }
            foreach (ISpotWeld weld in part.GetChildren<ISpotWeld>())
            {
                yield return weld;
            }
            foreach (IEvaluationPattern pattern in part.GetChildren<IEvaluationPattern>())
            {
                yield return pattern;
            }
            foreach (IPublishedCrossSectionBase publishedCrossSection in part.GetChildren<IPublishedCrossSectionBase>())
            {
                yield return publishedCrossSection;
            }
            foreach (IMesh mesh in part.GetChildren<IMesh>())
            {
                yield return mesh;
            }
            foreach (ICustomObject customObj in part.GetChildren<ICustomObject>())
            {
                yield return customObj;
            }
            foreach (IBlocking blocking in part.GetChildren<IBlocking>())
            {
                yield return blocking;
            }
            // As in the overload above, containers yield their curves rather than themselves.
            foreach (ISketchCurveContainer splineSketch in part.GetChildren<ISketchCurveContainer>())
            {
                foreach (ISketchCurve curve in splineSketch.GetChildren<ISketchCurve>())
                {
                    yield return curve;
                }
            }
            foreach (IBeam beam in part.GetChildren<IBeam>())
            {
                yield return beam;
            }
            // The same filter as WalkNonImplicitCoordinateSystems, applied inline to the direct
            // children.
            foreach (ICoordinateSystem coordinateSystem in part.GetChildren<ICoordinateSystem>())
            {
                if (!(coordinateSystem.GetMaster<ICoordinateSystem>() is ImplicitCoordinateSystem))
                {
                    yield return coordinateSystem;
                }
            }
            // Checked only when enumeration gets past every other kind, so sheet-metal notes
            // always come last.
            if (part.Type == PartType.SheetMetal)
            {
                foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalText(part))
                {
                    yield return text.Note;
                }
            }
        }

    }
}
