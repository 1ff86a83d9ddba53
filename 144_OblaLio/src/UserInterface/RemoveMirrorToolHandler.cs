/*
 * Drives the interactive mirror add/remove tool in an interaction window. It gathers the faces or
 * bodies to act on from the selection, preselection, clicks and triple clicks, and finds their
 * related mirror faces. It then takes a mirror plane from a planar face or a datum and runs
 * RemoveMirrorCommand. The mode decides whether the command creates or removes a mirror, and state
 * moves between selecting objects and selecting the mirror plane. The related faces kept in
 * otherFaces are drawn as secondary highlights by the custom renderer, and Reset clears everything
 * gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class RemoveMirrorToolHandler : AbstractMouseInteractionHandler, ICustomRender
    {
        #region Provate Members

        /// <summary>
        /// In MirrorAddMode the same RemoveMirrorCommand is run with createNew set, and the mode
        /// also picks the next state and the hint text.
        /// </summary>
        MirrorAddRemoveMode mode;

        INominalBody nomBody;

        /// <summary>
        /// nomFace is the first picked master face and nomFace2 its partner face. Both feed the
        /// pairwise RemoveMirrorCommand overload when no selected faces or bodies were collected.
        /// </summary>
        INominalFace nomFace;
        INominalFace nomFace2;

        /// <summary>
        /// nomFaces holds several picked master faces, and otherFaces holds the related mirror
        /// faces that Render highlights. selectedFaces and selectedBodies hold the objects that the
        /// command acts on.
        /// </summary>
        Set<INominalFace> nomFaces;
        Set<INominalFace> otherFaces;
        Set<INominalFace> selectedFaces;
        Set<INominalBody> selectedBodies;

        /// <summary>
        /// mirrorPlane is the geometric plane, and mirrorPlaneEval is the face or datum it came
        /// from; both are passed to the command.
        /// </summary>
        IPlane mirrorPlane;
        IEvaluation mirrorPlaneEval;

        bool clicked; // True if we are in the middle of executing the mirror
        /// <summary>
        /// Set by KeyDown and KeyUp or through IsControlKeyPressed. While it is true, Click
        /// collects several faces and Render draws nothing.
        /// </summary>
        bool isControlKeyPressed;

        MirrorFaceRenderer mirrorRenderer;

        MirrorState state;
        /// <summary>
        /// Set on the first StartClick and never cleared in this class. It gates whether Reset
        /// clears the window selection and whether AbortMouseOperation resets at all.
        /// </summary>
        bool modified;
        int oldNumSelected;

        /// <summary>
        /// The four sets are created once here and later cleared rather than replaced, except in
        /// StartClick, which replaces selectedFaces and selectedBodies.
        /// </summary>
        public RemoveMirrorToolHandler(IInteractionWindow window)
            : base(window)
        {
            nomFaces = new Set<INominalFace>();
            otherFaces = new Set<INominalFace>();
            selectedFaces = new Set<INominalFace>();
            selectedBodies = new Set<INominalBody>();
        }

        #endregion

        #region Properties

        public MirrorAddRemoveMode Mode
        {
            set { mode = value; }
            get { return mode; }
        }

        public bool Modified
        {
            get { return modified; }
        }

        #endregion

        #region Public Methods

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The early return keeps the window events from being subscribed twice.
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value)
                {
                    Window.SelectionChanged += SelectionChanged;
                    Window.KeyDown += KeyDown;
                    Window.KeyUp += KeyUp;
                    // The renderer is created when the handler is enabled and dropped when it is
                    // disabled.
                    if (mirrorRenderer == null)
                        mirrorRenderer = new MirrorFaceRenderer(Window);
                }
                else
                {
                    Window.SelectionChanged -= SelectionChanged;
                    Window.KeyDown -= KeyDown;
                    Window.KeyUp -= KeyUp;
                    mirrorRenderer = null;
                }
            }
        }

        /// <summary>
        /// Escape is consumed only while an operation is under way. It drops the picked faces, the
        /// partner faces and the plane, but unlike Reset it keeps nomFaces, the selected faces and
        /// bodies, and the state.
        /// </summary>
        public override bool ProcessEscape()
        {
            if (clicked)
            {
                clicked = false;
                nomFace = null;
                nomFace2 = null;
                otherFaces.Clear();
                mirrorPlane = null;
                return true;
            }

            return false;
        }

        public void InitFromSelection(ICollection<INominalFace> selectedFaces)
        {
            var context = Window.GetActiveContext<IDesignContext>();
            MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
            // With several selected items, each master face joins nomFaces and its related mirrors
            // join otherFaces, and a second face switches to plane selection. For example, three
            // selected faces leave nomFaces at 3 with state SelectingMirrorPlane.
            if (CurrentContext.Selection.Count > 1)
            {
                foreach (IEvaluation eval in CurrentContext.Selection)
                {
                    // Items that are not faces give no master and are skipped.
                    INominalFace masterNomFace = Occurrence.GetMaster<INominalFace>(eval as INominalFace);
                    if (masterNomFace != null)
                    {
                        MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(masterNomFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.

                        nomFaces.Add(masterNomFace);

                        if (nomFaces.Count > 1)
                            state = MirrorState.SelectingMirrorPlane;
                    }
                }
            }
            else
                if (CurrentContext.Selection.Count == 1)
                {
                    nomFace = Occurrence.GetMaster<INominalFace>(CurrentContext.Selection.GetFirstMember() as INominalFace);
                    MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.
                }

            // A lone gathered face becomes nomFace, so it is handled like a single selection.
            if (nomFaces.Count == 1)
            {
                nomFace = nomFaces.GetFirstMember();
                nomFaces.Clear();
            }
            // clicked marks an operation in progress, which makes MouseOperation report Custom and
            // lets ProcessEscape consume Escape.
            if (nomFace != null || (nomFaces.Count > 1))
                clicked = true;

            // With nomFace set, remove mode goes on to plane selection and add mode goes on to
            // choosing objects to mirror.
            if (nomFace != null)
            {
                if (Mode == MirrorAddRemoveMode.MirrorRemoveMode)
                    state = MirrorState.SelectingMirrorPlane;
                else
                    if (Mode == MirrorAddRemoveMode.MirrorAddMode)
                        state = MirrorState.SelectingObjectsToMirror;
            }
        }

        // Handles when the tool calls HandleSelection
        // in the middle of execution
        protected virtual void SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            // Get the selected/preselected item
            int newNumSelected = CurrentContext.Selection.Count;
            // The face sets are rebuilt on each selection change, but selectedBodies keeps growing
            // across calls until Reset clears it.
            otherFaces.Clear();
            nomFaces.Clear();
            if (newNumSelected > 0)
            {
                // Gets the only item selected
                if (newNumSelected == 1 && CurrentContext.Selection.GetFirstMember() is INominalBody)
                {
                    nomBody = CurrentContext.Selection.GetFirstMember() as INominalBody;
                    selectedBodies.Add(nomBody);
                }
                else
                {
                    foreach (IEvaluation eval in CurrentContext.Selection)
                    {
                        Set<INominalFace> tempOtherFaces = new Set<INominalFace>();

                        if (eval is INominalBody)
                        {
                            INominalBody nomBodySelected = Occurrence.GetMaster(eval) as INominalBody;
                            if (nomBodySelected != null)
                            {
                                selectedBodies.Add(nomBodySelected);

                                foreach (INominalFace nomFaceBody in nomBodySelected.Faces)
                                {
                                    MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFaceBody, tempOtherFaces);
                                    otherFaces.AddRange(tempOtherFaces);
                                    nomFaces.Add(nomFaceBody);
                                }
                            }
                        }
                        else if (eval is INominalFace)
                        {
                            INominalFace nomFace = Occurrence.GetMaster(eval) as INominalFace;
                            if (nomFace != null)
                            {
                                MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFace, tempOtherFaces);
                                otherFaces.AddRange(tempOtherFaces);

                                nomFaces.Add(nomFace);
                            }
                        }
                    }
                }

                // Picked faces are taken out of otherFaces so that only partner faces stay
                // highlighted. For example, selecting faces A and B that mirror each other leaves
                // otherFaces empty.
                otherFaces.RemoveRange(nomFaces);
                // Any gathered face or body moves the tool to plane selection.
                if (nomFaces.Count > 0 || selectedBodies.Count > 0)
                {
                    state = MirrorState.SelectingMirrorPlane;
                    CurrentPartHelper.GetMasterPart(Window); // we need to call this, because CurrentPart is wiped clean after..
                    // this was because of the hack we put in to make things work well with parts that have a link.
                    // FirstPartView knows more about the problem..
                    MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
                }
            }

            oldNumSelected = newNumSelected;
        }

        /// <summary>
        /// Only outside plane selection, and with nothing selected, does the preselected face's
        /// mirror set replace otherFaces, so that hovering previews its partners.
        /// </summary>
        public void PreselectionChanged()
        {
            if (State != MirrorState.SelectingMirrorPlane)
            {
                IInteractionContext context = Window.GetActiveContext<IInteractionContext>();
                if (context == null)
                    return;
                if (context.Selection.Count > 0)
                    return; // We are not sure which preselection is active
                otherFaces.Clear();
                INominalFace nomFace = Occurrence.GetMaster(context.Preselection as INominalFace);
                if (nomFace == null)
                    return;
                MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.
            }
        }

        /// <summary>
        /// Picks the RemoveMirrorCommand overload from what was gathered, in this order. Bodies and
        /// faces together are merged into one face set holding every face of each body; next come
        /// bodies only, then faces only, and last the nomFace/nomFace2 pair with nomFaces.
        /// </summary>
        void ApplyRemoveMirror()
        {
            bool createNew = mode == MirrorAddRemoveMode.MirrorAddMode;

            if (selectedBodies.Count > 0 && selectedFaces.Count > 0)
            {
                Set<INominalFace> faces = new Set<INominalFace>();

                foreach (INominalBody bodySel in selectedBodies)
                {
                    faces.AddRange(bodySel.Faces);
                }                
                faces.AddRange(selectedFaces);
                RemoveMirrorCommand.Execute(Window, faces, mirrorPlane, mirrorPlaneEval, createNew);
            }
            else if (selectedBodies.Count > 0)
                RemoveMirrorCommand.Execute(Window, selectedBodies, mirrorPlane, mirrorPlaneEval, createNew);
            else if (selectedFaces.Count > 0)
                RemoveMirrorCommand.Execute(Window, selectedFaces, mirrorPlane, mirrorPlaneEval, createNew);
            else
                RemoveMirrorCommand.Execute(Window, nomFace, nomFace2, nomFaces, mirrorPlane, mirrorPlaneEval, createNew);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Fails when there is no selection. Otherwise it lets the window expand the triple-click
        /// selection, takes the master body of the first selected item and runs the command on that
        /// body alone.
        /// </summary>
        public override bool TripleClick(MouseEventArgs e)
        {
            if (CurrentContext.Selection == null || CurrentContext.Selection.Count == 0)
            {
                return false;
            }

            Window.HandleTripleClickSelection(CurrentContext);
			// The body is added to selectedBodies only after the null check.
			nomBody = Occurrence.GetMaster<INominalBody>(CurrentContext.Selection.GetFirstMember() as INominalBody);
            if (nomBody == null)
                return false;
            // Reset clears selectedBodies too, so the triple-clicked body is added after it and is
            // there when the command runs.
            INominalBody tripleClickedBody = nomBody;
            Reset();
            selectedBodies.Add(tripleClickedBody);

            // The selection is handled again after Reset, which clears the window selection once
            // Modified is true.
            Window.HandleSelection(CurrentContext);

            clicked = true;
            ApplyRemoveMirror();
            // nomBody is cleared after the command so that a later step does not reuse it.
            nomBody = null;

            return true;
        }

        public override void StartClick(ILine cursorRay)
        {
            // Any click marks the handler as modified, which from then on lets Reset clear the
            // window selection.
            modified = true;

            // With Control held, the click only extends the selection and nothing is applied.
            if (ModifierKeyHelper.IsPressed(Keys.Control))
                Window.HandleSelection(CurrentContext);
            else
            {
                // The current selection's master faces and bodies are copied before Reset clears
                // the sets, so a datum click can still apply to them.
                Set<INominalFace> nomFaces = new Set<INominalFace>();
                Set<INominalBody> nomBodies = new Set<INominalBody>();
                foreach (IEvaluation eval in CurrentContext.Selection)
                {
                    INominalFace nomFace = Occurrence.GetMaster(eval) as INominalFace;
                    INominalBody nomBody = Occurrence.GetMaster(eval) as INominalBody;
                    if (nomFace != null)
                    {
                        nomFaces.Add(nomFace);
                    }
                    else if (nomBody != null)
                    {
                        nomBodies.Add(nomBody);
                    }
                }
                Reset();

                nomFace = Occurrence.GetMaster(CurrentContext.Preselection as INominalFace);
                IDatum datum = (Occurrence.GetMaster(CurrentContext.Preselection as IDatum));
                // The preselected item decides the branch: a face starts a mirror from that face,
                // and a datum supplies the plane for the copied selection.
                if (nomFace != null)
                {
                    Window.HandleSelection(CurrentContext);

                    clicked = true;
                    MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.

                    if (Mode == MirrorAddRemoveMode.MirrorRemoveMode)
                    {
                        // We don't want the mirror to fall in behind the mirror
                        // if the nomface is a symmetry face
                        var sdFace = (nomFace as IDesignFace).ModelerFace as ISubDivFace;
                        if (sdFace != null)
                        {
                            var body = (sdFace.Body) as ISubDivBody;
                            if (body != null)
                            {
                                IPlane planeSdc = null;
                                // When the face's subdivision body has a symmetry plane, that
                                // symmetry is first removed from the face's parent body, using the
                                // plane returned through ref.
                                if (body.HasSymmetry(ref planeSdc))
                                {
                                    var editMap = new Set<INominalBody>();

                                    editMap.Add(nomFace.Parent);

                                    var command = new RemoveMirrorCommand(Window, editMap, planeSdc, null, false);
                                    Session.Current.ExecuteCommand(command);
                                }
                            }
                        }

                        // With exactly one partner face, the pair is processed at once and the
                        // tool resets. With several, the user must pick a mirror plane next.
                        if (otherFaces.Count == 1)
                        {
                            // The loop runs over a copy because the Reset inside it clears
                            // otherFaces.
                            foreach (INominalFace nomFace2 in (CollectionHelper.Copy<INominalFace>(otherFaces)))
                            {
                                this.nomFace2 = nomFace2;
                                ApplyRemoveMirror();
                                Reset();
                            }
                        }
                        else if (otherFaces.Count > 1)
                        {
                            state = MirrorState.SelectingMirrorPlane;
                            return;
                        }
                    }
                    else if (Mode == MirrorAddRemoveMode.MirrorAddMode)
                    {
                        state = MirrorState.SelectingObjectsToMirror;
                        MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
                        return;
                    }
                }
                else if (datum != null)
                {
                    clicked = true;
                    // re-selects the faces/bodies selected before apply mirror is executed
                    // so that the correct selection events are thrown
                    selectedFaces = new Set<INominalFace>(nomFaces);
                    selectedBodies = nomBodies;

                    if (Mode == MirrorAddRemoveMode.MirrorRemoveMode)
                    {
                        mirrorPlaneEval = datum;
                        mirrorPlane = datum.Plane;
                        ApplyRemoveMirror();
                        Reset();
                        return;
                    }
                    else if (Mode == MirrorAddRemoveMode.MirrorAddMode)
                    {
                        // In add mode the datum is applied only when faces or bodies were
                        // selected; otherwise the tool waits for objects to mirror.
                        if (selectedFaces.Count > 0 || selectedBodies.Count > 0)
                        {
                            mirrorPlaneEval = datum;
                            mirrorPlane = datum.Plane;
                            ApplyRemoveMirror();
                            Reset();
                            return;
                        }

                        state = MirrorState.SelectingObjectsToMirror;
                        MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
                    }
                }
            }

        }

        /// <summary>
        /// Dispatches to one of three branches: picking the partner face for nomFace, collecting
        /// several faces with Control held, or picking the mirror plane. A branch that finds no
        /// usable preselected face or plane falls back to StartClick.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            if (State != MirrorState.SelectingMirrorPlane &&
                !isControlKeyPressed && nomFace != null)
            {
                nomFace2 = Occurrence.GetMaster(CurrentContext.Preselection as INominalFace);

                if (nomFace2 != null)
                {
                    if (CurrentContext.Selection.Count < 2) // One body allowed
                    {
                        // Clicking the first face again is ignored and the partner is cleared.
                        if (nomFace2 == nomFace)
                        {
                            nomFace2 = null;
                            return;
                        }
                        ApplyRemoveMirror();

                        // Get the OR count..
                        otherFaces.Clear();
                        // If nomFace has no related mirror faces left after the command, the tool
                        // resets; otherwise it stays ready for another partner.
                        MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.
                        if (otherFaces.Count == 0)
                        {
                            Reset();
                            return;
                        }
                    }
                }
                else
                {
                    StartClick(cursorRay);
                    return;
                }
            }
            else if (isControlKeyPressed)
            {
                nomFace2 = Occurrence.GetMaster(CurrentContext.Preselection as INominalFace);

                if (nomFace2 == null)
                {
                    StartClick(cursorRay);
                    return;
                }

                if (nomFace2 != nomFace)
                    Window.HandleSelection(CurrentContext);
                MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
                if (CurrentContext.Selection.Count > 1)
                {
                    // In remove mode, each selected face with exactly one partner is processed
                    // pairwise right away. Other faces are gathered into nomFaces and otherFaces
                    // for a later plane pick.
                    foreach (INominalFace nomFace in CurrentContext.Selection.Filter<INominalFace>())
                    {
                        INominalFace nomFaceSelected = Occurrence.GetMaster(nomFace);
                        if (nomFaceSelected != null)
                        {
                            Set<INominalFace> tempOtherFaces = new Set<INominalFace>();
                            MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(nomFaceSelected, tempOtherFaces);

                                                        if ((mode == MirrorAddRemoveMode.MirrorRemoveMode) &&
                                (tempOtherFaces.Count == 1))   // LEM = Legacy Editor Mirror = finds only half a mirror plane.
                            {
                                this.nomFace = nomFaceSelected;

                                foreach (INominalFace nomFace2 in (CollectionHelper.Copy<INominalFace>(tempOtherFaces)))
                                {
                                    this.nomFace2 = nomFace2;
                                    ApplyRemoveMirror();
                                }
                                // nomFace and nomFace2 are cleared after the pairwise step so the
                                // later plane pick does not reuse them.
                                this.nomFace = null;
                                this.nomFace2 = null;
                            }
                            else
                            {
                                nomFaces.Add(nomFaceSelected);
                                otherFaces.AddRange(tempOtherFaces);
                                tempOtherFaces.Clear();
                            }
                        }
                    }
                }

                Window.UpdateScenes();
                state = MirrorState.SelectingMirrorPlane;
            }

            else if (State == MirrorState.SelectingMirrorPlane)
            {
                // The plane is taken from the preselected face's surface first, and from a datum
                // only when no face is preselected.
                mirrorPlane = null;

                INominalFace nomFaceMirrorPlane = Occurrence.GetMaster(CurrentContext.Preselection as INominalFace);

                if (nomFaceMirrorPlane != null)
                {
                    mirrorPlaneEval = nomFaceMirrorPlane;
                    mirrorPlane = (nomFaceMirrorPlane as IDesignFace).ModelerFace.GetSurface<IPlane>();
                }
                else if (mirrorPlane == null)
                {
                    IDatum datum = (Occurrence.GetMaster(CurrentContext.Preselection as IDatum));
                    if (datum != null)
                    {
                        mirrorPlaneEval = datum;
                        mirrorPlane = datum.Plane;
                    }
                }

                if (mirrorPlane != null)
                {
                    ApplyRemoveMirror();

                    // After applying, otherFaces is rebuilt from the faces that are still
                    // selected. With none left the tool resets; otherwise the scenes are redrawn
                    // to show them.
                    otherFaces.Clear();
                    foreach (IEvaluation selEvaluation in CurrentContext.Selection)
                    {
                        INominalFace selFace = Occurrence.GetMaster(selEvaluation as INominalFace);
                        if (selFace != null)
                        {
                            MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(selFace, otherFaces);       // We don't report constant mirror faces, because this tool operates on nominal faces.
                        }
                    }

                    if (otherFaces.Count == 0)
                        Reset();
                    else
                        Window.UpdateScenes();

                }
                else
                    StartClick(cursorRay);

            }
        }

        public override bool AbortMouseOperation()
        {
            // Resets only after the user has clicked, so aborting before any click leaves the
            // selection untouched.
            if (Modified)
                Reset();
            return base.AbortMouseOperation();
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                if (clicked)
                    return MouseOperation.Custom;
                else
                    return MouseOperation.None;
            }
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Middle)
                Session.Current.CompleteCommand(false, false);
        }

        public string Hint
        {
            get
            {
                // The hint follows the state. During object selection the mode chooses between the
                // remove and add hints, and any other state gives an empty string.
                switch (this.State)
                {
                    case MirrorState.SelectingMirrorPlane: return Resources.ToolHintSelectMirrorPlane;
                    case MirrorState.SelectingObjectsToMirror:
                        {
                            if (Mode == MirrorAddRemoveMode.MirrorRemoveMode)
                                return Properties.Resources.ToolHintSelFaceToRemoveMirror;
                            else
                                return Properties.Resources.ToolHintSelFaceToAddMirror;
                        }
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Leaves the tool waiting for objects to mirror; selectedBodies is cleared here as well.
        /// </summary>
        void Reset()
        {
            clicked = false;
            nomBody = null;
            nomFace = null;
            nomFace2 = null;
            nomFaces.Clear();
            otherFaces.Clear();
            selectedFaces.Clear();
            selectedBodies.Clear();
            mirrorPlane = null;

            state = MirrorState.SelectingObjectsToMirror;
            if (Modified) // Don't deselect your creation if just starting or if you didn't touch anything.
                CurrentContext.ClearSelection();
            MirrorTool.SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
        }

        #region ICustomRender
        /// <summary>
        /// Draws each face in otherFaces in the secondary style, mapped onto the occurrence of the
        /// preselected item or, failing that, of the first selected item. With neither, the master
        /// face itself is drawn. Nothing is drawn while Control is held, and true is returned in
        /// every case.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (isControlKeyPressed)
                return true;

            if (otherFaces.Count > 0)
            {
                IEvaluation eval = null;
                if (CurrentContext.Preselection != null ||
                    (CurrentContext.Selection != null && CurrentContext.Selection.Count > 0))
                {
                    eval = CurrentContext.Preselection == null ? CurrentContext.Selection.GetFirstMember() : CurrentContext.Preselection;
                }

                foreach (INominalFace masterNomFace in otherFaces)
                {
                    bool highlightWholeMirror = false;
                    if (eval == null)
                    {
                        Window.ActiveView.DrawFace(masterNomFace, SelectionStyle.Secondary,
                            highlightWholeMirror, true);
                        continue;
                    }
                    // The master face is mapped into the same occurrence as eval, so partners are
                    // drawn in the instance that is pointed at or selected.
                    INominalFace nomFaceObj = Occurrence.GetEquivalentOccurrence<INominalFace>(eval, masterNomFace);
                    Window.ActiveView.DrawFace(nomFaceObj, SelectionStyle.Secondary,
                        highlightWholeMirror, true);
                }
            }

            return true;
        }
        #endregion

        public MirrorState State { get { return state; } }

        public bool IsControlKeyPressed { get { return isControlKeyPressed; } set { isControlKeyPressed = value; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only key value 17 changes isControlKeyPressed and triggers a redraw; other keys are
        /// ignored.
        /// </summary>
        void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 17)
            {
                isControlKeyPressed = true;
                Window.UpdateScenes();
            }
        }

        void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 17)
            {
                isControlKeyPressed = false;
                Window.UpdateScenes();
                // On release the preselection preview is rebuilt, since Render skipped drawing
                // while the key was down.
                PreselectionChanged();
            }
        }
        #endregion
    }
}
