/*
 * Applies corrective passes to a document after it has been read. Each public static method takes
 * the same parameter list. Each returns at once when the document is null or the lightweight flag
 * is set, and some also skip documents by comparing lastSavedVersion with a release value. The
 * remaining work walks doc.Definitions filtered to one interface type, then renumbers, renames,
 * rewrites or deletes the matching definitions. Most passes first copy their matches into a
 * separate collection and only then change or delete them, so the document is not altered while
 * Walk.Filter is still enumerating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;

using OblaLio.Xml;

namespace OblaLio
{
    /// <summary>
    /// Has no fields, so the methods share no state. Each one works only through the document, and
    /// for the rendering-mode pass the package, passed to it.
    /// </summary>
    public static class PostReadHelper
    {
        /// <summary>
        /// Prior to release 13.1, there was no concept of displaying Drawing View seed numbers in the StructureTree 
        /// so the seed number was null.  Now, when there are drawing views in the StructureTree, we need 
        /// all the drawing views to have seed numbers.
        /// </summary>
        public static void TryAssignSeedNumberToOldDrawingViews(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // With no document there are no definitions to walk, so the pass does nothing.
            if (doc == null)
                return;
            // A lightweight load is left untouched by this pass.
            if (isLightweight)
                return;

            // Dang.  These need to be cached, because iterator blocks can't manipulate the values out from under them.
            ICollection<IDrawingViewDef> drawingViewDefs = new List<IDrawingViewDef>();
            // Cache the required data into lighter weight structures.
            foreach (IDrawingViewDef drawingViewDef in Walk.Filter<IDrawingViewDef>(doc.Definitions))
            {
                drawingViewDefs.Add(drawingViewDef);
            }

            // Holds the distinct positive seed numbers already in use. Zero and negative values
            // count as unassigned and are renumbered below.
            List<Int32> allNonzeroExistingSeedNumbers = new List<Int32>();
            foreach (IDrawingViewDef drawingViewDef in drawingViewDefs)
            {
                // The Contains check keeps the list free of duplicates. Duplicates would not
                // change the maximum, but they are left out anyway.
                if (drawingViewDef.StructureTreeSeedNumber > 0 && !allNonzeroExistingSeedNumbers.Contains(drawingViewDef.StructureTreeSeedNumber))
                {
                    allNonzeroExistingSeedNumbers.Add(drawingViewDef.StructureTreeSeedNumber);
                }
            }
            // Starting from zero means that when no view has a positive seed, numbering begins at
            // 1.
            Int32 nextSeedNumber = 0;
            foreach (Int32 seedNumber in allNonzeroExistingSeedNumbers)
            {
                if (seedNumber > nextSeedNumber)
                    nextSeedNumber = seedNumber;
            }
            // Next number is one past the current maximum. Example: existing seeds 3, 7, 0 and -2
            // give a maximum of 7, so the two unassigned views receive 8 and 9 in walk order.
            nextSeedNumber += 1;

            // Now set the seed numbers.
            foreach (IDrawingViewDef drawingViewDef in drawingViewDefs)
            {
                // Views with a positive seed keep it, even when two of them share the same value.
                // Once every view is positive, running this pass again changes nothing, which is
                // why it needs no version gate.
                if (drawingViewDef.StructureTreeSeedNumber <= 0)
                    drawingViewDef.StructureTreeSeedNumber = nextSeedNumber++;
            }
        } // TryAssignSeedNumberToOldDrawingViews

        /// <summary>
        /// Old released drawing views all have a special badge.  To remove it, find any captions that 
        /// use a drawing view as a subject and have no name and type text or any graphics elements.  
        /// If found, delete the caption.
        /// </summary>
        public static void TryDeleteUnusedDrawingViewCaptions(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;

            // Only documents last saved before Release6SP0 are processed. That release and
            // anything newer return here.
            if (lastSavedVersion >= BuildVersion.MajorReleaseVersions.Release6SP0)
                return;

            // Dang.  These need to be cached, because iterator blocks can't manipulate the values out from under them.
            ICollection<ICaptionDef> captionDefs = new List<ICaptionDef>();
            // Cache the required data into lighter weight structures.
            foreach (ICaptionDef captionDef in Walk.Filter<ICaptionDef>(doc.Definitions))
            {
                // Root captions are excluded, and only captions whose subject is a drawing view
                // are collected.
                if (!(captionDef is IRootCaptionDef) && captionDef.Subject is IDrawingViewDef)
                {
                    captionDefs.Add(captionDef);
                }
            }

            // Now check and delete unused drawing view captions as needed.
            foreach (ICaptionDef captionDef in captionDefs)
            {
                IDrawingViewDef drawingViewDef = captionDef.Subject as IDrawingViewDef;
                if (drawingViewDef != null)
                {
                    // The drawing view is asked to update its caption. When that call reports
                    // false, the caption is deleted. The deletion runs over the cached list, not
                    // over the live walk.
                    if (!drawingViewDef.UpdateCaption(captionDef))
                        captionDef.Delete();
                }
            }
        } // TryDeleteUnusedDrawingViewCaptions

        /// <summary>
        /// Prior to Version 16.3, section caption data was stored in a caption def, whereas the current version
        /// moved the section caption data into the section def itself.
        /// If we read in an old version where there is a caption that has a section as its subject, move the name
        /// into the section def, and then delete the caption that was around the section.
        /// </summary>
        public static void TryMoveSectionCaptionsInfoIntoSectionDefsAndDeleteCaptions(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;

            // The comparison is strictly greater, so a document saved at Release7Dev1 itself is
            // still processed, unlike the >= gates used in the other passes.
            if (lastSavedVersion > BuildVersion.MajorReleaseVersions.Release7Dev1)
                return;

            // Dang.  These need to be cached, because iterator blocks can't manipulate the values out from under them.
            ICollection<ICaptionDef> captionDefs = new List<ICaptionDef>();
            // Cache the required data into lighter weight structures.
            foreach (ICaptionDef captionDef in Walk.Filter<ICaptionDef>(doc.Definitions))
            {
                // Only non-root captions whose subject is a planar cross section are gathered.
                if (!(captionDef is IRootCaptionDef) && captionDef.Subject is IPlanarCrossSectionDef)
                {
                    captionDefs.Add(captionDef);
                }
            }

            // Now move the name into the section definitions and delete the captions
            foreach (ICaptionDef captionDef in captionDefs)
            {
                IPlanarCrossSectionDef sectionDef = captionDef.Subject as IPlanarCrossSectionDef;
                if (sectionDef != null)
                {
                    // The caption's name overwrites any name already on the section. If several
                    // captions point at the same section, the one processed last in walk order
                    // wins.
                    sectionDef.Name = captionDef.Name;
                    // The caption is removed right after its name is copied, so the name now lives
                    // only on the section def.
                    captionDef.Delete();
                }
            }
        } // TryMoveSectionCaptionsInfoIntoSectionDefsAndDeleteCaptions

        /// <summary>
        /// Some SCDocs in the Standard Parts library have been shown to have cyclic block/orientation element overlay dependencies.
        /// Here I am trying to clean those up.
        /// </summary>
        public static void TryFixCyclicDrawingFormatOverlayDependencies(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;

            // Overlays are collected first and deleted after the walk, so the document is not
            // changed while it is being enumerated.
            LazyList<IFormatOverlayDef> overlayDefsToDelete = new LazyList<IFormatOverlayDef>();
            // A set records each affected drawing once, even when several of its overlays are
            // removed.
            Set<IDrawingDef> formatsAffected = new Set<IDrawingDef>();

            foreach (IFormatOverlayDef overlayDef in Walk.Filter<IFormatOverlayDef>(doc.Definitions))
            {
                if (overlayDef != null)
                {
                    IMoniker<IEvalSpace> sourceMoniker = overlayDef.Source;
                    if (sourceMoniker != null)
                    {
                        IDefinition sourceDef;
                        // Overlays whose source moniker does not resolve cleanly are left alone.
                        if (sourceMoniker.TryResolveDefinition(doc, out sourceDef) == ExplicitMonikerResolveStatus.NoError)
                        {
                            IDrawingDef formatDef = overlayDef.GetParent<IDrawingDef>();
                            // An overlay whose source resolves into the same document as the one
                            // being read is treated as cyclic and marked for deletion. Sources in
                            // other documents are kept.
                            if (doc == sourceDef.Document)
                            {
                                overlayDefsToDelete.Add(overlayDef);
                                // An overlay with no IDrawingDef parent is still deleted; it just
                                // has no format to clear.
                                if (formatDef != null)
                                {
                                    formatsAffected.Add(formatDef);
                                }
                            }
                        }
                    }
                }
            }

            foreach (IFormatOverlayDef overlayDef in overlayDefsToDelete)
            {
                overlayDef.Delete();
            }

            foreach (IDrawingDef formatDef in formatsAffected)
            {
                // Each drawing that lost an overlay has its format flag cleared.
                formatDef.IsFormat = false;
            }
        } // TryFixCyclicDrawingFormatOverlayDependencies

        /// <summary>
        /// For each drawing view with an outer region, follows outer region, then cross-section
        /// info, then planar cross section. It rewrites that section's plane derivation so that
        /// orientation elements linked back to this very view are replaced by the view's own
        /// Orientation. Any broken link in that chain leaves the section unchanged. There is no
        /// version gate, so this runs on every full load.
        /// </summary>
        public static void TryFixRecursiveOrientationElementReferences(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;

            // Don't run this code for the lightweight package.
            if (isLightweight)
                return;

            foreach (IDrawingViewDef viewDef in Walk.Filter<IDrawingViewDef>(doc.Definitions))
            {
                IViewRegionDef outerRegion;
                // Views without an outer region have no cross section to check.
                if (viewDef.TryGetOuterRegionDef(out outerRegion))
                {
                    IMoniker<ICrossSectionInfo> crossSectionInfoMoniker = outerRegion.CrossSectionInfo;
                    if (crossSectionInfoMoniker != null)
                    {
                        IDefinition resultDef;
                        // status and resultDef are reused for each resolution step below,
                        // including inside the lambda, which captures and overwrites them.
                        ExplicitMonikerResolveStatus status = crossSectionInfoMoniker.TryResolveDefinition(doc, out resultDef);
                        if (status == ExplicitMonikerResolveStatus.NoError)
                        {
                            ICrossSectionInfoDef crossSectionInfoDef = resultDef as ICrossSectionInfoDef;
                            if (crossSectionInfoDef != null)
                            {
                                IMoniker<ICrossSection> crossSectionMoniker = crossSectionInfoDef.Subject;
                                if (crossSectionMoniker != null)
                                {
                                    status = crossSectionMoniker.TryResolveDefinition(doc, out resultDef);
                                    if (status == ExplicitMonikerResolveStatus.NoError)
                                    {
                                        IPlanarCrossSectionDef crossSectionDef = resultDef as IPlanarCrossSectionDef;
                                        if (crossSectionDef != null)
                                        {
                                            IDerivedPlanarGeometry sectionPlaneDerivation = crossSectionDef.SectionPlaneDerivation;
                                            if (sectionPlaneDerivation != null)
                                            {
                                                // Captured by the lambda and set only when at least
                                                // one orientation-element moniker has been replaced
                                                // with the view's orientation.
                                                Boolean success = false;
                                                IDerivedGeometry derivation;
                                                // The lambda maps each moniker handed to it.
                                                // Non-orientation monikers come back unchanged. An
                                                // orientation-element moniker becomes the view's
                                                // Orientation only when every check below passes;
                                                // otherwise the lambda returns null.
                                                if (sectionPlaneDerivation.TryCreateRemappedCopy((IMoniker moniker) =>
                                                {
                                                    if (moniker == null)
                                                        return null;

                                                    IMoniker<IOrientationElement> elementMoniker = moniker as IMoniker<IOrientationElement>;
                                                    if (elementMoniker != null)
                                                    {
                                                        status = Moniker.TryResolveDefinition(moniker, doc, out resultDef);
                                                        if (status != ExplicitMonikerResolveStatus.NoError)
                                                            return null;

                                                        IOrientationElementDef orientationElementDef = resultDef as IOrientationElementDef;
                                                        if (orientationElementDef == null)
                                                            return null;

                                                        // The element must carry exactly one relationship.
                                                        // None, several, or a null list all fail the check.
                                                        if (orientationElementDef.Relationships == null || orientationElementDef.Relationships.Count != 1)
                                                            return null;

                                                        LinkedViewRelationship relationship = orientationElementDef.Relationships[0] as LinkedViewRelationship;
                                                        if (relationship == null)
                                                            return null;

                                                        IMoniker<IDrawingView> viewMoniker = relationship.DeterminantViewMoniker;
                                                        if (viewMoniker == null)
                                                            return null;

                                                        status = Moniker.TryResolveDefinition(viewMoniker, doc, out resultDef);
                                                        if (status != ExplicitMonikerResolveStatus.NoError)
                                                            return null;

                                                        IDrawingViewDef drawingViewDef = resultDef as IDrawingViewDef;
                                                        if (drawingViewDef == null)
                                                            return null;

                                                        // Reference comparison: only a link back to the view
                                                        // currently being walked is replaced. A link to a
                                                        // different view is not.
                                                        if (drawingViewDef != viewDef)
                                                            return null;

                                                        success = true;
                                                        return drawingViewDef.Orientation;
                                                    }
                                                    // Monikers that are not orientation-element monikers
                                                    // pass through unchanged.
                                                    return moniker;
                                                }, out derivation))
                                                {
                                                    if (derivation != null)
                                                    {
                                                        // A copy may be produced even when nothing was
                                                        // remapped. It is applied only when success shows a
                                                        // real replacement happened, so otherwise the
                                                        // original derivation stays in place.
                                                        if (success)
                                                        {
                                                            IDerivedPlanarGeometry derivedPlane = derivation as IDerivedPlanarGeometry;
                                                            if (derivedPlane != null)
                                                            {
                                                                // The copy is installed only if it is still planar,
                                                                // because SectionPlaneDerivation takes an
                                                                // IDerivedPlanarGeometry.
                                                                crossSectionDef.SectionPlaneDerivation = derivedPlane;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        } // TryFixRecursiveOrientationElementReferences

        /// <summary>
        /// For each published planar cross section, checks whether its plane derivation references
        /// an orientation element, or an occurrence whose instance resolves to a standard
        /// component. If so, it replaces the derivation with a static plane built from the
        /// section's last evaluated plane. Runs on every full load.
        /// </summary>
        public static void TryCleanDrawingDependentPublishedSectionDerivedData(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;

            // Don't run this code for the lightweight package.
            if (isLightweight)
                return;

            foreach (IPublishedPlanarCrossSectionDef crossSectionDef in Walk.Filter<IPublishedPlanarCrossSectionDef>(doc.Definitions))
            {
                IDerivedPlanarGeometry sectionPlaneDerivation = crossSectionDef.SectionPlaneDerivation;
                if (sectionPlaneDerivation != null)
                {
                    Boolean success = false;
                    IDerivedGeometry derivation;
                    // The lambda only inspects monikers and returns each one unchanged. The
                    // remapped copy therefore matters only because TryCreateRemappedCopy visits
                    // every moniker; the copy itself is never stored.
                    if (sectionPlaneDerivation.TryCreateRemappedCopy((IMoniker moniker) =>
                    {
                        if (moniker == null)
                            return null;

                        IOccurrenceMoniker occurrenceMoniker = moniker as IOccurrenceMoniker;
                        if (occurrenceMoniker != null)
                        {
                            IDefinition resultDef;
                            // The instance moniker must be present and resolve cleanly before its
                            // definition type is checked.
                            if (occurrenceMoniker.InstanceMoniker != null && Moniker.TryResolveDefinition(occurrenceMoniker.InstanceMoniker, doc, out resultDef) == ExplicitMonikerResolveStatus.NoError)
                            {
                                if (resultDef is IStandardComponentDef)
                                {
                                    success = true;
                                }
                            }
                        }

                        // Any orientation-element moniker triggers the replacement, without
                        // resolving it.
                        if (moniker is IMoniker<IOrientationElement>)
                        {
                            success = true;
                        }
                        return moniker;
                    }, out derivation))
                    {
                        if (derivation != null)
                        {
                            if (success)
                            {
                                // If there is no last evaluated plane, there is nothing to freeze,
                                // so the original derivation is kept.
                                var implicitPlane = crossSectionDef.LastEvaluatedPlane;
                                if (implicitPlane != null)
                                {
                                    // The replacement is built only from stored numbers: a
                                    // transform to the frame at the old origin with the old X and
                                    // Y directions, plus a free point at that origin. No monikers
                                    // are passed to it.
                                    StaticOrientationPlaneGeometry newPlane = new StaticOrientationPlaneGeometry(Matrix.CreateTransformToFrame(implicitPlane.Origin, implicitPlane.DirX, implicitPlane.DirY), new FreePoint(implicitPlane.Origin));
                                    crossSectionDef.SectionPlaneDerivation = newPlane;
                                }
                            }
                        }
                    }
                }

            }
        } // TryCleanDrawingDependentPublishedSectionDerivedData

        /// <summary>
        /// For documents last saved before Release6SP0, sets DecimalPlaces to null in two places.
        /// The first is on presentations of angular dimensions. The second is on dimension text
        /// references that mention at least one angular dimension.
        /// </summary>
        public static void TryNullifyAngularDimensionPrecisionForOldDocuments(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;

            if (lastSavedVersion >= BuildVersion.MajorReleaseVersions.Release6SP0)
                return;

            foreach (IDimensionPresentationDef dimensionPresentation in Walk.Filter<IDimensionPresentationDef>(doc.Definitions))
            {
                IDefinition dimensionDefinition;
                // Presentations whose dimension does not resolve cleanly keep their precision.
                if (dimensionPresentation.DimensionMoniker.TryResolveDefinition(doc, out dimensionDefinition) == ExplicitMonikerResolveStatus.NoError)
                {
                    // Only angular dimensions are affected; every other dimension type keeps its
                    // DecimalPlaces.
                    if (dimensionDefinition is IAngularDimensionDef)
                        dimensionPresentation.DecimalPlaces = null;
                }
            }


            // The second pass covers dimension values embedded in text runs, which carry their own
            // DecimalPlaces apart from the presentation.
            foreach (OblaLio.Annotations.IHasTextsDef hasTextsDef in Walk.Filter<OblaLio.Annotations.IHasTextsDef>(doc.Definitions))
            {
                foreach (OblaLio.Annotations.IText text in hasTextsDef.Texts)
                {
                    foreach (OblaLio.Annotations.IReferenceTextRun referenceRun in text.WalkTextRuns<OblaLio.Annotations.IReferenceTextRun>((OblaLio.Annotations.ITextRun)null))
                    {
                        OblaLio.Annotations.DimensionTextReference dimensionReference = referenceRun.TextReference as OblaLio.Annotations.DimensionTextReference;
                        if (dimensionReference != null)
                        {
                            Boolean containsAngularDimension = false;
                            // One angular dimension among the referenced monikers is enough. The
                            // break skips resolving the rest.
                            foreach (IMoniker moniker in dimensionReference.WalkMonikers)
                            {
                                IDefinition dimensionDefinition;
                                if (moniker.TryResolveDefinition(doc, out dimensionDefinition) == ExplicitMonikerResolveStatus.NoError)
                                {
                                    if (dimensionDefinition is IAngularDimensionDef)
                                    {
                                        containsAngularDimension = true;
                                        break;
                                    }
                                }
                            }
                            if (containsAngularDimension)
                            {
                                dimensionReference.DecimalPlaces = null;
                            }
                        }
                    }
                }
            }
        } // TryNullifyAngularDimensionPrecisionForOldDocuments

        /// <summary>
        /// Fills in RenderingMode on drawing sheets that have none. It reads the drawing window
        /// states saved in the package's workspace part and matches them to sheets by persistent
        /// id.
        /// </summary>
        public static void TryMoveRenderingModeToDrawingSheets(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, Boolean isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;

            // Don't run this code for the lightweight package.
            if (isLightweight)
                return;

            // A cheap scan first: when every sheet already has a mode, the workspace part is never
            // opened.
            Boolean doSomething = false;
            foreach (IDrawingSheetDef drawingSheetDef in Walk.Filter<IDrawingSheetDef>(doc.Definitions))
            {
                if (drawingSheetDef.RenderingMode == null)
                {
                    doSomething = true;
                    break;
                }
            }

            if (!doSomething)
                return;

            // Read DrawingWindowStates from workspace.
            LazyList<DrawingWindowState> drawingWindowStates = new LazyList<DrawingWindowState>();
            // If the workspace part or its stream is missing, the method returns and every unset
            // sheet stays null. By contrast, a sheet that merely has no matching window state is
            // set to Absorb below.
            using (IDocPackagePart workspacePart = docPackage.GetPart(DocPackagePartId.Workspace))
            {
                if (workspacePart == null)
                    return;

                using (Stream stream = PackagePartArchiver.OpenForRead(workspacePart))
                {
                    if (stream == null)
                        return;

                    // The workspace XML is loaded as a list of WindowState objects. Only the
                    // DrawingWindowState entries are kept.
                    XmlClipboardDocument<WindowState> xmlDoc = new XmlClipboardDocument<WindowState>();
                    xmlDoc.Load(stream);
                    foreach (WindowState curWindowState in xmlDoc.Objects)
                    {
                        if (curWindowState != null)
                        {
                            DrawingWindowState drawingWindowState = curWindowState as DrawingWindowState;
                            if (drawingWindowState != null)
                            {
                                drawingWindowStates.Add(drawingWindowState);
                            }
                        }
                    }
                }
            }

            // Walk those and group the DrawingWindowStates per drawing sheet.
            MultiValueDictionary<IDrawingSheetDef, DrawingWindowState> multiValueDictionaryDrawingSheets = new MultiValueDictionary<IDrawingSheetDef, DrawingWindowState>();
            foreach (IDrawingSheetDef drawingSheetDef in Walk.Filter<IDrawingSheetDef>(doc.Definitions))
            {
                // Only consider drawing sheets where RenderingMode is set to default.
                if (drawingSheetDef.RenderingMode == null)
                {
                    foreach (DrawingWindowState curDrawingWindowState in drawingWindowStates)
                    {
                        // Only sheet monikers that are BasicMoniker are matched, by comparing
                        // their Id with the sheet's PersistentId. Other moniker kinds are ignored.
                        BasicMoniker monikerCreated = curDrawingWindowState.SheetMoniker as BasicMoniker;
                        if (monikerCreated != null)
                        {
                            if (monikerCreated.Id == drawingSheetDef.PersistentId)
                            {
                                multiValueDictionaryDrawingSheets.Add(drawingSheetDef, curDrawingWindowState);
                            }
                        }
                    }
                }
            }

            // Walk the grouped lists
            foreach (IDrawingSheetDef drawingSheetDef in Walk.Filter<IDrawingSheetDef>(doc.Definitions))
            {
                // Only consider drawing sheets where RenderingMode is set to default.
                if (drawingSheetDef.RenderingMode == null)
                {
                    ICollection<DrawingWindowState> drawingWindowStatesXYZ;
                    // A sheet with an unset mode and no matching window state is given
                    // RenderingMode.Absorb.
                    if (multiValueDictionaryDrawingSheets.TryGetValues(drawingSheetDef, out drawingWindowStatesXYZ) == false)
                    {
                        drawingSheetDef.RenderingMode = RenderingMode.Absorb;
                    }
                    else
                    {
                        Int32 count = drawingWindowStatesXYZ.Count;
                        // The first state is taken before branching because both the single-state
                        // and consensus paths copy its mode.
                        DrawingWindowState firstDrawingWindowState = CollectionHelper.GetFirstMember<DrawingWindowState>(drawingWindowStatesXYZ);
                        // With exactly one window state, the sheet simply takes that state's mode.
                        if (count == 1)
                        {
                            drawingSheetDef.RenderingMode = firstDrawingWindowState.RenderingMode;
                        }
                        else
                        {
                            // With several states, all of them must agree. Example: modes A, A, A
                            // yield A. Modes A, B, A stop at B and reset the consensus to null, so
                            // the sheet is left without a mode.
                            RenderingMode? renderModeConsensus = null;
                            foreach (DrawingWindowState drawingWindowState in drawingWindowStatesXYZ)
                            {
                                if (renderModeConsensus == null)
                                {
                                    renderModeConsensus = drawingWindowState.RenderingMode;
                                }
                                else if (drawingWindowState.RenderingMode != (RenderingMode)renderModeConsensus)
                                {
                                    renderModeConsensus = null;
                                    break;
                                }
                            }
                            if (renderModeConsensus != null)
                            {
                                // Every state agreed, so the first state's mode equals the
                                // consensus value.
                                drawingSheetDef.RenderingMode = firstDrawingWindowState.RenderingMode;
                            }
                        }
                    }
                }
            }
        } // TryMoveRenderingModeToDrawingSheets

    } // PostReadHelper
} // namespace OblaLio
