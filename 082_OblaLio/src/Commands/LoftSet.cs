/*
 * Builds the section list for a loft and the flags that later steps read, from one of three kinds
 * of input: ready-made UI sections, selected trimmed curves or evaluations, or curves plus inner
 * curves laid over existing sections. The curve paths all feed CreateLoftSet. It expands composite
 * curves and drops degenerate ones in CategorizeInputCurves, then groups the rest into connected
 * chains. SplitChainToAllowLoftingConnectedCurves may re-split a single chain, and each chain
 * becomes a LoftSection. Closed multi-curve chains with no existing face get a temporary sheet
 * body, kept in temporaryBodies. Every constructor reports its result through its success
 * out-parameter.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public partial class LoftSet : ILoftSet
    {
        #region local members

        // Stores the loft sections.
        protected IList<IUILoftSection> loftSections;

        // Indicates start body
        private ISolidBody startBody;

        // Indicates end body
        private ISolidBody endBody;

        // Number of points taken into consideration to represent the sections
        private int pointsCount;

        //Boolean representing whether should be periodic or not
        private bool periodic;

        //Boolean representing whether the surface should be ruled or not
        private bool createRuledSurfaces;

        // Boolean representing whether should be created global guide blend
        private bool createGlobalGuideBlend;

        // Boolean representing whether should be created clocked surface
        private bool clockIt;

        // chain of faces tangent with loft to be connected with profile
        private IList<Pair<IFace, IEdge>> startTangencyFaceEdgePairs = null;
        /// <summary>
        /// End-side list of face and edge pairs, matching startTangencyFaceEdgePairs; it starts
        /// null and no constructor here fills it.
        /// </summary>
        private IList<Pair<IFace, IEdge>> endTangencyFaceEdgePairs = null;

        // Indicates whether the loft has standalone curves instead of engaged faces
        protected bool isOfStandaloneCurves = false;

        // Indicates whether the loft set has rotational guide curves but should be ignored
        protected bool ignoreRotationalGuides = false;

        //Indicating whether the loft needs surface when sweeping curves with no surface profiles
        private bool createSurfaceWhenSweepingCurves;

        // Indicates whether has standalone curves inside the sections
        protected bool isWithInnerStandaloneCurves = false;

        // Indicates whether have multiple curve sections with closed profiles 
        protected bool isOfMulticurveClosedProfiles;

        // Creation guides
        protected IList<Pair<Guide, int>> guides = new List<Pair<Guide, int>>();

        // Rendering guides
        private IList<Pair<ITrimmedCurve, int>> renderGuides = new List<Pair<ITrimmedCurve, int>>();

        // Stores the precision of user defined guides. Needed for all subsequent vertices.
        private double guidesPrecision = Accuracy.LengthAccuracy;

        // Stores the start face that this loft needs to blend
        protected IFace startFace;

        // Stores the end face that this loft needs to blend
        protected IFace endFace;

        // Take off Matrices
        protected IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> startTakeOffs;
        /// <summary>
        /// Take-off vectors for the end side, keyed by section curve; the constructors here leave
        /// both take-off maps null.
        /// </summary>
        protected IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> endTakeOffs;

        // Sets of bodies that should be at the end discarded as temporary
        private Set<ISolidBody> temporaryBodies = new Set<ISolidBody>(EmptyDictionary<ISolidBody, byte>.Default.Keys);

        // Take offs to filter bodies to use for
        private UseTakeOffs useTakeOffVects;

        public bool areRotationalGuides;

        #endregion local members

        #region properties

        /// <summary>
        /// Gets the sections(contours).
        /// </summary>
        public IList<IUILoftSection> Sections
        {
            // Returns the stored list itself; it is null when the section-list constructor rejects
            // its input, or before CreateLoftSet adds a section.
            get { return loftSections; }
        }

        /// <summary>
        /// Gets whether the loft has standalone curves instead of engaged faces
        /// </summary>
        public bool IsOfStandaloneCurves
        {
            // Only CreateLoftSet sets this to true; the section-list constructor clears it.
            get { return isOfStandaloneCurves; }
        }

        /// <summary>
        /// Gets the number of all points taken into account when tryRinging all sections.
        /// </summary>
        public int PointsCount
        {
            // Holds the value last computed by ComputePointsCount, which each successful
            // construction path runs.
            get { return pointsCount; }
        }

        /// <summary>
        /// Gets the sections(contours) count.
        /// </summary>
        public int SectionsCount
        {
            get
            {
                // Guards the case where construction stopped before any list was stored, so
                // callers get 0 instead of an exception.
                if (loftSections != null)
                    return loftSections.Count;
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets whether should be periodic or not.
        /// </summary>
        public bool Periodic
        {
            get { return periodic; }
            set { periodic = value; }
        }

        /// <summary>
        /// Gets or sets value indicating whether the surface should be ruled.
        /// </summary>
        public bool CreateRuledSurfaces
        {
            get { return createRuledSurfaces; }
            set { createRuledSurfaces = value; }
        }

        /// <summary>
        /// True if any of the sections is a closed profile made of multiple curves
        /// </summary>
        public bool IsOfMulticurveClosedProfiles
        {
            // Set only by CreateLoftSet: true when some chain has more than one curve and its two
            // verge points lie within the loosest precision.
            get { return isOfMulticurveClosedProfiles; }
        }

        /// <summary>
        /// Use take off vectors
        /// </summary>
        public UseTakeOffs UseTakeOffVects
        {
            get { return useTakeOffVects; }
            // Constructors assign a fresh UseTakeOffs here; callers may replace it afterwards.
            set { useTakeOffVects = value; }
        }

        #endregion properties

        /// <summary>
        /// Creates LoftSet with specific sections.
        /// </summary>
        /// <param name="loftSections"></param>
        public LoftSet(IList<IUILoftSection> loftSections, out bool success)
        {
            // Start from failure so every early return below reports false.
            success = false;
            // A null or empty list yields no loft, and the fields stay at their defaults.
            if (loftSections == null || loftSections.Count == 0)
                return;
            // The first section's nominal face and its part are the reference every other section
            // is compared with; faceOwner is declared here and reused as the loop variable.
            INominalFace firstFaceOwner = CollectionHelper.GetFirstMember<IUILoftSection>(loftSections).NominalFace, faceOwner;
            IPart firstFacePart = firstFaceOwner != null ? firstFaceOwner.GetParent<IPart>() : null;
            Set<IEvaluation> engagedFaces = null;
            // All sections with a face must belong to the same part. A section is collected if its
            // part differs, or if its part is missing while the other side's is present. Sections
            // without a face are skipped.
            foreach (IUILoftSection section in loftSections)
            {
                faceOwner = section.NominalFace;
                if (faceOwner == null)
                    continue;
                IPart facePart = faceOwner.GetParent<IPart>();
                if (firstFacePart == null || facePart == null || !firstFacePart.Equals(facePart))
                {
                    // Both parts being null counts as a match, so nothing is collected in that
                    // case.
                    if (firstFacePart != null || facePart != null)
                    {
                        if (engagedFaces == null)
                        {
                            // The set is made on the first mismatch and seeded with the first
                            // face, so the report names both sides of the conflict.
                            engagedFaces = new Set<IEvaluation>();
                            if (firstFaceOwner != null)
                                engagedFaces.Add(firstFaceOwner);
                        }
                        engagedFaces.Add(faceOwner);
                    }
                }
            }
            if (engagedFaces != null)
            {
                // Any mismatch aborts construction after reporting the offending faces; success
                // stays false and loftSections stays null.
                Session.Current.StatusQueue.ReportStatus(Resources.FailedToCreateLoft, engagedFaces);
                return;
            }
            this.loftSections = loftSections;

            // These calls take no arguments, so they work from instance state such as the list
            // stored just above: point count first, then orientation, then point placement.
            ComputePointsCount();
            OrientSections();
            PlaceSectionPoints(false);

            // Face-based sections carry no standalone curves, no guides and no inner curves;
            // setting guides to null drops the list made by the field initializer.
            isOfStandaloneCurves = false;
            ignoreRotationalGuides = false;
            guides = null;
            isWithInnerStandaloneCurves = false;

            // Start and end faces come from the first and last section in list order.
            startFace = this.loftSections[0].NominalFace.ModelerFace;
            endFace = this.loftSections[SectionsCount - 1].NominalFace.ModelerFace;
            startTakeOffs = null;
            endTakeOffs = null;

            /*Initialize take offs to NULL*/
            startTakeOffs = null;
            endTakeOffs = null;

            bool useTrimmedCurves = false;

            // isOfStandaloneCurves was cleared just above, so this branch is taken in this
            // constructor.
            if (!IsOfStandaloneCurves)
            {
                // The && binds tighter than ||, so this reads as: the first section is adjacent to
                // a solid body, or the last one is. Either one alone turns trimmed curves on.
                if (Sections[0].AdjacentNomBody != null && Sections[0].AdjacentNomBody.Type.Equals(DesignBodyType.Solid) ||
                    Sections[SectionsCount - 1].AdjacentNomBody != null && Sections[SectionsCount - 1].AdjacentNomBody.Type.Equals(DesignBodyType.Solid))
                {
                    // For loft between solids, use trimmed curves
                    useTrimmedCurves = true;
                }
            }

            //For loft between solids/surfaces use take off vects by default
            this.UseTakeOffVects = new UseTakeOffs(true, useTrimmedCurves, false);

            // Reached only after the part check passed and all fields above are set.
            success = true;
        }

        /// <summary>
        /// Gets whether the loft has standalone curves instead of selectedEdges faces
        /// </summary>
        /// <param name="allSelectedTrimmedCurves">All selected trimmed curves</param>
        /// <param name="nonDegeneratedSelTCurves">Non-degenerated curves with their precision</param>
        /// <returns></returns>
        private bool CategorizeInputCurves(ICollection<ITrimmedCurve> allSelectedTrimmedCurves, out IList<Pair<ITrimmedCurve, double>> nonDegeneratedSelTCurves)
        {
            // Exact-type match: for LoftSetForCurves every input curve is kept with its precision
            // and the method reports success, skipping composite expansion and the degenerate
            // filter. A class derived from LoftSetForCurves does not match and takes the general
            // path.
            if (this.GetType().Equals(typeof(LoftSetForCurves)))
            {
                nonDegeneratedSelTCurves = EdgeHelper.GetEdgesWithPrec(
                                            CollectionHelper.Create<ITrimmedCurve>(allSelectedTrimmedCurves));
                return true;
            }

            nonDegeneratedSelTCurves = new List<Pair<ITrimmedCurve, double>>();
            double losestPrec;
            IEdge edge;
            foreach (ITrimmedCurve curve in allSelectedTrimmedCurves)
            {
                IList<ITrimmedCurve> newSubCurves = null;
                // Composite curves are expanded into their sub-curves, so each piece is filtered
                // and chained on its own; any other curve becomes a one-item list.
                if (curve.GetGeometry<ICompositeCurve>() != null)
                {
                    newSubCurves = curve.SubCurves;
                }
                else
                {
                    newSubCurves = new List<ITrimmedCurve>(CollectionHelper.Create<ITrimmedCurve>(curve));
                }
                
                // now filter out degenerated curves if any
                for (int j = 0; j < newSubCurves.Count; j++)
                {
                    // Curves whose parameter interval has zero span are degenerate and are
                    // dropped.
                    if (!Accuracy.EqualDoubles(0, newSubCurves[j].Interval.Span))
                    {
                        // Edges get a precision from their vertices; a curve that is not an edge
                        // falls back to LengthAccuracy.
                        edge = newSubCurves[j] as IEdge;
                        if (edge == null)
                            losestPrec = Accuracy.LengthAccuracy;
                        else
                            losestPrec = EdgeHelper.PrecisionWithVertices(edge);
                        nonDegeneratedSelTCurves.Add(new Pair<ITrimmedCurve, double>(newSubCurves[j], losestPrec));
                    }
                }
            }

            // More than one usable curve is needed. Example: a composite of three sub-curves, one
            // of zero span, leaves two and returns true. A single line leaves one and returns
            // false with that curve still in the list. Nothing usable gives false and a null list.
            if (nonDegeneratedSelTCurves.Count > 1)
                return true;

            if (nonDegeneratedSelTCurves.Count == 0)
                nonDegeneratedSelTCurves = null;
                
            return false;
        }

        public LoftSet(ICollection<ITrimmedCurve> allSelectedTrimmedCurves,
                        Matrix standaloneCurvesTransform,
                        ICollection<INominalEdge> selectedEdges,
                        out bool success) :
            this(allSelectedTrimmedCurves, standaloneCurvesTransform, selectedEdges, EmptyDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>>.Default, out success)
        {
        }
        public LoftSet(ICollection<ITrimmedCurve> allSelectedTrimmedCurves,
                        Matrix standaloneCurvesTransform,
                        ICollection<INominalEdge> selectedEdges,
                        IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selPhysicalPoints,
                        out bool success)
        {
            // Each curve is paired with the evaluation key in selPhysicalPoints whose curve equals
            // it, or with null if none does; CreateLoftSet uses this link from a curve back to its
            // selection.
            IList<Pair<ITrimmedCurve, IEvaluation>> allSelectedTrimmedCurvesPairs = new List<Pair<ITrimmedCurve, IEvaluation>>();
            foreach (ITrimmedCurve trimmedCurve in allSelectedTrimmedCurves)
            {
                Pair<ITrimmedCurve, IEvaluation> pair = new Pair<ITrimmedCurve, IEvaluation>(trimmedCurve, null);
                IEnumerator<IEvaluation> keysEnum = selPhysicalPoints != null ? selPhysicalPoints.Keys.GetEnumerator() : null;
                // The first matching key in dictionary enumeration order wins; the default empty
                // dictionary leaves every pair with null.
                while (keysEnum != null && keysEnum.MoveNext())
                {
                    IEvaluation eval = keysEnum.Current;
                    if (selPhysicalPoints[eval].Second.Equals(trimmedCurve))
                    {
                        pair.Second = eval;
                        break;
                    }
                }
                allSelectedTrimmedCurvesPairs.Add(pair);
            }
            // The constructor's result is exactly what CreateLoftSet returns.
            success = CreateLoftSet(allSelectedTrimmedCurvesPairs, standaloneCurvesTransform, selectedEdges, selPhysicalPoints);
        }

        public LoftSet(IList<IEvaluation> allSelectedTrimmedCurveEvals,
                        Matrix standaloneCurvesTransform,
                        ICollection<INominalEdge> selectedEdges,
                        out bool success) :
            this(allSelectedTrimmedCurveEvals, standaloneCurvesTransform, selectedEdges, EmptyDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>>.Default, out success)
        {
        }
        public LoftSet(IList<IEvaluation> allSelectedTrimmedCurveEvals,
                        Matrix standaloneCurvesTransform,
                        ICollection<INominalEdge> selectedEdges,
                        IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selPhysicalPoints,
                        out bool success)
        {
            IList<Pair<ITrimmedCurve, IEvaluation>> allSelectedTrimmedCurvesPairs = new List<Pair<ITrimmedCurve, IEvaluation>>();
            INominalEdge nomEdge;
            ISketchCurve sketchCurve;
            ITrimmedCurve trimmedCurve;
            bool acceptCurves = true;
            IPart partToAccept = null;
            // Only nominal edges and sketch curves become curve pairs; any other evaluation is
            // skipped. Sketch curves are not checked for their part.
            for (int i = 0; i < allSelectedTrimmedCurveEvals.Count; i++)
            {
                IEvaluation eval = allSelectedTrimmedCurveEvals[i];
                IPart partOfCurve;
                if ((nomEdge = eval as INominalEdge) != null)
                {
                    partOfCurve = nomEdge.GetParent<IPart>();
                    // partToAccept holds the part of the previous edge, so each edge is compared
                    // with the one before it. Example: edges from parts A, A, B turn acceptCurves
                    // off at the third edge, and it stays off.
                    if (acceptCurves && partToAccept != null && !partToAccept.Equals(partOfCurve))
                        acceptCurves = false;
                    partToAccept = partOfCurve;
                    trimmedCurve = nomEdge.ModelerEdge;
                }
                else if ((sketchCurve = eval as ISketchCurve) != null)
                    trimmedCurve = sketchCurve.TrimmedCurve;
                else
                    continue;
                allSelectedTrimmedCurvesPairs.Add(new Pair<ITrimmedCurve, IEvaluation>(trimmedCurve, eval));
            }

            // Edges from more than one part abort construction and report every selected
            // evaluation.
            if (!acceptCurves)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.FailedToCreateLoft, allSelectedTrimmedCurveEvals);
                success = false;
                return;
            }

            success = CreateLoftSet(allSelectedTrimmedCurvesPairs, standaloneCurvesTransform, selectedEdges, selPhysicalPoints);
        }

        public LoftSet(ICollection<ITrimmedCurve> selectedTrimmedCurves,
                        ICollection<ITrimmedCurve> innerTrimmedCurves,
                        IList<IUILoftSection> loftSections,
                        out bool success) : this(selectedTrimmedCurves, Matrix.Identity, null, out success)
        {
            // The chained constructor has already run CreateLoftSet with an identity transform and
            // no selected edges. Its failure, a null inner list or a null section list all stop
            // here.
            if (innerTrimmedCurves == null || Sections == null)
                success = false;
            if (!success)
                return;

            IList<IList<ITrimmedCurve>> allchains;
            IList<Pair<Point3D, Point3D>> vergees;
            // Inner curves must form exactly one chain per section, each with a verge pair; any
            // other count fails the whole set. Example: two sections whose inner curves form two
            // chains pass, while three chains fail.
            EdgeHelper.TryAssortByChains(innerTrimmedCurves, out allchains, out vergees);
            if (allchains == null || vergees == null || allchains.Count != SectionsCount || vergees.Count != SectionsCount)
            {
                success = false;
                return;
            }

            IEnumerator<IList<ITrimmedCurve>> chainsIter = allchains.GetEnumerator();
            chainsIter.Reset();
            IEnumerator<Pair<Point3D, Point3D>> vergesIter = vergees.GetEnumerator();
            vergesIter.Reset();

            // Chains and verges are matched to sections by position, so the i-th inner chain goes
            // to the i-th section in the order TryAssortByChains returned.
            for (int i = 0; i < SectionsCount; i++)
            {
                chainsIter.MoveNext();
                this[i].StandaloneCurvesInner = new List<Pair<ITrimmedCurve, object>>();
                for (int j = 0; j < chainsIter.Current.Count; j++)
                {
                    // Inner curves carry no evaluation, so the second member is null.
                    Pair<ITrimmedCurve, object> pair = new Pair<ITrimmedCurve, object>(chainsIter.Current[j], null);
                    this[i].StandaloneCurvesInner.Add(pair);
                }

                vergesIter.MoveNext();
                this[i].VergesStandaloneCurvesInner = vergesIter.Current;

                // Each section takes the nominal face of the caller's section at the same index.
                Sections[i].NominalFace = loftSections[i].NominalFace;
            }

            // Since the chain count equals SectionsCount here, this holds whenever there is at
            // least one section; sections are then reoriented and points placed on the standalone
            // curves with true.
            if (allchains.Count > 0)
            {
                OrientSections();
                PlaceSectionPointsOnStandaloneCurves(true);
                isWithInnerStandaloneCurves = true;
            }

            // Start and end faces come from the caller's list, not from Sections, and the take-off
            // maps are cleared.
            startFace = loftSections[0].NominalFace.ModelerFace;
            endFace = loftSections[SectionsCount - 1].NominalFace.ModelerFace;
            startTakeOffs = null;
            endTakeOffs = null;
        }

        private bool CreateLoftSet(IList<Pair<ITrimmedCurve, IEvaluation>> allSelectedTrimmedCurvesPairs,
                                   Matrix standaloneCurvesTransform,
                                   ICollection<INominalEdge> selectedEdges,
                                   IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selPhysicalPoints)
        {
            // A plain list of curves is made for categorizing; the pairs are kept so each curve's
            // evaluation can be looked up later.
            IList<ITrimmedCurve> allSelectedTrimmedCurves = new List<ITrimmedCurve>();
            for (int i = 0; i < allSelectedTrimmedCurvesPairs.Count; i++)
                allSelectedTrimmedCurves.Add(allSelectedTrimmedCurvesPairs[i].First);

            IList<Pair<ITrimmedCurve, double>> nonDegeneratedSelTCurves;
            // Fewer than two usable curves, outside LoftSetForCurves, ends construction with
            // false.
            if (!CategorizeInputCurves(allSelectedTrimmedCurves, out nonDegeneratedSelTCurves))
                return false;          

            // determine the loosest precision out of the bodies used
            double losestPrec = Accuracy.LengthAccuracy;

            // The loosest precision is the largest of LengthAccuracy and every selected edge's
            // precision. Example: edges with precisions 1e-6 and 1e-5, both above LengthAccuracy,
            // give 1e-5. It is the tolerance for the closed-chain and edge-matching checks below.
            IEnumerator<INominalEdge> nomEdgesEnumer = selectedEdges == null ? null : selectedEdges.GetEnumerator();
            while (nomEdgesEnumer != null && nomEdgesEnumer.MoveNext())
            {
                double currPrecision = nomEdgesEnumer.Current.ModelerEdge.Precision;
                if (currPrecision > losestPrec)
                    losestPrec = currPrecision;
            }
            
            // split to adjacent chains to preserve things like faces from containing doublicates
            IList<IList<ITrimmedCurve>> allchains;
            IList<Pair<Point3D, Point3D>> vergees;
            // When chaining succeeds, the chains and verges may be re-split in place; the split
            // method's result is not used because it edits these lists directly.
            if (EdgeHelper.TryAssortByChains(nonDegeneratedSelTCurves, out allchains, out vergees))
                SplitChainToAllowLoftingConnectedCurves(losestPrec, allchains, vergees, selPhysicalPoints);

            // Modeler edges of the selected nominal edges, handed to each LoftSection; null when
            // nothing is selected.
            Set<IEdge> setForEdges = null;
            if (selectedEdges != null && selectedEdges.Count > 0)
            {
                setForEdges = new Set<IEdge>();
                foreach (INominalEdge edge in selectedEdges)
                    setForEdges.Add(edge.ModelerEdge);
            }

            // now check whether all trimmed curves are edges
            bool trimmedCurvesAreEdges = true;
            for (int i = 0; trimmedCurvesAreEdges && i < allchains.Count; i++)
            {
                IList<ITrimmedCurve> nonDegeneratedSelTCurvesChain = allchains[i];
                for (int j = 0; trimmedCurvesAreEdges && j < nonDegeneratedSelTCurvesChain.Count; j++)
                {
                    if (!(nonDegeneratedSelTCurvesChain[j] is IEdge))
                        trimmedCurvesAreEdges = false;
                }
            }

            // now create loft sections
            isOfMulticurveClosedProfiles = false;
            // A chain counts as a closed profile only when it has more than one curve and its two
            // verge points lie within the loosest precision, so a single closed curve does not
            // count. The loop stops at the first such chain, and the flag then applies to every
            // section.
            for (int i = 0; !isOfMulticurveClosedProfiles && i < allchains.Count; i++)
            {
                Point3D startPointOfChain = vergees[i].First;
                Point3D endPointOfChain = vergees[i].Second;
                bool isClosedChain = startPointOfChain.IsInVicinity(endPointOfChain, losestPrec) &&
                                     allchains[i].Count > 1;
                isOfMulticurveClosedProfiles |= isClosedChain; // here is the change from trimmed faces
            }

            for (int i = 0; i < allchains.Count; i++)
            {
                IList<ITrimmedCurve> trimmedCurvesChain = allchains[i];
                IList<Pair<ITrimmedCurve, object>> chainForThisSection = new List<Pair<ITrimmedCurve, object>>();
                for (int j = 0; j < trimmedCurvesChain.Count; j++)
                {
                    IEvaluation matchingCurveEval = null;
                    // Each chain curve is matched to its evaluation by equality with the input
                    // pairs; a curve with no equal entry gets null.
                    foreach (Pair<ITrimmedCurve, IEvaluation> curveEvalPair in allSelectedTrimmedCurvesPairs)
                    {
                        if (curveEvalPair.First.Equals(trimmedCurvesChain[j]))
                        {
                            matchingCurveEval = curveEvalPair.Second;
                            break;
                        }
                    }
                    chainForThisSection.Add(new Pair<ITrimmedCurve, object>(trimmedCurvesChain[j], matchingCurveEval));
                }

                IUILoftSection aSection = new LoftSection(chainForThisSection, standaloneCurvesTransform, setForEdges, vergees[i]); // create a loft section from these trimmed curves
                // Only when some chain is a closed multi-curve profile does any section look for,
                // or build, a face.
                if (isOfMulticurveClosedProfiles) // create temporary sheet bodies out of the closed chains
                {
                    IFace realFace;
                    if ((realFace = aSection.FindSectionFace().First) == null) // if couldn't find, then the section contains linear edges. Need to create temporary sheet solid body, a.k.a closed chain
                    {
                        ISolidBody temporaryClosedChain = null;
                        IModel modl = Modeler.DefaultModeler.Modeler.CreateModel();
                        // A section with any polygon curve gets no temporary sheet and keeps
                        // whatever the face lookup returned.
                        bool containsPolyLines = false;
                        foreach (ITrimmedCurve st in aSection.Curves)
                        {
                            if (st.GetCurve<IPolygon>() != null)
                            {
                                containsPolyLines = true;
                                break;
                            }
                        }
                        if (!containsPolyLines)
                        {
                            using (new SetPartition(Partition.Neutral))  // store temporary sheet solid body in neutral mode to avoid deleting them automatically at the end of the command
                            {
                                // Edge curves are moved by the section transform before the sheet
                                // is built; other curves are used unchanged.
                                IList<ITrimmedCurve> planarCurves = new List<ITrimmedCurve>();
                                foreach (ITrimmedCurve curve in aSection.Curves)
                                {
                                    if (curve is IEdge) // we need to translate chain to close it properly in case of lines
                                    {
                                        ITrimmedCurve curveToAdd = TrimmedCurve.Create(curve, aSection.SectionTransform);
                                        planarCurves.Add(curveToAdd);
                                    }
                                    else
                                        planarCurves.Add(curve);
                                }

                                // create a temporary body
                                temporaryClosedChain = modl.CreateTrimmedSheet(null, planarCurves, aSection.SectionPrecision);
                                                                                                    
                                // store realface
                                if (temporaryClosedChain != null && CollectionHelper.TryGetSingleMember(temporaryClosedChain.Faces, out realFace))
                                {
                                    // The sheet is recorded as temporary and becomes the section
                                    // face only when it has exactly one face; the pair's second
                                    // member is then set to true.
                                    LoftSection trimmedSection;
                                    if ((trimmedSection = aSection as LoftSection) != null)
                                    {
                                        temporaryBodies.Add(temporaryClosedChain);
                                        // SectionFace is read, both members are changed, and the
                                        // pair is written back through the property.
                                        Pair<IFace, bool> pair = trimmedSection.SectionFace;
                                        pair.First = realFace;
                                        pair.Second = true;
                                        trimmedSection.SectionFace = pair;
                                    }
                                }
                            }
                        }
                    }
                }

                // The list is made lazily, so a loft set with no chains keeps loftSections null.
                if (loftSections == null)
                    loftSections = new List<IUILoftSection>();

                loftSections.Add(aSection);

                // Without selected edges a section has no adjacent body, and edge matching is
                // skipped.
                if (selectedEdges == null || selectedEdges.Count == 0)
                {
                    aSection.AdjacentNomBody = null;
                    continue;
                }

                foreach (INominalEdge edge in selectedEdges)
                {
                    INominalEdge edgeMaster = edge.GetMaster<INominalEdge>();
                    IEdge edgeModeler = edge.ModelerEdge;
                    ITrimmedCurve edgeModelerCurve = edgeModeler;
                    TransformedEdge edgeModelerTransEdge = edgeModeler as TransformedEdge;

                    bool edgeIsInChain = false;
                    // Plain edges are matched by membership in the chain. Occurrence edges and
                    // transformed edges are matched by geometry: start, end and mid points must
                    // agree within the loosest precision in the same direction, so a reversed copy
                    // of a curve does not match.
                    if (!(edge is NominalEdgeOcc) && !(edgeModelerTransEdge != null))
                    {
                        if (trimmedCurvesChain.Contains(edgeModelerCurve))
                            edgeIsInChain = true;
                    }
                    else
                    {
                        for (int j = 0; !edgeIsInChain && j < trimmedCurvesChain.Count; j++)
                        {
                            if (trimmedCurvesChain[j].StartPoint.IsInVicinity(edgeModelerCurve.StartPoint, losestPrec))
                                if (trimmedCurvesChain[j].EndPoint.IsInVicinity(edgeModelerCurve.EndPoint, losestPrec))
                                    if (trimmedCurvesChain[j].MidPoint.IsInVicinity(edgeModelerCurve.MidPoint, losestPrec))
                                        edgeIsInChain = true;
                        }
                    }

                    // For a transformed edge, its master modeler edge is the key used in the
                    // section's edge map.
                    IEdge edgeMasterModeler = edgeModelerTransEdge == null ? edgeModeler : edgeModelerTransEdge.Master;
                    // A selected edge outside this chain is removed from the section's edge map.
                    // One inside sets the adjacent body to its master's parent, so when several
                    // match, the last in enumeration wins.
                    if (!edgeIsInChain)
                    {
                        if (aSection.EdgesAndCoedges != null && aSection.EdgesAndCoedges.ContainsKey(edgeMasterModeler))
                            aSection.EdgesAndCoedges.Remove(edgeMasterModeler);
                    }
                    else
                        aSection.AdjacentNomBody = edgeMaster.Parent;
                }
            }

            // Curve-based sets use take-off vectors without trimmed curves, unlike the
            // section-list constructor, which turns them on next to solids.
            UseTakeOffVects = new UseTakeOffs(true, false, false);

            // Point count and point placement run only after every section is in the list.
            ComputePointsCount();
            PlaceSectionPointsOnStandaloneCurves(false);

            // Curve-based sections have no start or end face, so both are cleared.
            isOfStandaloneCurves = true;
            ignoreRotationalGuides = false;
            guides = null;
            isWithInnerStandaloneCurves = false;
            startFace = null;
            endFace = null;
            
            return true;
        }
                
        // re-set the sections in case of existing connected chains and adjust it based on whether lofting curves or closed chains
        private bool SplitChainToAllowLoftingConnectedCurves(double precision,
                                                            IList<IList<ITrimmedCurve>> connectedChains,
                                                            IList<Pair<Point3D, Point3D>> chainsVerges,
                                                            IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selPhysicalPoints)
        {
            // Exact-type check, as in CategorizeInputCurves. For LoftSetForCurves the assorted
            // chains are discarded and rebuilt from the selected physical points: one single-curve
            // chain per point, with both verge points at that point. Without points the lists stay
            // as assorted.
            if (this.GetType().Equals(typeof(LoftSetForCurves)))
            {
                if (selPhysicalPoints == null || selPhysicalPoints.Count == 0)
                    return false;

                connectedChains.Clear();
                chainsVerges.Clear();

                // Set up the chain and chains verges
                foreach (IEvaluation eval in selPhysicalPoints.Keys)
                {
                    Pair<Point3D, ITrimmedCurve> point = selPhysicalPoints[eval];
                    IList<ITrimmedCurve> trimCurves = new List<ITrimmedCurve>();
                    trimCurves.Add(point.Second);
                    connectedChains.Add(trimCurves);
                    chainsVerges.Add(new Pair<Point3D, Point3D>(point.First, point.First));
                }

                return true;
            }

            // Otherwise only a lone chain of at least two curves is split; more chains or
            // mismatched counts leave everything unchanged.
            if (connectedChains.Count != 1 || connectedChains[0].Count < 2 || connectedChains.Count != chainsVerges.Count)
                return false;

            // A chain of three or more curves is split at tangency breaks. The new chains and
            // verges replace the old ones inside the same list objects, which the caller still
            // holds.
            if (connectedChains[0].Count > 2)
            {
                IList<IList<ITrimmedCurve>> trimmedCurves;
                IList<Pair<Point3D, Point3D>> verges;

                if (!EdgeHelper.TrySplitChainByTangency(EdgeHelper.GetEdgesWithPrec(connectedChains[0]), chainsVerges[0], out trimmedCurves, out verges))
                    return false;

                // Set up the chain and chains verges
                connectedChains.Clear();
                for (int i = 0; i < trimmedCurves.Count; i++)
                    connectedChains.Add(trimmedCurves[i]);
                chainsVerges.Clear();
                for (int i = 0; i < trimmedCurves.Count; i++)
                    chainsVerges.Add(verges[i]);

                return true; 
            }

            // Split the chain in two equal parts
            int equalParts = connectedChains[0].Count / 2;
            connectedChains.Add(new List<ITrimmedCurve>());               
            for (int i = equalParts; i < connectedChains[0].Count; i++)
                connectedChains[1].Add(connectedChains[0][i]);
            // Curves moved to the second chain are removed from the first by value.
            for (int i = 0; i < connectedChains[1].Count; i++)
                connectedChains[0].Remove(connectedChains[1][i]);

            Point3D startPoint = chainsVerges[0].First;
            Point3D newVerge = Point3D.UnDefined;
            Point3D endPoint = chainsVerges[0].Second;

            // Finds a curve in the first chain touching the overall start point, then the point
            // where a curve of the first chain meets the first curve of the second chain; that
            // point becomes the new verge.
            for (int i = 0; i < connectedChains[0].Count; i++)
            {
                if (!startPoint.IsInVicinity(connectedChains[0][i].StartPoint, precision) && !startPoint.IsInVicinity(connectedChains[0][i].EndPoint, precision))
                    continue;

                for (int j = 0; j < connectedChains[0].Count; j++)
                {
                    // Example: A runs from P0 to P1 and B from P1 to P2, with verges (P0, P2). A
                    // starts at P0, A's start matches neither end of B, and A's end P1 matches B's
                    // start. So newVerge is P1 and the verges become (P0, P1) and (P1, P2).
                    if (connectedChains[0][j].StartPoint.IsInVicinity(connectedChains[1][0].StartPoint, precision) ||
                        connectedChains[0][j].StartPoint.IsInVicinity(connectedChains[1][0].EndPoint, precision))
                    {
                        newVerge = connectedChains[0][j].StartPoint;
                        break;
                    }

                    if (!connectedChains[0][j].EndPoint.IsInVicinity(connectedChains[1][0].StartPoint, precision))
                        if (!connectedChains[0][j].EndPoint.IsInVicinity(connectedChains[1][0].EndPoint, precision))
                            continue;

                    newVerge = connectedChains[0][j].EndPoint;
                    break;
                }

                // When newVerge's X is still negative infinity, no verge is recorded and the
                // search stops.
                if (double.IsNegativeInfinity(newVerge.X))
                    break;
                chainsVerges[0] = new Pair<Point3D, Point3D>(startPoint, newVerge);
                chainsVerges.Add(new Pair<Point3D, Point3D>(newVerge, endPoint));
                break;
            }

            // Without a second verge the split is undone: the second chain's curves go back into
            // the first, the second chain is dropped, and false is returned.
            if (chainsVerges.Count == 1)
            {
                for (int i = 0; i < connectedChains[1].Count; i++)
                    connectedChains[0].Add(connectedChains[1][i]);
                connectedChains.RemoveAt(1);
                return false;
            }

            return true;
        }
    }
}
