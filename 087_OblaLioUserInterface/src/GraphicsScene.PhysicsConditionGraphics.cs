/*
 * Builds, caches and draws the on-screen markers of physics conditions, and draws their selected
 * or highlighted locations. GetGraphics turns a condition's anchors, locations and location pairs
 * into spheres and arrows once, stores the result in a dictionary on GraphicsSceneContext keyed
 * only by the condition, and returns the stored object on later calls.
 * DrawConditionLocationsSelected fetches that object, then picks a drawing path from the highlight
 * state, the edit mode, the host window's setup mode, the condition type and whether location
 * pairs exist. Most paths call TryGetEvals and Glow between a saved and restored depth and blend
 * state. The contact-pair path streams overlap triangles from shared GraphicsSceneContext arrays
 * into a dynamic vertex buffer in batches of 600 vertices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Geometry;
using DxWrapper;
using Device = DxWrapper.Device;
using EffectHandle = DxWrapper.EffectHandle;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        #region disco

        /// <summary>
        /// Returns the cached marker set for the condition, building it on a cache miss. Because
        /// the key is the condition alone, the hidden faces of whichever window asked first decide
        /// the sphere visibility stored for every later caller.
        /// </summary>
        internal static void GetGraphics(IHostWindow win, IPhysicsConditionDisplay pc, out PcGraphics gx)
        {
            // The shared cache is created on the first call to use it.
            if (GraphicsSceneContext.physicsConditionGraphics == null)
                GraphicsSceneContext.physicsConditionGraphics = new Dictionary<IPhysicsConditionDisplay, PcGraphics>();

            if (!GraphicsSceneContext.physicsConditionGraphics.TryGetValue(pc, out gx))
            {
                Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
                // When the window has no hidden-face entry, hiddenFaces stays null, which the
                // check in the face branch below allows for.
                GraphicsSceneContext.HiddenFacesInternal.TryGetValue(win, out hiddenFaces);
                gx = new PcGraphics();
                List<PcArrow> arrows = new List<PcArrow>();
                List<PcSphere> spheres = new List<PcSphere>();
                // A condition-level anchor gives one sphere, plus an arrow only when the
                // condition's direction is nonzero.
                if (pc.Anchor.IsSet)
                {
                    spheres.Add(new PcSphere(pc.Anchor));
                    if (!pc.Direction.IsZero)
                    {
                        var suppressed = pc.IsSuppressed;
                        arrows.Add(new PcArrow(pc.Anchor, pc.Direction, pc.DisplayType, pc.AnnotationColor, suppressed, false));
                    }
                }
                // Locations take precedence: pairs are read only when Locations is null or empty.
                // An AutomaticContact condition with locations therefore gets no location markers
                // and never reaches the pair branch either.
                if (pc.Locations?.Count > 0)
                {
                    if (pc.PhysicsConditionType != PhysicsConditionType.AutomaticContact)
                    {
                        var suppressed = pc.IsSuppressed;
                        foreach (var location in pc.Locations)
                        {
                            // A location without an anchor contributes neither a sphere nor any of
                            // its arrows.
                            if (location.Anchor.IsSet)
                            {
                                PcSphere sphere = new PcSphere(location.Anchor);
                                // Face spheres are hidden when the face is in this window's hidden
                                // set for its body, and otherwise follow the body's visibility.
                                // Edge spheres follow their parent, other IHasVisibility evals
                                // follow themselves, and any other eval keeps the Visible value
                                // PcSphere starts with.
                                if (location.Eval is INominalFace face)
                                {
                                    HashSet<INominalFace> hiddenFacesFromBody;
                                    if (hiddenFaces != null && hiddenFaces.TryGetValue(face.Parent, out hiddenFacesFromBody) &&
                                        hiddenFacesFromBody.Contains(face))
                                    {
                                        sphere.Visible = false;
                                    }
                                    else
                                        sphere.Visible = AppearanceHelper
                                        .IsVisible(face.Parent, null);
                                }
                                else if (location.Eval is INominalEdge edge)
                                {
                                    sphere.Visible = AppearanceHelper
                                        .IsVisible(edge.Parent, null);
                                }
                                else if (location.Eval is IHasVisibility hasVisibility)
                                {
                                    sphere.Visible = AppearanceHelper.IsVisible(hasVisibility, null);
                                }
                                spheres.Add(sphere);
                                // Each shape location with a nonzero direction becomes an arrow;
                                // without its own anchor it is placed at the location's anchor,
                                // and it takes the suppression flag from the condition.
                                foreach (var arrow in location.ShapeLocations)
                                {
                                    var direction = arrow.Direction;
                                    if (!direction.IsZero)
                                    {
                                        var color = arrow.AnnotationColor;
                                        var type = arrow.DisplayType;
                                        var anchor = arrow.Anchor.IsSet ? arrow.Anchor : location.Anchor;
                                        arrows.Add(new PcArrow(anchor, direction, type, color, suppressed, arrow.IsArrowFlipped));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (pc.LocationPairs?.Count > 0)
                {
                    // Location pairs only add spheres at their anchors, with no visibility check
                    // and no arrows.
                    foreach (var lp in pc.LocationPairs)
                        spheres.Add(new PcSphere(lp.Anchor));
                }
                // Empty lists leave the corresponding PcGraphics array untouched instead of
                // storing a zero-length array.
                if (spheres.Count > 0) gx.spheres = spheres.ToArray();
                if (arrows.Count > 0) gx.arrows = arrows.ToArray();
                GraphicsSceneContext.physicsConditionGraphics.Add(pc, gx);
            }
        }

        /// <summary>
        /// Draws nothing unless the style is a highlight, the condition is edited in place, or the
        /// window is in automatic-contact setup.
        /// </summary>
        internal void DrawConditionLocationsSelected(IPhysicsConditionDisplay pc, SelectionStyle selectionStyle)
        {
            IHostWindow hostWindow = HostWindow;
            GetGraphics(hostWindow, pc, out PcGraphics gx);
            bool isHighlight = selectionStyle.IsHighlightOrCustomHighlight;

            if (isHighlight || pc.EditMode == EditMode.EditInPlace || hostWindow.IsDiscoSetupAutomaticContact)
            {
                if (pc.LocationPairs?.Count > 0)
                {
                    // The setup path applies to automatic contacts during automatic-contact setup
                    // and to manual conditions during condition setup; anything else with pairs
                    // goes to the two branches below.
                    if (hostWindow.IsDiscoSetupAutomaticContact && pc.PhysicsConditionType == PhysicsConditionType.AutomaticContact
                        || hostWindow.IsDiscoSetupConditions && pc.PhysicsConditionType == PhysicsConditionType.Manual)
                    {
                        int activeAlpha;
                        bool glow = true;
                        Dictionary<IPhysicsConditionDisplay, IPhysicsConditionDisplay[]> allContacts = null;
                        // Alpha choice: a PhysicsContactRenderItem uses a4 when highlighted and a3
                        // otherwise. Other primary or secondary types use a3 with glow when
                        // highlighted and a2 without glow otherwise, and only these pass
                        // allContacts on. Non-primary styles use a1.
                        if (selectionStyle.IsPrimaryOrSecondary)
                        {
                            if (pc.GetType() == PhysicsContactRenderItem.type)
                            {
                                activeAlpha = isHighlight ? a4 : a3;
                            }
                            else
                            {
                                allContacts = hostWindow.PhysicsRootItem.allContacts;
                                if (isHighlight)
                                {
                                    activeAlpha = a3;
                                }
                                else
                                {
                                    activeAlpha = a2;
                                    glow = false;
                                }
                            }
                        }
                        else
                        {
                            activeAlpha = a1;
                        }

                        // If TryGetEvals fails, this path draws nothing and the method ends.
                        if (TryGetEvals(this, pc, allContacts, gx))
                        {
                            // The previous depth and blend states are kept so both can be restored
                            // after the passes below.
                            int ds = Gx.Device.SetDepthState(Device.DepthState16);
                            int bs = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                            Color c;

                            int glowWidth = isHighlight ? 9 : 5;
                            // Ghost geometry is drawn before the active geometry, in a cyan pass
                            // given 0 and ghostOne and a magenta pass given ghostOne and ghostAll,
                            // each with its own depth state.
                            if (gx.ghostGx != null)
                            {
                                c = Color.FromArgb(a5, 0, 255, 255);
                                Glow(gx, gx.ghostGx, true, c, false, true, true, isHighlight, c, 0, gx.ghostOne, glowWidth);
                                Gx.Device.SetDepthState(Device.DepthState17);
                                c = Color.FromArgb(a5, 255, 0, 255);
                                Glow(gx, gx.ghostGx, true, c, false, true, true, isHighlight, c, gx.ghostOne, gx.ghostAll, glowWidth);
                            }

                            // Active geometry repeats the same two-colour split using activOne and
                            // activAll, with the alpha and glow chosen above.
                            Gx.Device.SetDepthState(Device.DepthState18);
                            c = Color.FromArgb(activeAlpha, 0, 255, 255);
                            Glow(gx, gx.activGx, false, c, glow, true, true, isHighlight, c, 0, gx.activOne, glowWidth);
                            Gx.Device.SetDepthState(Device.DepthState19);
                            c = Color.FromArgb(activeAlpha, 255, 0, 255);
                            Glow(gx, gx.activGx, false, c, glow, true, true, isHighlight, c, gx.activOne, gx.activAll, glowWidth);

                            Gx.Device.SetDepthState(ds);
                            Gx.Device.SetBlendState(bs);
                            return;
                        }
                    }
                    else if (pc.GetType() == PhysicsContactRenderItem.type)
                    {
                        bool usesCustomHighlight = true;
                        // Overlap triangles are drawn only when per-pair overlap data exists, and
                        // only for the first location pair.
                        if (GraphicsSceneContext.MelteMexverlapPerPair != null)
                        {
                            AssociatedPair associatedPair = pc.LocationPairs[0];
                            // usesCustomHighlight stays true without overlap data; with it, the
                            // marker flag decides whether the glow branch below runs.
                            usesCustomHighlight = GraphicsScene.PhysHighlightContactPairsFromMarker;
                            // For example, a highlight uses alpha 140; otherwise primary or
                            // secondary selection uses 200 and other styles 80.
                            int alpha = isHighlight ? 140 : (selectionStyle.IsPrimaryOrSecondary ? 200 : 80);
                            material.Diffuse = Color.FromArgb(alpha, GraphicsScene.HighlightContactFacePairsColor);

                            GraphicsBufferPosition position = Gx.Device.DynamicPosition;
                            // The dynamic buffer is locked for 600 vertices; k counts the vertices
                            // written since the last flush.
                            Gx.Device.Dynamic.Lock(600, position);

                            Gx.Device.SetMaterial(material);
                            EffectHandle previous = Gx.Device.SetProgram(Device.ShaderBodyFlat);

                            int k = 0;

                            Gx.Device.BeginProgram();
                            // Side lists are matched by index, so differing counts write only a
                            // trace line. The buffer is still unlocked and the program ended
                            // below.
                            if (associatedPair.Side1Evals.Count == associatedPair.Side2Evals.Count)
                            {
                                for (int i = 0; i < associatedPair.Side1Evals.Count; i++)
                                {
                                    var eval1 = associatedPair.Side1Evals[i];
                                    var eval2 = associatedPair.Side2Evals[i];
                                    GraphicsSceneContext.ContactPairKey key = new GraphicsSceneContext.ContactPairKey(eval1, eval2);
                                    GraphicsSceneContext.ContactPairRange range;
                                    // Side pairs with no recorded overlap range are skipped.
                                    if (GraphicsSceneContext.MelteMexverlapPerPair.TryGetValue(key, out range))
                                    {
                                        // The overlap is drawn when either side's parent is
                                        // visible.
                                        if (AppearanceHelper.IsVisible(eval1.Parent as IHasVisibility, null)
                                            || AppearanceHelper.IsVisible(eval2.Parent as IHasVisibility, null))
                                        {
                                            // Each facet takes three consecutive entries of
                                            // MelteMexverlapFacets, read as vertex indices. The
                                            // range is therefore expected to hold a multiple of
                                            // three entries.
                                            for (int j = range.start; j < range.end;)
                                            {
                                                int v1 = (int)GraphicsSceneContext.MelteMexverlapFacets[j++];
                                                int v2 = (int)GraphicsSceneContext.MelteMexverlapFacets[j++];
                                                int v3 = (int)GraphicsSceneContext.MelteMexverlapFacets[j++];
                                                var p1 = GraphicsSceneContext.MelteMexverlapVertices[v1];
                                                var p2 = GraphicsSceneContext.MelteMexverlapVertices[v2];
                                                var p3 = GraphicsSceneContext.MelteMexverlapVertices[v3];
                                                position[k++] = new CustomVertex.PositionOnly(p1.X, p1.Y, p1.Z);
                                                position[k++] = new CustomVertex.PositionOnly(p2.X, p2.Y, p2.Z);
                                                position[k++] = new CustomVertex.PositionOnly(p3.X, p3.Y, p3.Z);

                                                // Since 600 is a multiple of three, k reaches
                                                // exactly 600 after 200 triangles, so a flush never
                                                // splits a triangle; the buffer is drawn, relocked
                                                // and k reset.
                                                if (k >= 600)
                                                {
                                                    Gx.Device.Dynamic.Unlock();
                                                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionOnly.StrideSize);
                                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, k);
                                                    Gx.Device.Dynamic.Lock(600, position);
                                                    k = 0;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else
                                Trace.WriteLine($"tom: Side1Evals.Count: {associatedPair.Side1Evals.Count} Side2Evals.Count: {associatedPair.Side2Evals.Count}, Contact: {pc.ToString()}");
                            // The remainder after the last flush is drawn here. For example, 250
                            // triangles give 750 vertices: 600 are flushed in the loop and 150
                            // drawn here.
                            Gx.Device.Dynamic.Unlock();
                            if (k > 0)
                            {
                                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionOnly.StrideSize);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, k);
                            }
                            Gx.Device.EndProgram();
                            // Restores the program that was active before ShaderBodyFlat.
                            Gx.Device.SetProgram(previous);
                        }

                        // Primary or secondary selection also tints every face on side 1
                        // aquamarine and on side 2 fuchsia, across all pairs; evals that are not
                        // IDesignFace are skipped. This runs whether or not overlap data was
                        // drawn.
                        if (selectionStyle.IsPrimaryOrSecondary)
                        {
                            int alpha = isHighlight ? 100 : 80;
                            var selectionStyle1 = new SelectionStyle(SelectionType.CustomSelect1, Color.FromArgb(alpha, Color.Aquamarine));
                            var selectionStyle2 = new SelectionStyle(SelectionType.CustomSelect1, Color.FromArgb(alpha, Color.Fuchsia));

                            int finaDepthState = Gx.Device.SetDepthState(Device.DepthState16);
                            foreach (var pair in pc.LocationPairs)
                            {
                                foreach (var ev1 in pair.Side1Evals)
                                {
                                    if (ev1 is IDesignFace contactFace)
                                        DrawDesignFace(contactFace, selectionStyle1, true, false);
                                }

                                foreach (var ev1 in pair.Side2Evals)
                                {
                                    if (ev1 is IDesignFace contactFace)
                                        DrawDesignFace(contactFace, selectionStyle2, true, false);
                                }
                            }
                            Gx.Device.SetDepthState(finaDepthState);
                        }
                        else if (usesCustomHighlight)
                        {
                            // Reached without primary or secondary selection; the glow uses the
                            // marker flags for glow and edges.
                            if (TryGetEvals(this, pc, (Dictionary<IPhysicsConditionDisplay, IPhysicsConditionDisplay[]>)null, gx))
                            {
                                int glowWidth = isHighlight ? 13 : 7;
                                // Selected styles use alpha 40 of the selected or
                                // highlight-selected colour; other styles use alpha 20 of the
                                // highlight colour.
                                Color c = selectionStyle.IsPrimaryOrSecondaryOrCustom
                                    ? (isHighlight ? Color.FromArgb(40, facePrimaryHighlightSelected) : Color.FromArgb(40, GraphicsScene.facePrimarySelectColor))
                                    : Color.FromArgb(20, facePrimaryHighlightColor);
                                int ds = Gx.Device.SetDepthState(Device.DepthState16);
                                int bs = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                                Glow(gx, gx.activGx, false, c, PhysGlowContactPairsFromMarker, PhysEdgeContactPairsFromMarker, true, isHighlight, c, 0, gx.activAll, glowWidth);
                                Gx.Device.SetDepthState(ds);
                                Gx.Device.SetBlendState(bs);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Other condition types that have pairs, outside their setup mode.
                        if (TryGetEvals(this, pc, null, gx))
                        {
                            int glowWidth = isHighlight ? 13 : 7;
                            // The depth state is only read here, not set, so the restore below
                            // undoes whatever the preview or the tree glow changes.
                            int ds = Gx.Device.DepthState;
                            int bs = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                            // Overlap preview runs only when per-pair overlap data exists.
                            if (GraphicsSceneContext.MelteMexverlapPerPair != null)
                                PreviewMelteMexverlap(hostWindow, selectionStyle, isHighlight, pc, gx);

                            // The tree flags decide whether the glow runs and whether it shows
                            // glow and edges.
                            if (GraphicsScene.PhysHighlightContactPairsFromTree)
                            {
                                Gx.Device.SetDepthState(Device.DepthState16);
                                Color c = selectionStyle.IsPrimaryOrSecondaryOrCustom
                                    ? (isHighlight ? Color.FromArgb(40, facePrimaryHighlightSelected) : Color.FromArgb(40, GraphicsScene.facePrimarySelectColor))
                                    : Color.FromArgb(20, facePrimaryHighlightColor);
                                Glow(gx, gx.activGx, false, c, GraphicsScene.PhysGlowContactPairsFromTree, GraphicsScene.PhysEdgeContactPairsFromTree, true, isHighlight, c, 0, gx.activAll, glowWidth);
                            }

                            Gx.Device.SetDepthState(ds);
                            Gx.Device.SetBlendState(bs);
                            return;
                        }
                    }
                }
                else
                {
                    // Conditions without location pairs, such as those marked only by anchors or
                    // locations.
                    if (TryGetEvals(this, pc, null, gx))
                    {
                        Color c;
                        int glowWidth = isHighlight ? 13 : 7;

                        // A section plane glows in its own annotation colour at alpha 40; other
                        // types use the selection colours, all at alpha 40.
                        if (pc.PhysicsConditionType == PhysicsConditionType.SectionPlane)
                            c = Color.FromArgb(40, pc.AnnotationColor);
                        else
                            c = selectionStyle.IsPrimaryOrSecondaryOrCustom
                                ? (isHighlight ? Color.FromArgb(40, facePrimaryHighlightSelected) : Color.FromArgb(40, GraphicsScene.facePrimarySelectColor))
                                : Color.FromArgb(40, facePrimaryHighlightColor);

                        int ds = Gx.Device.SetDepthState(Device.DepthState16);
                        int bs = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                        // Whether obscured edges show comes from the
                        // PhysHighlightShowObscuredEdges setting.
                        Glow(gx, gx.activGx, false, c, true, true, GraphicsScene.PhysHighlightShowObscuredEdges, isHighlight, c, 0, gx.activAll, glowWidth);
                        Gx.Device.SetDepthState(ds);
                        Gx.Device.SetBlendState(bs);
                    }
                }
            }
        }
        #endregion
    }
}
