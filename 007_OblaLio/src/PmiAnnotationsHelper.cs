/*
 * Imports PMI annotations from a PmiImporter into a part in several ordered passes.
 * InsertPMIAnnotations first builds reference geometry, datum features and blocks. It then walks
 * every annotation set and view, groups each view's valid annotations by depth, creates a datum
 * plane per group and inserts each annotation by type, recording results in dictionaries keyed by
 * annotation Id. Annotations with associative links are deferred and resolved in repeated passes
 * once their targets exist, followed by GDT that waited for features and GDT linked to those
 * features. The helper instance carries the current plane and datum as shared state, reassigned
 * before each insertion; defining TRACE keeps the Trace call compiled in.
 */
#define TRACE

namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using OblaLio.Annotations;
    using static OblaLio.Base;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Pmi;
    using FrameType = OblaLio.Pmi.FrameType;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class contains methods for inserting PMI annotations into a OblaLio part.
    /// </summary>
    public partial class PmiAnnotationsHelper
    {
        /// <summary>
        /// Target part for every datum plane created during import.
        /// </summary>
        private IPart part;
        private PmiImporter pmiImporter;
        /// <summary>
        /// Layer passed to every datum plane created for a depth group or for a pending annotation.
        /// </summary>
        private ILayer importedAnnotationPlanes;
        /// <summary>
        /// Never left null when layer is non-null, because the constructor falls back to layer.
        /// </summary>
        private ILayer importedHiddenAnnotations;
        private ILayer importedPolylineAnnotations;
        private ILayer layer;

        /// <summary>
        /// Current annotation plane; InsertPMIAnnotations reassigns it for each depth group and
        /// each deferred annotation before calling the instance insertion methods, so it decides
        /// where the next annotation lands.
        /// </summary>
        private IPlane plane;
        /// <summary>
        /// Current datum for the plane above; it stays null until a group needs one, and a group
        /// made only of datum target points, lines or circles keeps whatever datum the previous
        /// group left here.
        /// </summary>
        private IDatum datum;

        /// <summary>
        /// Initializes an instance of the PMI helper class
        /// </summary>
        /// <param name="part">A CadAssy.Part object where annotations should be inserted</param>
        /// <param name="pmiImporter">A PmiImporter object</param>
        /// <param name="importedAnnotationPlanes">A layer for the annotation inserted by the helper class</param>
        /// <param name="layer">A layer for the annotation that does not contains annotation plane and is located on the root body in the part</param>
        private PmiAnnotationsHelper(IPart part, PmiImporter pmiImporter, ILayer importedAnnotationPlanes, ILayer importedHiddenAnnotations, ILayer importedPolylineAnnotations, ILayer layer)
        {
            this.part = part;
            this.pmiImporter = pmiImporter;
            this.importedAnnotationPlanes = importedAnnotationPlanes;
            this.importedHiddenAnnotations = importedHiddenAnnotations;
            this.importedPolylineAnnotations = importedPolylineAnnotations;
            this.layer = layer;

            // A null hidden-annotations layer is replaced by the general layer, so this field is
            // set whenever layer is.
            if (importedHiddenAnnotations == null)
            {
                this.importedHiddenAnnotations = layer;
            }
        }

        #region AnnotationsHelper methods

        /// <summary>
        /// Inserts textToInsert at posInText, as RTF when IsRTFString accepts it and as plain text
        /// otherwise, and returns the result of the underlying insert call.
        /// </summary>
        private static bool InsertText(IText text, int posInText, string textToInsert, bool bCreateEmptyRegularTextRun = false)
        {
            if (IsRTFString(textToInsert))
            {
                // An RTF string equal, ignoring case, to the RTF of a lone line-break run is
                // inserted as a plain newline instead of being parsed as RTF.
                ILineBreakTextRun firstTextRun = new LineBreakTextRun(null, true);
                string rtf = RtfWriter.GetRtfFromRunList(new List<ITextRun>() { firstTextRun });
                if (String.Compare(textToInsert, rtf, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return text.InsertText(posInText, "\n");
                }

                var res = text.InsertTextInRtf(posInText, textToInsert);
                // On request, an empty regular run with the default paragraph text properties is
                // appended after the last run of the last paragraph, so the text ends in a plain
                // run.
                if (bCreateEmptyRegularTextRun)
                {
                    var lastParagraph = text.Paragraphs.GetLastMember() as TextParagraph;
                    // Nothing is appended when the last paragraph is not a TextParagraph.
                    if (lastParagraph != null)
                    {
                        var textRun = new RegularTextRun();
                        textRun.Properties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
                        textRun.Text = String.Empty;
                        lastParagraph.InsertRunAfter(lastParagraph.Runs.GetLastMember(), textRun);
                    }
                }

                return res;
            }
            else
            {
                return text.InsertText(posInText, textToInsert);
            }
        }

        /// <summary>
        /// Optional method to set the appearance of a text annotation.
        /// Warning! Do not use ChangeRunProperties for associative text annotations. This will break their underlying semantic links.
        /// Better to call SetSelectionFontProperties right after creating the text annotation.
        /// </summary>
        private static void PostProcessAnnotationText(PmiAnnotation pmiAnnotation, IText text)
        {
            // A null text means the annotation produced no text, so none of the text options
            // apply.
            if (text == null)
                return;

            // With RemoveText set, existing content is cleared first, leaving only the start and
            // end strings inserted below.
            if (pmiAnnotation.RemoveText)
                text.DeleteAll();

            // The start text goes in at position 1 and the layout is updated before the end text
            // is placed at position -1; the empty-run flag is not passed, so neither insertion
            // appends the trailing empty run.
            InsertText(text, 1, pmiAnnotation.TextToInsertAtStart);
            text.UpdateLayout();

            InsertText(text, -1, pmiAnnotation.TextToInsertAtEnd);
        }

        /// <summary>
        /// Builds the view's X and Y axes from its three-element arrays and returns false when the
        /// frame is unusable; callers then skip the view or the annotation.
        /// </summary>
        private static bool GetAnnotationViewDirections(AnnotationView annotationView, out Geometry.Direction dirX, out Geometry.Direction dirY)
        {
            dirX = new Geometry.Direction(annotationView.DirX[0], annotationView.DirX[1], annotationView.DirX[2]);
            dirY = new Geometry.Direction(annotationView.DirY[0], annotationView.DirY[1], annotationView.DirY[2]);

            // Non-perpendicular axes get dirX's component removed from dirY; X=(1,0,0) with
            // Y=(1,1,0) has dot 1 and is adjusted, while Y=(0,1,0) has dot 0 and is kept.
            if (!Geometry.Accuracy.EqualDoubles(Geometry.Vector.Dot(dirX, dirY), 0))
                dirY = dirY.RemoveComponent(dirX);

            // Both axes must be non-zero for the view frame to be used as given.
            if (!dirX.IsZero && !dirY.IsZero)
                return true;

            // Otherwise the world X and Y axes replace them, and these remain the out values even
            // when false is returned.
            dirX = Geometry.Direction.DirX;
            dirY = Geometry.Direction.DirY;

            // The incubator option lets import go on with the world-axis fallback; without it the
            // problem is traced and false is returned.
            if (IncubatorOptions.Checked("Enforce PMI import"))
                return true;

            Trace.WriteLine("Incorrect annotation plane frame");

            return false;
        }

        /// <summary>
        /// Checks if a particular PMI is linked to other PMIs. You shouldn't transform (rotate for example) such PMIs.
        /// </summary>
        private static bool IsLinkedToOtherPMI(PmiAnnotation targetPMI, List<PmiAnnotation> pmis)
        {
            // Scans the links of every other annotation, skipping the target by reference; the
            // first link whose Id equals the target's Id returns true, and an empty list or no
            // match returns false.
            int targetPMIId = targetPMI.Id;

            foreach (var pmi in pmis)
            {
                if (pmi != targetPMI)
                {
                    foreach (PmiAssociativeLink link in pmi.AssociativeLinks)
                    {
                        if (targetPMIId == link.Id)
                            return true;
                    }
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Inserts the PMI from a PmiImporter object into the part
        /// </summary>
        /// <param name="part">A CadAssembly.Part instance where PMI should be inserted</param>
        /// <param name="pmiImporter">A PmiImporter object</param>
        /// <param name="importedAnnotationPlanes">A layer for all inserted annotation planes</param>
        /// <param name="layer">A layer for all annotation that don't belong to any annotation planes</param>
        /// <param name="annotationPlaneName">A base name for an annotation plane which should be used for import only if no annotation plane's name is provided in a XML file</param>
        public static void InsertPMIAnnotations(IPart part, PmiImporter pmiImporter, ILayer importedAnnotationPlanes, ILayer importedHiddenAnnotations, ILayer importedPolylineAnnotations, ILayer layer, string annotationPlaneName)
        {
            // Create reference geometry and graphical properties, if any, first of all
            InsertReferenceGeometry(part, pmiImporter, importedAnnotationPlanes, importedHiddenAnnotations, layer);

            // initialize the helper class
            PmiAnnotationsHelper annotationsHelper = new PmiAnnotationsHelper(part, pmiImporter, importedAnnotationPlanes, importedHiddenAnnotations, importedPolylineAnnotations, layer);

            // create the dictionaries to keep track of each type of PMI annotations
            Dictionary<int, IText> textAnnotations = new Dictionary<int, IText>();
            // Created datum targets keyed by annotation Id; CreateDatumFeatures fills it first,
            // and the datum target cases below skip Ids already present.
            Dictionary<int, IDatumTarget> datumTargets = new Dictionary<int, IDatumTarget>();
            // Dimension presentations by Id, looked up later when a deferred datum feature symbol
            // or GDT links to that dimension.
            Dictionary<int, IDimensionPresentation> dimensionPresentations = new Dictionary<int, IDimensionPresentation>();

            // Annotations deferred because they carry associative links, each paired with the
            // datum current when it was met, so it is later inserted on that same plane.
            List<Pair<PmiAnnotation, IDatum>> annotationsWithUnresolvedLinks = new List<Pair<PmiAnnotation, IDatum>>();
            List<int> importedPolylineIDs = new List<int>();

            // create datum features which are not linked to any datum target
            IDictionary<int, IDatumFeature> datumFeatureDictionary = annotationsHelper.CreateDatumFeatures(pmiImporter, datumTargets);
            // Blocks created up front and passed to every BlockInstance insertion.
            IDictionary<int, IBlock> blockDictionary = annotationsHelper.CreateBlocks(pmiImporter);

            // Datum feature symbols and feature control frames created without an attachment,
            // keyed by Id; later passes look them up when another annotation links to that Id.
            IDictionary<int, IDatumFeatureSymbol> noAttachedDatumFeatureSymbols = new Dictionary<int, IDatumFeatureSymbol>();
            IDictionary<int, IFeatureControlFrameSymbol> noAttachedFeatureControlFrameSymbols = new Dictionary<int, IFeatureControlFrameSymbol>();
            // GDT whose semantic insertion gave no frame without a circumference problem; inserted
            // after link resolution, and also matched when a pending link points at one of them.
            Dictionary<PmiAnnotation, IDatum> features2BeAttached = new Dictionary<PmiAnnotation, IDatum>();

            // go thru all annotation sets
            foreach (AnnotationSet annotationSet in pmiImporter)
            {
                // go thru all annotation views
                foreach (AnnotationView annotationView in annotationSet)
                {
                    // The view name falls back to annotationPlaneName; a view with exactly one
                    // annotation uses that annotation's name, any other view its own ViewName, in
                    // each case only when the name is not blank.
                    string viewName = annotationPlaneName;

                    // the view names and annotation names could be different
                    if (annotationView.Count == 1)
                    {
                        string annotationName = annotationView.GetFirstMember().Name;

                        if (!String.IsNullOrWhiteSpace(annotationName))
                        {
                            viewName = annotationName;
                        }
                    }
                    else
                    {
                        if (!String.IsNullOrWhiteSpace(annotationView.ViewName))
                        {
                            viewName = annotationView.ViewName;
                        }
                    }

                    // A view with an unusable frame is skipped together with all of its
                    // annotations.
                    if (!GetAnnotationViewDirections(annotationView, out Direction dirX, out Direction dirY))
                        continue;

                    // Groups are keyed through DoubleComparer, so depths it treats as equal share
                    // one annotation plane.
                    Dictionary<double, List<PmiAnnotation>> annotationsSortedByDepth = new Dictionary<double, List<PmiAnnotation>>(new DoubleComparer());
                    // go thru all PMI annotations and put them into groups accordingly with the annotation plane's depth
                    foreach (PmiAnnotation pmiAnnotation in annotationView)
                    {
                        // Invalid annotations are never grouped; only those with polylines are
                        // imported, each on a new datum built from the view origin and axes
                        // without a depth offset, and all others are dropped.
                        if (!pmiAnnotation.IsValid)
                        {
                            if (pmiAnnotation.PolylineLists != null && pmiAnnotation.PolylineLists.Count > 0)
                            {
                                Point3D origin = new Point3D(annotationView.Origin[0], annotationView.Origin[1], annotationView.Origin[2]);
                                annotationsHelper.plane = new Plane(origin, dirX, dirY);

                                annotationsHelper.datum = Datum.CreateComplete(part, annotationsHelper.plane, DatumType.Other, annotationsHelper.importedAnnotationPlanes, viewName);
                                // An unchecked view hides the datum, and a visible view layer
                                // forces the datum's layer visible here, whereas the depth groups
                                // below only ever switch it off.
                                if (!annotationView.DatumIsChecked)
                                {
                                    ((IHasVisibility)annotationsHelper.datum).SetVisible(false);
                                }

                                if (annotationView.LayerIsVisible)
                                {
                                    ((IHasLayer)annotationsHelper.datum).Layer.Definition.IsVisible = true;
                                }

                                annotationsHelper.InsertPolylinePMIAnnotation(pmiAnnotation);
                                importedPolylineIDs.Add(pmiAnnotation.Id);
                            }

                            continue;
                        }

                        // Datum features are skipped because CreateDatumFeatures has already
                        // created them.
                        if (pmiAnnotation is PmiAnnotationDatumFeature)
                            continue;

                        double localDepth = pmiAnnotation.Depth;
                        if (!annotationsSortedByDepth.ContainsKey(localDepth))
                        {
                            annotationsSortedByDepth[localDepth] = new List<PmiAnnotation>();
                        }

                        annotationsSortedByDepth[localDepth].Add(pmiAnnotation);
                    }

                    // insert the PMI annotations onto the annotation plane corresponding to each group
                    foreach (double depth in annotationsSortedByDepth.Keys)
                    {
                        List<PmiAnnotation> annotationsOnThisPlane = annotationsSortedByDepth[depth];

                        // Each group gets the view plane offset by its depth; depths 0 and 5 give
                        // two parallel planes and, when needed, two datums with the same view
                        // name.
                        Point3D origin = new Point3D(annotationView.Origin[0], annotationView.Origin[1], annotationView.Origin[2]);
                        annotationsHelper.plane = new Plane(origin, dirX, dirY);
                        annotationsHelper.plane = annotationsHelper.plane.CreateOffsetSurface(depth);

                        // A group with only datum target points, lines or circles creates no datum
                        // and reuses the previous one, which is null if no earlier group created
                        // one.
                        if (NeedCreateDatum(annotationsOnThisPlane))
                        {
                            annotationsHelper.datum = Datum.CreateComplete(part, annotationsHelper.plane, DatumType.Other, annotationsHelper.importedAnnotationPlanes, viewName);
                        }

                        // Visibility settings apply to whichever datum is current, including one
                        // inherited from an earlier group.
                        if(annotationsHelper.datum != null)
                        {
                            if (!annotationView.DatumIsChecked)
                            {
                                ((IHasVisibility)annotationsHelper.datum).SetVisible(false);
                            }

                            if (!annotationView.LayerIsVisible)
                            {
                                ((IHasLayer)annotationsHelper.datum).Layer.Definition.IsVisible = false;
                            }
                        }
                        
                        foreach (PmiAnnotation pmiAnnotationInGroup in annotationsOnThisPlane)
                        {
                            IText text = null;
                            IDatumTarget datumTarget = null;

                            // Each case leaves a text, a datum target or neither; Note,
                            // DatumFeatureSymbol, GDT and DatumTarget annotations that have
                            // associative links are not inserted now but queued with the current
                            // datum.
                            switch (pmiAnnotationInGroup.Type)
                            {
                                case AnnotationType.Note:
                                    if (pmiAnnotationInGroup.AssociativeLinks.Count == 0)
                                    {
                                        text = annotationsHelper.InsertText(pmiAnnotationInGroup as PmiAnnotationText, null);
                                    }
                                    else
                                    {
                                        annotationsWithUnresolvedLinks.Add(new Pair<PmiAnnotation, IDatum>(pmiAnnotationInGroup, annotationsHelper.datum));
                                    }

                                    break;
                                case AnnotationType.FlagNote:
                                    text = annotationsHelper.InsertFlagNote(pmiAnnotationInGroup as PmiAnnotationFlagNote);
                                    break;
                                case AnnotationType.DatumFeatureSymbol:
                                    if (pmiAnnotationInGroup.AssociativeLinks.Count == 0)
                                    {
                                        annotationsHelper.InsertDatumFeatureSymbol(pmiAnnotationInGroup as PmiAnnotationDatumFeatureSymbol, datumFeatureDictionary, null, noAttachedDatumFeatureSymbols);
                                    }
                                    else
                                    {
                                        annotationsWithUnresolvedLinks.Add(new Pair<PmiAnnotation, IDatum>(pmiAnnotationInGroup, annotationsHelper.datum));
                                    }

                                    break;
                                case AnnotationType.GDT:
                                    if (pmiAnnotationInGroup.AssociativeLinks.Count == 0)
                                    {
                                        bool unresolvedCircumference;

                                        // Semantic GDT is tried first: a returned frame is kept
                                        // for later links; with no frame, GDT without a
                                        // circumference problem waits in features2BeAttached, and
                                        // GDT with one falls back to a plain text GDT.
                                        IFeatureControlFrameSymbol fcfSymbol = annotationsHelper.InsertSemanticGDT(pmiAnnotationInGroup as PmiAnnotationGDT, pmiImporter, datumFeatureDictionary, noAttachedDatumFeatureSymbols, null, null, out unresolvedCircumference);
                                        if (fcfSymbol != null)
                                        {
                                            noAttachedFeatureControlFrameSymbols.Add(pmiAnnotationInGroup.Id, fcfSymbol);
                                        }
                                        else
                                        {
                                            if (!unresolvedCircumference)
                                            {
                                                features2BeAttached.Add(pmiAnnotationInGroup, annotationsHelper.datum);
                                            }
                                            else
                                            {
                                                text = annotationsHelper.InsertGDT(pmiAnnotationInGroup as PmiAnnotationGDT, null);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        annotationsWithUnresolvedLinks.Add(new Pair<PmiAnnotation, IDatum>(pmiAnnotationInGroup, annotationsHelper.datum));
                                    }

                                    break;
                                case AnnotationType.Dimension:
                                    IDimensionPresentation dimensionPresentation = null;
                                    // The dimension presentation is stored by Id so that a datum
                                    // feature symbol or GDT linked to this dimension can attach to
                                    // it later.
                                    text = annotationsHelper.InsertDimension(pmiAnnotationInGroup as PmiAnnotationDimension, out dimensionPresentation);
                                    if (dimensionPresentation != null)
                                    {
                                        dimensionPresentations[pmiAnnotationInGroup.Id] = dimensionPresentation;
                                    }

                                    break;
                                case AnnotationType.Rough:
                                    text = annotationsHelper.InsertRough(pmiAnnotationInGroup as PmiAnnotationRough);
                                    break;
                                case AnnotationType.DatumTarget:
                                    if (pmiAnnotationInGroup.AssociativeLinks.Count == 0)
                                    {
                                        // Only the returned text is kept here; the callout is used
                                        // only when datum targets are linked, in the resolution
                                        // loop.
                                        text = annotationsHelper.InsertDatumTarget(pmiAnnotationInGroup as PmiAnnotationDatumTarget, out IDatumCallout datumCallout);
                                    }
                                    else
                                    {
                                        annotationsWithUnresolvedLinks.Add(new Pair<PmiAnnotation, IDatum>(pmiAnnotationInGroup, annotationsHelper.datum));
                                    }
                                    break;
                                case AnnotationType.WeldingSymbol:
                                    annotationsHelper.InsertWelding(pmiAnnotationInGroup as PmiAnnotationWelding);
                                    break;
                                case AnnotationType.DatumTargetPoint:
                                    // Datum targets already built by CreateDatumFeatures are not
                                    // inserted a second time.
                                    if (!datumTargets.ContainsKey(pmiAnnotationInGroup.Id))
                                    {
                                        datumTarget = annotationsHelper.InsertDatumTargetPoint(pmiAnnotationInGroup as PmiAnnotationDatumTargetPoint);
                                    }
                                    break;
                                case AnnotationType.DatumTargetLine:
                                    if (!datumTargets.ContainsKey(pmiAnnotationInGroup.Id))
                                    {
                                        datumTarget = annotationsHelper.InsertDatumTargetLine(pmiAnnotationInGroup as PmiAnnotationDatumTargetLine);
                                    }
                                    break;
                                case AnnotationType.DatumTargetCircle:
                                    if (!datumTargets.ContainsKey(pmiAnnotationInGroup.Id))
                                    {
                                        datumTarget = annotationsHelper.InsertDatumTargetCircle(pmiAnnotationInGroup as PmiAnnotationDatumTargetCircle);
                                    }
                                    break;
                                case AnnotationType.BLEU:
                                    annotationsHelper.InsertFreeLeader(pmiAnnotationInGroup as PmiAnnotationFreeLeader);
                                    break;
                                case AnnotationType.BlockInstance:
                                    annotationsHelper.InsertBlockInstance(pmiAnnotationInGroup as PmiAnnotationBlockInstance, blockDictionary);
                                    break;
                            }

                            // Prefix, suffix and removal options are applied to every annotation,
                            // with a null text leaving them unused.
                            PostProcessAnnotationText(pmiAnnotationInGroup, text);
                            // Text is recorded by Id so deferred annotations linking to this Id
                            // can be attached to it.
                            if (text != null)
                                textAnnotations[pmiAnnotationInGroup.Id] = text;

                            if (datumTarget != null)
                                datumTargets[pmiAnnotationInGroup.Id] = datumTarget;

                            if (text != null)
                            {
                                // Fonts come from the first AnnotationText only, and only when its
                                // text is not RTF; RTF content is left as inserted.
                                if (pmiAnnotationInGroup.Count > 0)
                                {
                                    AnnotationText annotationText = pmiAnnotationInGroup[0];
                                    if (!IsRTFString(annotationText.Text))
                                    {
                                        FontProperties fp = new FontProperties();

                                        string fontName = annotationText.FontName;
                                        // Courier is mapped to Courier New, and any other font
                                        // name passes through unchanged.
                                        if (fontName == "Courier")
                                            fontName = "Courier New";

                                        fp.FontName = fontName;
                                        // The annotation's Height is used directly as the font
                                        // size.
                                        fp.FontSize = annotationText.Height;
                                        fp.Bold = annotationText.Bold;
                                        fp.Italic = annotationText.Italic;
                                        fp.Strikethrough = annotationText.Strikethrough;
                                        fp.Underline = annotationText.Underline;

                                        // The whole text is selected, its font changed, the
                                        // selection cleared and the layout refreshed.
                                        text.SelectAll();
                                        text.ChangeSelectionFontProperties(fp);
                                        text.ClearSelection();
                                        text.UpdateLayout();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // GDT whose link points at a deferred feature are moved here and handled after those
            // features have been inserted.
            List<Pair<PmiAnnotation, IDatum>> unresolved = new List<Pair<PmiAnnotation, IDatum>>();
            // Each pass resolves at most one pending annotation: the scan stops at the first one
            // linking to created text, an unattached frame, a deferred feature or any datum
            // target, and the branch after it handles that annotation. The loop ends once a pass
            // removes nothing.
            while (annotationsWithUnresolvedLinks.Count > 0)
            {
                int size = annotationsWithUnresolvedLinks.Count;
                IText text = null;
                IFeatureControlFrameSymbol fcf = null;
                PmiAnnotation unresolvedFeature = null;

                // Datum targets are gathered per pass, and the scan stops after the first
                // annotation that links to any of them.
                IList<IDatumTarget> linkedDatumTargets = new List<IDatumTarget>();
                // After the scan, i is the index of the matched annotation or, with no match, of
                // the last pending one; link is the Id last examined, which is the matching Id for
                // text and frame matches.
                int i = -1;
                int link = -1;
                foreach (Pair<PmiAnnotation, IDatum> withUnresolvedLink in annotationsWithUnresolvedLinks)
                {
                    PmiAnnotation pmiAnnotationInGroup = withUnresolvedLink.First;
                    i++;
                    // Within one annotation a text or frame link ends the link scan at once, while
                    // datum target links accumulate and scanning continues.
                    foreach (PmiAssociativeLink associativeLink in pmiAnnotationInGroup.AssociativeLinks)
                    {
                        link = associativeLink.Id;
                        if (textAnnotations.ContainsKey(link))
                        {
                            text = textAnnotations[link];
                            break;
                        }
                        else if (noAttachedFeatureControlFrameSymbols.ContainsKey(link))
                        {
                            fcf = noAttachedFeatureControlFrameSymbols[link];
                            break;
                        }
                        else if (datumTargets.ContainsKey(link))
                        {
                            linkedDatumTargets.Add(datumTargets[link]);
                        }
                        else
                        {
                            // A linear search over the deferred GDT; a match sets
                            // unresolvedFeature but does not stop the link scan.
                            foreach (KeyValuePair<PmiAnnotation, IDatum> pair in features2BeAttached)
                            {
                                if (link == pair.Key.Id)
                                {
                                    unresolvedFeature = pair.Key;
                                    break;
                                }
                            }
                        }
                    }

                    if (text != null)
                        break;

                    if (fcf != null)
                        break;

                    if (unresolvedFeature != null)
                        break;

                    if (linkedDatumTargets.Count > 0)
                        break;
                }

                // attach the balloon to a text annotation, if any
                if (text != null)
                {
                    // The pending annotation is inserted on the plane and datum recorded when it
                    // was queued, then taken off the queue.
                    PmiAnnotation pmiAnnotationInGroup = annotationsWithUnresolvedLinks[i].First;
                    annotationsHelper.plane = ((IPlanarEvaluation)annotationsWithUnresolvedLinks[i].Second).Plane;
                    annotationsHelper.datum = annotationsWithUnresolvedLinks[i].Second;
                    annotationsWithUnresolvedLinks.RemoveAt(i);

                    // Registering the pending annotation under the linked text lets annotations
                    // that link to it resolve in later passes.
                    textAnnotations[pmiAnnotationInGroup.Id] = text;

                    // A DatumTarget matched through text has no case here, so it leaves the queue
                    // without being inserted.
                    switch (pmiAnnotationInGroup.Type)
                    {
                        case AnnotationType.DatumFeatureSymbol:
                            IDimensionPresentation dimensionPresentation = null;
                            // When the link Id belongs to a dimension, the symbol is attached to
                            // that dimension's presentation; otherwise null is passed.
                            if (dimensionPresentations.ContainsKey(link))
                            {
                                dimensionPresentation = dimensionPresentations[link];
                            }

                            annotationsHelper.InsertDatumFeatureSymbol(pmiAnnotationInGroup as PmiAnnotationDatumFeatureSymbol, datumFeatureDictionary, dimensionPresentation, noAttachedDatumFeatureSymbols);
                            break;
                        case AnnotationType.GDT:
                            IDimensionPresentation dimensionPresentation2 = null;
                            if (dimensionPresentations.ContainsKey(link))
                            {
                                dimensionPresentation2 = dimensionPresentations[link];
                            }

                            bool unresolvedCircumference;

                            IFeatureControlFrameSymbol fcfSymbol = annotationsHelper.InsertSemanticGDT(pmiAnnotationInGroup as PmiAnnotationGDT, pmiImporter, datumFeatureDictionary, noAttachedDatumFeatureSymbols, dimensionPresentation2, null, out unresolvedCircumference);
                            if (fcfSymbol != null)
                            {
                                noAttachedFeatureControlFrameSymbols.Add(pmiAnnotationInGroup.Id, fcfSymbol);
                            }
                            else
                            {
                                // With no semantic frame, a text GDT is added into the linked
                                // text.
                                annotationsHelper.InsertGDT(pmiAnnotationInGroup as PmiAnnotationGDT, text);
                            }

                            break;
                        case AnnotationType.Note:
                            // special case for text balloons
                            if (text.ParentNote.FlagnoteType == FlagnoteType.None && pmiAnnotationInGroup.FrameType == FrameType.AnnotationPlane)
                            {
                                // A note linked to plain text on an annotation-plane frame is
                                // inserted into that existing text.
                                annotationsHelper.InsertText(pmiAnnotationInGroup as PmiAnnotationText, text);
                                break;
                            }
                            else
                            {
                                // Otherwise the note gets its own datum from its annotation plane
                                // and depth, named with annotationPlaneName, and is inserted
                                // standalone; an unusable frame leaves it uninserted, already
                                // removed from the queue.
                                if (!GetAnnotationViewDirections(pmiAnnotationInGroup.AnnotationPlane, out Direction dirX, out Direction dirY))
                                    break;

                                Point3D origin = new Point3D(pmiAnnotationInGroup.AnnotationPlane.Origin[0], pmiAnnotationInGroup.AnnotationPlane.Origin[1], pmiAnnotationInGroup.AnnotationPlane.Origin[2]);
                                annotationsHelper.plane = new Plane(origin, dirX, dirY);
                                annotationsHelper.plane = annotationsHelper.plane.CreateOffsetSurface(pmiAnnotationInGroup.Depth);

                                annotationsHelper.datum = Datum.CreateComplete(part, annotationsHelper.plane, DatumType.Other, annotationsHelper.importedAnnotationPlanes, annotationPlaneName);
                                annotationsHelper.InsertText(pmiAnnotationInGroup as PmiAnnotationText, null);
                                break;
                            }
                    }
                }
                else if (fcf != null)
                {
                    // Only GDT uses the linked frame; a pending annotation of another type matched
                    // here is removed without being inserted.
                    PmiAnnotation pmiAnnotationInGroup = annotationsWithUnresolvedLinks[i].First;
                    annotationsHelper.plane = ((IPlanarEvaluation)annotationsWithUnresolvedLinks[i].Second).Plane;
                    annotationsHelper.datum = annotationsWithUnresolvedLinks[i].Second;
                    annotationsWithUnresolvedLinks.RemoveAt(i);

                    if (pmiAnnotationInGroup.Type == AnnotationType.GDT)
                    {
                        IDimensionPresentation dimensionPresentation = null;
                        if (dimensionPresentations.ContainsKey(link))
                        {
                            dimensionPresentation = dimensionPresentations[link];
                        }

                        bool unresolvedCircumference;

                        // The linked frame is passed to the semantic insertion; a null result
                        // falls back to a text GDT with no parent text.
                        IFeatureControlFrameSymbol fcfSymbol = annotationsHelper.InsertSemanticGDT(pmiAnnotationInGroup as PmiAnnotationGDT, pmiImporter, datumFeatureDictionary, noAttachedDatumFeatureSymbols, dimensionPresentation, fcf, out unresolvedCircumference);
                        if (fcfSymbol != null)
                        {
                            noAttachedFeatureControlFrameSymbols.Add(pmiAnnotationInGroup.Id, fcfSymbol);
                        }
                        else
                        {
                            annotationsHelper.InsertGDT(pmiAnnotationInGroup as PmiAnnotationGDT, null);
                        }
                    }
                }
                else if (unresolvedFeature != null)
                {
                    // Only GDT linked to a deferred feature are kept for the final pass, and other
                    // types are removed without insertion.
                    if (annotationsWithUnresolvedLinks[i].First.Type == AnnotationType.GDT)
                    {
                        unresolved.Add(annotationsWithUnresolvedLinks[i]);
                    }

                    annotationsWithUnresolvedLinks.RemoveAt(i);
                }
                // resolve associative links of datum targets, if any
                else if (linkedDatumTargets.Count > 0)
                {
                    PmiAnnotation pmiAnnotationInGroup = annotationsWithUnresolvedLinks[i].First;
                    annotationsHelper.plane = ((IPlanarEvaluation)annotationsWithUnresolvedLinks[i].Second).Plane;
                    annotationsHelper.datum = annotationsWithUnresolvedLinks[i].Second;
                    annotationsWithUnresolvedLinks.RemoveAt(i);

                    if (pmiAnnotationInGroup.Type == AnnotationType.DatumTarget)
                    {
                        // The callout goes on its queued datum, then gets a leader from its first
                        // connect point to a point derived from each linked target: the target
                        // point, the target line at its attachment point, or the circle at
                        // parameter 0.
                        annotationsHelper.InsertDatumTarget(pmiAnnotationInGroup as PmiAnnotationDatumTarget, out IDatumCallout datumCallout);
                        if (datumCallout != null)
                        {
                            foreach (IDatumTarget linkedDatumTarget in linkedDatumTargets)
                            {
                                IDerivedPointGeometry datumTargetPoint = null;

                                if (linkedDatumTarget is IDatumTargetPoint)
                                {
                                    datumTargetPoint = PointOfDatumTargetPoint.TryCreate(linkedDatumTarget as IDatumTargetPoint);
                                }
                                else if (linkedDatumTarget is IDatumTargetLine)
                                {
                                    // The return value of TryGetAttachmentPoint is not checked;
                                    // anchor is used as returned.
                                    linkedDatumTarget.TryGetAttachmentPoint(out Point3D anchor);
                                    datumTargetPoint = PointOnSegment.TryCreate(linkedDatumTarget as IDatumTargetLine, anchor);
                                }
                                else if (linkedDatumTarget is IDatumTargetCircle)
                                {
                                    datumTargetPoint = PointOfDatumTargetCircle.TryCreate(linkedDatumTarget as IDatumTargetCircle, 0);
                                }

                                // A target whose derived point could not be created gets no
                                // leader.
                                if (datumTargetPoint != null)
                                {
                                    LeaderHelper.AddLeader(datumCallout, ((IAnnotation)datumCallout).ConnectPointTags.GetFirstMember(), datumTargetPoint);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No link resolved, so the annotation at index i is the last pending one; only
                    // a datum feature symbol with a usable frame is inserted, as text on a new
                    // datum.
                    PmiAnnotation pmiAnnotationInGroup = annotationsWithUnresolvedLinks[i].First;

                    // export a DFS as a text and assign it to the part body
                    if ((pmiAnnotationInGroup.Type == AnnotationType.DatumFeatureSymbol) && GetAnnotationViewDirections(pmiAnnotationInGroup.AnnotationPlane, out Direction dirX, out Direction dirY))
                    {
                        // The view name falls back to annotationPlaneName unless the annotation's
                        // own plane has a non-blank ViewName.
                        string viewName = annotationPlaneName;
                        if (!String.IsNullOrWhiteSpace(pmiAnnotationInGroup.AnnotationPlane.ViewName))
                        {
                            viewName = pmiAnnotationInGroup.AnnotationPlane.ViewName;
                        }

                        Point3D origin = new Point3D(pmiAnnotationInGroup.AnnotationPlane.Origin[0], pmiAnnotationInGroup.AnnotationPlane.Origin[1], pmiAnnotationInGroup.AnnotationPlane.Origin[2]);
                        annotationsHelper.plane = new Plane(origin, dirX, dirY);
                        annotationsHelper.plane = annotationsHelper.plane.CreateOffsetSurface(pmiAnnotationInGroup.Depth);

                        annotationsHelper.datum = Datum.CreateComplete(part, annotationsHelper.plane, DatumType.Other, annotationsHelper.importedAnnotationPlanes, viewName);
                        text = annotationsHelper.InsertDatumFeatureSymbol(pmiAnnotationInGroup as PmiAnnotationDatumFeatureSymbol, datumFeatureDictionary, null, noAttachedDatumFeatureSymbols);
                        if (text != null)
                        {
                            textAnnotations[pmiAnnotationInGroup.Id] = text;
                        }
                    }
                }

                // This branch removes nothing, so an unchanged count ends the loop and any entries
                // still queued stay uninserted.
                if (size == annotationsWithUnresolvedLinks.Count)
                {
                    break;
                }
            }

            // Deferred GDT are now inserted, each on its queued datum with no dimension or parent
            // frame; without a semantic frame, a text GDT is created and recorded by Id.
            foreach (KeyValuePair<PmiAnnotation, IDatum> pair in features2BeAttached)
            {
                PmiAnnotation pmiAnnotationInGroup = pair.Key;
                annotationsHelper.plane = ((IPlanarEvaluation)pair.Value).Plane;
                annotationsHelper.datum = pair.Value;

                bool unresolvedCircumference;

                IFeatureControlFrameSymbol fcf = annotationsHelper.InsertSemanticGDT(pmiAnnotationInGroup as PmiAnnotationGDT, pmiImporter, datumFeatureDictionary, noAttachedDatumFeatureSymbols, null, null, out unresolvedCircumference);
                if (fcf != null)
                {
                    noAttachedFeatureControlFrameSymbols.Add(pmiAnnotationInGroup.Id, fcf);
                }
                else
                {
                    IText text = annotationsHelper.InsertGDT(pmiAnnotationInGroup as PmiAnnotationGDT, null);
                    if (text != null)
                    {
                        textAnnotations[pmiAnnotationInGroup.Id] = text;
                    }
                }
            }

            // Attach GDT with a circumference to features and put their annotations on their own frames.
            foreach (Pair<PmiAnnotation, IDatum> withUnresolvedLink in unresolved)
            {
                // Runs after the deferred GDT above; each GDT attaches to the first linked text or
                // frame found in its link order, and entries with neither are skipped.
                PmiAnnotation pmiAnnotationInGroup = withUnresolvedLink.First;
                annotationsHelper.plane = ((IPlanarEvaluation)withUnresolvedLink.Second).Plane;
                annotationsHelper.datum = withUnresolvedLink.Second;

                IText text = null;
                IFeatureControlFrameSymbol fcf = null;
                foreach (PmiAssociativeLink associativeLink in pmiAnnotationInGroup.AssociativeLinks)
                {
                    if (textAnnotations.ContainsKey(associativeLink.Id))
                    {
                        text = textAnnotations[associativeLink.Id];
                        break;
                    }
                    else if (noAttachedFeatureControlFrameSymbols.ContainsKey(associativeLink.Id))
                    {
                        fcf = noAttachedFeatureControlFrameSymbols[associativeLink.Id];
                        break;
                    }
                }

                // A frame link wins only when it comes before any text link; a null semantic
                // result here adds nothing.
                if (fcf != null)
                {
                    bool unresolvedCircumference;

                    IFeatureControlFrameSymbol fcfSymbol = annotationsHelper.InsertSemanticGDT(pmiAnnotationInGroup as PmiAnnotationGDT, pmiImporter, datumFeatureDictionary, noAttachedDatumFeatureSymbols, null, fcf, out unresolvedCircumference);
                    if (fcfSymbol != null)
                    {
                        noAttachedFeatureControlFrameSymbols.Add(pmiAnnotationInGroup.Id, fcfSymbol);
                    }
                }
                else if (text != null)
                {
                    annotationsHelper.InsertGDT(pmiAnnotationInGroup as PmiAnnotationGDT, text);
                    textAnnotations[pmiAnnotationInGroup.Id] = text;
                }
            }
        }

        private static bool NeedCreateDatum(ICollection<PmiAnnotation> annotationsOnThisPlane)
        {
            // Returns true at the first annotation that is not a datum target point, line or
            // circle; an empty group or one made only of these three types gives false.
            foreach (PmiAnnotation annotation in annotationsOnThisPlane)
            {
                AnnotationType type = annotation.Type;
                if ((type != AnnotationType.DatumTargetPoint) && (type != AnnotationType.DatumTargetLine) && (type != AnnotationType.DatumTargetCircle))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// attach a datum feature symbol to a dimension presentation in the part
        /// </summary>
        /// <param name="dimensionPresentation"> The dimension presentation to which the datum feature symbol should be attached</param>
        /// <param name="pmiAnnotationDatumFeature"> The PMI annotation containing the information to recreate the datum symbol</param>
        /// <returns>The created text annotation</returns>
        public static IText AttachDatumSymbolToDimension(IDimensionPresentation dimensionPresentation, PmiAnnotationDatumFeatureSymbol pmiAnnotationDatumFeature)
        {
            // delete the implicit texts
            foreach (INote classNote in dimensionPresentation.Notes)
            {
                // Every path through this body ends in break or return, so only the first note is
                // examined, and no notes or any failed check gives null; the 0.5 start value is
                // overwritten by the out parameter.
                double? startParameter = 0.5;
                double? endParameter;

                // Only a note on a dimension-curve frame can be used.
                if (!(classNote.EvaluatedFrame is IDimensionCurveNoteFrame frame))
                    break;

                frame.TryGetInsideAndOutsideParameters(classNote, out startParameter, out endParameter);
                // The note must report at least one of the two parameters.
                if ((!startParameter.HasValue) && (!endParameter.HasValue))
                    break;

                // The new dimension text note must also have a dimension-curve frame, and the
                // dimension curve must exist.
                INote dimensionTextNote = DimensionTextHelper.CreateDimensionTextNote(dimensionPresentation);
                ITrimmedCurve dimCurve = ((IEvaluationWithDimensionCurve)dimensionPresentation).DimensionCurve;
                if ((!(dimensionTextNote.EvaluatedFrame is IDimensionCurveNoteFrame dimFrame)) || (dimCurve == null))
                    break;

                // The offset defaults to minus a third of the curve span; with an end parameter it
                // is that value negated, after subtracting the span from a negative one. Span 9:
                // no end gives -3, end 2 gives -2, end -1 gives -10 and then 10.
                double offset = -dimCurve.Interval.Span / 3;
                if (endParameter.HasValue)
                {
                    offset = endParameter.Value;

                    if (offset < 0)
                        offset -= dimCurve.Interval.Span;

                    offset = -offset;
                }

                // The new note's frame is rebuilt around the curve interval with that symmetric
                // offset, passing dimFrame as the last argument.
                dimensionTextNote.EvaluatedFrame = dimFrame.CreateInstance(
                    dimensionTextNote, dimensionPresentation, new SymmetricIntervalOffset(dimCurve.Interval, offset), dimFrame);

                // The new note's implicit text is emptied so that it holds only the datum symbol
                // reference.
                IText newImplicitText = ((INote)ImplicitNote.GetImplicitNoteMaster(dimensionTextNote)).NoteText;
                newImplicitText.SelectAll();
                newImplicitText.DeleteSelected();

                IDatumSymbolPresentation datumSymbolPresentation = DatumSymbolPresentation.Create(((IEvaluationWithDimensionCurve)dimensionPresentation).Dimension);
                // The reference is placed at position 1 of the emptied text, and the symbol is
                // given the annotation's Label as its identifier.
                DatumSymbolTextReference.CreateDatumSymbolTextReference(datumSymbolPresentation, newImplicitText, 1, out ITextReference textReference);
                datumSymbolPresentation.DatumIdentifier = pmiAnnotationDatumFeature.Label;

                return newImplicitText;
            }

            return null;
        }
    }
}
