/*
 * Drives an interactive sheet-metal conversion tool with two modes: picking bodies or faces to
 * convert, then assigning junctions, notches, reliefs and square-ups to the converted geometry.
 * Clicks arrive in StartClick and box selections arrive in Select, and both look up per-body
 * analysis results in BodyInfoMap. That map is computed lazily from the active design context and
 * cleared whenever the tool is enabled, the session updates or the state is reset. IsValid filters
 * what may be picked in each mode, and Hint builds the status text from the same cached data.
 * Enabling the tool subscribes its window, session and tool-guide command handlers, and disabling
 * it removes the same ones.
 */
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mode decides both which targets IsValid accepts and what a click does, so every entry point
    /// switches on the reported Mode rather than the stored field.
    /// </summary>
    internal class SmtConvertHandler : AbstractSmtBaseHandler
    {
        //
        // Constructor
        //

        public SmtConvertHandler(IInteractionWindow window) : base(window) { }

        //
        // Mode
        //

        public enum ToolMode
        {
            /// <summary>
            /// Converts picked bodies or faces into sheet metal; StartClick moves on to
            /// AssignJunctions after each conversion.
            /// </summary>
            SelectBodies,
            /// <summary>
            /// Applies junction types, notches, corner and bend reliefs, or square-up checks to
            /// geometry of bodies found in BodyInfoMap.
            /// </summary>
            AssignJunctions
        };

        /// <summary>
        /// Holding Control while the stored mode is AssignJunctions reports SelectBodies, so bodies
        /// can be picked without leaving junction assignment; the setter always writes the stored
        /// mode, and the Control check only affects what the getter reports.
        /// </summary>
        public ToolMode Mode
        {
            get { return (mode == ToolMode.AssignJunctions && ModifierKeyHelper.IsPressed(Keys.Control)) ? ToolMode.SelectBodies : mode; }
            set { mode = value; }
        }
        private ToolMode mode;

        //
        // Select
        //

        public void Select(IEnumerable<IEvaluation> evals)
        {
            // Sharp edges are gathered into one set so they get a single junction call after the
            // loop; an edge repeated in the input is skipped by the Contains check below.
            var edgesToSetSharp = new Set<IEvaluation>();
            // Each entry is one face group that receives its own junction call, so separate bends
            // are not merged into one junction.
            var pairedFacesList = new List<List<IEvaluation>>();
            // Holds every face already placed in a group, partners included, so a partner that
            // also appears in evals is not grouped a second time.
            var pairedResults = new Set<IEvaluation>();
            foreach (var eval in evals)
            {
                if (edgesToSetSharp.Contains(eval) || pairedResults.Contains(eval))
                    continue;

                var nominalBody = eval.GetParent<INominalBody>();
                SmtConvertBodyInfo bodyInfo;
                // Evaluations whose body has no analysis entry are ignored, which includes
                // everything when the map came back empty.
                if (!BodyInfoMap.TryGetValue(nominalBody, out bodyInfo))
                    continue;

                var nomFace = eval as INominalFace;
                if (nomFace != null)
                {
                    // ErrorBendFacePairs maps one face of a bend to its partner; a face found as a
                    // key is grouped with its value, while a face found only as a value needs the
                    // linear search below to recover its key.
                    if (bodyInfo.ErrorBendFacePairs.ContainsKey(nomFace))
                    {
                        var pairedFaces = new List<IEvaluation> { nomFace };
                        INominalFace otherFace;
                        if (bodyInfo.ErrorBendFacePairs.TryGetValue(nomFace, out otherFace))
                            pairedFaces.Add(otherFace);
                        pairedResults.AddRange(pairedFaces);
                        pairedFacesList.Add(pairedFaces);
                    }
                    else if (bodyInfo.ErrorBendFacePairs.ContainsValue(nomFace))
                    {
                        var pairedFaces = new List<IEvaluation> { nomFace };
                        foreach (var pair in bodyInfo.ErrorBendFacePairs)
                        {
                            if (pair.Value != nomFace)
                                continue;

                            pairedFaces.Add(pair.Key);
                            break;
                        }
                        pairedResults.AddRange(pairedFaces);
                        pairedFacesList.Add(pairedFaces);
                    }
                    else
                    {
                        var pairedFaces = new List<IEvaluation>();
                        // A face on neither side of an error pair takes the first bumped bend
                        // collection that contains it, whole, as its group.
                        foreach (var faceCollection in bodyInfo.BumpedBendFacePairs)
                        {
                            if (!faceCollection.Contains(nomFace))
                                continue;

                            pairedFaces.AddRange(faceCollection);
                            break;
                        }
                        pairedResults.AddRange(pairedFaces);
                        pairedFacesList.Add(pairedFaces);
                    }
                }

                var nomEdge = eval as INominalEdge;
                // Only edges listed as sharp for their body are collected; other edges are
                // dropped.
                if (nomEdge != null && bodyInfo.SharpEdges.Contains(nomEdge))
                    edgesToSetSharp.Add(nomEdge);
            }

            // The junction type is read from the sheet metal manager's current setting each time,
            // one call per face group.
            foreach (var pairedFaces in pairedFacesList)
            {
                SmtToolHelper.TrySetJunctionType(Window, pairedFaces, ((IHasSheetMetalManager)Window).SheetMetalManager.CurrentJunctionType, true);
            }

            if (edgesToSetSharp.Any())
                SmtToolHelper.TrySetJunctionType(Window, edgesToSetSharp, ((IHasSheetMetalManager)Window).SheetMetalManager.CurrentJunctionType, true);
        }

        //
        // Tool
        //

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps the handlers below from being subscribed
                // or unsubscribed twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                SetCommandHandlers(value);

                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;

                if (value)
                    Session.Current.Updated += Session_Updated;
                else
                    Session.Current.Updated -= Session_Updated;

                if (value)
                {
                    // Dropping the cache makes the next BodyInfoMap read analyse the model as it
                    // is now rather than as it was when the tool was last active.
                    DecacheBodyMap();

                    // Reading IsBodyInfoMapEmpty builds the map; the tool switches to
                    // AssignJunctions only when some body has analysis results and the current
                    // part is folded sheet metal, otherwise it keeps its previous mode.
                    if (!IsBodyInfoMapEmpty)
                    {
                        var designContext = Window.GetActiveContext<IDesignContext>();
                        if (designContext != null && designContext.CurrentPart.Type == PartType.FoldedSheetMetal)
                            Mode = ToolMode.AssignJunctions;
                    }
                }
            }
        }

        private void Session_Updated(object sender, EventArgs e)
        {
            // Any session update may change the geometry, so the map is cleared and rebuilt lazily
            // on the next read.
            DecacheBodyMap();
        }

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Upselection is forwarded only while assigning junctions; in SelectBodies mode,
            // including while Control is held, the hit list is left untouched.
            switch (Mode)
            {
                case ToolMode.AssignJunctions:
                    SheetMetalUpselector.HandlePreselectionHitListChanged(sender, e);
                    break;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            var window = Window;

            var eval = CurrentContext.Preselection;
            if (eval == null)
            {
                // Clicking empty space clears the cached map and lets the window treat the click
                // as a plain selection.
                ResetState();
                window.HandleSelection(CurrentContext);
                return;
            }

            // Targets refused by IsValid are ignored without updating the scenes.
            if (!IsValid(eval, false, false))
                return;

            switch (Mode)
            {
                // Mode 1 - Select Sheet Metal Bodies.
                case ToolMode.SelectBodies:
                    // IsValid also accepts parts and components in this mode, but only bodies and
                    // faces are converted on click.
                    if (!(eval is INominalBody) && !(eval is INominalFace))
                        return;

                    SelectBodies(CollectionHelper.Collection(eval));
                    Mode = ToolMode.AssignJunctions;
                    break;

                // Mode 2 - Assign Junctions.
                case ToolMode.AssignJunctions:
                    // Assignment tries each step in a fixed order and stops at the first that
                    // applies: bumped collections touching the edge, square-up check, notch,
                    // corner relief, bend relief, error pairs or bumped collections of a face,
                    // then a plain junction; reordering changes which action wins when several
                    // would apply.
                    var nomEdge = eval as INominalEdge;
                    SmtConvertBodyInfo bodyInfo;
                    if (nomEdge != null && BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                    {
                        // Bumped faces form a junction.
                        foreach (var facePair in bodyInfo.BumpedBendFacePairs)
                        {
                            // An edge on either face of a bumped collection converts the whole
                            // collection, not just the edge.
                            if (facePair.ContainsAny(nomEdge.Faces))
                            {
                                SmtToolHelper.TrySetJunctionType(window, facePair.ToArray(), ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType, true);
                                return;                                
                            }
                        }
                    }

                    // Edges listed as non-squared-up go to a square-up check command instead of a
                    // junction, using the user's 2D corner setting.
                    if (nomEdge != null && IsNonSquaredUpEdge(nomEdge))
                    {
                        var smtSettings = UserSettings.Default.SheetMetalSettings;
                        Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, CollectionHelper.Collection(nomEdge), false, smtSettings.Create2DCorners));
                        return;
                    }

                    // The notch, corner relief and bend relief helpers each report whether they
                    // handled the target, so their order decides which one wins.
                    if (SmtToolHelper.TryCreateNotch(window, ((IHasSheetMetalManager)window).SheetMetalManager.CurrentNotchType, CollectionHelper.Collection(eval)))
                        return;

                    if (SmtToolHelper.TryCreateCornerRelief(window, CollectionHelper.Collection(eval)))
                        return;

                    if (SmtToolHelper.TrySetBendReliefs(window, CollectionHelper.Collection(eval), ((IHasSheetMetalManager)window).SheetMetalManager.CurrentReliefType))
                        return;

                    var nomFace = eval as INominalFace;
                    if (nomFace != null && BodyInfoMap.TryGetValue(nomFace.Parent, out bodyInfo))
                    {
                        // A set, so an item reached twice is kept once.
                        var junctionFaces = new Set<IEvaluation>();
                        INominalFace otherFace = null;

                        // Collect error bending faces and its pair face and all sharp edges to create a junction by type.
                        if (bodyInfo.ErrorBendFacePairs.ContainsKey(nomFace))
                        {
                            junctionFaces.Add(eval);
                            bodyInfo.ErrorBendFacePairs.TryGetValue(nomFace, out otherFace);
                        }
                        else if (bodyInfo.ErrorBendFacePairs.ContainsValue(nomFace))
                        {
                            junctionFaces.Add(eval);
                            foreach (var pair in bodyInfo.ErrorBendFacePairs)
                            {
                                if (pair.Value != nomFace)
                                    continue;

                                otherFace = pair.Key;
                                break;
                            }
                        }
                        // Only when a partner was found are both bend faces and every sharp edge
                        // of the body sent as one junction call; this break still reaches
                        // UpdateScenes, while the return paths above skip it.
                        if (otherFace != null)
                        {
                            junctionFaces.Add(otherFace);
                            foreach (var sharpEdge in bodyInfo.SharpEdges)
                            {
                                junctionFaces.Add(sharpEdge);
                            }
                            SmtToolHelper.TrySetJunctionType(window, junctionFaces, ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType, true);
                            break;
                        }

                        // Bumped faces form a junction.
                        foreach (var facePair in bodyInfo.BumpedBendFacePairs)
                        {
                            if (facePair.Contains(nomFace))
                            {
                                SmtToolHelper.TrySetJunctionType(window, facePair.ToArray(), ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType, true);
                                return;
                            }
                        }
                    }

                    // Fallback for any target no earlier step claimed, passing false where the
                    // grouped calls pass true.
                    SmtToolHelper.TrySetJunctionType(window, CollectionHelper.Collection(eval), ((IHasSheetMetalManager)window).SheetMetalManager.CurrentJunctionType, false);
                    break;
            }

            window.UpdateScenes();
        }

        private bool IsNonSquaredUpEdge(INominalEdge nomEdge)
        {
            SmtConvertBodyInfo bodyInfo;
            // False for edges of bodies with no analysis entry as well as for edges not listed as
            // non-squared-up.
            return BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo) && bodyInfo.NonSquaredUpEdges.Contains(nomEdge);
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            switch (Mode)
            {
                // During Mode 1, abort if the selected thing does not refer to a sheet metal body.
                case ToolMode.SelectBodies:
                    return target is IPart || target is IComponent || target is INominalBody || target is INominalFace;

                // During Mode 2, abort if the selected thing is not valid.
                case ToolMode.AssignJunctions:
                    var nomEdge = target as INominalEdge;
                    if (nomEdge != null)
                    {
                        SmtConvertBodyInfo bodyInfo;
                        if (!BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                            return false;

                        // An edge of an analysed body is pickable if it is sharp, needs squaring
                        // up, or would be accepted by the notch command on its own.
                        return bodyInfo.SharpEdges.Contains(nomEdge) ||
                               bodyInfo.NonSquaredUpEdges.Contains(nomEdge) ||
                               CreateSheetMetalNotchCommand.IsValidSelection(CollectionHelper.Collection(target));
                    }

                    var edgePoint = target as IEdgePoint;
                    if (edgePoint != null)
                    {
                        // Of the edge points, only endpoints are pickable.
                        return edgePoint.IsType<EndPoint>();
                    }

                    var junction = target as ISheetMetalJunction;
                    if (junction != null)
                    {
                        // A flange junction may be picked unless the current type is
                        // FlangeJunction; any other junction may be picked only when the current
                        // type differs from its own, so re-applying the same type is refused.
                        if (junction.IsFlangeJunction())
                        {
                            if (((IHasSheetMetalManager)Window).SheetMetalManager.CurrentJunctionType == SheetMetalJunctionType.FlangeJunction)
                                return false; // Flange junction is not allowed on a flange.
                        }
                        else
                        {
                            return junction.Type != ((IHasSheetMetalManager)Window).SheetMetalManager.CurrentJunctionType;
                        }
                        return true;
                    }

                    // Bend reliefs are always pickable in this mode.
                    if (target is ISheetMetalBendRelief)
                        return true;

                    var nomFace = target as INominalFace;
                    if (nomFace != null)
                    {
                        SmtConvertBodyInfo bodyInfo;
                        if (!BodyInfoMap.TryGetValue(nomFace.Parent, out bodyInfo))
                            return false;

                        // A face is pickable if it is on either side of an error bend pair, in any
                        // bumped bend collection, or a valid notch selection by itself.
                        if (bodyInfo.ErrorBendFacePairs.ContainsKey(nomFace) || bodyInfo.ErrorBendFacePairs.ContainsValue(nomFace))
                            return true;

                        foreach (var facePair in bodyInfo.BumpedBendFacePairs)
                        {
                            if (facePair.Contains(nomFace))
                                return true;
                        }
                        return CreateSheetMetalNotchCommand.IsValidSelection(CollectionHelper.Collection(target));
                    }

                    return false;
            }
            return false;
        }

        public override string Hint
        {
            get
            {
                switch (Mode)
                {
                    case ToolMode.SelectBodies:
                        return HintResources.SmtConvertSelectBody;

                    case ToolMode.AssignJunctions:
                        // A preselected edge or face gets a specific hint; anything else, or no
                        // preselection, falls through to the summary text.
                        var evaluation = CurrentContext.Preselection;
                        if (evaluation != null)
                        {
                            var nomEdge = evaluation as INominalEdge;
                            if (nomEdge != null)
                            {
                                if (IsNonSquaredUpEdge(nomEdge))
                                    return HintResources.SmtSharpEdgeSquareUpPlural;

                                return HintResources.SmtConvertSharpEdgeJunction;
                            }
                            if (evaluation is INominalFace)
                                return HintResources.SmtConvertFaceJunction;
                        }

                        var stringBuilder = new StringBuilder();
                        // The field is read instead of BodyInfoMap, so building the hint never
                        // starts the analysis; with no cached map only the change-types text is
                        // shown.
                        if (bodyInfoMap != null)
                        {
                            var sharpEdgeCount = bodyInfoMap.Values.Sum(bodyInfo => bodyInfo.SharpEdges.Count());
                            if (sharpEdgeCount > 0)
                            {
                                stringBuilder.Append(string.Format((sharpEdgeCount == 1) ? HintResources.SmtConvertSharpCountSingular : HintResources.SmtConvertSharpCountPlural, sharpEdgeCount));
                                stringBuilder.Append(' ');
                            }

                            // Each error pair and each bumped collection counts as one bend; for
                            // example 3 sharp edges and 1 bend give the plural sharp text
                            // formatted with 3, then the singular bend text with 1, each followed
                            // by a space, then the change-types text.
                            var bendCount = bodyInfoMap.Values.Sum(bodyInfo => bodyInfo.ErrorBendFacePairs.Count + bodyInfo.BumpedBendFacePairs.Count);
                            if (bendCount > 0)
                            {
                                stringBuilder.Append(string.Format((bendCount == 1) ? HintResources.SmtConvertBendCountSingular : HintResources.SmtConvertBendCountPlural, bendCount));
                                stringBuilder.Append(' ');
                            }
                        }
                        stringBuilder.Append(HintResources.SmtConvertChangeTypes);
                        return stringBuilder.ToString();
                }
                return string.Empty;
            }
        }

        protected override void ResetState()
        {
            // Clearing the cache is the whole reset; the mode is kept.
            bodyInfoMap = null;
        }

        //
        // ToolGuideDialog
        //

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Both buttons use the command names whose handlers SetCommandHandlers registers.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtConvertSelectBodies"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtConvertAssignObjects"));
        }

        //
        // UICommands
        //

        private void SetCommandHandlers(bool add)
        {
            // Passing add as false removes the same handlers, so IsEnabled calls this with the
            // value it uses for the event subscriptions.
            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertSelectBodies", ToolGuideSmtConvertSelectBodies_Execute, ToolGuideSmtConvertSelectBodies_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtConvertAssignObjects", ToolGuideSmtConvertAssignObjects_Execute, ToolGuideSmtConvertAssignObjects_Update, add);
        }

        private void ToolGuideSmtConvertSelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            // Commands are ignored unless this tool is the active one.
            if (!IsActive)
                return;

            Mode = ToolMode.SelectBodies;
        }

        private void ToolGuideSmtConvertSelectBodies_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand uiCommand = (UICommand)sender;
            // Checked follows the reported Mode, so it shows SelectBodies while Control is held
            // during junction assignment.
            uiCommand.Checked = (Mode == ToolMode.SelectBodies);
        }

        private void ToolGuideSmtConvertAssignObjects_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.AssignJunctions;
        }

        private void ToolGuideSmtConvertAssignObjects_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var uiCommand = (UICommand)sender;
            uiCommand.Checked = Mode == ToolMode.AssignJunctions;

            // Enabled if the active part contains a folded sheet metal part.
            uiCommand.Enabled = IsFoldedSheetMetalPart;
        }

        //
        // BodyInfoMap
        //

        private void DecacheBodyMap()
        {
            // Only clears the field; the map is rebuilt on the next BodyInfoMap read.
            bodyInfoMap = null;
        }

        /// <summary>
        /// Null means not yet computed or invalidated; only BodyInfoMap assigns a computed map.
        /// </summary>
        private IDictionary<INominalBody, SmtConvertBodyInfo> bodyInfoMap;

        private void SelectBodies(ICollection<IEvaluation> evals)
        {
            var smtSettings = UserSettings.Default.SheetMetalSettings;
            // Conversion runs as a session command using the user's 2D corner setting.
            Session.Current.ExecuteCommand(new ConvertBodiesToSheetMetalAndCreatePartCommand(Window, evals, smtSettings.Create2DCorners));
        }

        private bool IsBodyInfoMapEmpty
        {
            get
            {
                // Also true for an empty map, which is what BodyInfoMap returns without a design
                // context.
                if (BodyInfoMap.Any(kvp => !kvp.Value.IsEmpty))
                    return false;
                return true;
            }
        }

        public IDictionary<INominalBody, SmtConvertBodyInfo> BodyInfoMap
        {
            get
            {
                if (bodyInfoMap == null)
                {
                    // Without a design context the shared empty dictionary is returned and nothing
                    // is cached, so the next read tries again.
                    var designContext = Window.GetActiveContext<IDesignContext>();
                    if (designContext == null)
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;

                    try
                    {
                        var bodyInfoType = SmtConvertHelper.BodyInfoType.All;
                        // When LegacyBehavior.IsCurrent reports true for this argument, only sharp
                        // edges and unidentified bends are analysed instead of every info type.
                        if (LegacyBehavior.IsCurrent(1.299))
                        {
                            bodyInfoType = SmtConvertHelper.BodyInfoType.SharpEdges | SmtConvertHelper.BodyInfoType.UnidentifiedBends;
                        }
                        bodyInfoMap = SmtConvertHelper.GetSheetMetalBodyInfo(Window, designContext.CurrentPart, bodyInfoType);
                    }
                    catch (CommandInterruptedException e)
                    {
                        // An interrupted analysis is traced and treated as no data; the field
                        // stays null, so a later read retries.
                        Trace.WriteLine(e.Message);
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;
                    }
                }
                return bodyInfoMap;
            }
        }

        private bool IsFoldedSheetMetalPart
        {
            get
            {
                var designContext = Window.GetActiveContext<IDesignContext>();
                if (designContext == null)
                    return false;

                // Walks the current part's parts and stops at the first folded sheet metal part;
                // false without a design context.
                foreach (var part in designContext.CurrentPart.WalkParts)
                {
                    if (part.IsFoldedSheetMetalPart())
                        return true;
                }
                return false;
            }
        }
    }
}
