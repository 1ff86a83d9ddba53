/*
 * Builds a live preview of ordinate dimensions on an annotation plane. Each Apply call refreshes
 * the base reference, then reuses the workflow manager's base ordinate dimension or creates one.
 * It adds ordinates for the stable references and turns candidate references near the cursor into
 * offset ordinate dimensions, all shown as charcoal preview. Candidate lists found for a
 * preselected evaluation can be kept in a static map shared by all instances and reused while
 * caching is on; Prepare empties that map when caching is on. After Apply, callers read Result for
 * success and OutputTransferCandidates for the candidates that were previewed.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Commands
{
    [Command(IsDynamic = true)]
    public sealed class AddOrdinateDimensionsCommand : CharcoaledPreviewCommand
    {
        private IFramedEvaluation presentationParent;
        private IPlane plane;
        /// <summary>
        /// Base reference of the ordinate set; Apply replaces it with its refreshed pick result and
        /// ends without a result while it has no value.
        /// </summary>
        private DerivedGeometryPickResult? firstReference;
        /// <summary>
        /// References already accepted; on each Apply they are refreshed against the current parent
        /// and plane and turned into ordinates measured from the base line.
        /// </summary>
        private ICollection<DerivedGeometryPickResult> secondStableReferences;
        private IList<DerivedGeometryPickResult> prehighlightedReferences;
        private Point3D cursorPosition;
        private IProgressiveDimensionsWorkflowManager manager;
        /// <summary>
        /// Ordinates created from secondStableReferences; they take the cursor as text position and
        /// are added to the preview after the base presentation.
        /// </summary>
        private List<IDimensionPresentation> createdDimensionPresentations;
        private IInteractionWindow window;
        /// <summary>
        /// Set false at the start of Apply and true only once a base presentation exists; exposed
        /// through Result.
        /// </summary>
        private bool commandResult;
        private IDimensionPresentation basePresentation;
        private IBaseOrdinateDimension baseDimension;
        private IEvaluation preselection;
        private List<DerivedGeometryPickResult> outputTransferCandidates;
        private DimensionUIContext dimUIContext;
        private bool isInitialState;
        /// <summary>
        /// Apply can switch this off when the base reference refreshes as planar; that stops new
        /// entries in candidateMap and makes offset dimensions take the cursor as text position.
        /// </summary>
        private bool useCache;
        private bool useCounter;
        public AddOrdinateDimensionsCommand(bool prehighlightMode, IInteractionWindow window, IEvaluation preselection, DimensionUIContext dimUIContext, IFramedEvaluation presentationParent, IPlane plane, DerivedGeometryPickResult? firstReference, ICollection<DerivedGeometryPickResult> secondStableReferences, IList<DerivedGeometryPickResult> prehighlightedReferences, Point3D cursorPosition, IProgressiveDimensionsWorkflowManager manager, bool useCache)
        {
            this.presentationParent = presentationParent;
            this.plane = plane;
            this.firstReference = firstReference;
            this.secondStableReferences = secondStableReferences;
            this.prehighlightedReferences = prehighlightedReferences;
            this.cursorPosition = cursorPosition;
            this.manager = manager;
            this.window = window;
            this.createdDimensionPresentations = new List<IDimensionPresentation>();
            this.preselection = preselection;
            this.dimUIContext = dimUIContext;
            this.useCache = useCache;
        }
        public Point3D CursorPosition
        {
            get { return cursorPosition; }
            set { cursorPosition = value; }
        }

        public DerivedGeometryPickResult? FirstReference
        {
            get { return firstReference; }
        }
        /// <summary>
        /// Created on first access, so callers never get null; Apply appends the candidates it
        /// previewed.
        /// </summary>
        public List<DerivedGeometryPickResult> OutputTransferCandidates
        {
            get
            {
                if (this.outputTransferCandidates == null)
                    this.outputTransferCandidates = new List<DerivedGeometryPickResult>();
                return this.outputTransferCandidates;
            }
        }
        public override string Name
        {
            get
            {
                return Properties.Resources.CreateOrdinateDimensionsCommandName;
            }
        }

        public bool Result
        {
            get
            {
                return this.commandResult;
            }
        }
        /// <summary>
        /// When caching is on, the shared candidate map starts empty; the NominalHoleDef cache
        /// switch follows this command's setting.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
            Trace.WriteLine("Prepare!");
            if (useCache == true)
                candidateMap.Clear();
            NominalHoleDef.EnableCache(useCache);
        }
        /// <summary>
        /// Empties the shared map regardless of useCache; because the map is static, this affects
        /// every instance.
        /// </summary>
        public void clearCache()
        {
            candidateMap.Clear();
        }
        /// <summary>
        /// The loop runs once, and each break ends Apply early. Order matters: the base reference
        /// must refresh before a base line can be found or created, and the offset dimensions need
        /// that base dimension.
        /// </summary>
        public override void Apply()
        {
            while (true)
            {
                this.commandResult = false;
                double hitRadius = Session.HitRadius;
                double pixelSize = this.window.ActiveView.PixelSize;
                // Applied again with the current useCache, which is checked here before any planar
                // refresh in this call can turn it off.
                NominalHoleDef.EnableCache(useCache);
                DerivedGeometryPickResult result;
                List<DerivedGeometryPickResult> pickResultList1 = new List<DerivedGeometryPickResult>();
                if (this.isInitialState)
                {
                    DerivedGeometryPickResult point;
                    if (DimensionUIHelper.TrySelectCandidateForBaseLine(this.presentationParent, this.plane, this.preselection, this.window.Object, this.cursorPosition, out point))
                        this.firstReference = new DerivedGeometryPickResult?(point);
                }
                else if (this.preselection != null)
                {
                    if (!this.firstReference.HasValue)
                        break;
                    // A planar refresh result turns caching off for the rest of this instance, so
                    // the lookup below recomputes candidates and stores nothing.
                    if (!DimensionUIHelper.TryRefreshPickItem(this.presentationParent, this.plane, this.firstReference.Value, out result, out bool wasPlanar))
                        break;
                    if (wasPlanar == true)
                    {
                        Trace.WriteLine("Plane yes, cache no");
                        this.useCache = false;
                    }
                    this.firstReference = new DerivedGeometryPickResult?(result);
                    ICollection<DerivedGeometryPickResult> pickItems = DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.secondStableReferences);
                    ICollection<DerivedGeometryPickResult> derivedPickResults;
                    // The key is the preselected evaluation itself. For example, hovering the same
                    // face twice with caching on computes its candidates once; the second pass
                    // copies the stored collection without using the new cursor position.
                    if (this.useCache == true && candidateMap.TryGetValue(preselection, out derivedPickResults))
                    {
                        Trace.WriteLine("Hit for candidate "+ preselection.ToString()+ ", ...TmpCandidates size " + derivedPickResults.Count + ", tmptransfer size " + pickResultList1.Count + " at point "+this.cursorPosition.ToString());
                        pickResultList1.AddRange(derivedPickResults);                       
                    }
                    else
                    {
                        if (DimensionUIHelper.TrySelectCandidatesForOrdinateDimension(this.presentationParent, this.plane, this.firstReference.Value, pickItems, this.preselection, this.dimUIContext, this.window.Object, this.cursorPosition, out derivedPickResults))
                            pickResultList1.AddRange(derivedPickResults);
                        // Only non-empty results are stored, so a preselection with no candidates
                        // is recomputed each time. Add would throw on an existing key, and the
                        // failed TryGetValue above rules that out while caching is on.
                        if (this.useCache == true && derivedPickResults.Count > 0)
                        candidateMap.Add(preselection, derivedPickResults);
                    }
                }
                if (!this.firstReference.HasValue)
                    break;
                // Refreshes the base reference again; this also covers the path where nothing is
                // preselected.
                if (!DimensionUIHelper.TryRefreshPickItem(this.presentationParent, this.plane, this.firstReference.Value, out result))
                    break;
                this.firstReference = new DerivedGeometryPickResult?(result);
                // An existing base ordinate from the manager is reused so that new ordinates
                // attach to it. Its Dimension is read through a cast, so the presentation must
                // implement IEvaluationWithDimensionCurve.
                if (this.manager.BaseOrdinateDimensionPresentation != null)
                {
                    this.basePresentation = this.manager.BaseOrdinateDimensionPresentation;
                    this.baseDimension = ((IEvaluationWithDimensionCurve)this.basePresentation).Dimension as IBaseOrdinateDimension;
                }
                else
                {
                    // With no base yet, one is created at the cursor and put on the layer of the
                    // active window's root context; if creation fails, Apply ends with Result
                    // false.
                    if (!DimensionUIHelper.TryCreateOrdinateBaseLine(this.presentationParent, this.firstReference.Value, this.plane, this.window.Object.Context, this.cursorPosition, out this.baseDimension, out this.basePresentation))
                        break;
                    AppearanceHelper.SetLayer((IHasLayer)this.basePresentation, global::OblaLio.UserInterface.PresentationHelper.GetLayer((IHasPresentation)UserInterface.InteractionWindow.ActiveWindow.RootContext));
                }
                // A null or empty pool is skipped. Otherwise the stable references become
                // ordinates measured from the base presentation and are kept for the text
                // positioning and preview below.
                if (this.secondStableReferences != null && this.secondStableReferences.Count > 0)
                {
                    ICollection<DerivedGeometryPickResult> pickItems = DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.secondStableReferences);
                    ICollection<IDimensionPresentation> dimensionPresentations;
                    if (DimensionUIHelper.TryCreateOrdinatesFromBaseLine(this.presentationParent, this.plane, this.window.Object, this.basePresentation, pickItems, new Point3D?(), false, out dimensionPresentations))
                    {
                        foreach (IDimensionPresentation dimensionPresentation in (IEnumerable<IDimensionPresentation>)dimensionPresentations)
                            AppearanceHelper.SetLayer((IHasLayer)dimensionPresentation, OblaLio.UserInterface.PresentationHelper.GetLayer((IHasPresentation)UserInterface.InteractionWindow.ActiveWindow.RootContext));
                        this.createdDimensionPresentations.AddRange((IEnumerable<IDimensionPresentation>)dimensionPresentations);
                    }
                }
                // Set before candidates are handled, so a failed offset dimension does not change
                // Result.
                this.commandResult = true;
                if (pickResultList1.Count > 0)
                {
                    // The preview is cleared only when there are candidates to draw; the base and
                    // stable ordinates are added again below either way.
                    this.ClearCharcoalPreview();
                    this.OutputTransferCandidates.AddRange((IEnumerable<DerivedGeometryPickResult>)pickResultList1);
                    int dimensionCount = 0;
                    foreach (DerivedGeometryPickResult pickResult in pickResultList1)
                    {
                        if (useCounter) if (++dimensionCount > CommandLine.Instance.MaxOrdDims) break;
                        IDimensionPresentation ordOffsetPres;
                        // A failed offset dimension is skipped; the remaining candidates, the text
                        // positioning and the auto-jog below still run.
                        if (!DimensionUIHelper.TryCreateOffsetOrdinateDimension(this.presentationParent, this.firstReference.Value, pickResult, this.plane, new Point3D?(this.cursorPosition), this.window.Object, this.baseDimension, out ordOffsetPres))
                            continue;
                        AppearanceHelper.SetLayer((IHasLayer)ordOffsetPres, OblaLio.UserInterface.PresentationHelper.GetLayer((IHasPresentation)UserInterface.InteractionWindow.ActiveWindow.RootContext));
                        this.AddCharcoalPreviewEval((IEvaluation)ordOffsetPres);
                        // With caching on, each offset keeps the text position
                        // TryCreateOffsetOrdinateDimension gave it; otherwise its text follows the
                        // cursor.
                        if (useCache == false)
                            ordOffsetPres.TextPosition = this.cursorPosition;
                    }
                }

                // The base and stable ordinates always move their text to the cursor;
                // AutoJogDimensions then adjusts the base's ordinate presentations before all of
                // them go into the preview.
                this.basePresentation.TextPosition = this.cursorPosition;
                foreach (IDimensionPresentation dimensionPresentation  in this.createdDimensionPresentations)
                   dimensionPresentation.TextPosition = this.cursorPosition;
                DimensionJogHelper.AutoJogDimensions(this.basePresentation, this.basePresentation.TryGetOrdinatePresentations(true));
                this.AddCharcoalPreviewEval((IEvaluation)this.basePresentation);
                foreach (IDimensionPresentation dimensionPresentation in this.createdDimensionPresentations)
                    this.AddCharcoalPreviewEval((IEvaluation)dimensionPresentation);
                break;
            }
        }

        /// <summary>
        /// This command never reports itself as aborted.
        /// </summary>
        public override bool IsAborted
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Shared by all instances and outlives each command, so candidates stored under a
        /// preselection persist until Prepare, with caching on, or clearCache empties the map.
        /// </summary>
        private static Dictionary<IEvaluation, ICollection<DerivedGeometryPickResult>> candidateMap = new Dictionary<IEvaluation, ICollection<DerivedGeometryPickResult>>();
    }
}
