/*
 * Builds the binary graphics payloads that a live review client and a web link client read, and
 * supplies helpers that RenderList uses for datums, face colours and section caching. Both payload
 * methods first call GetDisplays, which walks the parts list and fills two dictionaries with body
 * displays and sketch curve polylines keyed by document and id. A facets writer then streams the
 * bodies, and each method appends its own blocks to the same memory stream in a fixed order that
 * the reader must follow. GetDatumItems, GetPerFaceColors and GetDimFaceColors gather datum render
 * items and per-face colours for a part. The nested cache struct keeps the body sections found for
 * one design section so that they can be reused.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public sealed partial class RenderList
    {
        /// <summary>
        /// Fills the two caller-supplied dictionaries and never clears them, so entries that are
        /// already there stay and a repeated key keeps its first value. Bodies are collected first,
        /// then meshes, then sketch curves. The type flags decide which of the two dictionaries is
        /// filled at all, and an unwanted kind is skipped without touching its dictionary.
        /// </summary>
        private void GetDisplays(GetGraphicsType type, bool useRunTimeId, Dictionary<TargetId<ObjectId>, IBodyDisplay> bodyDisplays, Dictionary<TargetId<ObjectId>, Pair<SketchCurvePolylineData, ObjectId>> curveDisplays)
        {
            // One key variable serves all three loops; each branch assigns it before it is used.
            TargetId<ObjectId> key;
            // A flag test needs every bit of the flag to be set; with BodyDisplays alone only body
            // and mesh displays are gathered, and the curve dictionary stays untouched.
            var wantBodyDisplay = (type & GetGraphicsType.BodyDisplays) == GetGraphicsType.BodyDisplays;
            var wantCurveDisplay = (type & GetGraphicsType.CurveDisplays) == GetGraphicsType.CurveDisplays;

            // Only parts whose item has a display are used, and meshes and sketches are optional
            // and checked for null, while the bodies array is read without a null check.
            foreach (var item in parts)
            {
                var doc = item.part.Context.Document;
                for (var i = 0; i < item.bodies.Length; i++)
                {
                    var bodyItem = item.bodies[i];
                    if (wantBodyDisplay && bodyItem.actualBodyDisplay != null)
                    {
                        // With runtime ids the key pairs the document with ObjectId(0, runtimeId)
                        // of the display; otherwise it uses the id of the master's evaluated body.
                        // Both payload methods pass true.
                        if (useRunTimeId)
                            key = new TargetId<ObjectId>(doc, new ObjectId(0, bodyItem.actualBodyDisplay.runtimeId));
                        else
                            key = new TargetId<ObjectId>(doc, bodyItem.master.eval.Id);
                        // The check keeps the first display found for a key, so a body and a mesh
                        // that share an id yield one entry and no exception from Add.
                        if (!bodyDisplays.ContainsKey(key))
                            bodyDisplays.Add(key, bodyItem.actualBodyDisplay);
                    }
                }
                // Meshes use the same keying and first-wins rule as bodies.
                if (item.meshes != null)
                {
                    for (var i = 0; i < item.meshes.Length; i++)
                    {
                        var bodyItem = item.meshes[i];
                        if (wantBodyDisplay && bodyItem.actualBodyDisplay != null)
                        {
                            if (useRunTimeId)
                                key = new TargetId<ObjectId>(doc, new ObjectId(0, bodyItem.actualBodyDisplay.runtimeId));
                            else
                                key = new TargetId<ObjectId>(doc, bodyItem.master.eval.Id);
                            if (!bodyDisplays.ContainsKey(key))
                                bodyDisplays.Add(key, bodyItem.actualBodyDisplay);
                        }
                    }
                }
                // Curves are gathered only when requested and only for parts that have sketches.
                if (wantCurveDisplay && item.sketches != null)
                {
                    // ProcessArguments takes this flag by reference, and the one variable is
                    // shared by every sketch of the part; its value is never read here.
                    bool ignore = false;
                    foreach (var sketchItem in item.sketches)
                    {
                        // A sketch whose ProcessArguments call returns false adds no curves.
                        if (sketchItem.ProcessArguments(false, false, ref ignore))
                        {
                            // The walk uses an empty section plane and the sketch's own visibility
                            // ranges. Each result pairs the curve (Key) with its polyline data
                            // (Value).
                            foreach (var curveData in sketchItem.masterSketchRenderingData.WalkSketchCurves(SectionPlaneInfo.Empty, sketchItem.curveVisibilityRanges, false, null, true))
                            {
                                if (useRunTimeId)
                                    key = new TargetId<ObjectId>(doc, new ObjectId(0, curveData.Value.id));
                                else
                                    key = new TargetId<ObjectId>(doc, curveData.Key.Id);
                                // The curve definition's update state goes with the polyline, and
                                // the payloads later write it as a version index and a value after
                                // the curve id.
                                var updateState = curveData.Key.Definition.UpdateState;
                                // As with bodies, the first polyline stored for a key wins.
                                if (!curveDisplays.ContainsKey(key))
                                    curveDisplays.Add(key, new Pair<SketchCurvePolylineData, ObjectId>(curveData.Value, updateState));
                            }
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Returns one byte array for a live review client. Markup is included only when asked for
        /// and when the host window has a markup object with at least one pen markup entry. The
        /// layout is flags, rendering mode, facets, sketch curves, the connect stream, world scale,
        /// then the projection and markup only when their options are on, so a reader must check
        /// the flags before reading the optional tail.
        /// </summary>
        public byte[] GetLiveReviewGraphics(GraphicsScene scene, GetGraphicsType type, bool addProj, bool addMarkup, bool incremental)
        {
            var bodyDisplays = new Dictionary<TargetId<ObjectId>, IBodyDisplay>();
            var curveDisplays = new Dictionary<TargetId<ObjectId>, Pair<SketchCurvePolylineData, ObjectId>>();
            var hostWindow = scene.HostWindow;
            ConnectMarkUp connectMarkUp = hostWindow.ConnectMarkUp;

            // add markup if visible
            if (connectMarkUp == null || connectMarkUp.PenMarkUp.Count == 0)
                addMarkup = false;
            byte[] res = null;
            // Keys use runtime ids, so they match the runtime ids that the facets writer and the
            // curve records carry.
            GetDisplays(type, true, bodyDisplays, curveDisplays);
            // The writer receives the body dictionary now and writes the bodies later, at the
            // point where Write is called on the stream.
            var wrt = GraphicsSceneContext.GetFacetsWriter(GraphicsSceneContext.FacetsWriterType.LiveReview, bodyDisplays, true, incremental);


            // Names and curves are always flagged, since both sections are always written.
            var flags = GraphicsFlags.HasNames | GraphicsFlags.HasCurves;
            // Incremental wins over projection: HasProjection is set only for a non-incremental
            // request, while the projection values further down depend on addProj alone.
            if (incremental)
                flags |= GraphicsFlags.Incremental;
            else if (addProj)
                flags |= GraphicsFlags.HasProjection;
            if (addMarkup)
                flags |= GraphicsFlags.HasMarkup;
            // Drag is flagged only during a mouse drag whose transform is not the identity.
            if (GraphicsSceneContext.IsMouseDrag && !GraphicsSceneContext.DragTransform.IsIdentity)
                flags |= GraphicsFlags.Drag;



            // The writer and the stream are disposed in nested order; the bytes are taken from the
            // stream after the writer's block ends.
            using (var ms = new System.IO.MemoryStream())
            {
                using (var bw = new System.IO.BinaryWriter(ms))
                {
                    // Flags and rendering mode go out as two 4-byte ints at the start, so a reader
                    // can decide from them which optional sections follow.
                    bw.Write((int)flags);
                    bw.Write((int)(hostWindow.RenderingMode.Value));
                    // The facets writer writes into the same memory stream, so its bytes come
                    // right after the rendering mode and before the sketch count.
                    wrt.Write(ms);

                    // sketches
                    bw.Write(curveDisplays.Count);
                    // Each curve record is its runtime id, the update state's version index and
                    // value, the point count, and then each point as three floats.
                    foreach (var item in curveDisplays.Values)
                    {
                        // This id is the same runtime id that GetDisplays used for the key.
                        bw.Write(item.First.id);
                        bw.Write(item.Second.VersionIndex);
                        bw.Write(item.Second.Value);

                        var pl = item.First.Polyline;
                        // The count is the number of points, not of floats; the reader takes three
                        // floats for each point.
                        bw.Write(pl.Length);
                        foreach (var p in pl)
                        {
                            // Coordinates are narrowed to single precision, so very large or fine
                            // values lose digits in the payload.
                            bw.Write((float)(p.X));
                            bw.Write((float)(p.Y));
                            bw.Write((float)(p.Z));
                        }
                    }

                    // ToConnectStream appends its data between the curves and the world scale, so
                    // its length is not recorded here and the reader must parse it fully to find
                    // the next field.
                    ToConnectStream(bw, scene);

                    // World scale follows directly after the connect stream.
                    bw.Write(scene.WorldScale);

                    if (addProj)
                        foreach (var value in scene.Projection.ToDouble())
                            bw.Write((double)value);

                    // add markup if visible
                    if (addMarkup)
                    {
                        // Markup starts with the markup projection's elements, again with no
                        // count, and then the pixel size.
                        foreach (var value in connectMarkUp.Projection.GetElements())
                            bw.Write(value);
                        bw.Write(connectMarkUp.PixelSize);
                        var penMarkUp = connectMarkUp.PenMarkUp;
                        // The entry count comes before the entries; each entry is a string id and
                        // then its list of markup objects.
                        bw.Write(penMarkUp.Count);
                        foreach (var kv in penMarkUp)
                        {
                            string id = kv.Key;
                            // Strings are written as a length in chars followed by each char on
                            // its own. The writer is built with the default encoding, UTF-8, so a
                            // char outside ASCII takes more than one byte although it counts as
                            // one.
                            bw.Write(id.Length);
                            foreach (var c in id)
                                bw.Write(c);
                            List<ConnectMarkUpObject> value = kv.Value;
                            // The object count covers the whole list, and each object then writes
                            // a type code before its fields.
                            bw.Write(value.Count);
                            foreach (var markUp in value)
                            {
                                int code = 0;
                                // A pen stroke writes code 1, its colour string, its width, and a
                                // point count followed by each point's X, Y and Z.
                                if (markUp is ConnectMarkUpPenStroke)
                                {
                                    code = 1;
                                    bw.Write(code);
                                    var stroke = (ConnectMarkUpPenStroke)markUp;
                                    // Alpha goes out as a 0 to 1 fraction, e.g. 128 gives about
                                    // 0.502; the number uses the invariant culture, so its
                                    // separator is always a period.
                                    string color = string.Format(System.Globalization.CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3})", stroke.Color.R, stroke.Color.G, stroke.Color.B, stroke.Color.A / 255f);
                                    bw.Write(color.Length);
                                    foreach (char c in color)
                                        bw.Write(c);
                                    // Width and path coordinates go out with their declared types,
                                    // unlike the sketch points, which are cast to float.
                                    bw.Write(stroke.Width);
                                    bw.Write(stroke.Path.Count);
                                    foreach (var p in stroke.Path)
                                    {
                                        bw.Write(p.X);
                                        bw.Write(p.Y);
                                        bw.Write(p.Z);
                                    }
                                }
                                else if (markUp is ConnectMarkupLine)
                                {
                                    code = 2;
                                    bw.Write(code);
                                    var line = (ConnectMarkupLine)markUp;
                                    // A line uses the same rgba colour format as a stroke, after
                                    // code 2.
                                    string color = string.Format(System.Globalization.CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3})", line.Color.R, line.Color.G, line.Color.B, line.Color.A / 255f);
                                    bw.Write(color.Length);
                                    foreach (char c in color)
                                        bw.Write(c);
                                    // After the width come the start and end points, three
                                    // coordinates each, and then the two arrow values.
                                    bw.Write(line.Width);
                                    bw.Write(line.Start.X);
                                    bw.Write(line.Start.Y);
                                    bw.Write(line.Start.Z);
                                    bw.Write(line.End.X);
                                    bw.Write(line.End.Y);
                                    bw.Write(line.End.Z);
                                    bw.Write(line.StartArrow);
                                    bw.Write(line.EndArrow);
                                }
                                else if (markUp is ConnectMarkupText)
                                {
                                    code = 3;
                                    bw.Write(code);
                                    var text = (ConnectMarkupText)markUp;
                                    // Text writes code 3, then the font name as a length and
                                    // chars, and then its colour string.
                                    bw.Write(text.Font.Length);
                                    foreach (char c in text.Font)
                                        bw.Write(c);
                                    string color = string.Format(System.Globalization.CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3})", text.Color.R, text.Color.G, text.Color.B, text.Color.A / 255f);
                                    bw.Write(color.Length);
                                    foreach (char c in color)
                                        bw.Write(c);
                                    // After the colour come the height, the anchor point's three
                                    // coordinates, and the text as a length and chars.
                                    bw.Write(text.Height);
                                    bw.Write(text.Point.X);
                                    bw.Write(text.Point.Y);
                                    bw.Write(text.Point.Z);
                                    bw.Write(text.Text.Length);
                                    foreach (char c in text.Text)
                                        bw.Write(c);
                                }
                            }
                        }
                    }

                    // Flushing a memory stream does nothing. Setting Capacity to Length
                    // reallocates the buffer to the exact data size, so the array that GetBuffer
                    // returns has no unused bytes at its end.
                    ms.Flush();
                    ms.Capacity = (int)ms.Length;

                }
                // GetBuffer hands back the stream's own array without copying it; because of the
                // capacity step above, its length equals the payload length.
                res = ms.GetBuffer();
            }
            return res;

        }

        /// <summary>
        /// Returns one byte array for a web link client. It writes a version header, the flags, the
        /// rendering mode and the facets; when the integration option is on it adds mode and filter
        /// bit masks, six colours, the prepared meshes per body and the blocking meshes; then come
        /// the sketch curves, the web link stream, the world scale and the projection. The flags
        /// mark the optional mesh section, so the reader can tell whether it is there.
        /// </summary>
        public byte[] GetWebLinkGraphics(GraphicsScene scene, GetGraphicsType type)
        {
            var bodyDisplays = new Dictionary<TargetId<ObjectId>, IBodyDisplay>();
            var curveDisplays = new Dictionary<TargetId<ObjectId>, Pair<SketchCurvePolylineData, ObjectId>>();
            byte[] res = null;
            GetDisplays(type, true, bodyDisplays, curveDisplays);
            // Unlike the live review call, this call is never incremental.
            var wrt = GraphicsSceneContext.GetFacetsWriter(GraphicsSceneContext.FacetsWriterType.WebLink, bodyDisplays, true, false);



            // HasAmiMeshing is set exactly when the optional mesh section below is written, since
            // both test the same option.
            var flags = GraphicsFlags.HasNames | GraphicsFlags.HasCurves;
            if (IncubatorOptions.MelmedexMeshingIntegration)
                flags |= GraphicsFlags.HasAmiMeshing;

            // The header starts empty and gets two byte fields and a short field set; its Int view
            // goes out as the first 4 bytes.
            var wlVer = WebLinkVersion.Empty;
            wlVer.Byte0 = (byte)'g';
            wlVer.Byte1 = (byte)'x';
            wlVer.Short1 = 1;
            var hostWindow = scene.HostWindow;
            // The visual overrides from the build data are later passed to each blocking item's
            // CheckUpdate.
            IHasVisualOverride overrides = buildData.overrides;


            using (var ms = new System.IO.MemoryStream())
            {
                using (var bw = new System.IO.BinaryWriter(ms))
                {
                    bw.Write(wlVer.Int);
                    bw.Write((int)flags);
                    bw.Write((int)(hostWindow.RenderingMode.Value));
                    // As in the live review payload, the facets go straight into the stream after
                    // the rendering mode.
                    wrt.Write(ms);

                    // The whole block up to the sketches depends on this option; without it the
                    // stream goes on directly with the curve count.
                    if (IncubatorOptions.MelmedexMeshingIntegration)
                    {
                        //mode
                        int nMode = 0;
                        if (GraphicsSceneContext.AmiIntegration)
                            nMode = 1;
                        if (GraphicsSceneContext.amiMeshingAutoUpdate)
                            nMode |= 2;
                        if (GraphicsSceneContext.AmiShowBodySpecifiMesh)
                            nMode |= 4;
                        if (GraphicsSceneContext.AmiShowFaceSpecifiMesh)
                            nMode |= 8;
                        // The mode int is a bit mask: 1, 2, 4 and 8 for the four settings in
                        // order. For example, the first and fourth settings alone give 1 | 8 = 9.
                        bw.Write(nMode);

                        //filters
                        nMode = 0;
                        // The filter int uses the same bit values for the four show settings, so
                        // all four together give 15.
                        if (GraphicsSceneContext.AmiShowDefeatured)
                            nMode = 1;
                        if (GraphicsSceneContext.AmiShowMeshed)
                            nMode |= 2;
                        if (GraphicsSceneContext.AmiShowFailed)
                            nMode |= 4;
                        if (GraphicsSceneContext.AmiShowDirty)
                            nMode |= 8;
                        bw.Write(nMode);

                        //colors
                        bw.Write(GraphicsSceneContext.amiGoodMeshFaceColor.Value);
                        // Six colours follow as the Value of each in a fixed order that the reader
                        // must match.
                        bw.Write(GraphicsSceneContext.amiGoodMeshEdgeColor.Value);
                        bw.Write(GraphicsSceneContext.amiFailedMeshFaceColor.Value);
                        bw.Write(GraphicsSceneContext.amiFailedMeshEdgeColor.Value);
                        bw.Write(GraphicsSceneContext.amiOldMeshFaceColor.Value);
                        bw.Write(GraphicsSceneContext.amiDefMeshFaceColor.Value);
                        // Bodies are counted first because the count must precede their records. A
                        // body counts only when its mesh object exists and is ready, and the
                        // second loop applies the same test.
                        int cnt = 0;
                        foreach (IBodyDisplay bodyDisplay in bodyDisplays.Values)
                        {
                            BodyDisplay jd = bodyDisplay as BodyDisplay;
                            if (jd.melmedexMesh != null && jd.melmedexMesh.ready)
                                cnt++;
                        }
                        // Zero means no body records follow, and the blocking section comes next.
                        bw.Write(cnt);
                        if (cnt > 0)
                        {


                            // These three lists are reused for every face and cleared after each
                            // face is written, so one face's data never carries into the next.
                            var ver = new List<Vector3>();
                            var tri = new List<int>();
                            var quad = new List<int>();
                            IMelmedexFaceMesh faceMesh = null;
                            foreach (IBodyDisplay bodyDisplay in bodyDisplays.Values)
                            {
                                BodyDisplay jd = bodyDisplay as BodyDisplay;
                                // This repeats the test used for the count, so the number of
                                // records written matches the count.
                                if (jd.melmedexMesh != null && jd.melmedexMesh.ready)
                                {
                                    IDesignBody body = jd.Body;
                                    // Faces are counted in a first pass over the same condition
                                    // that the second pass uses, so the face count written matches
                                    // the face records that follow.
                                    int cntFaces = 0;
                                    foreach (IDesignFace face in body.Faces)
                                        if (jd.melmedexBodyMesh.TryGetMesh(face, out faceMesh)
                                            && faceMesh.MeshState != MelmedexMeshState.UnMeshed)
                                            cntFaces++;
                                    // The face count is written even when it is zero, and then the
                                    // body record has nothing after it.
                                    bw.Write(cntFaces);
                                    if (cntFaces > 0)
                                    {
                                        // Body flags: 1 when body graphics are not used, 2 when
                                        // the mesh is pending; both together give 3.
                                        int temp = 0;
                                        if (!GraphicsSceneContext.amiUseBodyGraphics)
                                            temp = 1;
                                        if (jd.melmedexMesh.pending)
                                            temp |= 2;
                                        // A zero and then the runtime id: the same pair that
                                        // GetDisplays builds for its runtime keys.
                                        bw.Write(0);
                                        bw.Write(jd.runtimeId);
                                        bw.Write(temp);
                                        // GetIUnknownForObject adds a COM reference to the region
                                        // mesh display, which the Release call after the face loop
                                        // gives back.
                                        var ptr = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(jd.melmedexBodyMesh.RegionMesh.RegionMeshDisplay);
                                        // The builder wraps the pointer and is used to read facets
                                        // and edges for each face and edge by reference id.
                                        var builder = new D3DHelper.MeshBuildInfo(ptr);
                                        foreach (IDesignFace face in body.Faces)
                                            if (jd.melmedexBodyMesh.TryGetMesh(face, out faceMesh)
                                                && faceMesh.MeshState != MelmedexMeshState.UnMeshed)
                                            {
                                                // Each face record starts with the face id's version
                                                // index and value, then the mesh state and setting
                                                // source as 2-byte shorts.
                                                bw.Write(face.Id.VersionIndex);
                                                bw.Write(face.Id.Value);
                                                bw.Write((short)faceMesh.MeshState);
                                                bw.Write((short)faceMesh.SettingSource);
                                                // Edge data is read only when facets are found. The
                                                // face's own edges and then each edge's lines go
                                                // into the same vertex and quad lists as the facets.
                                                if (builder.TryGetFacets(faceMesh.ReferenceId, ref ver, ref tri))
                                                {
                                                    builder.TryGetEdges(faceMesh.ReferenceId, ref ver, ref quad);
                                                    foreach (var edge in faceMesh.Edges)
                                                    {
                                                        builder.TryGetEdges(edge.EdgeRefId, ref ver, ref quad);
                                                    }
                                                }
                                                // Vertices are written as a count and then three
                                                // components each, followed by the triangle indices
                                                // and the quad indices, each with its own count. If
                                                // no facets were found, all three counts are zero.
                                                bw.Write(ver.Count);
                                                for (int i = 0; i < ver.Count; i++)
                                                {
                                                    Vector3 v=ver[i];
                                                    bw.Write(v.X);
                                                    bw.Write(v.Y);
                                                    bw.Write(v.Z);
                                                }
                                                ver.Clear();
                                                bw.Write(tri.Count);
                                                for (int i = 0; i < tri.Count; i++)
                                                {
                                                    bw.Write(tri[i]);
                                                }
                                                tri.Clear();
                                                bw.Write(quad.Count);
                                                for (int i = 0; i < quad.Count; i++)
                                                {
                                                    bw.Write(quad[i]);
                                                }
                                                quad.Clear();
                                            }
                                        // The reference taken before the face loop is released
                                        // once per body, after all its faces are written.
                                        System.Runtime.InteropServices.Marshal.Release(ptr);
                                    }
                                }
                            }
                        }

                        //blocking meshes
                        {
                            // The first pass refreshes graphics and update state for each blocking
                            // item that has a display, only when blocking is visible, so that the
                            // meshes read below are current.
                            foreach (RenderPartItem item in this.parts)
                            {
                                var doc = item.part.Context.Document;
                                if (item.blocking != null)
                                {
                                    if (hostWindow.IsBlockingVisible)
                                    {
                                        foreach (RenderBlockingItem blocking in item.blocking)
                                        {
                                            if (blocking.Display != null)
                                            {
                                                blocking.Display.EnsureGraphics();
                                                blocking.CheckUpdate(overrides);
                                            }
                                        }
                                    }
                                }
                            }

                            // The list is a member field that is rebuilt on every call, so it
                            // holds only this call's blocking items.
                            globalRenderBlockingItems.Clear();
                            // When blocking is hidden the list stays empty, so a zero count is
                            // written and no blocking records follow.
                            if (hostWindow.IsBlockingVisible)
                            {
                                foreach (RenderPartItem item in this.parts)
                                {
                                    var doc = item.part.Context.Document;
                                    if (item.blocking != null)
                                    {
                                        foreach (RenderBlockingItem blocking in item.blocking)
                                        {
                                            if (blocking.Display != null)
                                            {
                                                this.globalRenderBlockingItems.Add(blocking);
                                            }
                                        }
                                    }
                                }
                            }
                            // Each blocking record is its display's runtime id, a material count,
                            // and then for each material its HexaId and three arrays with counts.
                            bw.Write(this.globalRenderBlockingItems.Count);
                            if (this.globalRenderBlockingItems.Count > 0)
                            {
                                foreach (RenderBlockingItem blocking in this.globalRenderBlockingItems)
                                {
                                    IBlocking originBlocking = blocking.Blocking;
                                    bw.Write(blocking.Display.runtimeId);
                                    bw.Write(originBlocking.BlockMaterials.Count);
                                    foreach (IBlockMaterial blockMaterial in originBlocking.BlockMaterials)
                                    {
                                        // When a material has no mesh, all three arrays are set to
                                        // empty, so that material still writes its id and three
                                        // zero counts.
                                        if (!originBlocking.GetBlockMesh(blockMaterial).TryGetMesh(out Point3D[] vertices, out int[] hexaIndice, out int[] hexIndices, out float[] sizingData))
                                        {
                                            hexIndices = Collections.EmptyArray<int>.Default;
                                            hexaIndice = Collections.EmptyArray<int>.Default;
                                            vertices = Collections.EmptyArray<Point3D>.Default;
                                        }

                                        bw.Write(blockMaterial.HexaId);
                                        // Blocking vertices are narrowed to floats in the same way
                                        // as sketch points.
                                        bw.Write(vertices.Length);
                                        for (int index = 0; index < vertices.Length; index++)
                                        {
                                            Point3D v = vertices[index];
                                            bw.Write((float)(v.X));
                                            bw.Write((float)(v.Y));
                                            bw.Write((float)(v.Z));
                                        }

                                        // Both index arrays are written as a count followed by
                                        // 4-byte ints, the first array before the second.
                                        bw.Write(hexaIndice.Length);
                                        for (int index = 0; index < hexaIndice.Length; index++)
                                        {
                                            bw.Write(hexaIndice[index]);
                                        }

                                        bw.Write(hexIndices.Length);
                                        for (int index = 0; index < hexIndices.Length; index++)
                                        {
                                            bw.Write(hexIndices[index]);
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // sketches
                    bw.Write(curveDisplays.Count);
                    // The sketch curve block has the same layout as in the live review payload.
                    foreach (var item in curveDisplays.Values)
                    {
                        bw.Write(item.First.id);
                        bw.Write(item.Second.VersionIndex);
                        bw.Write(item.Second.Value);

                        var pl = item.First.Polyline;
                        bw.Write(pl.Length);
                        foreach (var p in pl)
                        {
                            bw.Write((float)(p.X));
                            bw.Write((float)(p.Y));
                            bw.Write((float)(p.Z));
                        }
                    }

                    // ToWebLinkStream fills the place that ToConnectStream takes in the live
                    // review payload, just before the world scale.
                    ToWebLinkStream(bw, scene);

                    bw.Write(scene.WorldScale);

                    // Unlike the live review payload, the projection is always written here, again
                    // with no count.
                    foreach (var value in scene.Projection.ToDouble())
                        bw.Write((double)value);

                    // As in the live review payload, the capacity step makes GetBuffer return an
                    // array that holds exactly the payload.
                    ms.Flush();
                    ms.Capacity = (int)ms.Length;

                }
                res = ms.GetBuffer();
            }
            return res;

        }

        /// <summary>
        /// Builds one render item for each datum of the part, matching each one to its old item so
        /// that the old one can be reused or updated. Returns null rather than an empty array when
        /// the part has no datums. oldDatumItems goes to ToDictionary, so it must not be null and
        /// must not hold two items with the same datumMaster, or that call throws.
        /// </summary>
        internal RenderDatumItem[] GetDatumItems(IPart part, IPart partOcc, RenderListBuildData data, IComponent[] path, RenderPartItem item, LineStyleRenderingKey lineStyleRenderingKey, Geometry.IPlane masterSpaceSectionalViewPlane, bool componentTransformsMayHaveChanged, RenderDatumItem[] oldDatumItems)
        {
            // For each datum child, the datum lines and datum points in its curve containers are
            // added first and the datum itself after them.
            var datums = new List<IDatumBase>();
            foreach (var child in part.GetChildren<IDatumBase>())
            {
                foreach (var container in child.GetChildren<Sketch.IDCMSketchCurveContainer>())
                {
                    foreach (var datumLine in container.GetChildren<IDatumLine>())
                        datums.Add(datumLine);
                    foreach (var datumPoint in container.GetChildren<IDatumPoint>())
                        datums.Add(datumPoint);
                }
                datums.Add(child);
            }

            var window = data.window;
            // The window's super sketch datum adds its master's datum children only when it is an
            // implicit section datum whose parent is this part occurrence.
            var superSketchDatum = window.SuperSketchDatum as IImplicitSectionDatum;
            if (superSketchDatum != null && superSketchDatum.Parent.Equals(partOcc))
                datums.AddRange(Occurrence.GetMaster(superSketchDatum).GetChildren<IDatumBase>());

            // The null return is checked before the old items are turned into a dictionary, so
            // with no datums that step never runs.
            if (datums.Count == 0)
                return null; // save space in non-datum case

            var showConstraintTips = window.ShowSketchConstraintTips;
            var result = new List<RenderDatumItem>();
            // The old items are keyed by their datum master, so each new item can find the old
            // item for the same datum.
            var oldDatums = oldDatumItems.ToDictionary(renderDatumItem => renderDatumItem.datumMaster);
            // The root part is looked up once, at the first layout curve, and kept for the rest of
            // the loop.
            bool firstLayoutCurve = true;
            IPart rootPart = null;
            var checkLayoutCurves = window.ShowLayoutCurves;
            foreach (var datum in datums)
            {
                // if it's a layout curve: only check these on the root part (to avoid conflicting updates in multiple threads:
                // rebuilding the RenderDatumItem structure in the non-rootpart)
                if (datum is IPublishedCrossSectionBase)
                {
                    if (firstLayoutCurve)
                    {
                        firstLayoutCurve = false;
                        rootPart = CurrentPartHelper.GetRootPart(window);
                    }
                    // On any other part the layout curve gets no render item at all.
                    if (part != rootPart)
                        continue;
                }

                RenderDatumItem oldRenderDatum;
                //changing the state of the datum probably means there was a change in nonparametric geometry, which will require updating the renderdatum items.
                //this is necessary because performing operations such as fit changeds the state of the sketch and thus the RenderDatumItem
                //resolves to basically the same value as the old RenderDatumItem, so it won't update the curvepolyline stored in the RenderDatumItem.
                oldDatums.TryGetValue(datum, out oldRenderDatum);
                // The old item is null when this datum had none, and the constructor receives the
                // shared constraint collections and the window along with it.
                var item1 = new RenderDatumItem(datum, path, checkLayoutCurves, item, lineStyleRenderingKey, masterSpaceSectionalViewPlane, componentTransformsMayHaveChanged, oldRenderDatum, showConstraintTips, allSketchConstraints, data.newSketchConstraints, data.window);
                result.Add(item1);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Groups the faces of one body by override colour; faces with no usable override go under
        /// Color.Empty. An override is skipped when its colour is Empty, its face is null or
        /// deleted, or the face belongs to another body. For example, faces A, B, C with A and B
        /// red and a face of another body blue give red: [A, B] and Empty: [C].
        /// </summary>
        private static Dictionary<Color, List<IDesignFace>> GetPerFaceColors(IDictionary<INominalFace, Color> overrides, INominalBody nomBody)
        {
            Dictionary<Color, List<IDesignFace>> result = null;

            result = new Dictionary<Color, List<IDesignFace>>();
            Set<INominalFace> coveredFaces = new Set<INominalFace>();
            // Overrides are grouped in dictionary order, so the face order within one colour
            // follows the enumeration order of the overrides.
            foreach (var kv in overrides)
            {
                // An override whose colour is Empty leaves its face uncovered, so that face ends
                // up in the default list.
                if (kv.Value != Color.Empty)
                {
                    INominalFace nomFace = kv.Key;
                    if (nomFace != null && !nomFace.IsDeleted)
                    {
                        if (nomFace.Parent == nomBody)
                        {
                            List<IDesignFace> faces;
                            // The first face seen with a colour creates that colour's list.
                            if (!result.TryGetValue(kv.Value, out faces))
                                result[kv.Value] = faces = new List<IDesignFace>();
                            faces.Add(nomFace);
                            coveredFaces.Add(nomFace);
                        }
                    }
                }
            }

            // Any face of the body not covered by a kept override goes to the default list,
            // keeping the body's own face order.
            var defaultFaces = new List<IDesignFace>();
            foreach (INominalFace nomFace in nomBody.Faces)
            {
                if (!coveredFaces.Contains(nomFace))
                    defaultFaces.Add(nomFace);
            }
            // The Empty key is always set, even to an empty list, so callers can read it without
            // checking first.
            result[Color.Empty] = defaultFaces;

            return result;
        }

        /// <summary>
        /// Maps every face in all master features of the part to a dimmed colour: its body's colour
        /// blended toward white through ColorHelper.BlendColors with 80. Returns null when no faces
        /// are found.
        /// </summary>
        private IDictionary<INominalFace, Color> GetDimFaceColors(IPart part, IHasVisualOverride visualOverrides)
        {
            Dictionary<INominalFace, Color> dimmedFaces = new Dictionary<INominalFace, Color>();

            INominalBody currentNomBody = null;
            Color dimmedFaceColor = Color.Empty;
            foreach (var face in Feature.GetFacesInAllMasterFeatures(part))
            {
                // The colour is worked out again only when the parent body changes, so a run of
                // faces from one body shares one blend. A body whose faces come again later gets
                // the same colour worked out once more.
                if (face.Parent != currentNomBody)
                {
                    currentNomBody = face.Parent;
                    dimmedFaceColor = AppearanceHelper.GetColor(currentNomBody, visualOverrides);
                    dimmedFaceColor = ColorHelper.BlendColors(dimmedFaceColor, Color.White, 80);
                }
                // The indexer overwrites, so a face listed twice keeps one entry.
                dimmedFaces[face] = dimmedFaceColor;
            }
            if (dimmedFaces.Count <= 0)
                return null;
            return dimmedFaces;
        }

        /// <summary>
        /// Zero gives the shared empty array instead of a new zero-length one; a negative count
        /// reaches new T[cnt] and throws there.
        /// </summary>
        T[] CreateArray<T>(int cnt)
        {
            if (cnt == 0)
                return Collections.EmptyArray<T>.Default;
            else
                return new T[cnt];
        }

        private partial struct VisibleBodySectionItemsCache
        {
            /// <summary>
            /// The section that the cached items belong to; GetVisibleBodySectionItems compares it
            /// by reference to decide whether it can reuse them.
            /// </summary>
            private IDesignSection designSection;
            /// <summary>
            /// The section plane when the items were found; TryShare requires it to equal the
            /// section's current plane.
            /// </summary>
            private Geometry.IPlane plane;
            /// <summary>
            /// Pairs of a visible body item and its non-empty body section.
            /// </summary>
            private Pair<RenderBodyItem, IBodySection>[] visibleBodySectionItems;
            /// <summary>
            /// For each cached pair, the position of its body in the visible body items array it
            /// was built from; TryShare uses these positions to find the matching items in a new
            /// array.
            /// </summary>
            private int[] visibleBodySectionItemIndices;
            /// <summary>
            /// The section's body section change state when the items were found; TryShare compares
            /// it with the current state.
            /// </summary>
            private DesignSectionUpdateState lastChangeUpdateState;

            /// <summary>
            /// Forgets the cached section and its items.
            /// </summary>
            internal void Clear()
            {
                // Being a struct, the cache is changed only when these methods are called on the
                // stored field or variable, not on a copy of it.
                this.designSection = null;
                this.plane = null;
                this.visibleBodySectionItems = null;
                this.visibleBodySectionItemIndices = null;
                this.lastChangeUpdateState = default(DesignSectionUpdateState);
            }

            /// <summary>
            /// Takes over the old list's items for the same section when no body section changed
            /// since they were found and the body at each cached index of the new visible body items
            /// is the one the old list had there; the items are then the new list's.
            /// </summary>
            internal bool TryShare(VisibleBodySectionItemsCache old, RenderBodyItem[] oldVisibleBodyItems, RenderBodyItem[] visibleBodyItems, IDesignSection designSection)
            {
                // Sharing needs the same section reference and both cached arrays from the old
                // cache.
                if (old.designSection != designSection || old.visibleBodySectionItems == null || old.visibleBodySectionItemIndices == null)
                    return false;
                // Any body section change or plane change since the old items were found prevents
                // sharing.
                if (old.lastChangeUpdateState != designSection.GetCurrentBodySectionChangeUpdateState() || old.plane != designSection.SectionPlane)
                    return false;
                // Both body item arrays must exist and have equal lengths, so that each cached
                // index is valid in both.
                if (oldVisibleBodyItems == null || visibleBodyItems == null || oldVisibleBodyItems.Length != visibleBodyItems.Length)
                    return false;
                // Each cached index is checked in the new array. For example, indices [0, 2]
                // require that the items at 0 and 2 hold the same bodies as before; the new items
                // are paired with the old sections.
                var items = new Pair<RenderBodyItem, IBodySection>[old.visibleBodySectionItems.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    int index = old.visibleBodySectionItemIndices[i];
                    RenderBodyItem item = visibleBodyItems[index];
                    // A null new item or a different body at any index rejects the share, and the
                    // cache is left untouched.
                    if (item == null || item.Body != oldVisibleBodyItems[index].Body)
                        return false;
                    items[i] = new Pair<RenderBodyItem, IBodySection>(item, old.visibleBodySectionItems[i].Second);
                }
                // Fields are set only after every index passes, so a failed attempt leaves this
                // cache as it was.
                this.designSection = designSection;
                this.plane = old.plane;
                this.visibleBodySectionItems = items;
                // The indices array is the same instance as the old cache's, not a copy.
                this.visibleBodySectionItemIndices = old.visibleBodySectionItemIndices;
                this.lastChangeUpdateState = old.lastChangeUpdateState;
                return true;
            }
            /// <summary>
            /// Returns the body sections that are not empty for the visible body items, computing
            /// them at most once for each section reference.
            /// </summary>
            internal Pair<RenderBodyItem, IBodySection>[] GetVisibleBodySectionItems(RenderBodyItem[] visibleBodyItems, IDesignSection designSection)
            {
                // Empty or null input clears the whole cache, so the next call with items computes
                // again.
                if (visibleBodyItems == null || visibleBodyItems.Length == 0)
                {
                    this.Clear();
                    return Collections.EmptyArray<Pair<RenderBodyItem, IBodySection>>.Default;
                }

                // For the same section reference, the cached array is returned as it is; the items
                // passed in and the section's update state are not compared.
                if (this.designSection == designSection)
                    return visibleBodySectionItems ?? Collections.EmptyArray<Pair<RenderBodyItem, IBodySection>>.Default;
                // The section is recorded before the scan, and the update state and plane are
                // taken after it.
                this.designSection = designSection;
                var items = new LazyList<Pair<RenderBodyItem, IBodySection>>();
                var indices = new LazyList<int>();
                for (int i = 0; i < visibleBodyItems.Length; i++)
                {
                    RenderBodyItem item = visibleBodyItems[i];

                    IBodySection section;
                    // An item whose master has no evaluated body is skipped, as is a body with no
                    // section or an empty one, so it gets neither a pair nor an index.
                    if ((item.master.eval != null) && GraphicsScene.TryGetBodySection(designSection, item.Body, out section) && !section.IsEmpty)
                    {
                        items.Add(new Pair<RenderBodyItem, IBodySection>(item, section));
                        indices.Add(i);
                    }
                }

                // This state, and the plane below, are what TryShare later checks before it reuses
                // these items.
                lastChangeUpdateState = designSection.GetCurrentBodySectionChangeUpdateState();
                // Pairs and indices are filled in step, so entry i of one belongs with entry i of
                // the other.
                this.visibleBodySectionItems = items.ToArray();
                visibleBodySectionItemIndices = indices.ToArray();
                this.plane = designSection.SectionPlane;

                return this.visibleBodySectionItems;
            }
        }
    }
}
