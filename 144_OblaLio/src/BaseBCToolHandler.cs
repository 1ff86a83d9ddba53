/*
 * Drives an interactive tool that creates or edits one boundary condition of a fixed type (bcType)
 * from clicks, key presses, selection changes and tool-guide commands. Enabling the handler
 * attaches command and event handlers and turns enclosure selection on, after saving the window's
 * earlier setting. It then either reselects the references of the condition being edited or tries
 * to adopt the last selected item as that condition. ToolSelectionMode decides what IsValid
 * accepts and what StartClick does: Normal picks references or an existing condition, Origin
 * records a point. Complete runs ExecuteBcCommand and clears dimensions. The isPostCommandExecute
 * and isMultiClick flags stop the handler reacting to selection changes it causes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio
{
    internal partial class BaseBCToolHandler : BaseToolHandler, IKeyboardHandler
    {
        /// <summary>
        /// Owning tool; its SelectedHandle blocks clicks and validation, and ExitTool leaves the
        /// tool.
        /// </summary>
        protected readonly SpecialResultsBCTool tool;
        /// <summary>
        /// When set, and the tool stack holds more than one tool, finishing can exit the tool;
        /// PostCommandExecute also keeps the result for further editing.
        /// </summary>
        protected readonly bool exitWhenDone;
        /// <summary>
        /// Set by PostCommandExecute in exit-when-done mode. While set, SetEditBc and
        /// TryCompleteAndExitTool do nothing, and IsValidBcTarget accepts existing conditions only
        /// while initializing.
        /// </summary>
        protected bool editOnly;
        /// <summary>
        /// The window's enclosure-selection setting, saved when the handler is enabled and written
        /// back when it is disabled.
        /// </summary>
        protected bool allowSpecialResultsEnclosureSelection;
        protected bool showVectorCompByDefault;
        protected BoundaryConditionType bcType;
        protected DimensioningScheme dimScheme;
        /// <summary>
        /// ShowVector state of the first multi-field dimension, captured when that scheme is
        /// cleared; while true it blocks TryExitTool and makes PostCommandExecute refresh instead
        /// of reselecting.
        /// </summary>
        protected bool multiFliedDimExpanded;
        /// <summary>
        /// Approximate point of the last selection point, recorded after each single location
        /// click.
        /// </summary>
        protected Point3D? lastSelectionPoint;
        protected MainForm mainForm;
        protected SelectionMode selectionMode;
        /// <summary>
        /// Evaluation picked as origin by StartClickOrigin; ResetDirectionAndOrigin clears only
        /// selectedOrigin, not this reference.
        /// </summary>
        protected IEvaluation selectedOriginReference;
        protected Point3D? selectedOrigin;
        protected Flag isSettingValueBySelection;
        protected SelectionMode? initialToolSelectionMode;
        /// <summary>
        /// Condition being edited. Every read goes through NominalHelper.IsAlive, so a condition
        /// that is no longer alive counts as no edit.
        /// </summary>
        protected INominalBoundaryCondition editBc;
        /// <summary>
        /// Held set while double- or triple-click selection runs; StartClickLocation does nothing
        /// while it is set.
        /// </summary>
        protected Flag isMultiClick;
        /// <summary>
        /// Held set while the handler assigns the selection itself, so Window_SelectionChanged
        /// ignores the change it triggers.
        /// </summary>
        protected Flag isPostCommandExecute;
        /// <summary>
        /// Set when a Control key-down turned off the window's NextSelectionAlt, so that
        /// ProcessKeyUp turns it back on.
        /// </summary>
        protected bool? nextSelectionAltOnKeyDown;

        /// <summary>
        /// One-element collection holding editBc while it is alive, otherwise the shared empty
        /// collection.
        /// </summary>
        protected ICollection<INominalBoundaryCondition> EditBcs
        {
            get { return NominalHelper.IsAlive(editBc) ? CollectionHelper.Create(editBc) : Collections.EmptyCollection<INominalBoundaryCondition>.Default; }
        }

        protected bool IsEdit { get { return NominalHelper.IsAlive(editBc); } }

        /// <summary>
        /// Only a multi-field dimensioning scheme is refreshed, using the current show-as-vector
        /// setting; any other scheme, or none, is left alone.
        /// </summary>
        public void UpdateDimensions()
        {
            var dim = dimScheme as SrMultiFieldDimensioningScheme;
            if (dim != null)
            {
                dim.Update(SpecialResultsBCHelper.ShowDimAsVector);
            }
        }

        public enum SelectionMode : int
        {
            Normal,
            Direction,
            Origin,
            // The vector and scalar handlers' names of Normal, where a pick places the condition.
            Location = Normal,
            SelectInModel = Normal,
        }

        public BoundaryConditionType BcType
        {
            get { return bcType; }
        }

        /// <summary>
        /// True only for condition types that reference bodies alone, and only in Normal mode; in
        /// that case faces and mesh points are lifted to their parents in preselection and in
        /// GetCurrentSelection.
        /// </summary>
        public bool IsBodySelection
        {
            get { return NominalBoundaryCondition.HasBodyReferenceOnly(bcType) && ToolSelectionMode == SelectionMode.Normal; }
        }

        protected virtual bool IsVectorType
        {
            get { return NominalBoundaryCondition.IsVectorBCType(bcType); }
        }

        public virtual SelectionMode ToolSelectionMode
        {
            get
            {
                return selectionMode;
            }

            set
            {
                if (selectionMode == value)
                    return;

                selectionMode = value;
            }
        }

        protected ISpecialResultsSolutionManager SolutionManager
        {
            get
            {
                return mainForm.SpecialResults.SolutionManager;
            }
        }

        protected ISpecialResultsSolution CurrentSolutionEval
        {
            get { return SolutionManager.CurrentSolution; }
        }

        public virtual bool HasDirection
        {
            get { return IsVectorType; }
        }

        /// <summary>
        /// Five condition types take an origin; this property enables the origin guide command.
        /// </summary>
        public virtual bool HasOrigin
        {
            get
            {
                return bcType == BoundaryConditionType.RotationalVelocity
                    || bcType == BoundaryConditionType.RemoteForce
                    || bcType == BoundaryConditionType.MassProperties
                    || bcType == BoundaryConditionType.Moment
                    || bcType == BoundaryConditionType.LinearVelocity;
            }
        }

        public virtual Point3D? SelectedOrigin
        {
            get { return selectedOrigin; }
        }

        /// <summary>
        /// Text depends on mode first, then on the reference kinds that bcType allows.
        /// </summary>
        public override string Hint
        {
            get
            {
                if (ToolSelectionMode == SelectionMode.Direction)
                    return HintResources.SrBcToolSelectDir + (CanComplete ? " " + HintResources.SrBcToolComplete : string.Empty);
                else if (ToolSelectionMode == SelectionMode.Origin)
                {
                    if (bcType == BoundaryConditionType.RotationalVelocity)
                        return HintResources.SrBcToolSelectRotationalVelOrigin + " " + HintResources.SrBcToolComplete;
                    else if (bcType == BoundaryConditionType.RemoteForce)
                        return HintResources.SrBcToolSelectRemoteForceOrigin + (CanComplete ? " " + HintResources.SrBcToolComplete : string.Empty);
                    else if (bcType == BoundaryConditionType.MassProperties)
                        return HintResources.SrBcToolSelectRemoteMassOrigin + (CanComplete ? " " + HintResources.SrBcToolComplete : string.Empty);
                }

                if (IsBodySelection)
                    return HintResources.SrBcToolSelectBodies;
                else if (NominalBoundaryCondition.HasFaceReferenceOnly(bcType))
                    return HintResources.SrBcToolSelectFaces;
                else
                    return HintResources.SrBcToolSelectFacesAndBodies;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // The base state is set first, then handlers are attached or detached, and only then
            // is the selection touched, so the selection change made here already reaches the
            // handler's own event code.
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers(value);
                SetEventHandlers(value);

                if (value)
                {
                    // The previous value is stored before being forced to true, so disabling
                    // restores whatever the window had before.
                    allowSpecialResultsEnclosureSelection = Window.AllowSpecialResultsEnclosureSelection;
                    Window.AllowSpecialResultsEnclosureSelection = true;
                }
                else
                    Window.AllowSpecialResultsEnclosureSelection = allowSpecialResultsEnclosureSelection;

                if (value)
                {
                    if (NominalHelper.IsAlive(editBc))
                    {
                        // The edited condition's references are assigned while SuspendValidation
                        // is held set for the assignment.
                        using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                            Window.RootContext.Selection = editBc.Evals;
                    }
                    else
                        SetEditBc(Window.RootContext.Selection.LastOrDefault());

                    OnEnabled();
                }
                else
                {
                    // NextSelectionAlt is turned off so it does not stay on after the tool is
                    // disabled.
                    if (Window.NextSelectionAlt)
                        Window.NextSelectionAlt = false;

                    // Dimensions are cleared before the subclass hook runs.
                    ClearAllDimensions();
                    OnDisabled();
                }
            }
        }

        protected virtual void OnEnabled()
        {
            // The selection refresh is skipped while the undo manager is rolling; Session_Rolled,
            // attached just before this runs, calls the same refresh on each roll.
            if (!UndoManagerBase.Instance.IsRolling)
                HandleSelectionChanged();
        }

        protected virtual void OnDisabled()
        { }

        /// <summary>
        /// Detaching with new delegate instances works because C# delegate equality compares target
        /// and method, not the instance.
        /// </summary>
        protected virtual void SetEventHandlers(bool @set)
        {
            if (@set)
            {
                Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                Window.SelectionChanged += new SelectionEventHandler(Window_SelectionChanged);
                Session.Current.Rolled += new EventHandler<SessionRollEventArgs>(Session_Rolled);
            }
            else
            {
                Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                Window.SelectionChanged -= new SelectionEventHandler(Window_SelectionChanged);
                Session.Current.Rolled -= new EventHandler<SessionRollEventArgs>(Session_Rolled);
            }
        }

        private double DefaultValue
        {
            get
            {
                if (bcType == BoundaryConditionType.ElectrostaticVoltage)
                    return 1e-4;
                else
                    return 1.0;
            }
        }

        private void SetDefaultExpandVector()
        {
            if (NominalBoundaryCondition.IsVectorBCType(bcType))
                showVectorCompByDefault = false;
        }

        /// <summary>
        /// Changes are ignored while the handler sets the selection itself, outside Normal mode,
        /// when the old selection shares items with the context's selection points, and for
        /// RemoteForce once an origin has been chosen. Any other change clears dimensions, drops
        /// the origin and refreshes.
        /// </summary>
        protected virtual void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (isPostCommandExecute)
                return;

            if (ToolSelectionMode != SelectionMode.Normal)
                return;

            if (e.OldSelection != null && e.OldSelection.Intersect(CurrentContext.SelectionPoints).Any())
                return;

            if (bcType == BoundaryConditionType.RemoteForce)
            {
                if (SelectedOrigin.HasValue)
                    return;
            }

            ClearAllDimensions();
            ResetDirectionAndOrigin();
            HandleSelectionChanged();
        }

        protected void SetSelection(ICollection<INominalBoundaryCondition> newBcs)
        {
            // A null result, such as the one the base ExecuteBcCommand returns, leaves the
            // selection unchanged.
            if (newBcs == null)
                return;

            using (new SetFlag(isPostCommandExecute, true, true))
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    Window.RootContext.Selection = CollectionHelper.Create<IEvaluation>(newBcs);
                }
            }
        }

        protected virtual void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            HandleSelectionChanged();
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            // Outside Normal mode, or with a handle selected or hit, the click is consumed with no
            // effect; the method returns true on every path.
            if (ToolSelectionMode != SelectionMode.Normal
                || tool.SelectedHandle != null
                || Window.HandleHit != null)
            {
                return true;
            }

            using (new SetFlag(isMultiClick, true, true))
            {
                Window.HandleDoubleClickSelection(Window.RootContext);
                // The refresh runs only if the expanded selection contains a face or mesh point.
                var meshpoints = Window.RootContext.Selection.Where(s => s is INominalFace || s is IMeshPoint);
                if (meshpoints != null && meshpoints.Any())
                {
                    HandleSelectionChanged();
                }
            }
            return true;
        }

        public override bool TripleClick(MouseEventArgs e)
        {
            // Same gating as DoubleClick; after triple-click expansion, the refresh runs only if a
            // body or mesh is selected.
            if (ToolSelectionMode != SelectionMode.Normal
                || tool.SelectedHandle != null
                || Window.HandleHit != null)
            {
                return true;
            }

            using (new SetFlag(isMultiClick, true, true))
            {
                Window.HandleTripleClickSelection(Window.RootContext);
                var bodies = Window.RootContext.Selection.Where(s => s is INominalBody || s is IMesh);
                if (bodies != null && bodies.Any())
                {
                    HandleSelectionChanged();
                }
            }
            return true;
        }

        /// <summary>
        /// In body-selection mode each face or mesh-point hit becomes a hit on its parent with the
        /// same point and distance, so hovering a face preselects its body or mesh.
        /// </summary>
        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (IsBodySelection)
            {
                if (e.Hitlist.Count == 0)
                    return;
                // Replacement hits are collected in a separate list and then swapped in, rather
                // than editing e.Hitlist while enumerating it.
                var hitlist = new SelectionHitList();
                foreach (var hit in e.Hitlist)
                {
                    var sel = hit.TargetEvaluation;

                    if (sel is IMeshPoint || sel is INominalFace)
                    {
                        hitlist.Add(new SelectionHit(sel.Parent, hit.ApproximatePoint, hit.DistanceAlong) );
                    }
                    else
                    {
                        hitlist.Add(hit);
                    }
                }
                e.Hitlist.Clear();
                e.Hitlist.AddRange(hitlist);
            }
        }

        /// <summary>
        /// A selected handle or a null target rejects everything. When initializing, the mode is
        /// ignored and only the reference and condition rules apply.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (tool.SelectedHandle != null)
                return false;
            if (target == null)
                return false;

            if (initializing)
            {
                return IsValidBcTarget(target, initializing);
            }

            switch (ToolSelectionMode)
            {
                case SelectionMode.Direction:
                    {
                        Point3D? directionPoint;
                        // Direction mode accepts anything that yields a direction, or failing that
                        // a point.
                        if (TransformHelper.GetDirectionFromObject(target, out directionPoint).HasValue)
                            return true;
                        Point3D? point = PullSelectionCache.GetPointFromObject(target);
                        return point.HasValue;
                    }
                case SelectionMode.Origin:
                    {
                        // Origin mode accepts a condition of the same type, or any evaluation from
                        // which a set point can be taken.
                        var bc = target as INominalBoundaryCondition;
                        if (bc != null)
                            return bc.Type == bcType;
                        else
                        {
                            Point3D point = NominalBoundaryCondition.GetPointFromEval(target);
                            return point.IsSet;
                        }
                    }
                case SelectionMode.Normal:
                    return IsValidBcTarget(target, initializing);
                default:
                    return false;
            }
        }

        bool IsValidBcTarget(IEvaluation target)
        {
            return IsValidBcTarget(target, false);
        }

        /// <summary>
        /// A reference type is checked first: a named selection is valid if any primary member is
        /// valid (checked with isInitializing false), and a component is valid if its source
        /// occurrence has a body or mesh child. A face, body or mesh is valid when it already
        /// carries editBc. It is invalid when it carries another condition of this type, and
        /// FEDisplacement and DisplacementEX exclude each other. For example, with bcType
        /// FEDisplacement, a face that has a DisplacementEX returns false. Any other reference type
        /// is accepted.
        /// </summary>
        private bool IsValidBcTarget(IEvaluation target, bool isInitializing)
        {
            var solMngr = SolutionManager.CurrentSolution;
            if (NominalBoundaryCondition.IsValidReferenceType(target, bcType))
            {
                var storedSelection = target as INamedSelection;
                if (storedSelection != null)
                    return storedSelection.GetSelection(SelectionBucket.Primary).Any(IsValidBcTarget);

                var component = target as IComponent;
                if (component != null)
                {
                    return component.SourceOccurrence.GetChildren<INominalBody>().Any()
                        || component.SourceOccurrence.GetChildren<IMesh>().Any();
                }

                if (target is INominalFace || target is INominalBody || target is IMesh)
                {
                    var bcs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(target, solMngr, target.GetParent<IPart>());

                    // If it already exists then returns.
                    if (NominalHelper.IsAlive(editBc) && bcs.Contains(editBc))
                        return true;

                    if (bcs.Any(b => b.Type == bcType))
                        return false;

                    if (bcType == BoundaryConditionType.FEDisplacement)
                    {
                        if (bcs.Any(b => b.Type == BoundaryConditionType.DisplacementEX))
                            return false;
                    }

                    if (bcType == BoundaryConditionType.DisplacementEX)
                    {
                        if (bcs.Any(b => b.Type == BoundaryConditionType.FEDisplacement))
                            return false;
                    }
                    return true;
                }
                return true;
            }

            // A condition as target is accepted while initializing or when not in editOnly,
            // provided it is not a default condition, has this type and is in the active solution.
            if (isInitializing || !editOnly)
            {
                var bc = target as INominalBoundaryCondition;
                if (bc != null)
                    return bc.IsDefaultBc == false && bc.Type == bcType && bc.IsInActiveSolution;
            }

            return false;
        }

        protected virtual void ResetDirectionAndOrigin()
        {
            selectedOrigin = null;
        }

        /// <summary>
        /// Returns true only after Complete has run. It needs exit-when-done mode, a nested tool
        /// stack, something to complete, Control not held, a preselection not already selected and
        /// not editOnly.
        /// </summary>
        protected virtual bool TryCompleteAndExitTool()
        {
            if (!exitWhenDone || Window.ToolStack.Count <= 1)
                return false;
            if (!CanComplete)
                return false;
            if (ModifierKeyHelper.IsPressed(Keys.Control))
                return false;
            if (CurrentContext.Selection.Contains(CurrentContext.Preselection))
                return false;
            if (editOnly)
                return false;

            Complete();

            // After completing, the window processes the click as a selection while validation is
            // suspended.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                Window.HandleSelection();

            return true;
        }

        protected virtual bool TryExitTool()
        {
            // Exits only in exit-when-done mode on a nested tool stack, and only while no
            // multi-field dimension is expanded, either in the live scheme or as recorded when it
            // was last cleared.
            if (exitWhenDone
                && Window.ToolStack.Count > 1
                && !(dimScheme is SrMultiFieldDimensioningScheme && ((SrMultiFieldDimensioningScheme)dimScheme).Expanded)
                && !multiFliedDimExpanded)
            {
                tool.ExitTool();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A click on a preselected item makes it the origin reference and takes its point as the
        /// origin. A click on empty space tries to complete instead. Scenes are redrawn in both
        /// cases.
        /// </summary>
        protected virtual void StartClickOrigin()
        {
            var pre = CurrentContext.Preselection;
            if (pre != null)
            {
                selectedOriginReference = pre;
                selectedOrigin = NominalBoundaryCondition.GetPointFromEval(pre);
                UpdateOriginDirection();
            }
            else
            {
                TryCompleteAndExitTool();
            }
            Window.UpdateScenes(UpdateSceneType.EntitityGraphics, false, true);
        }

        protected virtual void StartClickLocation()
        {
            // Skipped during multi-click selection, which runs its own refresh.
            if (!isMultiClick)
            {
                if (TryCompleteAndExitTool())
                    return;

                // Unless the click adopts a condition of this type for editing, the window handles
                // it as an ordinary selection while validation is suspended.
                if (!SetEditBc(Window.RootContext.Preselection))
                {
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                        Window.HandleSelection();
                }

                var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
                lastSelectionPoint = context.SelectionPoints.LastOrDefault().ApproximatePoint;

                HandleSelectionChanged();
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            if (ToolSelectionMode == SelectionMode.Origin)
            {
                StartClickOrigin();
            }
            else if (ToolSelectionMode == SelectionMode.Normal)
            {
                StartClickLocation();
            }
        }

        /// <summary>
        /// Returns true only when eval is a condition of this type; that condition becomes editBc
        /// and its references are selected. Null clears editBc. Any other evaluation, or editOnly
        /// mode, leaves editBc unchanged.
        /// </summary>
        protected bool SetEditBc(IEvaluation eval)
        {
            if (editOnly)
                return false;

            if (eval == null)
            {
                editBc = null;
                return false;
            }

            var bc = eval as INominalBoundaryCondition;
            if (bc != null && bc.Type == bcType)
            {
                editBc = bc;
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    Window.RootContext.Selection = editBc.Evals;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The multi-field case is tried first so its expansion state is recorded; ClearDimScheme
        /// alone would dispose the same object without recording it. The return value tells whether
        /// any scheme existed.
        /// </summary>
        protected virtual bool ClearAllDimensions()
        {
            if (ClearDimSchemeMultiField())
                return true;
            if (ClearDimScheme())
                return true;
            return false;
        }

        protected bool ClearDimScheme()
        {
            if (dimScheme != null)
            {
                dimScheme.Dispose();
                dimScheme = null;
                return true;
            }
            return false;
        }

        protected bool ClearDimSchemeMultiField()
        {
            var dim = dimScheme as SrMultiFieldDimensioningScheme;
            if (dim != null)
            {
                if (dim.Dimensions.Any())
                {
                    // Only the first dimension's ShowVector is recorded, and only when it is of
                    // the multi-field dimension type.
                    var d = dim.Dimensions.First() as SrMultiFieldDimenion;
                    if (d != null)
                        multiFliedDimExpanded = d.ShowVector;
                }
                dim.Dispose();
                dimScheme = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// First rotational-velocity condition under the window's root part that is in the active
        /// solution, or null.
        /// </summary>
        IRotationalVelocityCondition SolutionRotationalVelocity
        {
            get
            {
                return CurrentPartHelper.GetRootPart(Window).GetChildren<IRotationalVelocityCondition>().FirstOrDefault(b => b.IsInActiveSolution);
            }
        }

        /// <summary>
        /// Only the first item of GetCurrentSelection is examined, because the loop breaks after
        /// one pass. A named selection yields its first primary member, or when that is empty falls
        /// through to the other casts. A condition as first item gives null.
        /// </summary>
        protected IEvaluation GetEvalOfSelection()
        {
            foreach (IEvaluation node in GetCurrentSelection())
            {
                var face = node as INominalFace;
                if (face != null)
                {
                    return face;
                }
                var storedSelection = node as INamedSelection;
                if (storedSelection != null)
                {
                    IEvaluation target = storedSelection.GetSelection(SelectionBucket.Primary).FirstOrDefault();
                    if (target != null)
                        return target;
                }
                var meshPoint = node as IMeshPoint;
                if (meshPoint != null) return meshPoint;
                var body = node as INominalBody;
                if (body != null) return body;
                var mesh = node as IMesh;
                if (mesh != null) return mesh;
                var comp = node as IComponent;
                if (comp != null) return comp;
                break;
            }
            return null;
        }

        /// <summary>
        /// The base refresh only clears dimensions.
        /// </summary>
        internal virtual void HandleSelectionChanged()
        {
            ClearAllDimensions();

            if (GetEvalOfSelection() == null && !NominalHelper.IsAlive(editBc))
            {
                ClearAllDimensions();
            }
        }

        /// <summary>
        /// Builds the working selection. Conditions are kept as they are. Faces are kept, or
        /// replaced by their parent in body-selection mode. A non-persistent mesh point with a
        /// valid code becomes its parent mesh in body mode and is otherwise held back. Any other
        /// valid reference is kept, and invalid items are dropped. Held-back mesh points are merged
        /// into one entry appended at the end; for example, three selected mesh points in face mode
        /// give a single merged item, or none if the merge returns null.
        /// </summary>
        protected ICollection<IEvaluation> GetCurrentSelection()
        {
            var selection = new List<IEvaluation>();
            var meshPointList = new List<IMeshPoint>();
            foreach (IEvaluation node in Window.RootContext.Selection)
            {
                var bc = node as INominalBoundaryCondition;
                if (bc != null)
                {
                    // if we have already selected an existing BC, use that selection to edit it
                    selection.Add(node);
                }
                else if (NominalBoundaryCondition.IsValidReferenceType(node, bcType))
                {
                    var face = node as INominalFace;
                    if (face != null)
                    {
                        if (IsBodySelection)
                        {
                            selection.Add(node.Parent);
                        }
                        else
                        {
                            selection.Add(node);
                        }
                    }
                    else
                    {
                        var meshPoint = node as IMeshPoint;
                        if (meshPoint != null && ! (meshPoint is IPersistentMeshPoint) && NominalBoundaryCondition.IsValidMeshPointCode(meshPoint))
                        {
                            if (IsBodySelection)
                            {
                                var mesh = meshPoint.Parent;
                                selection.Add(mesh);
                            }
                            else
                            {
                                meshPointList.Add(meshPoint);
                            }
                        }
                        else
                        {
                            selection.Add(node);
                        }
                    }
                }
            }

            var mergedMeshPoint = SpecialResultsBCCommandHelper.GetMergeMeshPoint(meshPointList);
            if (mergedMeshPoint != null)
            {
                selection.Add(mergedMeshPoint);
            }
            return selection;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The guide dialog gets a single button, bound to the same command name that
            // SetCommandHandlers attaches BcToolGuideComplete_Execute to.
            dialog.AddButton(UICommandManager.Instance.GetUICommand(CompleteCommandName));
        }

        /// <summary>
        /// Attaches the four guide commands' execute and update handlers when add is true and
        /// detaches them when it is false; IsEnabled calls it on each change.
        /// </summary>
        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("BcToolGuideSelectFaces", BcToolGuideSelectFaces_Execute, BcToolGuideSelectFaces_Update, add);
            UICommandHelper.SetCommandHandlers("BcToolGuideSelectDirection", BcToolGuideSelectDirection_Execute, BcToolGuideSelectDirection_Update, add);
            UICommandHelper.SetCommandHandlers("BcToolGuideSelectOrigin", BcToolGuideSelectOrigin_Execute, BcToolGuideSelectOrigin_Update, add);
            UICommandHelper.SetCommandHandlers("BcToolGuideComplete", BcToolGuideComplete_Execute, BcToolGuideComplete_Update, add);
        }

        void BcToolGuideComplete_Execute(object sender, UICommandEventArgs e)
        {
            Complete();
        }

        void BcToolGuideComplete_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = CanComplete;
        }

        void BcToolGuideSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            // Guide commands are ignored while the tool is not active.
            if (!IsActive)
                return;
            ToolSelectionMode = SelectionMode.Normal;
        }

        void BcToolGuideSelectFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Checked = ToolSelectionMode == SelectionMode.Normal;
        }

        void BcToolGuideSelectDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ToolSelectionMode = SelectionMode.Direction;
        }

        protected virtual void BcToolGuideSelectDirection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = sender as UICommand;
            (sender as UICommand).Enabled = IsVectorType && GetCurrentSelection().Any();
            if (!cmd.Enabled && ToolSelectionMode == SelectionMode.Direction)
                ToolSelectionMode = SelectionMode.Normal;
            cmd.Checked = ToolSelectionMode == SelectionMode.Direction;
        }

        void BcToolGuideSelectOrigin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ToolSelectionMode = SelectionMode.Origin;
        }

        void BcToolGuideSelectOrigin_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Enabled = HasOrigin;
            var cmd = sender as UICommand;
            if (!(sender as UICommand).Enabled && ToolSelectionMode == SelectionMode.Origin)
                ToolSelectionMode = SelectionMode.Normal;
            cmd.Checked = ToolSelectionMode == SelectionMode.Origin;
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }

        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Requires an active tool and at least one item in the working selection after filtering
        /// and merging.
        /// </summary>
        public virtual bool CanComplete
        {
            get
            {
                if (!IsActive)
                    return false;

                return GetCurrentSelection().Any();
            }
        }
        
        /// <summary>
        /// This base version builds no condition and returns null.
        /// </summary>
        protected virtual ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            bool canCompleate = CanComplete;

            return null;
        }

        protected virtual void PostCommandExecute(ICollection<INominalBoundaryCondition> resultBcs)
        {
            // Both flags are held for the whole block, so the selection changes made here do not
            // trigger Window_SelectionChanged or validation.
            using (new SetFlag(isPostCommandExecute, true, true))
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                if (exitWhenDone)
                {
                    // In exit-when-done mode the last resulting condition becomes the edit target
                    // and editOnly stops further creation. Otherwise the active window's selection
                    // is cleared.
                    editBc = resultBcs.LastOrDefault();
                    editOnly = true;
                    if (multiFliedDimExpanded && IsEnabled)
                        HandleSelectionChanged();
                    else
                        SetSelection(resultBcs);
                }
                else
                {
                    InteractionWindow.ActiveWindow.RootContext.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Does nothing while inactive. The edit target and origin are reset only when a dimension
        /// scheme was actually cleared. On a nested tool stack the result is selected and the tool
        /// exits.
        /// </summary>
        public virtual void Complete()
        {
            if (!IsActive)
                return;

            var newBc = ExecuteBcCommand();

            if (ClearAllDimensions())
            {
                editBc = null;
                ResetDirectionAndOrigin();
                Window.UpdateScenes(UpdateSceneType.EntitityGraphics, false, true);
            }

            if (Window.ToolStack.Count > 1)
            {
                SetSelection(newBc);
                tool.ExitTool();
            }
        }

        public string CompleteCommandName
        {
            get { return "BcToolGuideComplete"; }
        }

        public virtual bool ProcessKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                // Return only clears UI focus and marks the key handled.
                if (e.KeyCode == Keys.Return)
                {
                    Window.RootUIObject.ClearFocus();
                    e.Handled = true;
                    return true;
                }
                else if (e.KeyCode == Keys.ControlKey && Window.NextSelectionAlt)
                {
                    nextSelectionAltOnKeyDown = true;
                    Window.NextSelectionAlt = false;
                    e.Handled = true;
                    return true;
                }
                // Escape exits the tool only while editing a live condition; it returns true
                // without marking the event handled.
                if (e.KeyCode == Keys.Escape && IsEdit)
                {
                    tool.ExitTool();
                    return true;
                }
            }

            return false;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            if (!e.Handled)
            {
                // Only key character 17 is consumed; every other character passes through.
                if (e.KeyChar == 17)
                {
                    e.Handled = true;
                    return true;
                }
            }
            return false;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            // Restores NextSelectionAlt on the first key-up of any key after the Control key-down
            // cleared it; the method reports every key-up as processed.
            if (nextSelectionAltOnKeyDown.HasValue)
            {
                Window.NextSelectionAlt = true;
                nextSelectionAltOnKeyDown = null;
            }

            return true;
        }
    }
}
