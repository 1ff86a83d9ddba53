/*
 * Builds the per-face display data of a body from its faceted rendering, and prepares the extra
 * sheet-metal overlays: text glyphs, creases, punch walls and punch caps. InitializeBodyFaceting
 * turns each face rendering into a FaceInfo entry, collects edge ranges into a per-edge map with
 * counts by type, grows the shared meshBox, and then checks that box against the body's bounds.
 * PrepareSheetMetalText fills the text display and gathers creases; UpdateSheetMetalSpecific then
 * updates or disposes that display. For punches, ResetPunchDisplays must run first,
 * UpdatePunchDisplayData then gathers data per cutout pattern, and UpdatePunchDisplays either
 * builds the faceting or tears everything down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Win32;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the graphical display of a body.
    /// </summary>
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyFaceting
    {
        #region Mesh Construction
        /// <summary>
        /// Rebuilds all faceting state from scratch. With a solid body, faces are keyed by IFace
        /// and carry design ids, update states and edge data. Without one, faces are keyed by
        /// ObjectId in perFaceInfoIncomplete and no edge data is built. In both cases the ready
        /// flags are set and the pending transform is cleared.
        /// </summary>
        internal void InitializeBodyFaceting(IBodyRendering bodyRendering, ISolidBody solidBody, FaceUpdateStateProxy updateStateProxy)
        {
            // Discard any existing  mesh
            meshBox = Box.Empty;
            DisposeBoxMesh();
            DisposeBodyMesh();
            // Elapsed time is measured in milliseconds around the whole rebuild and only reported
            // when debug options are on.
            long ms = GraphicsScene.Stopwatch.ElapsedMilliseconds;
            int regions = bodyRendering.FaceRendering.Count;

            {
                // The field is nulled here and only set again at the end if edges were found, so a
                // body with no edges ends with perEdgeInfo null rather than empty.
                perEdgeInfo = null;
                regularEdgesCount = 0;
                laminarEdgesCount = 0;
                tangentEdgesCount = 0;
                softEdgesCount = 0;
                otherEdgesCount = 0;
                flatBendEdgesCount = 0;
                meshVertexCount = 0;
                meshFacetCount = 0;
            }

            if (solidBody != null)
            {
                IBodyForm form = this.Form;

                // The existing dictionary is cleared and reused rather than replaced, so
                // references to it held elsewhere see the new contents.
                if (perFaceInfo == null)
                    perFaceInfo = new Dictionary<IFace, IFaceInfo>();
                else
                    perFaceInfo.Clear();
                // This local shadows the perEdgeInfo field; it is filled by
                // BuildFaceEdgesRendering and the range scan below, and published to the field
                // only when non-empty.
                var perEdgeInfo = new Dictionary<int, EdgeInfo>();
                // Design face ids are looked up only when a body is attached; otherwise
                // FaceInfo.Id keeps its default.
                var patterns = body == null ? null : ((INominalBody)body).Definition.RawFormTemplate;
                foreach (var face in bodyRendering.FaceRendering)
                {
                    FaceInfo faceInfo = new FaceInfo();
                    if (patterns != null)
                        faceInfo.Id = patterns.GetDesignFaceId(face.Key);

                    //store the source update state in the faceInfo:
                    faceInfo.updateState = updateStateProxy.GetUpdateState(face.Key, form);

                    // Every face gets an entry, even one with no facets, so lookups by face
                    // succeed for all faces of the rendering.
                    perFaceInfo.Add(face.Key, faceInfo);
                    if (face.Value != null && face.Value.FacetCount > 0)
                    {
                        IFaceRendering faceRendering = face.Value;
                        // Each face's mesh extends meshBox through the ref argument, so the box
                        // ends up covering every faceted face.
                        BuildFaceRendering(face.Key, faceRendering, faceInfo, ref meshBox, false);
                        if (buildEdgeRendering && faceRendering.EdgeRendering.Count > 0)
                        {
                            BuildFaceEdgesRendering(faceRendering.EdgeRendering, faceInfo, perEdgeInfo, null, null);
                        }
                        meshVertexCount += faceInfo.FacetsVerticesCount;
                        // Facets are triangles, so the index count divided by 3 gives the facet
                        // count; for example, 36 indices give 12 facets.
                        meshFacetCount += faceInfo.FacetsIndicesCount / 3;
                    }
                    else if (Session.ShowDebugOptions)
                    {
                        Trace.WriteLine(String.Format("no faceting for {0}", face.Key.ToString()));
                    }
                }
                isUVReady = true;
                {
                    // The counter array is indexed by the numeric value of each edge's EdgeByType.
                    int[] count = new int[16];
                    foreach (var faceInfo in perFaceInfo)
                    {
                        FaceInfo internalFaceInfo = (FaceInfo)faceInfo.Value;
                        EdgesRanges ranges = internalFaceInfo.GetEdgesRanges();
                        {
                            if (ranges.Count > 0)
                            {
                                for (int index = 0; index < ranges.Count; index++)
                                {
                                    if (ranges[index].count > 0U)
                                    {
                                        EdgeRange key = ranges[index];
                                        // An edge shared by two faces shows up in both faces'
                                        // ranges. Only the first face visited records it, together
                                        // with the position of the range in that face's list, so
                                        // each edge is counted once.
                                        if (!perEdgeInfo.ContainsKey(key.Key))
                                        {
                                            EdgeByType edgeType = key.Type;
                                            EdgeInfo edgeInfo = new EdgeInfo(internalFaceInfo, edgeType, index);
                                            perEdgeInfo.Add(key.Key, edgeInfo);
                                            ++count[(int)edgeType];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Each counter is added to its value from the reset above, which is zero here,
                    // so it ends up holding the number of distinct edges of that type.
                    regularEdgesCount += count[0];
                    laminarEdgesCount += count[1];
                    tangentEdgesCount += count[2];
                    softEdgesCount += count[3];
                    flatBendEdgesCount += count[4];
                    otherEdgesCount += count[15];
                }
                if (perEdgeInfo.Count > 0)
                    this.perEdgeInfo = perEdgeInfo;
            }
            else
            {
                // Without a solid body, faces are keyed by an ObjectId built from the face key
                // with 0 as its first argument. No edge rendering, design id or update state is
                // recorded in this branch.
                this.perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(bodyRendering.FaceRendering.Count);
                foreach (KeyValuePair<IFace, IFaceRendering> keyValuePair in bodyRendering.FaceRendering)
                {
                    FaceInfo faceInfo1 = new FaceInfo();
                    ObjectId key = new ObjectId(0, keyValuePair.Key.Key.Value);
                    this.perFaceInfoIncomplete.Add(key, faceInfo1);
                    if (keyValuePair.Value != null && keyValuePair.Value.FacetCount > 0)
                    {
                        BuildFaceRendering(keyValuePair.Key, keyValuePair.Value, faceInfo1, ref meshBox, false);
                        this.meshVertexCount += faceInfo1.FacetsVerticesCount;
                        this.meshFacetCount += faceInfo1.FacetsIndicesCount / 3;
                    }
                    else if (Session.ShowDebugOptions)
                        Trace.WriteLine(String.Format("no faceting for {0}", (object)keyValuePair.Key.ToString()));
                }
                this.isUVReady = true;
            }
            // The faceting-ready flag is set after both branches, so it is true even when no face
            // had facets.
            isFacetingReady = true;

            // Any transform queued before the rebuild is dropped; the new mesh counts as already
            // in place.
            pendingTransform = Matrix.Identity;
            isTransformPending = false;
            if (body != null)
            {
                // Update and change states are captured so that later comparisons can tell whether
                // the body's definition has moved on since this faceting.
                updateState = GetDefinition(body).UpdateState;
                changeState = GetDefinition(body).ChangeState;
            }

            // The elapsed time in milliseconds is converted to seconds for the trace; for example,
            // 1250 ms prints as 1.250 s.
            ms = GraphicsScene.Stopwatch.ElapsedMilliseconds - ms;
            if (Session.ShowDebugOptions)
            {
                try
                {
                    Trace.WriteLine(String.Format(
                        "gx: {0}: body: {1} ({2} faces faceted) {3:F3} s.",
                        "InitializeBodyFaceting",
                        solidBody == null ? "?" : solidBody.Key.Value.ToString(),
                        regions,
                        (double)ms / 1000));
                }
                catch (Exception)
                {
                    // can happen when someone doesn't wrap the Id() method in a try/catch if the Object has been deleted
                }
            }

            // The mesh box check runs last because it needs the box built up over all the faces
            // above.
            AssertMeshBoxValid();
        }

        /// <summary>
        /// Writes every fill facet of the rendering as an ASCII STL solid to a fixed file path, for
        /// inspection outside the program.
        /// </summary>
        private void DebugWritefacets(IBodyRendering bodyRendering)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:/temp/test.stl"))
            {
                sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "solid \"{0}\"", "test"));
                foreach (var faceRendering in bodyRendering.FaceRendering)
                {
                    IFaceRendering rendering = faceRendering.Value;
                    IList<FacetVertex> vertices = rendering.Vertices;
                    foreach (var strip in rendering.FacetStrips)
                    {
                        foreach (Facet facet in strip.GetFacets(FacetStripType.FillFacet))
                        {
                            FacetVertex vert0 = vertices[facet.Vertex0];
                            FacetVertex vert1 = vertices[facet.Vertex1];
                            FacetVertex vert2 = vertices[facet.Vertex2];
                            Point3D p0 = vert0.Position;
                            Point3D p1 = vert1.Position;
                            Point3D p2 = vert2.Position;
                            // The cross product of two facet edges gives the geometric normal; its
                            // magnitude is zero for a degenerate facet, for example three
                            // collinear points.
                            Vector cross = Vector.Cross(p1 - p0, p2 - p0);
                            double length = cross.Magnitude;

                            bool useNormals = true;
                            Direction direction = Direction.Zero;
                            if (length > 0)
                            {
                                direction = new Direction(cross.X / length, cross.Y / length, cross.Z / length);
                                Vector u = direction.UnitVector;
                                // When the normalized geometric normal has unit length within
                                // tolerance it is used as it is. Otherwise, including the
                                // zero-length case, the three vertex normals are averaged instead.
                                if (Accuracy.LengthIsZero(u.Magnitude - 1))
                                    useNormals = false;
                            }
                            if (useNormals)
                            {
                                Direction d0 = vert0.Normal;
                                Direction d1 = vert1.Normal;
                                Direction d2 = vert2.Normal;
                                direction = ((d0.UnitVector + d1.UnitVector + d2.UnitVector) / 3).Direction;
                            }
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "   facet normal {0} {1} {2}", direction.X, direction.Y, direction.Z));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "      outer loop"));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", p0.X, p0.Y, p0.Z));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", p1.X, p1.Y, p1.Z));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "         vertex {0} {1} {2}", p2.X, p2.Y, p2.Z));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "      endloop"));
                            sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "   endfacet"));
                        }
                    }
                }
                sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "endsolid"));
                sw.Close();
            }
        }
        #endregion

        #region Sheet Metal Special Processing
        /// <summary>
        /// Collects the sheet-metal texts of the part, builds missing glyphs on demand, and feeds
        /// the right glyph set into the shared metalTextDisplay. Folded parts also get their
        /// creases. It returns whether a text display exists, which includes one created by an
        /// earlier call because the display is a field.
        /// </summary>
        internal bool PrepareSheetMetalText(IPart part, ISolidBody solidBody, ISheetMetalUnfoldInfo unfoldInfo, out ICollection<ISheetMetalText> smTexts, out Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases)
        {
            INominalBody nominalBody = null;
            // A flat part takes its texts from the folded body of the unfold info, which is null
            // when there is no unfold info. Any other part uses this display's own body.
            if (part.Type == PartType.SheetMetalFlat)
            {
                if (unfoldInfo != null)
                    nominalBody = unfoldInfo.FoldedBody;
            }
            else
                nominalBody = (INominalBody)body;
            smTexts = SheetMetalText.GetSheetMetalText(part, nominalBody);
            foreach (var smText in smTexts)
            {
                if (smText != null)
                {
                    // Glyphs are built lazily by wrapping the text; if wrapping fails, the glyphs
                    // stay null and the text is skipped below.
                    if (smText.FoldedGlyphs == null)
                    {
                        SheetMetalTextHelper.WrapTextData data;
                        if (new SheetMetalTextHelper().WrapText(part, smText, true, out data))
                            smText.SetGlyphs(data.FoldedNoteSheet, data.FoldedGlyphs, data.FlatGlyphs);
                    }
                    if (smText.FoldedGlyphs != null)
                    {
                        // Folded parts show the folded glyphs. Flat parts show only the flat
                        // glyphs mapped to the solid body being displayed.
                        if (part.Type == PartType.SheetMetalFolded)
                        {
                            if (metalTextDisplay == null)
                                metalTextDisplay = new SheetMetalTextDisplay();
                            metalTextDisplay.AddFaces(smText.FoldedGlyphs);
                        }
                        else
                        {
                            IDictionary<IFace, IList<ISolidBody>> glyphs;
                            if (smText.FlatGlyphs == null)
                            {
                                SheetMetalTextHelper.WrapTextData data;
                                if (new SheetMetalTextHelper().WrapText(part, smText, true, out data))
                                    smText.SetGlyphs(data.FoldedNoteSheet, data.FoldedGlyphs, data.FlatGlyphs);
                            }
                            if (smText.FlatGlyphs != null && smText.FlatGlyphs.TryGetValue(solidBody, out glyphs))
                            {
                                if (metalTextDisplay == null)
                                    metalTextDisplay = new SheetMetalTextDisplay();
                                metalTextDisplay.AddFaces(glyphs);
                            }
                        }
                    }
                }
            }
            // Creases from a previous call are dropped before they are collected again, so the
            // display holds only the creases added below.
            creases = null;
            if (metalTextDisplay != null)
                metalTextDisplay.creases = null;
            if (part.Type == PartType.SheetMetalFolded)
            {
                foreach (var pair in SheetMetalCrossBreak.GetCreases(nominalBody))
                {
                    IFace face = pair.Key;
                    // Faces whose crease curve collection is empty are left out, so the returned
                    // map stays null when no face has creases.
                    if (pair.Value.Second.Count > 0)
                    {
                        if (metalTextDisplay == null)
                            metalTextDisplay = new SheetMetalTextDisplay();
                        if (creases == null)
                            creases = new Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>>();
                        creases.Add(face, pair.Value);
                        foreach (var c in pair.Value.Second)
                            metalTextDisplay.AddCrease(c);
                    }
                }
            }
            return metalTextDisplay != null;
        }

        #region Folded Display
        /// <summary>
        /// Disposes any previous wall and cap displays and starts new ones, with the given
        /// transform applied to the wall display.
        /// </summary>
        private void ResetPunchDisplays(Matrix trans)
        {
            if (punchWallDisplay != null)
                punchWallDisplay.Dispose();
            if (punchCapDisplays != null)
            {
                foreach (KeyValuePair<IFace, PunchCapDisplay> keyValuePair in this.punchCapDisplays)
                    keyValuePair.Value.Dispose();
            }
            punchWallDisplay = new PunchWallDisplay(trans);
            punchCapDisplays = new Dictionary<IFace, PunchCapDisplay>();
        }
        /// <summary>
        /// Rebuilds punch displays for a folded part from every cutout pattern whose first punch
        /// face lies on this solid body. The first pattern whose hole body cannot be obtained stops
        /// the loop and sends failure to UpdatePunchDisplays, which then discards all punch
        /// displays.
        /// </summary>
        private void UpdateSheetMetalFolded(ISolidBody solidBody, IPart part, TessellationInfo tessellationInfo)
        {
            ResetPunchDisplays(Matrix.Identity);
            List<TranslationsBodyRenderingFace1Face2> punchBodies = new List<TranslationsBodyRenderingFace1Face2>();
            bool success = true;
            Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>> patterns = new Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>>();
            // The index counts only the accepted patterns and is passed on as the id of each new
            // cap display.
            short index = 0;
            foreach (var pattern in part.GetChildren<IEvaluationPattern>())
            {
                CutoutPatternInfo info = pattern.CutoutPatternInfo;
                if (info != null)
                {
                    INominalFace punchFace1 = info.PunchFace1;
                    INominalFace punchFace2 = info.PunchFace2;
                    if (punchFace1 != null && !punchFace1.IsDeleted && ((IBodyForm)punchFace1.Parent.Form).Body == solidBody)
                    {
                        success = UpdatePunchDisplayData(punchFace1, punchFace2, pattern, index, punchBodies, patterns, tessellationInfo);
                        if (!success) break;
                        index++;
                    }
                }
            }
            UpdatePunchDisplays(punchBodies, patterns, success);
        }
        /// <summary>
        /// For a flat part, works on the folded part behind the unfold info and places the wall
        /// display with the body's unfold transform, or identity if there is none. Each punch face
        /// is mapped to its first unfolded counterpart.
        /// </summary>
        private void UpdateSheetMetalFlat(ISolidBody solidBody, IPart part, TessellationInfo tessellationInfo)
        {
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfoldInfo != null)
            {
                part = unfoldInfo.FoldedPart;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
                if (behavior != null)
                {
                    ResetPunchDisplays(unfoldInfo.GetTransform((INominalBody)body) ?? Matrix.Identity);
                    bool success = true;
                    List<TranslationsBodyRenderingFace1Face2> punchBodies = new List<TranslationsBodyRenderingFace1Face2>();
                    Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>> patterns = new Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>>();
                    short index = 0;
                    foreach (var pattern in part.GetChildren<IEvaluationPattern>())
                    {
                        CutoutPatternInfo info = pattern.CutoutPatternInfo;
                        if (info != null)
                        {
                            INominalFace punchFace1 = null;
                            foreach (INominalFace face in unfoldInfo.GetUnfoldedNominalFaces(info.PunchFace1))
                            {
                                punchFace1 = face;
                                break;
                            }
                            INominalFace punchFace2 = null;
                            foreach (INominalFace face in unfoldInfo.GetUnfoldedNominalFaces(info.PunchFace2))
                            {
                                punchFace2 = face;
                                break;
                            }
                            if (punchFace1 != null && punchFace2 != null && !punchFace1.IsDeleted && ((IBodyForm)punchFace1.Parent.Form).Body == solidBody)
                            {
                                IEvaluationPatternMember leadMember = CutoutPatternInfo.GetLeadMember(pattern);
                                if (leadMember != null)
                                {
                                    List<INominalFace> faces = new List<INominalFace>(Walk.Filter<INominalFace>(leadMember.Evaluations));
                                    // Patterns whose lead member evaluates to sheet-metal form
                                    // faces are skipped; a lead member with no faces is still
                                    // processed.
                                    if (CollectionHelper.IsEmpty(faces) || !SheetMetalObject.TryGetSheetMetalObject<ISheetMetalForm>(faces, out _))
                                    {
                                        success = UpdatePunchDisplayData(punchFace1, punchFace2, pattern, index, punchBodies, patterns, tessellationInfo);
                                        if (!success) break;
                                        index++;
                                    }
                                }
                            }
                        }
                    }
                    UpdatePunchDisplays(punchBodies, patterns, success);
                }
            }
        }

        /// <summary>
        /// Updates the text display when there are texts or creases. When there are neither, the
        /// display is disposed and cleared, so the next PrepareSheetMetalText creates a fresh one.
        /// </summary>
        private void UpdateSheetMetalSpecific(ISolidBody solidBody, IPart part, ICollection<ISheetMetalText> smTexts, Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
        {
            if (smTexts != null || creases != null)
            {
                if (metalTextDisplay != null)
                    metalTextDisplay.Update(solidBody, creases, tessellationInfo);
            }
            else if (metalTextDisplay != null)
            {
                metalTextDisplay.Dispose();
                metalTextDisplay = null;
            }
        }
        /// <summary>
        /// Adds one wall entry per pattern, holding the hole body, its rendering, the first two
        /// ignored faces and the pattern's transforms. It also records each of those two faces
        /// against the cap display of its design face. It returns false when the pattern has no
        /// hole body.
        /// </summary>
        private bool UpdatePunchDisplayData(INominalFace punchFace1, INominalFace punchFace2, IEvaluationPattern pattern, short index, List<TranslationsBodyRenderingFace1Face2> punchBodies, Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>> patterns, TessellationInfo tessellationInfo)
        {
            ISolidBody body;
            ICollection<IFace> ignoreFaces;
            if (CutoutPatternInfo.TryGetHoleBody(pattern, out body, out ignoreFaces))
            {
                IBodyRendering bodyRendering = body.GetFacetRendering(null, tessellationInfo);
                IFace face1 = null;
                IFace face2 = null;
                // Only the first two ignored faces are used, as the two cap faces; the loop stops
                // once both are set.
                foreach (var face in ignoreFaces)
                {
                    if (face1 == null)
                        face1 = face;
                    else if (face2 == null)
                        face2 = face;
                    else
                        break;
                }
                IList<Matrix> trans = CutoutPatternInfo.GetTransforms(pattern);
                punchBodies.Add(new TranslationsBodyRenderingFace1Face2(trans, body, bodyRendering, face1, face2));
                IFace designFace = punchFace1.ModelerFace;
                PunchCapDisplay display;
                // Cap displays are keyed by design face, so patterns that share a punch face share
                // one cap display, and that display keeps the index of the first pattern that
                // created it.
                if (!punchCapDisplays.TryGetValue(designFace, out display))
                {
                    display = new PunchCapDisplay(index);
                    punchCapDisplays[designFace] = display;
                    patterns.Add(display, new List<Pair<IFace, IFaceRendering>>());
                }
                patterns[display].Add(new Pair<IFace, IFaceRendering>(face1, bodyRendering.FaceRendering[face1]));
                designFace = punchFace2.ModelerFace;
                if (!punchCapDisplays.TryGetValue(designFace, out display))
                {
                    display = new PunchCapDisplay(index);
                    punchCapDisplays[designFace] = display;
                    patterns.Add(display, new List<Pair<IFace, IFaceRendering>>());
                }
                patterns[display].Add(new Pair<IFace, IFaceRendering>(face2, bodyRendering.FaceRendering[face2]));
                return true;
            }
            return false;
        }
        /// <summary>
        /// On success with at least one cap, builds the wall faceting from all punch bodies and
        /// each cap's faceting from its collected faces. Otherwise it disposes and nulls both
        /// displays. This needs ResetPunchDisplays to have run, so that punchWallDisplay is not
        /// null.
        /// </summary>
        private void UpdatePunchDisplays(List<TranslationsBodyRenderingFace1Face2> punchBodies, Dictionary<PunchCapDisplay, List<Pair<IFace, IFaceRendering>>> patterns, bool success)
        {
            if (success && patterns.Count > 0)
            {
                punchWallDisplay.BuildFaceting(punchBodies);
                foreach (var pair in patterns)
                    pair.Key.BuildFaceting(pair.Value);
            }
            else
            {
                if (punchWallDisplay != null)
                    punchWallDisplay.Dispose();
                if (punchCapDisplays != null)
                {
                    foreach (KeyValuePair<IFace, PunchCapDisplay> keyValuePair in this.punchCapDisplays)
                        keyValuePair.Value.Dispose();
                }
                punchWallDisplay = null;
                punchCapDisplays = null;
            }
            // The hole bodies are disposed in every case, after any faceting has been built from
            // their renderings.
            foreach (var punchBody in punchBodies)
                punchBody.body.Dispose();
        }
        #endregion
        #endregion

        #region Validation And Edge Debugging
        /// <summary>
        /// Runs only when the mesh box check option is on, the box is not empty, and the body still
        /// exists. A mismatch is traced rather than thrown.
        /// </summary>
        internal void AssertMeshBoxValid()
        {
            if (Options.Default.CheckMeshBox)
            {
                if (!meshBox.IsEmpty)
                {
                    ISolidBody body = SolidBody;
                    if (body != null && !body.IsDeleted)
                    {
                        Box bodyBox = body.GetBoundingBox(Matrix.Identity);
                        // A mesh box outside the inflated body box is reported to the trace.
                        if (!bodyBox.Inflate(Options.Default.CheckMeshBoxTolerance).Contains(meshBox))
                            Trace.WriteLine("gx: AssertMeshBoxValid: mesh box lies outside the body box");
                    }
                }
            }
        }
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed from builds
        /// without DEBUG. The ranges it fetches are discarded.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugCheckEdgeRange(EdgeInfo edgeInfo)
        {
            // getting the EdgesRanges of each face searches all the facetStrips for edges
            edgeInfo.faceInfo.GetEdgesRanges();
        }
        #endregion
    }
}
