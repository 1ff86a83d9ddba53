/*
 * Collects the picks for an IcepakGrilleCommand. The picks are either a set of coplanar opening
 * bodies, or one target face, plus an open sheet body when the grille type is polygonal. The value
 * of handlerState decides which picks IsValidSelection accepts, how StartClick stores them, which
 * hint is shown and what Render highlights. Tool-guide commands switch that state, and the
 * Complete command runs the grille command and clears the picks. The grille type and
 * preserve-openings settings live in persistent tool options, and the preserve-openings check box
 * is enabled when the state enters SelectOpenings and disabled when it enters the other states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal partial class CaeIcepakGrilleHandler : BaseToolHandler, ICustomRender
    {
        /// <summary>
        /// Built only by InitializeToolOptions when it is called with enable true, so it can be
        /// null and EnablePreserveOpeningsCheckBox tests it before use.
        /// </summary>
        private CaeIcepakGrilleOptionsPanel optionsGroup;
        /// <summary>
        /// Opening bodies picked while in SelectOpenings. Once it is non-empty, the first face of
        /// its first body is the reference plane that IsValidSelection checks every further opening
        /// against. Complete and OnReset clear it.
        /// </summary>
        private List<INominalBody> selectionList;
        /// <summary>
        /// The single target face. Only the first face clicked in SelectFace is kept, and later
        /// clicks are ignored until Complete or OnReset sets this back to null.
        /// </summary>
        private INominalFace faceSelection;
        /// <summary>
        /// Sheet body picked in SelectPolygonalSheet. A polygonal grille needs both this and
        /// faceSelection before Complete is enabled.
        /// </summary>
        private INominalBody customBody;
        /// <summary>
        /// Reference face used while selectionList is still empty. It is the first face of the
        /// first body that a non-preselection validity check accepts. StartClick and
        /// BodiesBoxSelected clear it once bodies are really added, because selectionList then
        /// supplies the reference.
        /// </summary>
        private INominalFace planarSeedFace;
        /// <summary>
        /// Bodies rejected as not coplanar during non-preselection checks. BodiesBoxSelected
        /// reports them in a warning, and only OnReset empties the list.
        /// </summary>
        private List<IEvaluation> ignoredBodies;

        /// <summary>
        /// Owning tool. It is told to enable or disable the preserve-openings check box alongside
        /// the options panel.
        /// </summary>
        private CaeIcepakGrilleTool tool;

        public CaeIcepakGrilleHandler(IInteractionWindow window, CaeIcepakGrilleTool tool)
            : base(window)
        {
            this.tool = tool;
            selectionList = new List<INominalBody>();
            ignoredBodies = new List<IEvaluation>();
        }

        /// <summary>
        /// Steps of the pick workflow. SelectOpenings has value 0, so a new handler starts in that
        /// state.
        /// </summary>
        public enum IcepakGrilleState
        {
            SelectOpenings,
            SelectFace,
            SelectPolygonalSheet,
        }

        /// <summary>
        /// Never set in the constructor, so it starts at SelectOpenings.
        /// </summary>
        private IcepakGrilleState handlerState;
        public IcepakGrilleState HandlerState
        {
            get { return this.handlerState; }
        }

        /// <summary>
        /// Persisted grille type. The five type commands store 0 to 4, and the default 0 is the
        /// value the Rectangular command sets.
        /// </summary>
        private readonly PersistentToolOption<int> grilleType = 
            new PersistentToolOption<int>((uint) PersistentOptionName.icepakGrilleType, 0);

        /// <summary>
        /// Persisted preserve-openings flag, which defaults to true.
        /// </summary>
        private readonly PersistentToolOption<bool> preserveOpenings =
            new PersistentToolOption<bool>((uint) PersistentOptionName.icepakGrillePreserveOpenings, true);

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the current value again does nothing, so options are transferred and
                // command handlers are bound or unbound once per real change.
                if (value == IsEnabled)
                    return;
                grilleType.TransferValue(this, value);
                preserveOpenings.TransferValue(this, value);
                base.IsEnabled = value;
                SetCommandHandlers(value);
                // When the restored type is polygonal, enabling moves the handler to face
                // selection, or to sheet selection if a face is still held. This matters because
                // the SelectOpenings command is disabled for that type.
                if (value && PolygonalSelected())
                    SetStateForPolygonalGrilleCreation();
            }
        }

        /// <summary>
        /// Binds (add true) or unbinds the Execute/Update pair of each named command. The names
        /// must match those looked up by InitializeToolGuideDialog and by both options groups.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleToolGuideSelectOpenings",
                CaeIcepakGrilleToolGuideSelectOpenings_Execute,
                CaeIcepakGrilleToolGuideSelectOpenings_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleToolGuideSelectFaces",
                CaeIcepakGrilleToolGuideSelectFaces_Execute,
                CaeIcepakGrilleToolGuideSelectFaces_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleToolGuideSelectPolygonalSheet",
                CaeIcepakGrilleToolGuideSelectPolygonalSheet_Execute,
                CaeIcepakGrilleToolGuideSelectPolygonalSheet_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleToolGuideComplete",
                CaeIcepakGrilleToolGuideComplete_Execute,
                CaeIcepakGrilleToolGuideComplete_Update,
                add);

            #region Grille
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleRectangular",
                CaeIcepakGrilleRectangular_Execute,
                CaeIcepakGrilleRectangular_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleCircular",
                CaeIcepakGrilleCircular_Execute,
                CaeIcepakGrilleCircular_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrillePolygonal",
    CaeIcepakGrillePolygonal_Execute,
    CaeIcepakGrillePolygonal_Update,
    add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleInclinedRectangle",
                CaeIcepakGrilleInclinedRectangle_Execute,
                CaeIcepakGrilleInclinedRectangle_Update,
                add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrilleAuto",
    CaeIcepakGrilleAuto_Execute,
    CaeIcepakGrilleAuto_Update,
    add);
            UICommandHelper.SetCommandHandlers("CaeIcepakGrillePreserveOpenings",
                CaeIcepakGrillePreserveOpenings_Execute,
                CaeIcepakGrillePreserveOpenings_Update,
                add);

            #endregion
        }

        /// <summary>
        /// Enables Complete only when the picks for the current state are complete. For example, a
        /// polygonal type in SelectFace with a face but no sheet stays disabled, while a
        /// non-polygonal type needs only the face.
        /// </summary>
        private void CaeIcepakGrilleToolGuideComplete_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool isEnabled = false;
            switch (handlerState)
            {
                case IcepakGrilleState.SelectOpenings:
                    isEnabled = !this.selectionList.IsEmpty<INominalBody>();
                    break;
                case IcepakGrilleState.SelectFace:
                    if (!PolygonalSelected())
                        isEnabled = this.faceSelection != null;
                    else
                        isEnabled = (this.faceSelection != null && this.customBody != null);
                    break;
                case IcepakGrilleState.SelectPolygonalSheet:
                    isEnabled = (this.faceSelection != null && this.customBody != null);
                    break;
            }
            command.Enabled = isEnabled;
        }
        private void CaeIcepakGrilleToolGuideComplete_Execute(object sender, UICommandEventArgs e)
        {
            // In SelectPolygonalSheet both flags are false, and the command relies on the
            // polygonal flag and customBody instead.
            bool selectOpening = handlerState == IcepakGrilleState.SelectOpenings;
            bool selectFace = handlerState == IcepakGrilleState.SelectFace;

            Session.Current.ExecuteCommand((ICommand)new IcepakGrilleCommand(this.Window, selectOpening, selectFace, PolygonalSelected(), GrilleType, selectionList, faceSelection, customBody, PreserveOpenings));
            // For a polygonal grille, the sheet is dropped and the state returns to SelectFace so
            // the next grille starts with a new face. Other types keep their current state.
            if (PolygonalSelected())
            {
                customBody = null;
                handlerState = IcepakGrilleState.SelectFace;
                EnablePreserveOpeningsCheckBox(false);
            }
            // Openings and face are cleared for every type, but planarSeedFace and ignoredBodies
            // are kept until OnReset.
            this.selectionList.Clear();
            this.faceSelection = null;
        }

        private void CaeIcepakGrilleToolGuideSelectPolygonalSheet_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = handlerState == CaeIcepakGrilleHandler.IcepakGrilleState.SelectPolygonalSheet;
            // Enabled only for a polygonal type that already has its face, since the sheet is
            // validated against that face's body.
            command.Enabled = PolygonalSelected() && faceSelection != null;
        }
        private void CaeIcepakGrilleToolGuideSelectPolygonalSheet_Execute(object sender, UICommandEventArgs e)
        {
            // No precondition is checked here; the Update handler keeps the command disabled until
            // a face is held.
            handlerState = CaeIcepakGrilleHandler.IcepakGrilleState.SelectPolygonalSheet;
            EnablePreserveOpeningsCheckBox(false);
        }
        private void CaeIcepakGrilleToolGuideSelectFaces_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = handlerState == CaeIcepakGrilleHandler.IcepakGrilleState.SelectFace;
            // Always enabled, whatever the grille type.
            command.Enabled = true;
        }
        private void CaeIcepakGrilleToolGuideSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            handlerState = CaeIcepakGrilleHandler.IcepakGrilleState.SelectFace;
            EnablePreserveOpeningsCheckBox(false);
        }
        private void CaeIcepakGrilleToolGuideSelectOpenings_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // The polygonal type cannot select openings, so the button is disabled and shown
            // unchecked even if handlerState is still SelectOpenings.
            bool selectMode = !PolygonalSelected();
            command.Checked = (handlerState == CaeIcepakGrilleHandler.IcepakGrilleState.SelectOpenings) && selectMode;
            command.Enabled = selectMode;
        }
        private void CaeIcepakGrilleToolGuideSelectOpenings_Execute(object sender, UICommandEventArgs e)
        {
            handlerState = CaeIcepakGrilleHandler.IcepakGrilleState.SelectOpenings;
            EnablePreserveOpeningsCheckBox(true);
        }

        private void CaeIcepakGrilleRectangular_Execute(object sender, UICommandEventArgs e)
        {
            // Execute and Update handlers do nothing while the tool is inactive, so an Update
            // leaves the command's Checked value unchanged.
            if (!base.IsActive)
                return;
            GrilleType = 0;
            // This only moves the state out of SelectPolygonalSheet. If the state is SelectFace it
            // stays there.
            SetStateToSelectOpening();
        }

        private void CaeIcepakGrilleRectangular_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
                return;
            ((UICommand)sender).Checked = GrilleType == 0;
        }

        private void CaeIcepakGrilleCircular_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
                return;
            GrilleType = 1;
            SetStateToSelectOpening();
        }

        private void CaeIcepakGrilleCircular_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
                return;
            ((UICommand)sender).Checked = GrilleType == 1;
        }

        private void CaeIcepakGrillePolygonal_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            GrilleType = 2;
            // The polygonal type goes to face selection rather than to openings.
            SetStateForPolygonalGrilleCreation();
        }

        private void CaeIcepakGrillePolygonal_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            ((UICommand)sender).Checked = (GrilleType == 2);
        }

        private void CaeIcepakGrilleInclinedRectangle_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
                return;
            GrilleType = 3;
            SetStateToSelectOpening();
        }

        private void CaeIcepakGrilleInclinedRectangle_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
                return;
            ((UICommand)sender).Checked = GrilleType == 3;
        }

        private void CaeIcepakGrilleAuto_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            GrilleType = 4;
            SetStateToSelectOpening();
        }

        private void CaeIcepakGrilleAuto_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = GrilleType == 4;
        }

        private void CaeIcepakGrillePreserveOpenings_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Toggles the persisted value. The check box reflects it through the Update handler.
            PreserveOpenings = !PreserveOpenings;
        }

        private void CaeIcepakGrillePreserveOpenings_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = PreserveOpenings;
        }

        /// <summary>
        /// The openings and faces buttons form one group because each picks the main selection
        /// mode. The sheet and Complete buttons stand alone.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new UICommand[]
            {
            UICommandManager.Instance.GetUICommand("CaeIcepakGrilleToolGuideSelectOpenings"),
            UICommandManager.Instance.GetUICommand("CaeIcepakGrilleToolGuideSelectFaces")
            });
            dialog.AddButton(UICommandManager.Instance.GetUICommand("CaeIcepakGrilleToolGuideSelectPolygonalSheet"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("CaeIcepakGrilleToolGuideComplete"));
        }

        public override string Hint
        {
            get
            {
                switch (handlerState)
                {
                    case IcepakGrilleState.SelectOpenings:
                        return Resources.IcepakGrilleSelectOpeningsHint;
                    case IcepakGrilleState.SelectFace:
                        return Resources.IcepakGrilleSelectFaceHint;
                    case IcepakGrilleState.SelectPolygonalSheet:
                        return Resources.IcepakGrilleSelectPolygonalSheetHint;
                    default:
                        // Unreached for the three defined states.
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// An empty preselection clears all picks. Otherwise only face targets are taken, so a
        /// preselected body does nothing here, and what is done with the face depends on the state.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint pick = ((IHasSelection)this.CurrentContext).PreselectionPoint;
            if (pick.IsEmpty)
            {
                this.OnReset();
            }
            else
            {
                INominalFace nominalFace = GetValidEvaluation(pick.Target) as INominalFace;
                if (nominalFace == null)
                    return;
                switch (handlerState)
                {
                    case IcepakGrilleState.SelectOpenings:
                        planarSeedFace = null;
                        // The seed is dropped because selectionList now holds the reference body
                        // for coplanarity checks.
                        selectionList.Add(nominalFace.Parent);
                        break;
                    case IcepakGrilleState.SelectFace:
                        // Only the first face counts. A polygonal type then moves straight on to
                        // sheet selection.
                        if (faceSelection == null)
                        {
                            this.faceSelection = nominalFace;
                            if (PolygonalSelected())
                            {
                                handlerState = IcepakGrilleState.SelectPolygonalSheet;
                                EnablePreserveOpeningsCheckBox(false);
                            }
                        }
                        break;
                    case IcepakGrilleState.SelectPolygonalSheet:
                        // Only the first sheet body counts. A second click keeps the earlier one.
                        if (customBody == null)
                        {
                            this.customBody = nominalFace.Parent;
                        }
                        break;
                }
            }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset before anything is cleared, so subscribers see the picks as they were.
        /// Afterwards every pick and the ignored list are emptied.
        /// </summary>
        public void OnReset()
        {
            if (this.Reset != null)
                this.Reset((object)this, EventArgs.Empty);
            this.selectionList.Clear();
            this.faceSelection = null;
            this.customBody = null;
            this.planarSeedFace = null;
            this.ignoredBodies.Clear();
            // With the face gone, a polygonal pick cannot stay in sheet selection, so the state
            // falls back to SelectFace. Other states are kept.
            if (handlerState == IcepakGrilleState.SelectPolygonalSheet && PolygonalSelected())
            {
                handlerState = CaeIcepakGrilleHandler.IcepakGrilleState.SelectFace;
                EnablePreserveOpeningsCheckBox(false);
            }
        }

        /// <summary>
        /// Passes an evaluation through only if it is an INominalFace. Bodies and anything else
        /// become null.
        /// </summary>
        protected static IEvaluation GetValidEvaluation(IEvaluation eval)
        {
            INominalFace face = eval as INominalFace;
            if (face != null)
                return (IEvaluation)face;
            return (IEvaluation)null;
        }

        /// <summary>
        /// Keeps only the INominalBody entries of a box selection. The earlier non-preselection
        /// validity checks have already filled ignoredBodies, so the warning lists what the box
        /// missed.
        /// </summary>
        public void BodiesBoxSelected(List<IEvaluation> potentialNomBodies)
        {
            List<INominalBody> nominalBodyList = potentialNomBodies.OfType<INominalBody>().ToList<INominalBody>();

            if (ignoredBodies.Count > 0)
            {
                // ignoredBodies is not cleared here, so bodies rejected earlier are reported again
                // on later box selections until OnReset.
                Session.Current.StatusQueue.ReportStatus(Resources.IcepakGrilleNotCoplanarWarning, (ICollection<IEvaluation>)ignoredBodies);
            }
            selectionList.AddRange((IEnumerable<INominalBody>)nominalBodyList);
            planarSeedFace = null;
        }

        /// <summary>
        /// Accepts a face or a body and judges it against the current state. With preselection
        /// false the check also has side effects: it seeds planarSeedFace and records rejected
        /// bodies, while hovering changes nothing.
        /// </summary>
        public bool IsValidSelection(IEvaluation target, bool preselection)
        {
            INominalFace face = target as INominalFace;
            INominalBody nominalBodyFromTarget = target as INominalBody;

            if (face == null && nominalBodyFromTarget == null)
                return false;

            switch (handlerState)
            {
                case IcepakGrilleState.SelectOpenings:
                    // For a face, its parent body is what gets checked.
                    if (nominalBodyFromTarget == null)
                        nominalBodyFromTarget = face.Parent;

                    IIcepakBodyAspect icepakBodyAspect;
                    // Only bodies with an Icepak aspect whose type is InternalOpening or
                    // BlockageImpedance can be openings.
                    if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nominalBodyFromTarget, out icepakBodyAspect))
                        return false;

                    if (icepakBodyAspect.ObjectType != IcepakObjectType.InternalOpening && icepakBodyAspect.ObjectType != IcepakObjectType.BlockageImpedance)
                        return false;

                    if (selectionList.Count > 0)
                    {
                        // Compares the first faces of the first selected body and the candidate.
                        // Two openings on the same plane pass, while one on a parallel, offset
                        // plane fails and is recorded as ignored.
                        if (!NominalFaceHelper.IsCoincidentPlanarSet(new List<INominalFace>() { selectionList.First().Faces.First() , nominalBodyFromTarget.Faces.First() }))
                        {
                            if (!preselection && !ignoredBodies.Contains((IEvaluation)nominalBodyFromTarget))
                                ignoredBodies.Add((IEvaluation)nominalBodyFromTarget);
                            return false;
                        }
                        return true;
                    }

                    // During a box selection nothing is in selectionList yet, so the first
                    // accepted body's face fixes the plane for the rest of the box.
                    if (planarSeedFace != null)
                    {
                        if (!NominalFaceHelper.IsCoincidentPlanarSet(new List<INominalFace>() { planarSeedFace , nominalBodyFromTarget.Faces.First() }))
                        {
                            if (!preselection && !ignoredBodies.Contains((IEvaluation)nominalBodyFromTarget))
                                ignoredBodies.Add((IEvaluation)nominalBodyFromTarget);
                            return false;
                        }
                        return true;
                    }

                    // Only a real selection sets the seed, so hovering over a body never fixes the
                    // plane.
                    if (!preselection)
                        planarSeedFace = nominalBodyFromTarget.Faces.First();
                    return true;

                case IcepakGrilleState.SelectFace:
                    // Face selection accepts faces only. Bodies are rejected.
                    if (face == null)
                        return false;

                    if (nominalBodyFromTarget == null)
                        nominalBodyFromTarget = face.Parent;

                    // Every type except polygonal (value 2) needs a planar face.
                    if ((this.GrilleType != 2) && ((IDesignFace)face).ModelerFace.SurfaceType != SurfaceType.Plane)
                        return false;

                    IIcepakBodyAspect icepakBodyTarget;
                    // A body without an Icepak aspect is a valid target.
                    if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nominalBodyFromTarget, out icepakBodyTarget))
                        return true;

                    // Openings and impedance blockages cannot carry the grille face.
                    if (icepakBodyTarget.ObjectType == IcepakObjectType.InternalOpening || icepakBodyTarget.ObjectType == IcepakObjectType.BlockageImpedance)
                        return false;
                    return true;

                case IcepakGrilleState.SelectPolygonalSheet:
                    // face is non-null here when the target is not a body, because the earlier
                    // check returned false when both were null.
                    if (nominalBodyFromTarget == null)
                        nominalBodyFromTarget = face.Parent;
                    // Rejects the chosen face itself and any face or body of the body that owns
                    // it.
                    if (faceSelection != null)
                        if((target == this.faceSelection) || (faceSelection.Parent == nominalBodyFromTarget))
                            return false;

                    // A body target has no face, so for a body only the closed-body test below
                    // applies.
                    if (face != null && ((IDesignFace)face).ModelerFace.SurfaceType != SurfaceType.Plane)
                    {
                        return false;
                    }

                    // Closed bodies are rejected, so only open (sheet) bodies pass.
                    if (((IBodyWithFacesInternal)((IBodyForm)nominalBodyFromTarget.Form).Body).IsClosedBody)
                        return false;

                return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Updates the options panel when one exists, and always updates the tool.
        /// </summary>
        private void EnablePreserveOpeningsCheckBox(bool enable)
        {
            if (optionsGroup != null)
                optionsGroup.EnablePreserveOpeningsCheckBox(enable);
            tool.EnablePreserveOpeningsCheckBox(enable);
        }

        /// <summary>
        /// Puts the handler into face selection. With a held face and a polygonal type it skips
        /// ahead to sheet selection; for any other type it clears all picks. OnReset then sees
        /// SelectFace, so its sheet-state fallback does not apply.
        /// </summary>
        public void SetStateForPolygonalGrilleCreation()
        {
            handlerState = IcepakGrilleState.SelectFace;
            if (!PolygonalSelected())
                OnReset();
            else if (faceSelection != null)
                handlerState = IcepakGrilleState.SelectPolygonalSheet;
            EnablePreserveOpeningsCheckBox(false);
        }

        /// <summary>
        /// Acts only in SelectPolygonalSheet, and faceSelection and customBody are kept. For
        /// example, switching from polygonal to circular while picking a sheet returns to
        /// SelectOpenings.
        /// </summary>
        public void SetStateToSelectOpening()
        {
            if (handlerState == IcepakGrilleState.SelectPolygonalSheet)
            {
                handlerState = IcepakGrilleState.SelectOpenings;
                EnablePreserveOpeningsCheckBox(true);
            }
        }

        /// <summary>
        /// Box picking is offered only while selecting openings.
        /// </summary>
        public bool EnablePickBox()
        {
            return (handlerState == IcepakGrilleState.SelectOpenings);
        }

        public bool PolygonalSelected()
        {
            return GrilleType == 2; // Polygonal
        }

        /// <summary>
        /// Highlights the picks of the current state. Opening bodies are drawn in orange. Faces are
        /// drawn in aqua for the polygonal type and orange otherwise, and the sheet is drawn with
        /// its face. Returns true in every case.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highlight)
        {
            // Draws the selected opening bodies
            if (this.handlerState == IcepakGrilleState.SelectOpenings)
            {
                SelectionStyle style = new SelectionStyle(SelectionType.Primary, Color.DarkOrange);
                foreach (INominalBody nominalBody in this.selectionList)
                    render.DrawBody(nominalBody, style, false);
            }
            // Draws the selected face
            if (this.handlerState == CaeIcepakGrilleHandler.IcepakGrilleState.SelectFace 
                && this.faceSelection != null)
            {
                var  color = Color.DarkOrange;
                if (PolygonalSelected())
                    color = Color.Aqua;
                SelectionStyle selectionStyle = new SelectionStyle(SelectionType.Primary, color);
                render.DrawFace(this.faceSelection, selectionStyle, false, true);
            }
            // Draws the selected face and sheet body (for polygonal grille selection)
            else if (this.handlerState == IcepakGrilleState.SelectPolygonalSheet && this.faceSelection != null)
            {
                SelectionStyle selectionStyle = new SelectionStyle(SelectionType.Primary, Color.Aqua);
                render.DrawFace(this.faceSelection, selectionStyle, false, true);
                if (this.customBody != null)
                {
                    render.DrawBody(this.customBody, selectionStyle, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads and writes the persistent option directly. The setter does not change
        /// handlerState; the type commands do that after setting it.
        /// </summary>
        public int GrilleType
        {
            get { return grilleType.CurrentValue; }
            set { grilleType.CurrentValue = value; }
        }

        public bool PreserveOpenings
        {
            get { return preserveOpenings.CurrentValue; }
            set { preserveOpenings.CurrentValue = value; }
        }

        #region Grille Options

        /// <summary>
        /// Disabling does not drop an existing panel reference.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                this.optionsGroup = new CaeIcepakGrilleOptionsPanel(optionsPanel, this);
        }

        private partial class CaeIcepakGrilleOptionsPanel
        {
            private readonly GrilleOptionsPanelGroup optionsGroup;
            /// <summary>
            /// Stored but not read in this class.
            /// </summary>
            private CaeIcepakGrilleHandler grilleHandler;

            private readonly IDynamicToolOptionsPanel Panel;

            /// <summary>
            /// Builds the option group immediately, so EnablePreserveOpeningsCheckBox can forward
            /// to it at any time.
            /// </summary>
            public CaeIcepakGrilleOptionsPanel(IDynamicToolOptionsPanel panel, CaeIcepakGrilleHandler handler)
            {
                this.optionsGroup = new GrilleOptionsPanelGroup(panel, handler);
                this.grilleHandler = handler;
                this.Panel = panel;
            }

            public void EnablePreserveOpeningsCheckBox(bool enable)
            {
                this.optionsGroup.EnablePreserveOpeningsCheckBox(enable);
            }

            #region GrilleOptionsPanelGroup

            internal sealed partial class GrilleOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                #region Fields

                private IOptionGroup preserveOpeningsGroup;

                #endregion Fields

                /// <summary>
                /// The radio buttons and check box are bound to the commands by name, and their
                /// Update handlers give each control its checked state.
                /// </summary>
                public GrilleOptionsPanelGroup(IDynamicToolOptionsPanel panel, CaeIcepakGrilleHandler handler)
                    : base(panel)
                {
                    // The grille type commands and the preserve-openings check box, as the HUD
                    // copy of this group lays them out.
                    SubItems.Add(CreateRadioButton("CaeIcepakGrilleRectangular"));
                    SubItems.Add(CreateRadioButton("CaeIcepakGrilleCircular"));
                    SubItems.Add(CreateRadioButton("CaeIcepakGrillePolygonal"));
                    SubItems.Add(CreateRadioButton("CaeIcepakGrilleInclinedRectangle"));
                    SubItems.Add(CreateRadioButton("CaeIcepakGrilleAuto"));
                    // The check box sits in its own container so that
                    // EnablePreserveOpeningsCheckBox can switch it on and off as a unit.
                    preserveOpeningsGroup = CreateItemContainer(OptionGroupOrientation.Vertical, false);
                    preserveOpeningsGroup.SubItems.Add(CreateCheckBox("CaeIcepakGrillePreserveOpenings", false));
                    SubItems.Add(preserveOpeningsGroup);
                }

                protected override string HeaderText
                {
                    get { return Resources.IcepakGrilleOptionsHeader; }
                }

                protected override Image HeaderImage
                {
                    get { return ImageResources.ToolOptionsHeader16; }
                }

                public void EnablePreserveOpeningsCheckBox(bool enable)
                {
                    this.preserveOpeningsGroup.Enabled = enable;
                }
            }

            #endregion GrilleOptionsPanelGroup
        }

        #endregion
    }

    /// <summary>
    /// Heads-up version of the grille options. The same five type commands appear in a command list
    /// input instead of radio buttons, followed by the preserve-openings check box.
    /// </summary>
    internal class HudCaeIcepakGrilleToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Stays null until AddInputControls runs, so EnablePreserveOpeningsCheckBox must not be
        /// called before it.
        /// </summary>
        private IOptionGroup preserveOpeningsGroup;
        private CaeIcepakGrilleHandler handler;

        private readonly UICommand rectangularCommand;
        private readonly UICommand circularCommand;
        private readonly UICommand polygonalCommand;
        private readonly UICommand inclinedCommand;
        private readonly UICommand autoCommand;

        /// <summary>
        /// Looks up the five type commands once, by the names bound in SetCommandHandlers.
        /// </summary>
        public HudCaeIcepakGrilleToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, CaeIcepakGrilleHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
            rectangularCommand = UICommandManager.Instance.GetUICommand("CaeIcepakGrilleRectangular");
            circularCommand = UICommandManager.Instance.GetUICommand("CaeIcepakGrilleCircular");
            polygonalCommand = UICommandManager.Instance.GetUICommand("CaeIcepakGrillePolygonal");
            inclinedCommand = UICommandManager.Instance.GetUICommand("CaeIcepakGrilleInclinedRectangle");
            autoCommand = UICommandManager.Instance.GetUICommand("CaeIcepakGrilleAuto");
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Adds a new group to the given panel, holding the command list and the check box
        /// container.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup toolOptionsPanelGroup = extendedOptionsPanel.CreateGroup(true);
            IOptionGroup optionGroup1 = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            Collection<UICommand> commandsList = new Collection<UICommand>()
            {
                rectangularCommand,
                circularCommand,
                polygonalCommand,
                inclinedCommand,
                autoCommand
            };
            // The list is given the handler and a delegate that returns empty text, with the five
            // commands as its items.
            IComboExtendedOption<UICommand> option = CreateCommandListInput(optionGroup1.SubItems, (OptionTextDelegate) (() => ""), (IList<UICommand>) commandsList, handler, 0, 0, false);
            option.UpdateItems((ICollection<UICommand>)commandsList);
            // Starts on the rectangular entry, whose command sets type 0.
            option.UpdateIndex(commandsList.IndexOf(rectangularCommand));
            toolOptionsPanelGroup.SubItems.Add(optionGroup1);
            this.preserveOpeningsGroup = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            ICheckBoxOption checkBoxOption = CreateCheckBox("CaeIcepakGrillePreserveOpenings", false);
            preserveOpeningsGroup.SubItems.Add(checkBoxOption);
            toolOptionsPanelGroup.SubItems.Add(preserveOpeningsGroup);
        }
        public void EnablePreserveOpeningsCheckBox(bool enable)
        {
            preserveOpeningsGroup.Enabled = enable;
        }
    }
}
