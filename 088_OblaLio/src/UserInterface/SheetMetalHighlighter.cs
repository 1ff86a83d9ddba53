/*
 * Colors the faces of sheet metal bodies shown in an interaction window by feature kind, and draws
 * baseline faces as translucent outlines. The constructor subscribes to session, active context,
 * active tool, current part and settings changes, and each of these calls Update. Update clears
 * the window's overlay appearances, walks the relevant parts to collect per-body face sets, and
 * installs one OverlayAppearance per body with per-face color overrides. The collected map stays
 * in a field so that Render, called separately with a graphics target, draws baselines from the
 * most recent Update. Dispose removes every handler and clears all overlays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds event subscriptions on the window, its session and the user settings, so an instance
    /// must be disposed to stop it reacting to them; the Dispose(bool) override below does the
    /// detaching.
    /// </summary>
    public class SheetMetalHighlighter : Disposable
    {
        /// <summary>
        /// Handlers are attached before the first Update so that no change after construction is
        /// missed. UpdateScenes is called once after the initial overlays have been set.
        /// </summary>
        public SheetMetalHighlighter(IInteractionWindow window)
        {
            this.window = window;
            SetHandlers(true);
            Update();
            window.UpdateScenes();
        }

        // If highlighter has been enabled manually, highlighting will be forced. In this case, we
        // want to have more visual feedback, and use more saturated colors. By default "ForceHighlight"
        // is false, but can be set manually.
        public bool ForceHighlight
        {
            get { return forceHighlight; }
            set
            {
                // Skipping an unchanged value avoids a full rebuild of every body's overlay when
                // the flag is set to what it already is.
                if (value == forceHighlight)
                    return;

                forceHighlight = value;
                Update();
            }
        }

        /// <summary>
        /// Handlers and overlays are removed only on the disposing path, because they involve
        /// managed objects. base.Dispose sits in finally so the base class still runs its cleanup
        /// if unhooking or clearing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    SetHandlers(false);
                    window.ClearAllOverlayAppearances();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Registers a watch on one property of the SheetMetalSettings group, and any change to it
        /// goes through SettingsChanged to a full Update. The interpolated string has no
        /// placeholders, so the group name is the plain literal.
        /// </summary>
        private void AddWatch(string propertyName)
        {
            watchProperties.Add(new WatchSettingsProperty($"SheetMetalSettings", propertyName, SettingsChanged));
        }

        /// <summary>
        /// Attaches with true and detaches with false, keeping both paths in one place so they stay
        /// symmetric. Calls must be paired, true once at construction and false once at disposal;
        /// calling true twice would subscribe twice and add duplicate watches.
        /// </summary>
        void SetHandlers(bool add)
        {
            if (add)
                window.Session.Updated += session_Updated;
            else
                window.Session.Updated -= session_Updated;

            if (add)
                window.ActiveContextChanged += window_ActiveContextChanged;
            else
                window.ActiveContextChanged -= window_ActiveContextChanged;

            if (add)
                window.ActiveToolChanged += window_ActiveToolChanged;
            else
                window.ActiveToolChanged -= window_ActiveToolChanged;

            // On removal the current-part watch is disposed and nulled, and the null check makes a
            // second removal do nothing.
            if (add)
                watchCurrentPart = new WatchWindowCurrentPart(window, window_CurrentPartChanged);
            else if (watchCurrentPart != null)
            {
                watchCurrentPart.Dispose();
                watchCurrentPart = null;
            }

            // These names match the settings read by Update, ShowAny and Render. A highlight
            // setting added there must also be watched here, or changes to it show only after some
            // other event triggers Update.
            if (add)
            {
                AddWatch("HighlightSheets");
                AddWatch("HighlightBaselines");
                AddWatch("HighlightJunctions");
                AddWatch("HighlightReliefs");
                AddWatch("HighlightForms");
                AddWatch("HighlightJoggles");
                AddWatch("HighlightNotches");
                AddWatch("HighlightBeads");
                AddWatch("HighlightHems");
                AddWatch("HighlightGussets");
                AddWatch("HighlightTabs");
                AddWatch("HighlightHinges");
                AddWatch("HighlightMiters");
                AddWatch("HighlightPanelBends");
                AddWatch("BaseColor");
                AddWatch("JunctionColor");
                AddWatch("EdgeReliefColor");
                AddWatch("CornerReliefColor");
                AddWatch("JoggleColor");
                AddWatch("FormColor");
                AddWatch("NotchColor");
                AddWatch("BeadColor");
                AddWatch("HemColor");
                AddWatch("GussetColor");
                AddWatch("TabColor");
                AddWatch("HingeColor");
                AddWatch("MiterColor");
                AddWatch("PanelBendColor");
                // These three watch properties of UserSettings itself rather than the sheet metal
                // group, named through nameof so a rename of the property is caught at compile
                // time.
                watchProperties.Add(new WatchSettingsProperty(string.Empty, nameof(UserSettings.ShowStandardHoles), SettingsChanged));
                watchProperties.Add(new WatchSettingsProperty(string.Empty, nameof(UserSettings.ObjectColorScheme), SettingsChanged));
                watchProperties.Add(new WatchSettingsProperty(string.Empty, nameof(UserSettings.StandardHoleColor), SettingsChanged));
            }
            else
            {
                // Each watch is disposed before the list is cleared, so no removed watch can still
                // call SettingsChanged.
                foreach (var watchProperty in watchProperties)
                    watchProperty.Dispose();
                watchProperties.Clear();
            }
        }

        /// <summary>
        /// This handler and the three below it all trigger a full rebuild; there is no incremental
        /// path, so any change repaints every body's overrides.
        /// </summary>
        protected virtual void window_ActiveContextChanged(object sender, System.EventArgs e)
        {
            Update();
        }

        protected virtual void window_ActiveToolChanged(object sender, System.EventArgs e)
        {
            Update();
        }

        protected virtual void session_Updated(object sender, System.EventArgs e)
        {
            Update();
        }

        protected virtual void window_CurrentPartChanged(object sender, System.EventArgs e)
        {
            Update();
        }

        void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Rebuilds all overlays from scratch. The one exit taken before clearing is a missing
        /// SheetMetalSettings group; every later exit leaves the window with no overlays.
        /// bodyInfoMap is reassigned only when execution reaches GetSheetMetalBodyInfo.
        /// </summary>
        public void Update()
        {
            var settings = UserSettings.Default;
            if (settings.SheetMetalSettings == null)
                return;

            // Clearing first means overrides from an earlier call never survive into this one,
            // including when a check below returns early.
            window.ClearAllOverlayAppearances();

            // ShowAny is true when highlighting is forced or any single toggle is on, so the part
            // walk below is skipped entirely when nothing would be shown.
            if (!ShowAny)
                return;

            // The active context must be a design context whose root and current parts both exist
            // and are not deleted; otherwise there is nothing to color.
            var context = window.GetActiveContext<IDesignContext>();
            if (context == null)
                return;

            if (context.RootPart == null || context.RootPart.IsDeleted)
                return;

            if (context.CurrentPart == null || context.CurrentPart.IsDeleted)
                return;

            // In a drawing window the parts come from the source occurrences of the drawing's
            // instance children, so views of a model are colored by the parts they show. The Set
            // means two views of the same part add it once. With no part-backed instance the root
            // part is used. Any other window uses only the current part.
            var rootParts = new Set<IPart>();

            if (window is IDrawingWindow)
            {
                foreach (var instance in window.Object.GetChildren<IInstance>())
                    if (instance.SourceOccurrence is IPart sourcePart)
                        rootParts.Add(sourcePart);

                if (!rootParts.Any())
                    rootParts.Add(context.RootPart);
            }
            else
                rootParts.Add(context.CurrentPart);

            // Stored in the field because Render reads the same map later to draw baselines
            // without repeating the part walk.
            bodyInfoMap = GetSheetMetalBodyInfo(window, rootParts);
            if (bodyInfoMap == null || bodyInfoMap.Count == 0)
                return;

            var baseColor = settings.SheetMetalSettings.BaseColor;
            var junctionColor = settings.SheetMetalSettings.JunctionColor;
            var edgeReliefColor = settings.SheetMetalSettings.EdgeReliefColor;
            var cornerReliefColor = settings.SheetMetalSettings.CornerReliefColor;
            // The 2D corner relief color has no setting of its own; it is the junction color with
            // saturation multiplied by 2. Forcing multiplies it again by 1.5, so a junction
            // saturation of 0.2 becomes 0.4 here and 0.4 × 1.5 = 0.6 when forced.
            var cornerRelief2DColor = IncreaseSaturation(junctionColor, 2f);
            var formColor = settings.SheetMetalSettings.FormColor;
            var notchColor = settings.SheetMetalSettings.NotchColor;
            var joggleColor = settings.SheetMetalSettings.JoggleColor;
            var beadColor = settings.SheetMetalSettings.BeadColor;
            var hemColor = settings.SheetMetalSettings.HemColor;
            var gussetColor = settings.SheetMetalSettings.GussetColor;
            var tabColor = settings.SheetMetalSettings.TabColor;
            var hingeColor = settings.SheetMetalSettings.HingeColor;
            var miterColor = settings.SheetMetalSettings.MiterColor;
            var panelBendColor = settings.SheetMetalSettings.PanelBendColor;
            
            var hybridSubDColor = Color.Gold;   // hybrid body color is gold
            var hybridCADColor = Color.LightSkyBlue; // hybrid CAD body color is sky blue
            // With the default object color scheme the fixed standard hole color is used and the
            // user's StandardHoleColor setting is ignored.
            var standardHoleColor = settings.ObjectColorScheme == ObjectColorScheme.Default
                ? DefaultObjectColors.StandardHoleColor
                : settings.StandardHoleColor;
            
            // Forcing boosts each feature color's saturation by 1.5. The base sheet color,
            // standard hole color and hybrid colors are left as they are.
            if (forceHighlight)
                {
                    junctionColor = IncreaseSaturation(junctionColor, 1.5f);
                    edgeReliefColor = IncreaseSaturation(edgeReliefColor, 1.5f);
                    cornerReliefColor = IncreaseSaturation(cornerReliefColor, 1.5f);
                    cornerRelief2DColor = IncreaseSaturation(cornerRelief2DColor, 1.5f);
                    formColor = IncreaseSaturation(formColor, 1.5f);
                    notchColor = IncreaseSaturation(notchColor, 1.5f);
                    joggleColor = IncreaseSaturation(joggleColor, 1.5f);
                    beadColor = IncreaseSaturation(beadColor, 1.5f);
                    hemColor = IncreaseSaturation(hemColor, 1.5f);
                    gussetColor = IncreaseSaturation(gussetColor, 1.5f);
                    tabColor = IncreaseSaturation(tabColor, 1.5f);
                    hingeColor = IncreaseSaturation(hingeColor, 1.5f);
                    miterColor = IncreaseSaturation(miterColor, 1.5f);
                    panelBendColor = IncreaseSaturation(panelBendColor, 1.5f);
                }

                // Each body in the map gets a fresh appearance registered with the window, and the
                // face overrides are filled in afterwards.
                foreach (var pair in bodyInfoMap)
                {
                    // Put visual feedback on the body itself
                    var body = pair.Key;
                    var bodyInfo = pair.Value;

                    var appearance = new OverlayAppearance();
                    window.SetOverlayAppearance(body, appearance, true);

                    // Keyed by the master modeler face, and each PopulateColorMap call overwrites
                    // existing keys, so the order of the blocks below sets priority: a face in
                    // both SheetFaces and JunctionFaces ends up with the junction color, and the
                    // hybrid colors, applied last, win over everything.
                    var faceColors = new Dictionary<object, OverlayAppearance.ColorOverride>();

                    // Sheet face colors must not be suppressed by other overrides
                    if (forceHighlight || settings.SheetMetalSettings.HighlightSheets)
                        PopulateColorMap(bodyInfo.SheetFaces, baseColor, faceColors, false);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightJunctions)
                        PopulateColorMap(bodyInfo.JunctionFaces, junctionColor, faceColors);

                    // One toggle controls all three relief sets: edge reliefs, 3D corner reliefs
                    // and 2D corner reliefs.
                    if (forceHighlight || settings.SheetMetalSettings.HighlightReliefs)
                    {
                        PopulateColorMap(bodyInfo.EdgeReliefFaces, edgeReliefColor, faceColors);
                        PopulateColorMap(bodyInfo.CornerReliefFaces3D, cornerReliefColor, faceColors);
                        PopulateColorMap(bodyInfo.CornerReliefFaces2D, cornerRelief2DColor, faceColors);
                    }

                    if (forceHighlight || settings.SheetMetalSettings.HighlightForms)
                        PopulateColorMap(bodyInfo.FormFaces, formColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightNotches)
                        PopulateColorMap(bodyInfo.NotchFaces, notchColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightJoggles)
                        PopulateColorMap(bodyInfo.JoggleFaces, joggleColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightBeads)
                        PopulateColorMap(bodyInfo.BeadFaces, beadColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightHems)
                        PopulateColorMap(bodyInfo.HemFaces, hemColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightGussets)
                        PopulateColorMap(bodyInfo.GussetFaces, gussetColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightTabs)
                        PopulateColorMap(bodyInfo.TabFaces, tabColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightHinges)
                        PopulateColorMap(bodyInfo.HingeFaces, hingeColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightMiters)
                        PopulateColorMap(bodyInfo.MiterFaces, miterColor, faceColors);

                    if (forceHighlight || settings.SheetMetalSettings.HighlightPanelBends)
                        PopulateColorMap(bodyInfo.PanelBendFaces, panelBendColor, faceColors);

                    // Standard holes and hybrid colors follow only their own settings;
                    // forceHighlight does not turn them on.
                    if (settings.ShowStandardHoles)
                        PopulateColorMap(bodyInfo.StandardHoleFaces, standardHoleColor, faceColors);

                    if (settings.ShowHybridBodyColors)
                    {
                        // These Any checks only skip empty sets; PopulateColorMap on an empty set
                        // would add nothing either way.
                        if (bodyInfo.HybridCADFaces.Any())
                            PopulateColorMap(bodyInfo.HybridCADFaces, hybridCADColor, faceColors);
                        
                        if (bodyInfo.HybridSubDFaces.Any())
                            PopulateColorMap(bodyInfo.HybridSubDFaces, hybridSubDColor, faceColors);
                    }

                    // A body with no colored face keeps its empty appearance, and no override map
                    // is set on it.
                    if (faceColors.Count > 0)
                        appearance.SetColorOverrides(faceColors);
                }
            
        }

        /// <summary>
        /// Draws the baseline faces gathered by the last Update as translucent navy face outlines
        /// and sections; the alpha of 100 out of 255 keeps them see-through. Bodies hidden by the
        /// window's visual overrides are skipped. Nothing is drawn before the first Update reaches
        /// the part walk.
        /// </summary>
        public void Render(IGraphics graphics)
        {
            if (bodyInfoMap == null)
                return;

            // Render checks only the HighlightBaselines setting and not forceHighlight.
            // BaselineFaces are also filled only when that setting was on during Update, so
            // forcing alone never shows baselines.
            if (UserSettings.Default.SheetMetalSettings.HighlightBaselines)
            {
                var selectionColor = Color.FromArgb(100, Color.Navy);
                var selectionStyle = new SelectionStyle(SelectionType.BoundaryRepresentation, selectionColor);
                foreach (var pair in bodyInfoMap)
                {
                    if (!AppearanceHelper.IsVisible(pair.Key, window.VisualOverrides))
                        continue;

                    foreach (var baseline in pair.Value.BaselineFaces)
                    {
                        graphics.DrawFace(baseline, selectionStyle, false, true);
                        graphics.DrawFaceSection(baseline, selectionStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Faces that are no longer alive are skipped. Each face is mapped through its master, so
        /// several occurrences of one master face collapse onto the same key, and a later call with
        /// a different color replaces the earlier entry. canSuppressOverride is stored on the
        /// override unchanged.
        /// </summary>
        static void PopulateColorMap(IEnumerable<INominalFace> nomFaces, Color color, IDictionary<object, OverlayAppearance.ColorOverride> nomFacesToColors, bool canSuppressOverride = true)
        {
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.IsAlive())
                {
                    var master = nomFace.GetMaster<INominalFace>();

                    nomFacesToColors[master.ModelerFace] = new OverlayAppearance.ColorOverride {
                        Color = color,
                        CanSuppress = canSuppressOverride
                    };
                }
            }
        }

        /// <summary>
        /// HighlightBaselines counts here even though it colors no faces, so Update still builds
        /// the map Render needs when only baselines are wanted.
        /// </summary>
        bool ShowAny
        {
            get
            {
                if (forceHighlight)
                    return true;

                if (UserSettings.Default.ShowStandardHoles) return true;

                if (UserSettings.Default == null)
                    return false;

                return
                        UserSettings.Default.SheetMetalSettings.HighlightSheets ||
                        UserSettings.Default.SheetMetalSettings.HighlightBaselines ||
                        UserSettings.Default.SheetMetalSettings.HighlightJunctions ||
                        UserSettings.Default.SheetMetalSettings.HighlightReliefs ||
                        UserSettings.Default.SheetMetalSettings.HighlightForms ||
                        UserSettings.Default.SheetMetalSettings.HighlightJoggles ||
                        UserSettings.Default.SheetMetalSettings.HighlightNotches ||
                        UserSettings.Default.SheetMetalSettings.HighlightBeads ||
                        UserSettings.Default.SheetMetalSettings.HighlightHems ||
                        UserSettings.Default.SheetMetalSettings.HighlightGussets ||
                        UserSettings.Default.SheetMetalSettings.HighlightTabs ||
                        UserSettings.Default.SheetMetalSettings.HighlightHinges ||
                        UserSettings.Default.SheetMetalSettings.HighlightMiters ||
                        UserSettings.Default.SheetMetalSettings.HighlightPanelBends ||
                        UserSettings.Default.ShowStandardHoles;
            }
        }

        /// <summary>
        /// Converts to HSV, multiplies only the Saturation component by the factor and converts
        /// back; for example, a factor of 1.5 turns saturation 0.4 into 0.6.
        /// </summary>
        static Color IncreaseSaturation(Color color, float factor)
        {
            var colorHsv = new ColorHsv(color);
            colorHsv.Saturation *= factor;
            return colorHsv.Color;
        }

        /// <summary>
        /// Works in two passes. The first walks every part under each root and collects their
        /// masters in a Set, so a master used by many instances is scanned once; it also keeps the
        /// sheet metal parts themselves, because baselines are resolved per occurrence. The second
        /// pass adds baselines. The result can be empty but is never null.
        /// </summary>
        static IDictionary<INominalBody, BodyInfo> GetSheetMetalBodyInfo(IInteractionWindow window, ICollection<IPart> rootParts)
        {
            var info = new Dictionary<INominalBody, BodyInfo>();
            var baselineParts = new Set<IPart>();

            // Walk the parts and their masters
            var masterParts = new Set<IPart>();
            foreach (var rootPart in rootParts)
            {
                foreach (var part in rootPart.WalkParts)
                {
                    if (part.Type == PartType.SheetMetal)
                        baselineParts.Add(part);

                    // Feature faces are read from masters, which is why PopulateColorMap keys
                    // colors by master faces.
                    masterParts.Add(part.GetMaster<IPart>());
                }
            }

            var ShowStandardHoles = UserSettings.Default.ShowStandardHoles;

            foreach (var masterPart in masterParts)
            {
                // Standard holes and hybrid faces are collected for every master part, sheet metal
                // or not.
                if (ShowStandardHoles)
                    GetStandardHoles(info, masterPart);

                if (UserSettings.Default.ShowHybridBodyColors)
                    GetHybridFaces(info, masterPart);

                if (masterPart.Type == PartType.SheetMetal)
                {
                    // A sheet metal part without a behavior skips only the feature scans; its
                    // holes and hybrid faces were already collected above.
                    var behavior = SheetMetalBehavior.GetBehavior(masterPart);
                    if (behavior == null)
                        continue;

                    GetSheetFaces(masterPart, behavior, info);

                    // Each scan fills its own set, except GetMiters and GetMiterCorners, which
                    // both fill MiterFaces, so miters and miter corners share one color.
                    GetJunctions(info, masterPart);

                    GetBendReliefs(info, masterPart);

                    GetJoggles(info, masterPart);

                    GetForms(info, masterPart);

                    GetNotches(info, masterPart);

                    GetBeads(info, masterPart);

                    GetHems(info, masterPart);

                    GetGussets(info, masterPart);

                    GetCornerReliefs(info, masterPart);

                    GetTabs(info, masterPart);

                    GetHinges(info, masterPart);

                    GetMiters(info, masterPart);

                    GetMiterCorners(info, masterPart);

                    GetPanelBends(info, masterPart);
                }
            }

            // For each sheet metal occurrence, offset relationships on its master whose offset
            // matches the sheet thickness name a baseline face. That face is mapped into the
            // occurrence and kept only if it is planar and its body is visible, or if it has no
            // nominal body parent.
            if (UserSettings.Default.SheetMetalSettings.HighlightBaselines)
            {
                foreach (var part in baselineParts)
                {
                    if (part.Type == PartType.SheetMetal)
                    {
                        var behavior = SheetMetalBehavior.GetBehavior(part);
                        if (behavior == null)
                            continue;

                        foreach (var rel in part.GetMaster<IPart>().GetChildren<IOffsetRelationship>())
                        {
                            // Both sides use Math.Abs, so the sign does not matter: an offset of
                            // -2.0 matches a thickness of 2.0 within the tolerance of
                            // Accuracy.EqualLengths.
                            if (rel.FirstFace != null && rel.SecondFace != null && Accuracy.EqualLengths(Math.Abs(rel.Offset), Math.Abs(behavior.Thickness)))
                            {
                                // Keyed by the master body of the first face, so baselines from
                                // several occurrences of one master all land in that master body's
                                // BodyInfo.
                                var bodyInfo = DemandBodyInfo(rel.FirstFace.Parent.GetMaster<INominalBody>(), info);
                                var baseline = Occurrence.GetEquivalentOccurrence<INominalFace>(part, rel.BaselineFace);

                                if (baseline != null)
                                {
                                    var nomBody = baseline.GetParent<INominalBody>();
                                    if ((nomBody == null || AppearanceHelper.IsVisible(nomBody, window.VisualOverrides)) && baseline.ModelerFace.SurfaceType == SurfaceType.Plane)
                                        bodyInfo.BaselineFaces.Add(baseline);
                                }
                            }
                        }
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// The two faces of an offset relationship spaced exactly one thickness apart are taken as
        /// the two sides of the sheet, and both receive the base color. Both are filed under the
        /// master body of the first face.
        /// </summary>
        static void GetSheetFaces(IPart part, ISheetMetalBehavior behavior, IDictionary<INominalBody, BodyInfo> bodyInfoMap)
        {
            foreach (var rel in part.GetChildren<IOffsetRelationship>())
            {
                if (rel.FirstFace != null && rel.SecondFace != null && Accuracy.EqualLengths(Math.Abs(rel.Offset), Math.Abs(behavior.Thickness)))
                {
                    var face1 = rel.FirstFace;
                    var face2 = rel.SecondFace;
                    var bodyInfo = DemandBodyInfo(face1.Parent.GetMaster<INominalBody>(), bodyInfoMap);
                    bodyInfo.SheetFaces.Add(face1);
                    bodyInfo.SheetFaces.Add(face2);
                }
            }
        }

        /// <summary>
        /// A face with both a topological and a geometric face goes to the SubD set. A face whose
        /// geometric face is not from the facet modeler goes to the CAD set. A face can land in
        /// both, and then the SubD color wins because Update applies it last. The BodyInfo is
        /// created only once some face qualifies, so bodies with no such face get no entry.
        /// </summary>
        static void GetHybridFaces(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var nomBody in part.GetChildren<INominalBody>())
            {
                if (nomBody.Form.Body is IHybridBody)
                {
                    BodyInfo landOnBodyInfo = null;
                    foreach (var face in nomBody.Faces)
                    {
                        var hybridFace = face.ModelerFace as IHybridFace;
                        if (hybridFace == null)
                            continue;

                        if (hybridFace.TopoFace != null && hybridFace.GeomFace != null)
                        {
                            if (landOnBodyInfo == null)
                            {
                                landOnBodyInfo = DemandBodyInfo(nomBody, bodyInfoMap);
                            }

                            landOnBodyInfo.HybridSubDFaces.Add(face);
                        }

                        if (hybridFace.GeomFace != null && hybridFace.GeomFace.Key.Modeler != ModelerImplementation.FacetModeler)
                        {
                            if (landOnBodyInfo == null)
                            {
                                landOnBodyInfo = DemandBodyInfo(nomBody, bodyInfoMap);
                            }

                            landOnBodyInfo.HybridCADFaces.Add(face);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All live faces of one hole are filed under the body of its first live face. Holes whose
        /// faces are all dead add nothing and create no BodyInfo.
        /// </summary>
        static void GetStandardHoles(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var hole in part.GetChildren<INominalHole>())
            {
                if (hole.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.
                BodyInfo parentBodyInfo = null;
                foreach (var face in hole.Faces)
                {
                    if (face.IsAlive())
                    {
                        if (parentBodyInfo == null)
                        {
                            parentBodyInfo = DemandBodyInfo(face.Parent, bodyInfoMap);
                        }

                        parentBodyInfo.StandardHoleFaces.Add(face);
                    }
                }
            }
        }

        /// <summary>
        /// Features whose parent is a cutters part are skipped. Each live face is filed under its
        /// own parent body, so a junction spanning two bodies colors both. The scans below follow
        /// the same pattern.
        /// </summary>
        static void GetJunctions(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach(var junction in part.GetChildren<ISheetMetalJunction>())
            {
                if (junction.Faces.Count == 0 || junction.Parent.Type == PartType.Cutters)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in junction.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).JunctionFaces.Add(face);
                }
            }
        }

        static void GetMiterCorners(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var junction in part.GetChildren<ISheetMetalMiterCorner>())
            {
                if (junction.Parent.Type == PartType.Cutters || junction.Faces.Count == 0) 
                    continue; // Ignore anything created by Stitch.

                foreach (var face in junction.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).MiterFaces.Add(face);
                }
            }
        }

        static void GetMiters(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var junction in part.GetChildren<ISheetMetalMiter>())
            {
                if ( junction.Parent.Type == PartType.Cutters || junction.Faces.Count == 0) 
                    continue; // Ignore anything created by Stitch.

                foreach (var face in junction.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).MiterFaces.Add(face);
                }
            }
        }

        static void GetPanelBends(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var panelBend in part.GetChildren<ISheetMetalPanelBend>())
            {
                if (panelBend.Parent.Type == PartType.Cutters || panelBend.Faces.Count == 0)
                    continue;

                foreach (var face in panelBend.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).PanelBendFaces.Add(face);
                }
            }
        }

        static void GetHinges(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var hinge in part.GetChildren<ISheetMetalHinge>())
            {
                if (hinge.Parent.Type == PartType.Cutters || hinge.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in hinge.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).HingeFaces.Add(face);
                }
            }
        }

        static void GetTabs(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var tab in part.GetChildren<ISheetMetalTab>())
            {
                if (tab.Parent.Type == PartType.Cutters || tab.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in tab.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).TabFaces.Add(face);
                }
            }
        }

        /// <summary>
        /// The choice between the 2D and 3D set is made once per relief, so all of its faces get
        /// the same color.
        /// </summary>
        static void GetCornerReliefs(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var cornerRelief in part.GetChildren<ISheetMetalCornerRelief>())
            {
                if (cornerRelief.Parent.Type == PartType.Cutters || cornerRelief.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                var is2DCorner = cornerRelief.Is2DCorner.Value;

                foreach (var face in cornerRelief.Faces)
                {
                    if (face.IsAlive())
                    {
                        var bodyInfo = DemandBodyInfo(face.Parent, bodyInfoMap);
                        if (is2DCorner)
                            bodyInfo.CornerReliefFaces2D.Add(face);
                        else
                            bodyInfo.CornerReliefFaces3D.Add(face);
                    }
                }
            }
        }

        static void GetGussets(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var gusset in part.GetChildren<ISheetMetalGusset>())
            {
                if (gusset.Parent.Type == PartType.Cutters || gusset.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in gusset.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).GussetFaces.Add(face);
                }
            }
        }

        static void GetHems(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var hem in part.GetChildren<ISheetMetalHem>())
            {
                if (hem.Parent.Type == PartType.Cutters || hem.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in hem.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).HemFaces.Add(face);
                }
            }
        }

        static void GetBeads(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var bead in part.GetChildren<ISheetMetalBead>())
            {
                if (bead.Parent.Type == PartType.Cutters || bead.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in bead.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).BeadFaces.Add(face);
                }
            }
        }

        static void GetNotches(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var notch in part.GetChildren<ISheetMetalNotch>())
            {
                if (notch.Parent.Type == PartType.Cutters || notch.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in notch.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).NotchFaces.Add(face);
                }
            }
        }

        static void GetForms(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var form in part.GetChildren<ISheetMetalForm>())
            {
                if (form.Parent.Type == PartType.Cutters || form.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in form.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).FormFaces.Add(face);
                }
            }
        }

        static void GetJoggles(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var joggle in part.GetChildren<ISheetMetalJoggle>())
            {
                if (joggle.Parent.Type == PartType.Cutters || joggle.Faces.Count == 0)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in joggle.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).JoggleFaces.Add(face);
                }
            }
        }

        /// <summary>
        /// Bend reliefs are filed as edge reliefs. With no face-count check here, an empty Faces
        /// collection simply adds nothing.
        /// </summary>
        static void GetBendReliefs(IDictionary<INominalBody, BodyInfo> bodyInfoMap, IPart part)
        {
            foreach (var bendRelief in part.GetChildren<ISheetMetalBendRelief>())
            {
                if (bendRelief.Parent.Type == PartType.Cutters)
                    continue; // Ignore anything created by Stitch.

                foreach (var face in bendRelief.Faces)
                {
                    if (face.IsAlive())
                        DemandBodyInfo(face.Parent, bodyInfoMap).EdgeReliefFaces.Add(face);
                }
            }
        }

        static ITrimmedCurve GetAxisForNominalHole(INominalHole nomHole)
        {
            var tube = nomHole.Axis;
            var extremes = Interval.Empty;
            foreach (var nomFace in nomHole.Faces)
            {
                if (nomFace.ModelerFace.TryGetExtremesAlongLine(tube, out Interval interval))
                    extremes = Interval.Unite(extremes, interval);
            }

            return extremes.IsEmpty ? null : TrimmedCurve.Create(tube, extremes);
        }

        /// <summary>
        /// Returns the BodyInfo for a body and creates and stores one on first request, so every
        /// collector can add faces without checking first. With the Dictionary built here, a null
        /// body throws.
        /// </summary>
        static BodyInfo DemandBodyInfo(INominalBody nomBody, IDictionary<INominalBody, BodyInfo> bodyInfoMap)
        {
            if (!bodyInfoMap.TryGetValue(nomBody, out BodyInfo info))
            {
                info = new BodyInfo { Body = nomBody };
                bodyInfoMap.Add(nomBody, info);
            }

            return info;
        }

        readonly IInteractionWindow window;
        bool forceHighlight;
        /// <summary>
        /// Null until the first Update reaches GetSheetMetalBodyInfo; Render does nothing while it
        /// is null.
        /// </summary>
        IDictionary<INominalBody, BodyInfo> bodyInfoMap;
        WatchWindowCurrentPart watchCurrentPart;
        /// <summary>
        /// Filled by SetHandlers(true) and disposed and emptied by SetHandlers(false).
        /// </summary>
        List<WatchSettingsProperty> watchProperties = new List<WatchSettingsProperty>();

        /// <summary>
        /// Collects one body's faces by highlight category. The Set fields ignore duplicates, so a
        /// face reported twice for the same category is colored once.
        /// </summary>
        public class BodyInfo
        {
            public INominalBody Body;
            public Set<INominalFace> SheetFaces = new Set<INominalFace>();
            public Set<INominalFace> BaselineFaces = new Set<INominalFace>();
            public Set<INominalFace> JunctionFaces = new Set<INominalFace>();
            public Set<INominalFace> JoggleFaces = new Set<INominalFace>();
            public Set<INominalFace> EdgeReliefFaces = new Set<INominalFace>();
            public Set<INominalFace> CornerReliefFaces3D = new Set<INominalFace>();
            public Set<INominalFace> CornerReliefFaces2D = new Set<INominalFace>();
            public Set<INominalFace> FormFaces = new Set<INominalFace>();
            public Set<INominalFace> NotchFaces = new Set<INominalFace>();
            public Set<INominalFace> BeadFaces = new Set<INominalFace>();
            public Set<INominalFace> HemFaces = new Set<INominalFace>();
            public Set<INominalFace> GussetFaces = new Set<INominalFace>();
            public Set<INominalFace> TabFaces = new Set<INominalFace>();
            public Set<INominalFace> HingeFaces = new Set<INominalFace>();
            public Set<INominalFace> MiterFaces = new Set<INominalFace>();
            public Set<INominalFace> PanelBendFaces = new Set<INominalFace>();
            public Set<INominalFace> StandardHoleFaces = new Set<INominalFace>();
            public List<ITrimmedCurve> StandardHoleAxes = new List<ITrimmedCurve>();
            public Set<INominalFace> HybridSubDFaces = new Set<INominalFace>();
            public Set<INominalFace> HybridCADFaces = new Set<INominalFace>();
        }
    }
}
