/*
 * Recognises a lightweight evaluation pattern whose lead member's faces form a hole with exactly
 * two neighbouring faces, and records the hole's closed profile loop and those two faces.
 * TryCreate checks that the pattern is lightweight. It then groups the boundary edges of the lead
 * member's faces by the face across each edge, joins the edges shared with the first neighbour
 * into one closed curve, and test-builds the hole body before discarding it. TryGetHoleBody copies
 * the hole faces into a new solid and sews a trimmed cap sheet over each neighbour's loop.
 * GetTransforms expresses the other members' placements relative to the lead member.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio;

public class CutoutPatternInfo : ICutoutPatternInfo
{
    #region Fields

    /// <summary>
    /// The neighbouring faces from the first and last keys of the boundary edge map; SetModified
    /// marks their definitions changed.
    /// </summary>
    public INominalFace PunchFace1;
    public INominalFace PunchFace2;
    /// <summary>
    /// The constructor replaces this list, and TryCreate passes null, so Transforms stays null
    /// until it is assigned.
    /// </summary>
    private IList<Matrix> transforms = new List<Matrix>();
    private IList<ITrimmedCurve> holeLoop = new List<ITrimmedCurve>();

    #endregion

    #region Constructors

    public CutoutPatternInfo(IList<ITrimmedCurve> holeLoop, IList<Matrix> transforms, INominalFace punchFace1, INominalFace punchFace2)
    {
        this.holeLoop = holeLoop;
        this.transforms = transforms;
        PunchFace1 = punchFace1;
        PunchFace2 = punchFace2;
    }

    #endregion

    /// <summary>
    /// Returns array of trimmed curves defining the hole profile
    /// </summary>
    public IList<ITrimmedCurve> HoleLoop
    {
        get => holeLoop;
        set => holeLoop = value;
    }

    /// <summary>
    /// Returns array of transforms to apply to hole profile
    /// </summary>
    public IList<Matrix> Transforms
    {
        get => transforms;
        set => transforms = value;
    }
    #region Methods
    public static CutoutPatternInfo TryCreate(IEvaluationPattern pattern)
    {
        // Patterns that are not lightweight yield null before any geometry is inspected.
        if (!pattern.Definition.IsLightweight)
            return null;
        MultiValueDictionary<INominalFace, INominalEdge> loop = TryGetEdgeLoops(pattern);
        if (loop is null)
            return null;
        // The two keys are the faces on either side of the hole boundary.
        if (loop.KeyCount != 2)
            return null;
        var first = loop.GetFirstMember();
        var last = loop.GetLastMember();
        INominalFace face1 = first.Key;
        INominalFace face2 = last.Key;
        // Only the edges shared with the first neighbour build the profile; the second neighbour's
        // edges are used only for its end cap.
        var edges = first.Value;
        if (face1 is null || face1.IsDeleted)
            return null;
        if (face2 is null || face2.IsDeleted)
            return null;
        // The edges must join into exactly one composite curve, and that curve must be closed, or
        // the boundary against face1 is not a single loop.
        ICollection<CompositeCurve> list = CompositeCurveHelper.Create(NominalHelper.GetModelerEdges(edges));
        if (list == null || list.Count != 1)
            return null;
        CompositeCurve curve = list.GetFirstMember();
        if (!curve.IsClosed)
            return null;

        // The hole body is built only to prove it can be, and is disposed straight away.
        ISolidBody holeBody = TryGetHoleBody(pattern);
        if (holeBody is null)
            return null;
        holeBody.Dispose();

        return new CutoutPatternInfo(curve.TrimmedCurves, null, face1, face2);
    }

    public static List<Matrix> GetTransforms(IEvaluationPattern pattern)
    {

        // Members are visited in ChildIds order. A member holding evaluations is the lead member;
        // it is not added, and its inverse transform is kept.
        IList<ObjectId> ids = pattern.Definition.ChildIds;
        var matrices = new List<Matrix>(ids.Count);

        Matrix removeTransform = null;
        foreach (ObjectId id in ids)
        {
            IEvaluationPatternMember patternMember = pattern.Context.GetEvaluation(id) as IEvaluationPatternMember;
            if (patternMember != null)
            {
                // If more than one member holds evaluations, the inverse of the last one visited
                // is used.
                if (patternMember.Evaluations.Count > 0)
                    removeTransform = patternMember.Transform.Inverse;
                else
                    matrices.Add(patternMember.Transform);
            }

        }

        // Post-multiplying by the lead member's inverse makes each transform relative to the lead.
        // For example, a lead translated 10 along X and a member translated 30 give a translation
        // of 20. With no lead member, the transforms are returned unchanged.
        if (removeTransform != null)
            for (int i = 0; i < matrices.Count; i++)
            {
                matrices[i] = matrices[i] * removeTransform;
            }
        return matrices;

    }

    public static ISolidBody TryGetHoleBody(IEvaluationPattern pattern)
    {
        MultiValueDictionary<INominalFace, IFace> capFaces;
        ISolidBody holeBody;
        if (!TryGetHoleBody(pattern, out holeBody, out capFaces))
            return null;
        return holeBody;
    }

    /// <summary>
    /// Flattens every neighbour's cap faces into one list; capFaces is assigned first, so on
    /// failure it is an empty list rather than null.
    /// </summary>
    public static bool TryGetHoleBody(IEvaluationPattern pattern, out ISolidBody holeBody, out ICollection<IFace> capFaces)
    {
        var capFacesList = new List<IFace>();
        capFaces = capFacesList;
        MultiValueDictionary<INominalFace, IFace> capFacesMultiMap;
        if (!TryGetHoleBody(pattern, out holeBody, out capFacesMultiMap))
            return false;

        foreach (INominalFace holeFace in capFacesMultiMap.Keys)
        {
            capFacesList.AddRange(capFacesMultiMap.GetValues(holeFace));
        }
        return true;
    }

    /// <summary>
    /// Copies the lead member's faces into a new solid, then builds and sews one cap per
    /// neighbouring face. On success the caller owns holeBody; on any failure it is disposed and
    /// false is returned.
    /// </summary>
    public static bool TryGetHoleBody(IEvaluationPattern pattern, out ISolidBody holeBody, out MultiValueDictionary<INominalFace, IFace> capFaces)
    {
        capFaces = new MultiValueDictionary<INominalFace, IFace>();
        holeBody = null;
        ISolidBody endCap = null;
        bool isSuccess = false;
        try
        {
            List<INominalFace> holeFaces = TryGetHoleFaces(pattern);
            isSuccess = holeFaces is not null && holeFaces.Count > 0;
            if (!isSuccess)
                return false;


            // The faces are copied from the body of the first hole face.
            INominalBody body = holeFaces.GetFirstMember().Parent;

            // One tracker is shared by the face copy and every sew.
            CopyTracker copyTracker = new CopyTracker(TrackerOptions.TrackNewTopology);

            holeBody = ((ISolidBodyInternal)body.Form.Body).CopyFaces(NominalHelper.GetModelerFaces(holeFaces), copyTracker);
            isSuccess = holeBody is not null;
            if (!isSuccess)
                return false;

            var pairs = TryGetEdgeLoops(pattern);
            isSuccess = pairs is not null;
            if (!isSuccess)
                return false;
            foreach (INominalFace lastFace in pairs.Keys)
            {
                // A neighbour whose boundary edges do not form a single chain makes the whole
                // operation fail.
                endCap = TryGetEndCap(pairs, lastFace);
                isSuccess = endCap is not null;
                if (!isSuccess)
                    return false;

                // The cap's faces are recorded under their neighbour before sewing merges them
                // into the hole body.
                foreach (IFace face in ((IBodyWithFacesInternal)endCap).Faces)
                {
                    capFaces.Add(lastFace, face);
                }

                isSuccess = ((ISolidBodyInternal)holeBody).Sew(CollectionHelper.Create(endCap), Accuracy.LengthAccuracy, false, copyTracker, null);
                if (!isSuccess)
                    return false;
            }
        }
        finally
        {
            // The finally block runs on every early return. It disposes the current cap sheet, and
            // disposes the hole body only when isSuccess is false.
            if (endCap is not null && !endCap.IsDeleted)
                endCap.Dispose();
            if (!isSuccess && holeBody is not null && !holeBody.IsDeleted)
                holeBody.Dispose();
        }
        return isSuccess;

    }

    private static ISolidBody TryGetEndCap(MultiValueDictionary<INominalFace, INominalEdge> faceEdgeMap, INominalFace face)
    {
        // Returns null for a null map or a face with no boundary edges.
        if (faceEdgeMap is null || !faceEdgeMap.ContainsKey(face))
            return null;

        // The face's edges must form exactly one chain, or no cap is made.
        if (!NominalEdgeChain.CreateChains(faceEdgeMap.GetValues(face), false).TryGetSingleMember(out NominalEdgeChain chain))
            return null;
        var curves = new List<ITrimmedCurve>();
        foreach (INominalEdge edge in chain.Edges)
        {
            curves.Add(edge.TrimmedCurve);
        }
        // The cap is a sheet on the neighbour's surface, trimmed by the chain's curves in chain
        // order.
        return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(face.ModelerFace.Surface, curves, Accuracy.LengthAccuracy);
    }

    /// <summary>
    /// Returns the evaluation pattern's lead member, the first member that holds evaluations.
    /// </summary>
    /// <param name="pattern">Evaluation pattern from which to obtain the lead member</param>
    /// <returns>Lead member</returns>
    public static IEvaluationPatternMember GetLeadMember(IEvaluationPattern pattern)
    {
        if (pattern is null)
            return null;
        // Visits members in pattern.Members order and returns the first one holding any
        // evaluations.
        foreach (var item in pattern.Members)
        {
            if (item.Evaluations.Count > 0)
                return item;
        }
        return null;
    }

    private static List<INominalFace> TryGetHoleFaces(IEvaluationPattern pattern)
    {
        IEvaluationPatternMember member = GetLeadMember(pattern);
        if (member is null)
            return null;
        var holeFaces = new List<INominalFace>();
        // Keeps only evaluations that are non-deleted nominal faces; the list may be empty, which
        // the caller treats as failure.
        foreach (IEvaluation eval in member.Evaluations)
        {
            var nominalFace = eval as INominalFace;
            if (nominalFace != null && !nominalFace.IsDeleted)
                holeFaces.Add(nominalFace);
        }
        return holeFaces;
    }

    private static MultiValueDictionary<INominalFace, INominalEdge> TryGetEdgeLoops(List<INominalFace> holeFaces)
    {
        var edgeMap = new MultiValueDictionary<INominalFace, INominalEdge>();

        // Each boundary edge of the face set is keyed by the face on its other side; neighbours
        // that are missing or deleted are skipped.
        foreach (BoundaryEdge pair in NominalFaceHelper.WalkBoundaryEdges(holeFaces))
        {
            INominalFace adjacentFace = NominalFaceHelper.GetAdjacentFace(pair.Face, pair.Edge);
            if (adjacentFace is not null && !adjacentFace.IsDeleted)
                edgeMap.Add(adjacentFace, pair.Edge);
        }
        // Any other count of neighbours, including zero, returns null.
        if (edgeMap.KeyCount != 2)
            return null;
        return edgeMap;
    }
    private static MultiValueDictionary<INominalFace, INominalEdge> TryGetEdgeLoops(IEvaluationPattern evaluationPattern)
    {
        if (evaluationPattern is null)
            return null;
        List<INominalFace> holeFaces = TryGetHoleFaces(evaluationPattern);
        if (holeFaces is null)
            return null;

        MultiValueDictionary<INominalFace, INominalEdge> edgeMap = TryGetEdgeLoops(holeFaces);
        if (edgeMap is null)
            return null;

        return edgeMap;
    }

    /// <summary>
    /// Marks both punch faces' master definitions modified, and also the parent definition of the
    /// first punch face's master.
    /// </summary>
    public void SetModified()
    {
        Occurrence.GetMaster(PunchFace1).Definition.SetModified();
        Occurrence.GetMaster(PunchFace2).Definition.SetModified();
        Occurrence.GetMaster(PunchFace1).Parent.Definition.SetModified();
    }

    #endregion
}
