/*
 * Turns the text of a sheet metal note into modeler geometry, and turns that geometry back into
 * outline curves. WrapText calls RenderTextHelper.GetNoteOutline, which calls back into
 * OnGlyphOpen, OnGlyphCurve and OnGlyphClose for each glyph. Those callbacks build wire or sheet
 * bodies on the note plane, using fields that only hold meaning during a WrapText call. The
 * collected bodies and a rectangular sheet for the note box then go to SheetWrapper, and the
 * wrapped glyph lists come back keyed by face. GetTextOutline reads curves from stored or freshly
 * wrapped glyphs, and ConvertSheetMetalLightWeightTextToGeometry imprints stored glyphs into the
 * part's bodies, or thickens and unites them, inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Instances carry per-call glyph state in their fields, so one instance serves one WrapText
    /// call at a time; GetTextOutline creates a fresh instance for each on-demand wrap.
    /// </summary>
    public class SheetMetalTextHelper : INoteOutlineHandler
    {
        #region State Variables

        /// <summary>
        /// Assigned at the start of WrapText before any glyph callback runs; OnGlyphClose builds
        /// filled glyph sheets on it and TrySortLoops casts its rays in it.
        /// </summary>
        IPlane plane;                           // The plane of the note
        /// <summary>
        /// Set by OnGlyphOpen and read by OnGlyphClose to choose between one wire per curve and
        /// sorted loops made into sheets.
        /// </summary>
        bool strokeCharacter;                   // True if the current glyph is stroked
        /// <summary>
        /// Accumulates the curves of a single glyph between OnGlyphCurve calls and is cleared by
        /// OnGlyphClose; WrapText allocates it alongside characterBodies, so it is non-null
        /// whenever characterBodies is.
        /// </summary>
        List<ITrimmedCurve> curves;             // The curves of the current glyph
        /// <summary>
        /// Null outside a WrapText call or after any glyph fails to build; while null, the glyph
        /// callbacks ignore their input and WrapText skips copying and disposing.
        /// </summary>
        List<ISolidBody> characterBodies;       // The bodies we created for each character
        #endregion

        #region Queries and Actions
        // Allow the user to pick off a lightweight text note
        public bool StartDragText(IPart part, ISheetMetalText sheetMetalText, IFace face, Point3D point, out SheetMetalTextDragger dragger, out ISolidBody textBox)
        {
            dragger = null;
            textBox = null;

            return false;
        }



        // Create solid characters from a note
        public bool WrapText(IPart part, ISheetMetalText sheetMetalText, bool getNoteSheet, out WrapTextData textData)
        {
            // Stored in the field before GetNoteOutline runs, because OnGlyphClose reads it for
            // every glyph.
            plane = sheetMetalText.Plane;

            // In case the note is on the root level (Its master can be a plane in that case, otherwise we create a wrap surface below)
            Dictionary<IEvaluation, ISolidBody> foldedPanel = getNoteSheet ? new Dictionary<IEvaluation, ISolidBody>() : null;
            // Stays an empty, non-null dictionary if the note is missing, its type is None, the
            // anchor face is null or no box body is built, and the method still returns true in
            // those cases. It becomes null, giving false, only when wrapping produced no entries
            // and no copies were stored below.
            Dictionary<IFace, IList<ISolidBody>> foldedGlyphs = new Dictionary<IFace, IList<ISolidBody>>();
            // Flat glyphs keyed by modeler body and then by face; passed by ref, so Wrap may
            // replace the dictionary itself.
            Dictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs = new Dictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>>();
            Annotations.INote sheetMetalNoteOcc = sheetMetalText.Note as Annotations.INote;
            SheetMetalTextType type = sheetMetalText.Type;
            // Nothing is built or wrapped for a missing note or SheetMetalTextType.None.
            if (sheetMetalNoteOcc != null && type != SheetMetalTextType.None)
            {
                // Flat notes keep whatever ExtraCount values Wrap set; folded notes get every
                // list's ExtraCount raised to its Count after the try block.
                bool flatType = type == SheetMetalTextType.Flat;

                curves = new List<ITrimmedCurve>();

                // A non-null characterBodies is what lets the glyph callbacks collect bodies, so
                // it must exist before GetNoteOutline is called.
                characterBodies = new List<ISolidBody>();
                // Interrupts stay off for the whole build and are restored in finally, even on
                // exceptions; OnGlyphClose saves and restores the same setting, so the nesting
                // keeps this outer value.
                bool allowInterrups = DefaultModeler.Modeler.Settings.AllowInterrupts;
                DefaultModeler.Modeler.Settings.AllowInterrupts = false;
                try
                {
                    // Drives OnGlyphOpen, OnGlyphCurve and OnGlyphClose for each glyph, filling
                    // characterBodies on the note plane before any wrapping starts.
                    RenderTextHelper.GetNoteOutline(sheetMetalNoteOcc, this);

                    INominalFace anchorFace = sheetMetalText.GetAnchorFace();

                    // With no anchor face nothing is wrapped, and the collected bodies are only
                    // disposed in finally.
                    if (anchorFace != null)
                    {
                        SheetWrapper wrapper = new SheetWrapper(part);

                        // If the Note bounds do not intersect the surface anchor face,
                        // pick a planar face in it's place
                        ISolidBody noteBody, extendedNoteBodyOpt;
                        // noteBody is the note's text box as a planar sheet; extendedNoteBodyOpt
                        // exists only when that box misses the anchor face and
                        // TryExtendNoteExtents succeeds.
                        if (TryCreateNoteBoxBody(sheetMetalNoteOcc, plane, anchorFace, out noteBody, out extendedNoteBodyOpt))
                        {
                            #region Note extension work

                            // The search for a coplanar planar face runs only when the anchor's
                            // modeler face passes IsUnfoldableSurface.
                            if (SheetMetalGeometry.IsUnfoldableSurface(anchorFace.ModelerFace))
                            {
                                // Work queue of faces to explore, seeded with the anchor;
                                // checkedFaces stops revisits, so a cycle of adjacent faces still
                                // ends.
                                Set<INominalFace> unfoldableFacesToCheck = new Set<INominalFace>(new[] { anchorFace });
                                Set<INominalFace> checkedFaces = new Set<INominalFace>();

                                IFace noteFace = noteBody.Faces.GetFirstMember();
                                bool foundNote = false;
                                // Walks outward over adjacent faces. Unfoldable neighbours, and
                                // planar neighbours not coincident with the note plane, are queued
                                // to keep walking. A planar neighbour coincident with the note
                                // plane becomes the new anchor as soon as one of its edges
                                // intersects the note box face. Neighbours of any other surface
                                // type are neither queued nor tested. The loop ends when a new
                                // anchor is found or the queue empties, which leaves the original
                                // anchor.
                                do
                                {
                                    INominalFace currentFace = unfoldableFacesToCheck.GetFirstMember();
                                    unfoldableFacesToCheck.Remove(currentFace);

                                    // A face can be queued again by several neighbours; only its
                                    // first removal from the queue is processed.
                                    if (!checkedFaces.Contains(currentFace))
                                    {
                                        checkedFaces.Add(currentFace);
                                        foreach (INominalFace otherFace in currentFace.AdjacentFaces)
                                        {
                                            if (SheetMetalGeometry.IsUnfoldableSurface(otherFace.ModelerFace) || otherFace.ModelerFace.SurfaceType == SurfaceType.Plane)
                                            {
                                                if (SheetMetalGeometry.IsUnfoldableSurface(otherFace.ModelerFace))
                                                {
                                                    unfoldableFacesToCheck.Add(otherFace);
                                                }
                                                else
                                                {
                                                    IPlane plane1 = otherFace.ModelerFace.GetGeometry<IPlane>();
                                                    // A planar face whose plane geometry cannot be read
                                                    // is neither queued nor tested.
                                                    if (plane1 != null)
                                                    {
                                                        if (!plane1.CoincidentForms(plane))
                                                        {
                                                            unfoldableFacesToCheck.Add(otherFace);
                                                        }
                                                        else
                                                        {
                                                            foreach (INominalEdge edge in otherFace.Edges)
                                                            {
                                                                if (SheetWrapper.EdgeIntersectsNote(edge.ModelerEdge, noteFace))
                                                                {
                                                                    // The coplanar face replaces the anchor both for
                                                                    // wrapping and as the key for the copies stored
                                                                    // below.
                                                                    anchorFace = otherFace;
                                                                    foundNote = true;
                                                                    break;
                                                                }
                                                            }
                                                            // Leaves the loop over adjacent faces; the matching
                                                            // check after that loop leaves the do-while as well.
                                                            if (foundNote)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (foundNote)
                                        {
                                            break;
                                        }
                                    }
                                }
                                while (unfoldableFacesToCheck.Count > 0);
                            }

                            #endregion

                            // Got the Body?, Now wrap it!
                            Dictionary<IFace, IList<ISolidBody>> noteSheet = new Dictionary<IFace, IList<ISolidBody>>();
                            // Wrap reads characterBodies and fills noteSheet with the wrapped note
                            // box, foldedGlyphs per face and flatGlyphs per body; flatType selects
                            // the representation.
                            wrapper.Wrap(anchorFace, noteBody, extendedNoteBodyOpt, characterBodies, flatType, noteSheet, foldedGlyphs, ref flatGlyphs);

                            // Always store the original geometry for the folded representation in case we need it later.
                            // We need to do this here because the glyphs will get trimmed to wrap around the bend radii.
                            // We only store the part for sheet metal parts.
                            // If the part is not a sheet metal part, then the part could fall into a file without
                            // the time machine being active and the part would get converted into a sheet metal part.
                            if( part.Type == PartType.SheetMetal ||
                                ( sheetMetalText.FoldedGlyphs != null && !sheetMetalText.FoldedGlyphs.IsEmpty() ) )
                            {
                                // Copies are stored, not the originals, because finally disposes
                                // every body in characterBodies. The copies go in a
                                // ListWithExtraCount under the anchor's modeler face, which may be
                                // the coplanar face substituted by the search above.
                                if( foldedGlyphs.Keys.Count == 0 &&
                                    characterBodies != null )
                                {
                                    IList<ISolidBody> characterBodyCopies = new ListWithExtraCount<ISolidBody>();
                                    foreach( ISolidBody characterBody in characterBodies )
                                    {
                                        characterBodyCopies.Add( characterBody.Copy() );
                                    }
                                    foldedGlyphs.Add( anchorFace.ModelerFace, characterBodyCopies );
                                }
                            }
                            // If there are no body keys, invalidate it here.
                            if( foldedGlyphs.Keys.Count == 0 )
                            {
                                foldedGlyphs = null;
                            }
                            // Don't keep the noteBody hanging around
                            noteBody.Dispose();
                            // Both note box sheets are disposed before the note sheet results are
                            // used; the extended one may be null.
                            extendedNoteBodyOpt?.Dispose();
                            // With getNoteSheet, every wrapped note sheet solid is merged into the
                            // first one by CombineDisjoint and stored under the note's master;
                            // without it, they are all disposed. Example: solids A, B and C yield
                            // A with B and C combined into it.
                            if (getNoteSheet)
                            {
                                ISolidBody wrappedSolid = null;

                                foreach (var kvp in noteSheet)
                                {
                                    foreach (var solid in kvp.Value)
                                    {
                                        if (wrappedSolid == null)
                                        {
                                            wrappedSolid = solid;
                                        }
                                        else
                                        {
                                            wrappedSolid.CombineDisjoint(solid.Collection(), true);
                                        }
                                    }
                                }

                                if (wrappedSolid != null)
                                {
                                    // foldedPanel is non-null here because it is created whenever
                                    // getNoteSheet is true.
                                    foldedPanel.Add(sheetMetalNoteOcc.GetMaster(), wrappedSolid);
                                }
                            }
                            else
                            {
                                foreach (var kvp in noteSheet)
                                {
                                    foreach (var solid in kvp.Value)
                                    {
                                        solid.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when wrapping throws. The source glyph bodies are never returned;
                    // only Wrap's results and the copies made above leave this method.
                    if (characterBodies != null)
                    {
                        foreach (ISolidBody characterBody in characterBodies)
                        {
                            characterBody.Dispose();
                        }
                    }
                    DefaultModeler.Modeler.Settings.AllowInterrupts = allowInterrups;
                }
                // For folded text, ExtraCount = Count marks every glyph in each list as one that
                // ConvertSheetMetalLightWeightTextToGeometry imprints rather than thickens.
                // Example: a list of 5 glyphs gets ExtraCount 5, so indices 0 to 4 all satisfy i <
                // ExtraCount there.
                if (!flatType)
                {
                    if (foldedGlyphs != null)
                    {
                        foreach (IList<ISolidBody> glyphList in foldedGlyphs.Values)
                        {
                            // Only ListWithExtraCount lists carry the count; other list types are
                            // left unchanged.
                            if (glyphList is ListWithExtraCount<ISolidBody> listWithExtraCount)
                            {
                                listWithExtraCount.ExtraCount = listWithExtraCount.Count;
                            }
                        }
                    }
                    if (flatGlyphs != null)
                    {
                        foreach (IDictionary<IFace, IList<ISolidBody>> fokv in flatGlyphs.Values)
                        {
                            foreach (IList<ISolidBody> faceList in fokv.Values)
                            {
                                if (faceList is ListWithExtraCount<ISolidBody> listWithExtraCount)
                                {
                                    listWithExtraCount.ExtraCount = listWithExtraCount.Count;
                                }
                            }
                        }
                    }
                }
            }

            // Done
            if (foldedGlyphs != null)
            {
                // Results are returned whenever foldedGlyphs survived. foldedPanel is null when
                // getNoteSheet was false, and flatGlyphs is whatever Wrap left in it.
                textData = new WrapTextData();

                textData.FoldedNoteSheet = foldedPanel;
                textData.FoldedGlyphs = foldedGlyphs;
                textData.FlatGlyphs = flatGlyphs;
                return true;
            }

            // On failure the merged note sheets are disposed unless already deleted, since no
            // caller receives them.
            if (foldedPanel != null)
            {
                foreach (var panel in foldedPanel.Values)
                {
                    if (!panel.IsDeleted)
                    {
                        panel.Dispose();
                    }
                }
            }

            // Failed to send back text bodies.
            textData = null;
            return false;
        }



        /// <summary>
        /// Collects copies of the boundary curves of glyph bodies, mapped by trans. A body with no
        /// faces is treated as a wire and contributes each edge. Any other body contributes one
        /// curve per fin of each loop of each face, so a glyph sheet with an outer loop and one
        /// hole yields the curves of both loops. The identity check avoids building a transformed
        /// curve when no mapping is needed.
        /// </summary>
        private static ICollection<ITrimmedCurve> GetSolidBodyOutlines(ICollection<ISolidBody> solidBodies, Matrix trans)
        {
            List<ITrimmedCurve> outlines = new List<ITrimmedCurve>();
            foreach (ISolidBody body in solidBodies)
            {
                if (body.Faces.Count == 0)
                {
                    foreach (IEdge edge in body.Edges)
                    {
                        ITrimmedCurve curve = TrimmedCurve.Copy(edge);
                        outlines.Add(trans.IsIdentity ? curve : TrimmedCurve.Create(curve, trans));
                    }
                }
                else
                {
                    foreach (IFace face in body.Faces)
                    {
                        foreach (ILoop loop in face.Loops)
                        {
                            foreach (IFin fin in loop.Fins)
                            {
                                ITrimmedCurve curve = fin.GetTrimmedCurveCopy();
                                outlines.Add(trans.IsIdentity ? curve : TrimmedCurve.Create(curve, trans));
                            }
                        }
                    }
                }
            }
            return outlines;
        }

        // Get the outline of the text
        public static ICollection<ITrimmedCurve> GetTextOutline(ISheetMetalText smText, IPart part)
        {
            // The geometry was created in the context of the global coordinate system
            Matrix trans = part.GetTransformFromMaster();

            IDictionary<IFace, IList<ISolidBody>> retVal;
            // Sheet metal parts use the stored folded glyphs and wrap on demand when none are
            // stored. Unfolded views read the note outline directly. Any other part type, or a
            // failed on-demand wrap, gives the shared empty collection.
            switch (part.Type)
            {
                case PartType.SheetMetal:
                    // Curves come only from glyph bodies on the folded part; flat glyphs are never
                    // read for the outline here.
                    retVal = smText.FoldedGlyphs;

                    // Check to see if FoldedGlyphs are missing, if so, try wrapping now
                    if (retVal == null)
                    {
                        // A fresh helper keeps this call's glyph state apart from any other wrap
                        // in progress; no note sheet is requested, so none has to be disposed.
                        SheetMetalTextHelper helper = new SheetMetalTextHelper();
                        WrapTextData textData;
                        if (helper.WrapText(part, smText, false, out textData))
                        {
                            // The outline curves are copies, so the freshly wrapped bodies are
                            // disposed once the outline is built.
                            List<ITrimmedCurve> freshOutline = new List<ITrimmedCurve>();
                            // The freshly wrapped bodies belong to no text, so both folded and
                            // flat lists are disposed after their curves are taken. The returned
                            // curves stay usable because GetSolidBodyOutlines copies them.
                            foreach (IList<ISolidBody> solidBodies in textData.FoldedGlyphs.Values)
                            {
                                freshOutline.AddRange(GetSolidBodyOutlines(solidBodies, trans));
                                DisposeGlyphs(solidBodies);
                            }
                            if (textData.FlatGlyphs != null)
                            {
                                foreach (IDictionary<IFace, IList<ISolidBody>> faceGlyphs in textData.FlatGlyphs.Values)
                                {
                                    foreach (IList<ISolidBody> glyphs in faceGlyphs.Values)
                                    {
                                        DisposeGlyphs(glyphs);
                                    }
                                }
                            }
                            return freshOutline;
                        }
                    }

                    // Stored glyphs are only read, not disposed, because the text keeps ownership
                    // of them.
                    if (retVal != null)
                    {
                        List<ITrimmedCurve> outline = new List<ITrimmedCurve>();
                        foreach (IList<ISolidBody> solidBodies in retVal.Values)
                        {
                            outline.AddRange(GetSolidBodyOutlines(solidBodies, trans));
                        }

                        return outline;
                    }
                    break;
                case PartType.SheetMetalUnfoldedView:
                    // Reads the note's glyph curves straight into a collecting handler, then maps
                    // each one by the master transform into a new curve.
                    NoteOutlineHandler handler = new NoteOutlineHandler();
                    RenderTextHelper.GetNoteOutline(smText.Note as Annotations.INote, handler);

                    return handler.Select(tc => TrimmedCurve.Create(tc, trans)).ToList();
            }

            return EmptyCollection<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// Skips bodies already deleted, so lists whose bodies were partly disposed elsewhere can
        /// still be passed in.
        /// </summary>
        private static void DisposeGlyphs(IList<ISolidBody> glyphs)
        {
            foreach (ISolidBody glyph in glyphs)
            {
                if (!glyph.IsDeleted)
                {
                    glyph.Dispose();
                }
            }
        }

        #endregion

        #region Geometry Helpers

        /// <summary>
        /// Converts the lightweight text of a sheet metal part
        /// into geometry on its bodies.
        /// </summary>
        public static void ConvertSheetMetalLightWeightTextToGeometry(IPart part)
        {
            // Does nothing for a null part or for part types other than sheet metal and its
            // unfolded view.
            if (part == null)
            {
                return;
            }
            if (part.Type != PartType.SheetMetal &&
                part.Type != PartType.SheetMetalUnfoldedView)
            {
                return;
            }

            // An unfolded view takes its behavior, and so its thickness, from the folded part it
            // was unfolded from; without either behavior the method returns.
            ISheetMetalBehavior sheetMetalBehavior = null;
            if (part.Type == PartType.SheetMetal)
            {
                sheetMetalBehavior = SheetMetalBehavior.GetBehavior(part);
            }
            else
            {
                ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                if (unfoldInfo != null)
                {
                    sheetMetalBehavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
                }
            }
            if (sheetMetalBehavior == null)
            {
                return;
            }

            // Sheet thickness, used both to find the opposite face and to thicken folded glyphs.
            double thickness = sheetMetalBehavior.Thickness;

            // All edits happen in one transaction; each early return below leaves the method
            // before Commit is reached.
            using (Transaction transaction = new Transaction())
            {
                // flatTextBodies collects glyphs to imprint and foldedTextBodies collects glyphs
                // to thicken and unite, both per nominal body; nominalBodyToModelerBodyMapping
                // holds every face and glyph list pair still to be sorted into them.
                MultiValueDictionary<INominalBody, ISolidBody> flatTextBodies = new MultiValueDictionary<INominalBody, ISolidBody>();
                MultiValueDictionary<INominalBody, ISolidBody> foldedTextBodies = new MultiValueDictionary<INominalBody, ISolidBody>();
                MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>> nominalBodyToModelerBodyMapping = new MultiValueDictionary<INominalBody, KeyValuePair<IFace, IList<ISolidBody>>>();
                if (part.Type == PartType.SheetMetal)
                {
                    // First we lost the text. That is okay, we still have the wrapped
                    // body hanging around, so we can just recreate the text curves
                    // from it.
                    foreach (INominalBody body in part.Bodies)
                    {
                        // Works on copies of each text's folded glyphs, so the stored glyphs stay
                        // intact; one failed copy ends the whole conversion with nothing
                        // committed.
                        foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalText(part, body))
                        {
                            if (text != null)
                            {
                                IDictionary<IFace, IList<ISolidBody>> foldedGlyphs;
                                if (!SheetMetalText.CopySheetMetalTextFoldedGlyphs(text, out foldedGlyphs))
                                {
                                    System.Diagnostics.Trace.WriteLine("ERROR: Could not create geometry for LightWeight text");
                                    return;
                                }

                                foreach (KeyValuePair<IFace, IList<ISolidBody>> foldedGlyph in foldedGlyphs)
                                {
                                    // ON THE FOLDED PART, ALL THE GLYPHS WITH CURVES REPRESENTING FLAT GLYPHS, PLEASE
                                    nominalBodyToModelerBodyMapping.Add(body, foldedGlyph);
                                }
                            }
                        }
                    }
                }
                else if (part.Type == PartType.SheetMetalUnfoldedView)
                {
                    // A null text ends the whole conversion, not just this text.
                    foreach (ISheetMetalText text in SheetMetalText.GetSheetMetalTextUnfolded(part))
                    {
                        if (text == null)
                        {
                            return;
                        }

                        IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs;
                        if (!SheetMetalText.CopySheetMetalTextFlatGlyphs(text, out flatGlyphs))
                        {
                            System.Diagnostics.Trace.WriteLine("ERROR: Could not create geometry for LightWeight text");
                            return;
                        }

                        // Maps each modeler body back to its nominal body; Dictionary.Add throws
                        // if two nominal bodies share one modeler body.
                        Dictionary<ISolidBody, INominalBody> fiddleMapping = new Dictionary<ISolidBody, INominalBody>();
                        foreach (INominalBody body in part.Bodies)
                        {
                            fiddleMapping.Add(body.Form.Body, body);
                        }

                        // Flat glyph entries keyed by a body that is not one of this part's bodies
                        // are dropped.
                        foreach (KeyValuePair<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> simpleMapping in flatGlyphs)
                        {
                            INominalBody body;
                            if (fiddleMapping.TryGetValue(simpleMapping.Key, out body))
                            {
                                foreach (KeyValuePair<IFace, IList<ISolidBody>> kvp in simpleMapping.Value)
                                {
                                    // ON THE FLAT PART, ALL THE GLYPHS ARE BODIES THAT ARE ONLY SUPERFICIAL REPRESENTATIONS (Think filled or unfilled circles)
                                    nominalBodyToModelerBodyMapping.Add(body, kvp);
                                }
                            }
                        }
                    }
                }

                // Nothing collected means no change and no commit.
                if (nominalBodyToModelerBodyMapping.KeyCount == 0)
                {
                    return;
                }
                // Now we have our text geometry. We just need to recreate
                // the text on the body.
                foreach (INominalBody nominalBody in nominalBodyToModelerBodyMapping.Keys)
                {
                    // Holds the thickness partner of each face that has received folded text on
                    // this body; a glyph list keyed on a face in this set is disposed. Example:
                    // after a glyph on top face T whose partner is bottom face B, B is in the set,
                    // so a later list keyed on B is discarded.
                    Set<INominalFace> facesThatHaveBeenModified = new Set<INominalFace>();
                    foreach (KeyValuePair<IFace, IList<ISolidBody>> nominalToBodyMapping in nominalBodyToModelerBodyMapping.GetValues(nominalBody))
                    {
                        IFace face = nominalToBodyMapping.Key;
                        // Resolves the stored modeler face to a design face of the current body; a
                        // face gone from the design drops its glyphs.
                        INominalFace nominalFace = nominalBody.Form.GetDesignFace(face);
                        if (nominalFace == null || nominalFace.IsDeleted)
                        {
                            // Face no longer exists. Dispose and continue
                            foreach (ISolidBody glyph in nominalToBodyMapping.Value)
                            {
                                // The glyphs are copies created for this conversion, so they are
                                // disposed when their face no longer exists.
                                glyph.Dispose();
                            }
                            continue;
                        }

                        // Only ListWithExtraCount lists are sorted: the first ExtraCount glyphs
                        // are imprinted and the rest become folded solids. Example: 5 glyphs with
                        // ExtraCount 2 send indices 0 and 1 to flatTextBodies and indices 2 to 4
                        // down the folded path.
                        if (nominalToBodyMapping.Value is ListWithExtraCount<ISolidBody>)
                        {
                            ListWithExtraCount<ISolidBody> list = (ListWithExtraCount<ISolidBody>)nominalToBodyMapping.Value;
                            int i = 0;
                            foreach (ISolidBody glyph in list)
                            {
                                // i++ yields the old value, so the glyph at index i is imprinted
                                // exactly when i < ExtraCount.
                                if (i++ < list.ExtraCount)
                                {
                                    flatTextBodies.Add(nominalBody, glyph);
                                    continue;
                                }

                                if (facesThatHaveBeenModified.Contains(nominalFace))
                                {
                                    glyph.Dispose();
                                }
                                else
                                {
                                    // The opposite face comes from a stored thickness relationship
                                    // first, and otherwise from a ray trace at the sheet
                                    // thickness; with neither, the conversion stops uncommitted.
                                    INominalFace thicknessNominal = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nominalFace);
                                    if (thicknessNominal == null)
                                    {
                                        // Ray trace from this face to find the other surfaces thickness.
                                        FacePairSearchCriteria facePairSearchCriteria = new FacePairSearchCriteria((FaceOffsetSide.Flipped | FaceOffsetSide.BothFacesOnSameSide), thickness);
                                        double distanceThatWasDetermined;

                                        IFace otherFace = OffsetRelationshipHelper.RayTraceThicknessFace(nominalFace.ModelerFace, facePairSearchCriteria, out distanceThatWasDetermined);
                                        thicknessNominal = nominalBody.Form.GetDesignFace(otherFace);
                                    }
                                    if (thicknessNominal == null)
                                    {
                                        // Something wrong with the geometry. Abort!
                                        return;
                                    }
                                    // Records the partner face, not nominalFace, so further glyphs
                                    // on nominalFace itself still pass the check above.
                                    facesThatHaveBeenModified.Add(thicknessNominal);

                                    IFace anchorFace = glyph.Faces.GetFirstMember(); // The text is flat, it can only have one face.
                                    // Compares normals at the glyph face's mid-parameter point:
                                    // the design face normal there against the glyph normal
                                    // corrected for a reversed face. Opposing normals (a negative
                                    // dot product) reverse the glyph so the two agree.
                                    ISurfaceEvaluation frameOnAnchorFace = anchorFace.EvalProportion(0.5, 0.5);
                                    Direction nominalNormal = nominalFace.ModelerFace.Normal(frameOnAnchorFace.Point);
                                    Direction glyphNormal = anchorFace.IsReversed ? -frameOnAnchorFace.Normal : frameOnAnchorFace.Normal;
                                    if (Vector.Dot(nominalNormal, glyphNormal) < 0)
                                    {
                                        glyph.Reverse();
                                    }


                                    foldedTextBodies.Add(nominalBody, glyph);
                                }
                            }
                        }
                    }
                }

                // Per nominal body, all imprint glyphs are combined into the first one and
                // imprinted in a single call. A temporary nominal body holds that tool for the
                // BodyTracker, and it is deleted after the imprint. A failed imprint stops the
                // conversion without commit.
                if (flatTextBodies.KeyCount > 0)
                {
                    foreach (KeyValuePair<INominalBody, ICollection<ISolidBody>> bodyWithSolidBodies in flatTextBodies)
                    {
                        INominalBody facedBody = bodyWithSolidBodies.Key;

                        // The Set removes duplicate bodies; whichever body GetFirstMember picks
                        // receives all the others.
                        Set<ISolidBody> solidBodies = new Set<ISolidBody>(bodyWithSolidBodies.Value);

                        ISolidBody firstSolidBody = solidBodies.GetFirstMember();
                        solidBodies.Remove(firstSolidBody);
                        if (solidBodies.Count > 0)
                        {
                            firstSolidBody.CombineDisjoint(solidBodies, true);
                        }

                        INominalBody heldBody = NominalBody.Create(facedBody.Parent, firstSolidBody);
                        BodyTracker ixBodyTracker = new BodyTracker(true, facedBody, Collections.CollectionHelper.Create(new[] { heldBody }), null);
                        if (!facedBody.Form.Body.ImprintBodies(firstSolidBody, ixBodyTracker))
                        {
                            return;
                        }
                        // Once imprinted, the combined tool is disposed and its temporary nominal
                        // body deleted.
                        firstSolidBody.Dispose();
                        heldBody.Delete();

                        // With the imprinted text, we are done.
                    }
                }

                // Per nominal body, folded glyphs are sewn or combined into one body, split into
                // connected pieces, thickened piece by piece, recombined and united into the
                // design body.
                if (foldedTextBodies.KeyCount > 0)
                {
                    foreach (KeyValuePair<INominalBody, ICollection<ISolidBody>> bodyWithSolidBodies in foldedTextBodies)
                    {
                        INominalBody facedBody = bodyWithSolidBodies.Key;

                        Set<ISolidBody> solidBodies = new Set<ISolidBody>(bodyWithSolidBodies.Value);

                        ISolidBody firstSolidBody = solidBodies.GetFirstMember();
                        solidBodies.Remove(firstSolidBody);

                        // The normal line of the first body's first face is the reference
                        // orientation. Sewing can flip the body, and a flip, detected by a
                        // negative dot product with the new normal line, is undone by Reverse.
                        IFace anchorFace = firstSolidBody.Faces.GetFirstMember();
                        ILine frameLine = anchorFace.NormalLine();
                        if (frameLine == null)
                        {
                            // How can this happen? Abort abort!
                            return;
                        }
                        foreach (ISolidBody solidBody in solidBodies)
                        {
                            // Sew joins a glyph that shares edges within LengthAccuracy; one that
                            // cannot be sewn is added as a disjoint piece by CombineDisjoint
                            // instead.
                            if (firstSolidBody.Sew(Collections.CollectionHelper.Collection(solidBody), Accuracy.LengthAccuracy, false, null, null))
                            {
                                ILine sewnFrameLine = anchorFace.NormalLine();
                                if (Vector.Dot(frameLine.Direction, sewnFrameLine.Direction) < 0)
                                {
                                    firstSolidBody.Reverse();
                                }
                            }
                            else
                            {
                                firstSolidBody.CombineDisjoint(solidBody.Collection(), true);
                            }
                        }

                        // The pieces returned by SeparateDisjoint plus firstSolidBody itself are
                        // thickened one at a time.
                        Set<ISolidBody> segmentedGlyphs = new Set<ISolidBody>(firstSolidBody.SeparateDisjoint(false));
                        segmentedGlyphs.Add(firstSolidBody);
                        ISolidBody combinedGlyph = null;
                        foreach (ISolidBody segment in segmentedGlyphs)
                        {
                            // Each piece is thickened by minus the sheet thickness, e.g.
                            // Thicken(-2.0) for a 2.0 sheet; any failure stops the conversion
                            // uncommitted.
                            bool thickenResult = segment.Thicken(-thickness, false, null, null, true, true);
                            if (!thickenResult)
                            {
                                return;
                            }

                            // Pieces are recombined into the first thickened one, so a single
                            // unite handles all of them.
                            if (combinedGlyph == null)
                            {
                                combinedGlyph = segment;
                            }
                            else
                            {
                                combinedGlyph.CombineDisjoint(segment.Collection(), true);
                            }
                        }

                        // As with imprinting, the tool is held in a temporary nominal body that
                        // the tracker follows.
                        INominalBody heldBody = NominalBody.Create(facedBody.Parent, combinedGlyph);
                        BodyTracker ixBodyTracker = new BodyTracker(true, facedBody, Collections.CollectionHelper.Create(new[] { heldBody }), null);

                        // So ugly, but we need the tracking info to find the homes for the text.
                        ixBodyTracker.IgnoreToolFaceColor = true;
                        // The unite uses SheetMetalBooleanOptions; a failed unite stops without
                        // commit, and afterwards the tracker separates the bodies.
                        BooleanOptions options = new SheetMetalBooleanOptions(BooleanOperation.Unite);
                        if (!facedBody.Form.Body.Boolean(combinedGlyph, BooleanOperation.Unite, options, ixBodyTracker))
                        {
                            return;
                        }
                        ixBodyTracker.SeparateBodies(true);
                    }
                }
                // Reached only when every imprint, thicken and unite above succeeded.
                transaction.Commit();
            }
        }
        #endregion

        #region Work area creation

        /// <summary>
        /// Builds the note's text box, in model coordinates of the occurrence, as a planar sheet on
        /// plane, plus an extended box when the note misses the anchor face. Success depends only
        /// on the first sheet; the extended one may be null either way. The plane parameter hides
        /// the field of the same name, and WrapText passes the field's value.
        /// </summary>
        bool TryCreateNoteBoxBody(Annotations.INote noteOcc, IPlane plane, INominalFace noteAnchorFaceMaster, out ISolidBody noteBoxBody, out ISolidBody extendedNoteBoxBody)
        {
            Point3D topLeft, topRight, bottomLeft, bottomRight;
            Matrix toModel = noteOcc.TransformToModel;
            noteOcc.NoteText.GetStandardNominalTextBox(toModel, out topLeft, out topRight, out bottomLeft, out bottomRight);
            noteBoxBody = CreatePlanarBody(plane, topLeft, topRight, bottomLeft, bottomRight);

            extendedNoteBoxBody = null;
            if (TryExtendNoteExtents(noteOcc, noteAnchorFaceMaster, out topLeft, out topRight, out bottomLeft, out bottomRight))
            {
                extendedNoteBoxBody = CreatePlanarBody(plane, topLeft, topRight, bottomLeft, bottomRight);
            }
            return noteBoxBody != null;
        }

        /// <summary>
        /// Makes a rectangular sheet from the four corners, with one closed boundary loop running
        /// bottomLeft, bottomRight, topRight, topLeft and back to bottomLeft.
        /// </summary>
        static ISolidBody CreatePlanarBody(IPlane plane, Point3D topLeft, Point3D topRight, Point3D bottomLeft, Point3D bottomRight)
        {
            var anchorWireBoundaryCurves = new List<ICollection<ITrimmedCurve>>()
            {
                new List<ITrimmedCurve>(){
                    new LineSegment( bottomLeft, bottomRight ),
                    new LineSegment( bottomRight, topRight ),
                    new LineSegment( topRight, topLeft),
                    new LineSegment( topLeft, bottomLeft )
                }
            };
            // A null result here makes TryCreateNoteBoxBody report failure when this is the base
            // box.
            return DefaultModeler.Modeler.CreateModel().CreateOrientedTrimmedSheet( plane, false, Accuracy.LengthAccuracy, anchorWireBoundaryCurves, null, null );
        }

        /// <summary>
        /// Works on the note master. It returns false, leaving the master's box in the outputs,
        /// when that box already overlaps the anchor face's bounds or when no planar face of the
        /// anchor's body passes the bounds test. Otherwise the box is grown in the note's own frame
        /// to reach the nearest point on the anchor's outer boundary, inflated, and mapped back
        /// with the occurrence's transform.
        /// </summary>
        static bool TryExtendNoteExtents(Annotations.INote noteOcc, INominalFace noteAnchorFaceMaster, out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight)
        {
            Annotations.INote noteMaster = noteOcc.GetMaster();
            Matrix toModel = noteMaster.TransformToModel;
            noteMaster.NoteText.GetStandardNominalTextBox(toModel, out topLeft, out topRight, out bottomLeft, out bottomRight);

            // Bounds of the master's box in model coordinates, used only for the overlap test and
            // the planar-face test.
            Box noteBounds = new Box(new[] { topLeft, topRight, bottomLeft, bottomRight });

            // Not good enough in all cases (as shown below)
            Box intersectionBounds = Box.Intersect(noteBounds, noteAnchorFaceMaster.GetBoundingBox(Matrix.Identity));
            // Overlapping bounds mean no extension is needed.
            if (!intersectionBounds.IsEmpty)
            {
                return false;
            }

            // If our tolerance fails to pick up the anchorFace for consideration, it'll get missed
            IList<IFace> planarFacesToConsiderBasedOnTolerance = new List<IFace>();
            // Only the count of planar candidates is used; an empty list ends the attempt.
            foreach (IFace face in noteAnchorFaceMaster.ModelerFace.Body.Faces)
            {
                Box thisBounds = face.GetBoundingBox(toModel);
                if (Box.Unite(thisBounds, noteBounds).IsSane)
                {
                    if (face.Surface is IPlane)
                    {
                        planarFacesToConsiderBasedOnTolerance.Add(face);
                    }
                }
            }
            if (planarFacesToConsiderBasedOnTolerance.Count < 1)
            {
                return false;
            }

            // The nearest boundary point is found in model space and then taken into the note's
            // local frame with the inverse master transform, where the local text box lives.
            Point3D anchorFacePoint = GetNearestPointOnFace(noteAnchorFaceMaster.ModelerFace, topLeft, topRight, bottomLeft, bottomRight);
            Point3D adjustedNoteAnchorPointAboveFace = toModel.Inverse * anchorFacePoint;

            Point3D noteTopLeft, noteTopRight, noteBottomLeft, noteBottomRight;
            // The overload without a matrix gives the text box in the note's local frame.
            noteMaster.NoteText.GetStandardNominalTextBox(out noteTopLeft, out noteTopRight, out noteBottomLeft, out noteBottomRight);
            Box adjustedNoteBounds = new Box(new[] { noteTopLeft, noteTopRight, noteBottomLeft, noteBottomRight });

            // Z of every corner is held at the box's top, so only X and Y grow. Example: a 30 by
            // 40 local box has diameter 50, so after including the anchor point it is inflated by
            // 5.
            double originalZ = adjustedNoteBounds.Max.Z;
            adjustedNoteBounds = adjustedNoteBounds.Include(adjustedNoteAnchorPointAboveFace).Inflate(0.1 * adjustedNoteBounds.Diameter);

            // The occurrence transform maps the local rectangle to model space, matching the frame
            // of the box TryCreateNoteBoxBody built from the occurrence.
            Matrix toWorld = noteOcc.TransformToModel;
            topLeft = toWorld * new Point3D(adjustedNoteBounds.Min.X, adjustedNoteBounds.Max.Y, originalZ);
            topRight = toWorld * new Point3D(adjustedNoteBounds.Max.X, adjustedNoteBounds.Max.Y, originalZ);
            bottomLeft = toWorld * new Point3D(adjustedNoteBounds.Min.X, adjustedNoteBounds.Min.Y, originalZ);
            bottomRight = toWorld * new Point3D(adjustedNoteBounds.Max.X, adjustedNoteBounds.Min.Y, originalZ);

            return true;
        }

        /// <summary>
        /// Starts from the face midpoint and replaces it with the closest projection of any of the
        /// four corners onto a smooth edge of an outer loop. A face whose outer edges are all
        /// non-smooth returns its midpoint.
        /// </summary>
        static Point3D GetNearestPointOnFace(IFace anchorFace, Point3D topLeft, Point3D topRight, Point3D bottomLeft, Point3D bottomRight)
        {
            Point3D anchorFacePoint = anchorFace.MidPoint();

            foreach (ILoop loop in anchorFace.Loops)
            {
                if (loop.IsOuter)
                {
                    // The running minimum starts over for each outer loop.
                    double distance = double.MaxValue;

                    foreach (IEdge edge in loop.Edges)
                    {
                        foreach (Point3D notePoint in Walk.Over(topLeft, topRight, bottomLeft, bottomRight))
                        {
                            if (edge.IsSmooth)
                            {
                                Point3D curvePoint = edge.ProjectPoint(notePoint).Point;
                                double candidateDistance = Point3D.GetDistanceOfTwoPoints(curvePoint, notePoint);
                                if (distance > candidateDistance)
                                {
                                    distance = candidateDistance;
                                    anchorFacePoint = curvePoint;
                                }
                            }
                        }
                    }
                }
            }

            return anchorFacePoint;
        }

        #endregion

        #region Implement INoteOutlineHandler Interface
        // Get called by RenderTextHelper.GetNoteOutline to retrive the characters in the note.
        // It then sets all the flags we need to create the character bodies
        // that we then need to wrap around a face.
        public void OnGlyphOpen(bool stroke)
        {
            // The flag holds for every curve until the next glyph opens.
            strokeCharacter = stroke;
        }

        /// <summary>
        /// Collects curves only while characterBodies is non-null. A spline whose repair at
        /// FitTolerance reports Fixed is replaced by the repaired curve; any other status keeps the
        /// original.
        /// </summary>
        public void OnGlyphCurve(ITrimmedCurve trimCurve)
        {
            if (characterBodies != null)
            {
                ISpline repairedTrimCurve;
                if (trimCurve.GetCurveType() == CurveType.Spline)
                {
                    ISpline freeformCurve = ((IHasCurve)trimCurve).Curve as ISpline;
                    if (freeformCurve.Repair(Accuracy.FitTolerance, out repairedTrimCurve) == GeometryRepairStatus.Fixed)
                    {
                        trimCurve = TrimmedCurve.Create(repairedTrimCurve);
                    }
                }
                curves.Add(trimCurve);
            }
        }

        /// <summary>
        /// Turns the collected curves into bodies: a stroked glyph gives one wire per curve, and a
        /// filled glyph gives one oriented sheet per loop list on plane. Any failure disposes every
        /// body collected so far for the whole note and nulls characterBodies, so later glyphs are
        /// ignored.
        /// </summary>
        public void OnGlyphClose()
        {
            bool allowInterrups = DefaultModeler.Modeler.Settings.AllowInterrupts;
            DefaultModeler.Modeler.Settings.AllowInterrupts = false;
            try
            {
                if (characterBodies != null)
                {
                    if (strokeCharacter)
                    {
                        // Convert each line into a wire body we'll wrap onto the face
                        foreach (ITrimmedCurve curve in curves)
                        {
                            ISolidBody tcWire = DefaultModeler.Modeler.CreateModel().CreateCurve(curve);
                            if (tcWire != null)
                            {
                                characterBodies.Add(tcWire);
                            }
                            else
                            {
                                foreach (ISolidBody characterBody in characterBodies)
                                {
                                    characterBody.Dispose();
                                }
                                characterBodies = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Try to organize the created lines into sequences that create wire bodies
                        IList<IList<ICollection<ITrimmedCurve>>> sortedLoops;
                        // CompositeCurveHelper groups the loose curves into composite curves at
                        // the squared length accuracy before the loops are sorted.
                        if (TrySortLoops(plane, CompositeCurveHelper.Create( curves, Accuracy.LengthAccuracySquared ), out sortedLoops))
                        {
                            foreach (IList<ICollection<ITrimmedCurve>> loop in sortedLoops)
                            {
                                // Each loop list gives one sheet, with the first list as the
                                // boundary and the rest as holes, in the order TrySortLoops built
                                // them.
                                ISolidBody faceToWrap = DefaultModeler.Modeler.CreateModel().CreateOrientedTrimmedSheet(plane, false, Accuracy.LengthAccuracy, loop, null, null);
                                if (faceToWrap == null)
                                {
                                    foreach (ISolidBody characterBody in characterBodies)
                                    {
                                        characterBody.Dispose();
                                    }
                                    characterBodies = null;
                                    break;
                                }

                                characterBodies.Add(faceToWrap);
                            }
                        }
                        else
                        {
                            foreach (ISolidBody characterBody in characterBodies)
                            {
                                characterBody.Dispose();
                            }
                            characterBodies = null;
                        }
                    }

                    // Runs after success and failure alike, so the next glyph starts with no
                    // curves.
                    curves.Clear();
                }
            }
            finally
            {
                DefaultModeler.Modeler.Settings.AllowInterrupts = allowInterrups;
            }
        }

        /// <summary>
        /// Decides whether a ray hit exactly at an end of trCurve counts. It finds the two segments
        /// meeting at that joint in the composite's order, wrapping around at either end: for
        /// start, the segment before trCurve and trCurve; for end, trCurve and the segment after
        /// it. It then compares the cross products of the ray direction with the incoming end
        /// tangent and the outgoing start tangent. The hit counts when either product is zero or
        /// they point opposite ways, and is skipped when they point the same way.
        /// </summary>
        bool IsValidIntersectionAtDiscontinuity(CompositeCurve compCurve, ITrimmedCurve trCurve, Direction lineDir, bool start)
        {
            ITrimmedCurve prevCurve = null;
            ITrimmedCurve nextCurve = null;
            IList<ITrimmedCurve> trimCurves = compCurve.TrimmedCurves;
            if (start)
            {
                prevCurve = trimCurves.GetLastMember();
                foreach (ITrimmedCurve tc in trimCurves)
                {
                    nextCurve = tc;
                    if (tc == trCurve)
                    {
                        break;
                    }
                    prevCurve = tc;
                }
            }
            else
            {
                nextCurve = trimCurves.GetFirstMember();
                foreach (ITrimmedCurve tc in Walk.InReverse(trimCurves))
                {
                    prevCurve = tc;
                    if (tc == trCurve)
                    {
                        break;
                    }
                    nextCurve = tc;
                }
            }

            Direction dir1 = Vector.Cross(lineDir, TrimmedCurve.EndTangentOut(prevCurve)).Direction;
            Direction dir2 = Vector.Cross(lineDir, TrimmedCurve.StartTangentOut(nextCurve)).Direction;
            if (dir1.IsZero || dir2.IsZero || Vector.Dot(dir1, dir2) <= 0)
            {
                // Tangents are not parallel so the ray will intersect the curves from both side
                return true;
            }
            return false;
        }

        // Return all the intersections the ray casting through c1 and all the curves in compCurves.
        // ray starts at c1's start point and goes in the middle of the curve and follow the vector len away from plane.Z.
        IList<Collections.Pair<double, CompositeCurve>> FindIntersections(CompositeCurve c1, ICollection<CompositeCurve> compCurves, IPlane plane, double len)
        {
            // The ray starts at the midpoint of c1's first curve and runs perpendicular to its
            // tangent there, within the note plane, for len units. Since len is 1.5 times the
            // diameter of the combined loop bounds, the ray reaches past every loop from any point
            // inside those bounds.
            ITrimmedCurve sourceCurve = c1.StartCurve;
            var startPoint = sourceCurve.MidPoint;
            Direction rayDirection = Vector.Cross(sourceCurve.EvalProportion(0.5).Tangent, plane.DirZ).Direction;
            Point3D endPoint = startPoint + len * rayDirection;
            LineSegment ray = new LineSegment(startPoint, endPoint);

            List<Collections.Pair<double, CompositeCurve>> intersections = new List<Collections.Pair<double, CompositeCurve>>();
            foreach (CompositeCurve compCurve in compCurves)
            {
                // c1 is skipped, so the ray's own starting curve never counts as a hit.
                if (c1 != compCurve)
                {
                    foreach (ITrimmedCurve crv in compCurve.TrimmedCurves)
                    {
                        // Hits at a segment's start or end are filtered by
                        // IsValidIntersectionAtDiscontinuity, because a joint is found once from
                        // each adjacent segment. An interior hit where the curve runs parallel to
                        // the ray is dropped.
                        foreach (var cpx in TrimHelper.IntersectCurves(ray, crv))
                        {
                            if (crv.StartPoint == cpx.Second.Point)
                            {
                                if( !IsValidIntersectionAtDiscontinuity( compCurve, crv, rayDirection, true ) )
                                {
                                    continue;
                                }
                            }
                            else if (crv.EndPoint == cpx.Second.Point)
                            {
                                if( !IsValidIntersectionAtDiscontinuity( compCurve, crv, rayDirection, false ) )
                                {
                                    continue;
                                }
                            }
                            else if (cpx.Second.Tangent.IsParallelTo(rayDirection))
                            {
                                continue;
                            }
                            // Hits stay sorted by ray parameter: a new one goes before the first
                            // entry that is larger by at least LengthAccuracy, so near-equal
                            // parameters keep arrival order. Example: entries 0.2 and 0.6 plus a
                            // new 0.4 give 0.2, 0.4, 0.6.
                            double param = cpx.First.Param;

                            // Insert at the right spot
                            bool justAdd = true;
                            for (int i = 0; i < intersections.Count; i++)
                            {
                                if (Math.Abs(intersections[i].First - param) >= Accuracy.LengthAccuracy &&
                                    intersections[i].First > param)
                                {
                                    intersections.Insert(i, new Pair<double, CompositeCurve>(param, compCurve));
                                    justAdd = false;
                                    break;
                                }
                            }
                            if (justAdd)
                            {
                                intersections.Add(new Pair<double, CompositeCurve>(param, compCurve));
                            }
                        }
                    }
                }
            }

            return intersections;
        }

        /// <summary>
        /// Scans hits nearest first and picks the first curve hit an odd number of times in total,
        /// taking it as the loop that encloses the ray's start. Returns false when every curve is
        /// hit an even number of times. Example: a ray from the hole of an A that crosses the outer
        /// outline once gives a count of 1, which is odd, so the outline becomes the parent.
        /// </summary>
        bool GetOuterLoop(IList<Collections.Pair<double, CompositeCurve>> intersections, out CompositeCurve outerLoop)
        {
            outerLoop = null;
            int numIntersections = intersections.Count;
            for (int i = 0; i < numIntersections; i++)
            {
                CompositeCurve curveToTest = intersections[i].Second;
                // Starts at 1 to count entry i itself.
                int count = 1;
                for (int j = 0; j < numIntersections; j++)
                {
                    if (i != j)
                    {
                        if (intersections[j].Second == curveToTest)
                        {
                            count++;
                        }
                    }
                }
                if (count % 2 == 1)
                {
                    outerLoop = curveToTest;
                    return true;
                }
            }
            return false;
        }

        // Sorts the curves into loops that will be used to create sheet that will be used to create characters.
        // In order to make this work, the curves are assumed to not intersect each other.
        bool TrySortLoops(IPlane plane, ICollection<CompositeCurve> compCurves, out IList<IList<ICollection<ITrimmedCurve>>> sortedLoops)
        {
            sortedLoops = new List<IList<ICollection<ITrimmedCurve>>>();


            // If a bigger shape than our text with the same plane exists, the function below could incorrectly
            // create a surface slightly bigger than it for our resulting characters.
            Box boundingBox = Box.Empty;
            // Determine the bounds used for the ray casting
            foreach (CompositeCurve trc in compCurves)
            {
                // Any open composite fails the whole glyph, and OnGlyphClose then disposes all
                // bodies.
                if (!trc.IsClosed)
                {
                    sortedLoops = null;
                    return false;
                }
                // Box.Empty is replaced by the first loop's bounds rather than united with it.
                if (boundingBox.IsEmpty)
                {
                    boundingBox = trc.GetBoundingBox(Matrix.Identity);
                }
                else
                {
                    boundingBox = Box.Unite(boundingBox, trc.GetBoundingBox(Matrix.Identity));
                }
            }
            // Example: loops spanning a box of diameter 8 give rays of length 12.
            double len = 1.5 * boundingBox.Diameter;

            // Determine the parent-child relation ship between the composite curves.
            // The outerloop will have one entry per child while only creating the child loop for the children
            // Ex: Letter A, Outer loop dictionary will have 1 item with 1 value list of 2 (3). Parent loop is the letter A, the children are the two holes (the triangle), that necessitate the need for separate wire bodies.
            MultiValueDictionary<CompositeCurve, CompositeCurve> outerLoopDict = new MultiValueDictionary<CompositeCurve, CompositeCurve>();
            // Curves with no enclosing loop; parents that have children are removed from it below,
            // so they are not emitted twice.
            Set<CompositeCurve> islandedLoops = new Set<CompositeCurve>();
            foreach (CompositeCurve c1 in compCurves)
            {
                IList<Collections.Pair<double, CompositeCurve>> intersections = FindIntersections(c1, compCurves, plane, len);

                CompositeCurve outerLoopComposite;
                // A curve with an enclosing loop is recorded as that loop's child; otherwise it is
                // a candidate island.
                if (GetOuterLoop(intersections, out outerLoopComposite))
                {
                    outerLoopDict.Add(outerLoopComposite, c1);
                }
                else
                {
                    islandedLoops.Add(c1);
                }
            }

            // Each parent yields one loop list, the parent first and then its children, which
            // OnGlyphClose turns into one sheet with holes.
            foreach (KeyValuePair<CompositeCurve, ICollection<CompositeCurve>> kvp in outerLoopDict)
            {
                islandedLoops.Remove(kvp.Key);
                IList<ICollection<ITrimmedCurve>> loopList = new List<ICollection<ITrimmedCurve>>();
                loopList.Add(new List<ITrimmedCurve>(kvp.Key.TrimmedCurves));
                foreach (CompositeCurve child in kvp.Value)
                {
                    loopList.Add(new List<ITrimmedCurve>(child.TrimmedCurves));
                }
                sortedLoops.Add(loopList);
            }

            // Remaining islands have no parent and no children, and each becomes a sheet of its
            // own, such as the dot of an i.
            foreach (CompositeCurve c1 in islandedLoops)
            {
                IList<ICollection<ITrimmedCurve>> loopList = new List<ICollection<ITrimmedCurve>>();
                loopList.Add(new List<ITrimmedCurve>(c1.TrimmedCurves));
                sortedLoops.Add(loopList);
            }

            // An empty glyph such as a space gives no loops and succeeds with nothing to add.
            return true;
        }

        /// <summary>
        /// Results of WrapText. Every field defaults to a shared empty collection; WrapText
        /// replaces FoldedNoteSheet, FoldedGlyphs and FlatGlyphs, and sets FoldedNoteSheet to null
        /// when no note sheet was requested.
        /// </summary>
        public class WrapTextData
        {
            public IDictionary<IEvaluation, ISolidBody> FoldedNoteSheet = EmptyDictionary<IEvaluation, ISolidBody>.Default;
            public IDictionary<IFace, IList<ISolidBody>> FoldedGlyphs = EmptyDictionary<IFace, IList<ISolidBody>>.Default;
            public IList<ITrimmedCurve> FoldedStrokes = EmptyList<ITrimmedCurve>.Default;
            public IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> FlatGlyphs = EmptyDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>>.Default;
            public IList<ITrimmedCurve> FlatStrokes = EmptyList<ITrimmedCurve>.Default;
        }

        #endregion

        #region Note deletion helpers

        /// <summary>
        /// Deletes every evaluation whose parent is sheet metal text and leaves evaluations with
        /// other parents untouched. Afterwards only the first such text found is checked: when it
        /// has no note children left, the text and the part containing it are deleted too.
        /// </summary>
        public static void DeleteNotes(ICollection<IEvaluation> evals)
        {
            ISheetMetalText sheetMetalText = null;
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalText sheetMetalTextOpt = eval.Parent as ISheetMetalText;
                if (sheetMetalTextOpt != null)
                {
                    if (sheetMetalText == null)
                    {
                        sheetMetalText = sheetMetalTextOpt;
                    }
                    eval.Delete();
                }
            }

            if (sheetMetalText != null &&
                sheetMetalText.GetChildren<Annotations.INote>().Count == 0)
            {
                IPart containingPart = sheetMetalText.Parent;

                sheetMetalText.Delete();
                containingPart.Delete();
            }
        }

        #endregion
    }
}
