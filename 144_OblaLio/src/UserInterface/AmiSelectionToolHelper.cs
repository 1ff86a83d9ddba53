/*
 * Lets the selection tool read, show and change mesh size controls for the current selection.
 * GetControlSizeDimensions reads the selection's common element size or edge division count into
 * the shared fields, sets the conflict flags and pushes the result to either the size scheme or
 * the mapped-mesh scheme. When a scheme reports an entered value, its ValueChanged handler stores
 * the value, runs a command that creates an edge size, face size or face style control, resets the
 * scheme and strips nominal bodies, faces and edges from the selection. Mini-toolbar buttons
 * switch between element-size and edge-division modes. Dispose detaches the scheme handlers and
 * the button handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Methods used by the AMI selection tools.
    /// </summary>
    partial class AmiSelectionToolHelper : IDisposable
    {
        /// <summary>
        /// Mode used both for the shown dimension and for the control that gets created.
        /// GetControlSizeDimensions resets it to ElementSize, and SetSizeControlSizing or the edge
        /// readings change it.
        /// </summary>
        AnalysisEdgeControlSizeMode elementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
        /// <summary>
        /// Common element size of the selection, or the value just entered. It is null when there
        /// is none, when values conflict, or after a division count is entered.
        /// </summary>
        double? elementSize = null;
        /// <summary>
        /// Common edge division count, kept beside elementSize. Entering a division count clears
        /// elementSize, and entering an element size clears this.
        /// </summary>
        int? numDivisions = null;
        /// <summary>
        /// Set when selected controls disagree on their size or division value. Either conflict
        /// flag makes GetControlSizeDimensions clear both values.
        /// </summary>
        bool sizeConflict = false;
        /// <summary>
        /// Set when selected edges mix size modes or the selection is not valid for a control.
        /// While it is set, both Update*Dimension methods return early.
        /// </summary>
        bool sizeModeConflict = false;
        /// <summary>
        /// Runtime type shared by the selection. IsValidControlSelections, GetControlSizeDimensions
        /// and both ValueChanged handlers overwrite it, so its value depends on which of them ran
        /// last.
        /// </summary>
        Type commonType = null;
        /// <summary>
        /// Read by the button Update handlers to decide the Checked state, so neither mode button
        /// shows as checked during a mode conflict.
        /// </summary>
        public bool SizeModeConflict
        {
            get { return this.sizeModeConflict; }
            set { this.sizeModeConflict = value; }
        }

        /// <summary>
        /// The 2D selection handler; every button handler does nothing unless it is active.
        /// </summary>
        private readonly Selection2DHandler handler;
        /// <summary>
        /// Context kept from construction. The ValueChanged handlers take the common type from this
        /// context's selection, while the other methods read the active window's root selection.
        /// </summary>
        private readonly IInteractionContext currContext;
        private readonly AmiSizeControlDimensioningScheme _dimSchemeSize = null;
        private readonly AmiMappedMeshControlDimensioningScheme _dimSchemeMapMesh = null;
        public AmiSizeControlDimensioningScheme DimSchemeSize { get { return _dimSchemeSize; } }
        public AmiMappedMeshControlDimensioningScheme DimSchemeMapMesh { get { return _dimSchemeMapMesh; } }

        /// <summary>
        /// The helper of the selection tool's 2D handler in the context; its size and mapped-mesh
        /// dimension schemes live under the window's root UI object.
        /// </summary>
        public AmiSelectionToolHelper(RootUIObject rootObject, Selection2DHandler handler, IInteractionContext context)
        {
            this.handler = handler;
            this.currContext = context;
            // Both schemes are built over the same root object. No ValueChanged handlers are
            // attached here, yet Dispose detaches them.
            _dimSchemeSize = new AmiSizeControlDimensioningScheme(rootObject);
            _dimSchemeMapMesh = new AmiMappedMeshControlDimensioningScheme(rootObject);
        }

        #region HashSets
        /// <summary>
        /// HashSet that contains all unique vertices of the selected nominal models.
        /// </summary>
        private HashSet<VertexKey> allVertices = null;
        /// <summary>
        /// HashSet that identifies all corner vertices.
        /// </summary>
        private HashSet<IEdgePoint> cornerPoints = null;
        /// <summary>
        /// HashSet that identifies all vertices that are part of an edge.
        /// </summary>
        private HashSet<IEdgePoint> endPoints = null;
        /// <summary>
        /// HashSet that identifies all vertices that are part of one or more side faces.
        /// </summary>
        private HashSet<IEdgePoint> sidePoints = null;
        /// <summary>
        /// HashSet that contains all vertices that are corners of the top face.
        /// </summary>
        private HashSet<VertexKey> cornerVertices = null;
        /// <summary>
        /// HashSet that contains all vertices that are part of top face edges.
        /// </summary>
        private HashSet<VertexKey> endVertices = null;
        /// <summary>
        /// HashSet that contains all vertices that are part of top face sides.
        /// </summary>
        private HashSet<VertexKey> sideVertices = null;
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose handler.
        /// </summary>
        public void Dispose()
        {
            // Each handler is removed before its scheme is disposed, so the disposed scheme no
            // longer refers to this helper.
            if (this._dimSchemeSize is object)
            {
                this._dimSchemeSize.ValueChanged -= this.dimSchemeSize_ValueChanged;
                this._dimSchemeSize.Dispose();
            }
            if (this._dimSchemeMapMesh is object)
            {
                this._dimSchemeMapMesh.ValueChanged -= this.dimSchemeMapMesh_ValueChanged;
                this._dimSchemeMapMesh.Dispose();
            }
            // Passing false removes the mini-toolbar button handlers that SetCommandHandlers(true)
            // registers.
            this.SetCommandHandlers(false);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Handles mini-toolbar for MeshModeler tool.
        /// </summary>
        /// <param name="handler2D">Selection2DHandler associated with the active window.</param>
        /// <param name="context">Interaction context.</param>
        /// <returns>MiniToolbarBase object.</returns>
        public MiniToolbarBase HandleMiniToolbar(Selection2DHandler handler2D, IInteractionContext context)
        {
            // IsValidControlSelections runs first because it refreshes commonType, so the type
            // tests after it see the current selection. Only edges and edge or face controls get a
            // toolbar. A valid selection of faces or face style controls gets none.
            if (IsValidControlSelections(context) &&
                commonType != null &&
                (TypeHelper.IsType<INominalEdge>(commonType) ||
                TypeHelper.IsType<IAnalysisMeshEdgeControl>(commonType) ||
                TypeHelper.IsType<IAnalysisMeshFaceControl>(commonType)
                ))
            {
                // A new toolbar object is created on each call.
                SelectionSizeControlMiniToolbar selSizeMiniToolbar = new SelectionSizeControlMiniToolbar();
                return selSizeMiniToolbar;
            }

            // Null tells the caller not to show a mini-toolbar.
            return null;
        }

        /// <summary>
        /// Determines if all of the current selections are valid selections for a size control.
        /// </summary>
        /// <param name="context">Interaction context.</param>
        /// <returns>Boolean value indicating whether the current selection is valid for a size control.</returns>
        public bool IsValidControlSelections(IInteractionContext context)
        {
            // Maps each selected evaluation to its runtime type and asks for one common value. A
            // selection that mixes faces and edges gets none and falls through to false. As a side
            // effect, the call stores the type in commonType.
            if (CollectionHelper.TryGetCommonValue(context.Selection, (IEvaluation eval) => eval.GetType(), out commonType))
            {
                bool state;
                if (TypeHelper.IsType<INominalFace>(commonType))
                {
                    // The second common-value test is on "has a control on its master", and the
                    // state must also be true. For example, if two faces are selected and only one
                    // has a control, there is no common value and the selection is rejected.
                    if (CollectionHelper.TryGetCommonValue(Walk.Filter<INominalFace>(context.Selection), (INominalFace nomFace) => AnalysisMeshFaceControl.GetControl(nomFace.GetMaster()) != null, out state) && state)
                    {
                        return true;
                    }
                }
                else if (TypeHelper.IsType<INominalEdge>(commonType))
                {
                    if (CollectionHelper.TryGetCommonValue(Walk.Filter<INominalEdge>(context.Selection), (INominalEdge nomEdge) => AnalysisMeshEdgeControl.GetControl(nomEdge.GetMaster()) != null, out state) && state)
                    {
                        return true;
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshEdgeControl>(commonType))
                {
                    // A selected control object is accepted as it is, with no further check. The
                    // same holds for the face control and face style branches below.
                    return true;
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceControl>(commonType))
                {
                    return true;
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceStyleControl>(commonType))
                {
                    return true;
                }
            }
            // Reached for other types and mixed selections, and for nominal faces or edges that do
            // not all carry a control.
            return false;
        }

        /// <summary>
        /// Gets all common size values for the current selections and saves the value of the sizeConflict flag.
        /// </summary>
        /// <param name="context">Interaction context.</param>
        public void GetControlSizeDimensions(IInteractionContext context)
        {
            // Every field is reset first, so values from an earlier selection cannot leak into
            // this reading.
            sizeConflict = false;
            sizeModeConflict = false;
            this.elementSize = null;
            this.numDivisions = null;
            this.elementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
            ICollection<IEvaluation> selection = context.Selection;
            // With nothing selected, both schemes are reset and the scene redrawn. The method
            // returns before commonType is read, so commonType keeps its earlier value.
            if (selection.IsEmpty())
            {
                if (_dimSchemeSize != null)
                    _dimSchemeSize.Reset();
                if (_dimSchemeMapMesh != null)
                    _dimSchemeMapMesh.Reset();
                InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.RebuildFaceted);
                return;
            }
            selection.TryGetCommonValue((IEvaluation eval) => eval.GetType(), out commonType);
            if (commonType != null)
            {
                if (TypeHelper.IsType<INominalFace>(commonType))
                {
                    // Each face that has a control adds its ElementSize, and a missing size counts
                    // as 0.0. The first value is kept and later ones are compared with tolerance.
                    // For example, sizes 2.0 and 2.0 leave elementSize at 2.0, while 2.0 and 3.0
                    // set sizeConflict. Faces without a control are skipped here.
                    List<INominalFace> faces = selection.OfType<INominalFace>().ToList();
                    if (faces.Any())
                    {
                        foreach (INominalFace face in faces)
                        {
                            IAnalysisMeshFaceControl faceCtrl = AnalysisMeshFaceControl.GetControl(face);
                            if (faceCtrl is object)
                            {
                                double size = faceCtrl.ElementSize ?? 0.0;
                                if (this.elementSize == null)
                                {
                                    this.elementSize = size;
                                }
                                else if (!Accuracy.EqualLengths(this.elementSize.Value, size))
                                {
                                    sizeConflict = true;
                                }
                            }
                        }
                    }
                }
                else if (TypeHelper.IsType<INominalEdge>(commonType))
                {
                    List<INominalEdge> edges = selection.OfType<INominalEdge>().ToList();
                    if (edges.Any())
                    {
                        foreach (INominalEdge edge in edges)
                        {
                            // Each controlled edge is read by its own mode, so elementSizeMode
                            // ends up as the mode of the last controlled edge. Division counts are
                            // compared with the same length tolerance as sizes.
                            IAnalysisMeshEdgeControl edgeCtrl = AnalysisMeshEdgeControl.GetControl(edge);
                            if (edgeCtrl != null)
                            {
                                if (edgeCtrl.SizeMode == AnalysisEdgeControlSizeMode.ElementSize)
                                {
                                    elementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
                                    double size = edgeCtrl.ElementSize ?? 0.0;
                                    if (this.elementSize == null)
                                    {
                                        this.elementSize = size;
                                    }
                                    else if (!Accuracy.EqualLengths(this.elementSize.Value, size))
                                    {
                                        sizeConflict = true;
                                    }
                                }
                                else
                                {
                                    elementSizeMode = AnalysisEdgeControlSizeMode.EdgeDivision;
                                    int div = edgeCtrl.EdgeDivision ?? 0;
                                    if (this.numDivisions == null)
                                    {
                                        this.numDivisions = div;
                                    }
                                    else if (!Accuracy.EqualLengths(this.numDivisions.Value, div))
                                    {
                                        sizeConflict = true;
                                    }
                                }
                            }
                        }
                        // Both values being set means the edges mix size modes. For example, one
                        // edge at 2.0 and one with 4 divisions gives a mode conflict.
                        if (this.elementSize != null && this.numDivisions != null)
                        {
                            sizeModeConflict = true;
                        }
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshEdgeControl>(commonType))
                {
                    // Only the first selected edge control is read. ElementSize is checked before
                    // EdgeDivision, so a control that holds both reports its element size.
                    IAnalysisMeshEdgeControl edgeCtrl = selection.OfType<IAnalysisMeshEdgeControl>().FirstOrDefault();
                    if (edgeCtrl is object)
                    {
                        if (edgeCtrl.ElementSize is object)
                        {
                            elementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
                            elementSize = edgeCtrl.ElementSize;
                        }
                        else if (edgeCtrl.EdgeDivision is object)
                        {
                            elementSizeMode = AnalysisEdgeControlSizeMode.EdgeDivision;
                            numDivisions = edgeCtrl.EdgeDivision;
                        }
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceControl>(commonType))
                {
                    // Only the first face control is read, and only for its element size. The mode
                    // stays ElementSize from the reset.
                    IAnalysisMeshFaceControl faceCtrl = selection.OfType<IAnalysisMeshFaceControl>().FirstOrDefault();
                    if (faceCtrl is object)
                    {
                        if (faceCtrl.ElementSize != null)
                        {
                            elementSize = faceCtrl.ElementSize;
                        }
                    }
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceStyleControl>(commonType))
                {
                    // A face style control supplies only an element size, which is later shown by
                    // the mapped-mesh scheme.
                    IAnalysisMeshFaceStyleControl styleCtrl = selection.OfType<IAnalysisMeshFaceStyleControl>().FirstOrDefault();
                    if (styleCtrl is object)
                    {
                        if (styleCtrl.ElementSize is object)
                        {
                            elementSize = styleCtrl.ElementSize;
                        }
                    }
                }
            }
            // An invalid selection counts as a mode conflict, which suppresses the dimension
            // update below. For example, one controlled face and one plain face give sizeConflict
            // false here, yet both values are still cleared. This call also rewrites commonType.
            if (!IsValidControlSelections(context))
            {
                sizeModeConflict = true;
            }
            // With either conflict, no value is shown or applied.
            if (sizeConflict || sizeModeConflict)
            {
                this.elementSize = null;
                this.numDivisions = null;
            }
            // Face style controls use the mapped-mesh scheme. Every other case, including a null
            // commonType, uses the size scheme.
            if (commonType != null && TypeHelper.IsType<IAnalysisMeshFaceStyleControl>(commonType))
            {
                this.UpdateMapMeshDimension();
            }
            else
            {
                this.UpdateSizeControlDimension();
            }
        }

        /// <summary>
        /// Sets the desired size mode of the size control when applied.
        /// </summary>
        /// <param name="sizeMode">Size mode to set.</param>
        public void SetSizeControlSizing(AnalysisEdgeControlSizeMode sizeMode)
        {
            // Clears both conflict flags so the following UpdateSizeControlDimension is not
            // skipped. The held values stay, so switching modes shows the value held for the new
            // mode, or none.
            this.elementSizeMode = sizeMode;
            sizeConflict = false;
            sizeModeConflict = false;
        }

        /// <summary>
        /// Updates the dimension label for the active size control dimension scheme.
        /// </summary>
        public void UpdateSizeControlDimension()
        {
            // During a mode conflict, the label is neither updated nor redrawn.
            if (sizeModeConflict)
            {
                return;
            }

            // The label is anchored at the window's current hit point and tied to the last
            // selected evaluation.
            Point3D point = InteractionWindow.ActiveWindow.CurrentHit.RefinedPoint;
            IEvaluation primary = InteractionWindow.ActiveWindow.RootContext.Selection.LastOrDefault();

            double? sizeValue = null;
            // Picks the value that matches the mode. For example, EdgeDivision mode with
            // numDivisions 4 sends 4.0 with the division flag true. If the held value does not
            // match the mode, null is sent.
            if (elementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision &&
                numDivisions != null)
            {
                sizeValue = (double)numDivisions;
            }
            else if (elementSizeMode == AnalysisEdgeControlSizeMode.ElementSize &&
                elementSize != null)
            {
                sizeValue = (double)elementSize;
            }
            _dimSchemeSize.Update(primary, sizeValue, elementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision, point, true);
            InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.RebuildFaceted);
        }

        /// <summary>
        /// Updates the dimension label for the active mapped mesh control dimension scheme.
        /// </summary>
        public void UpdateMapMeshDimension()
        {
            if (sizeModeConflict)
            {
                return;
            }

            Point3D point = InteractionWindow.ActiveWindow.CurrentHit.RefinedPoint;
            IEvaluation primary = InteractionWindow.ActiveWindow.RootContext.Selection.LastOrDefault();

            // Unlike the size scheme, which receives null when there is no value, this scheme
            // receives 0.0.
            double size = 0.0;
            if (elementSize != null)
            {
                size = (double)elementSize;
            }

            _dimSchemeMapMesh.Update(primary, size, point, false, true);
            InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.RebuildFaceted);
        }

        /// <summary>
        /// Event handler for AmiSizeControlDimensioningScheme.ValueChanged.
        /// </summary>
        /// <param name="sender">Event sender AmiSizeControlDimensioningScheme object.</param>
        /// <param name="e">Event arguments.</param>
        public void dimSchemeSize_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            // Values entered while nothing is selected are ignored.
            if (InteractionWindow.ActiveWindow.RootContext.Selection.IsEmpty())
            {
                return;
            }
            bool valueChanged = false;
            AmiSizeControlDimensioningScheme scheme = sender as AmiSizeControlDimensioningScheme;
            if (scheme == null)
            {
                return;
            }
            double newVal = e.NewValue;

            // In division mode the entered value is cut to an int, so 4.7 becomes 4. Element-size
            // mode instead compares with length tolerance. Storing one value clears the other, so
            // only one is held.
            if (this.elementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision)
            {
                if (this.numDivisions == null || (this.numDivisions != null && this.numDivisions.Value != (int)newVal))
                {
                    this.numDivisions = (int)newVal;
                    this.elementSize = null;
                    valueChanged = true;
                }
            }
            else if (this.elementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
            {
                if (this.elementSize == null || (this.elementSize != null && !Accuracy.EqualLengths(this.elementSize.Value, newVal)))
                {
                    this.elementSize = newVal;
                    this.numDivisions = null;
                    valueChanged = true;
                }
            }
            // An unchanged value applies nothing and leaves the scheme as it is.
            if (!valueChanged)
            {
                return;
            }

            // The toolbar is closed and the label refreshed with the new value before the control
            // command runs.
            InteractionWindow.ActiveWindow.CloseMiniToolbar();
            this.UpdateSizeControlDimension();

            // Faces or face controls get a face size control. Edges, block edges or edge controls
            // get an edge size control. For other types no command runs, but the scheme is still
            // reset and the selection cleaned.
            if (currContext.Selection.TryGetCommonValue((IEvaluation eval) => eval.GetType(), out commonType))
            {
                if (TypeHelper.IsType<INominalFace>(commonType) || TypeHelper.IsType<IAnalysisMeshFaceControl>(commonType))
                {
                    this.UpdateSelectionMeshFaceSizeControl();
                }
                else if (TypeHelper.IsType<INominalEdge>(commonType) || TypeHelper.IsType<IBlockEdge>(commonType) || TypeHelper.IsType<IAnalysisMeshEdgeControl>(commonType))
                {
                    this.UpdateSelectionMeshEdgeSizeControl();
                }
            }

            // After applying, the scheme is cleared and nominal entities are removed from the
            // selection, leaving any selected controls.
            scheme.Reset();
            this.CleanUpSelection();
        }

        /// <summary>
        /// Event handler for AmiMappedMeshControlDimensioningScheme.ValueChanged.
        /// </summary>
        /// <param name="sender">Event sender AmiMappedMeshControlDimensioningScheme object.</param>
        /// <param name="e">Event arguments.</param>
        public void dimSchemeMapMesh_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            if (InteractionWindow.ActiveWindow.RootContext.Selection.IsEmpty())
            {
                return;
            }
            AmiMappedMeshControlDimensioningScheme scheme = sender as AmiMappedMeshControlDimensioningScheme;
            if (scheme == null)
            {
                return;
            }
            bool valueChanged = false;
            double newVal = e.NewValue;
            // There is no mode here: only the element size is compared, with length tolerance,
            // before it is stored.
            if (this.elementSize == null || (this.elementSize != null && !Accuracy.EqualLengths(this.elementSize.Value, newVal)))
            {
                this.elementSize = newVal;
                valueChanged = true;
            }

            if (!valueChanged)
            {
                return;
            }

            this.UpdateMapMeshDimension();

            // Nominal faces and face style controls both lead to the same mapped-mesh update. Any
            // other type runs no command.
            if (currContext.Selection.TryGetCommonValue((IEvaluation eval) => eval.GetType(), out commonType))
            {
                if (TypeHelper.IsType<INominalFace>(commonType))
                {
                    this.UpdateSelectionMapMeshControl();
                }
                else if (TypeHelper.IsType<IAnalysisMeshFaceStyleControl>(commonType))
                {
                    this.UpdateSelectionMapMeshControl();
                }
            }

            scheme.Reset();
            this.CleanUpSelection();
        }

        /// <summary>
        /// Updates the current selection with a new mesh face size control.
        /// </summary>
        public void UpdateSelectionMeshFaceSizeControl()
        {
            ICollection<IEvaluation> selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            // A face size control needs an element size, so a held division count alone does
            // nothing here.
            if (selection.IsEmpty() || elementSize == null)
            {
                return;
            }

            SizeControlInputs controlInputs = new SizeControlInputs
            {
                SizeMode = elementSizeMode,
                ElementSize = elementSize.Value
            };

            Collection<IEvaluation> ctrlSelection = new Collection<IEvaluation>();
            // If the first selected item is a face control, its faces are the target and the rest
            // of the selection is ignored. Otherwise every selected evaluation is collected, and
            // each one must be an INominalFace for the Cast below to succeed.
            if (selection.FirstOrDefault() is AnalysisMeshFaceControl faceCtrl)
            {
                foreach (INominalFace face in faceCtrl.Faces)
                {
                    ctrlSelection.AddUnique(face);
                }
            }
            else
            {
                foreach (IEvaluation face in selection)
                {
                    ctrlSelection.AddUnique(face);
                }
            }
            // The collected faces are unlinked from their current size control before the new
            // control is created.
            AmiMeshingToolHelper.UnlinkFromExistingSizeControl(ctrlSelection);
            AmiCreateFaceSizeControlCommand command = new AmiCreateFaceSizeControlCommand(
                InteractionWindow.ActiveWindow,
                ctrlSelection.Cast<INominalFace>().ToList(),
                controlInputs);
            // The command runs through the session's command execution.
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Updates the current selection with a new mesh edge size control.
        /// </summary>
        public void UpdateSelectionMeshEdgeSizeControl()
        {
            ICollection<IEvaluation> selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            // Stops if neither value is held, for example after a conflict cleared both.
            if (selection.IsEmpty() || (numDivisions == null && elementSize == null))
            {
                return;
            }
            SizeControlInputs controlInputs = new SizeControlInputs
            {
                SizeMode = elementSizeMode
            };
            // Division mode sends the count with SoftInflation behavior, and element-size mode
            // sends the size. If the mode does not match the held value, the inputs carry only the
            // mode.
            if (elementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision &&
                numDivisions != null)
            {
                controlInputs.NumberDivision = numDivisions.Value;
                controlInputs.Behavior = AnalysisSizeControlBehavior.SoftInflation;
            }
            else if (elementSizeMode == AnalysisEdgeControlSizeMode.ElementSize &&
                elementSize != null)
            {
                controlInputs.ElementSize = elementSize.Value;
            }

            Collection<IEvaluation> ctrlSelection = new Collection<IEvaluation>();
            // Same target rule as for faces: a first selected edge control hands over its edges,
            // and otherwise every entry must be an INominalEdge.
            if (selection.FirstOrDefault() is AnalysisMeshEdgeControl edgeCtrl)
            {
                foreach (INominalEdge edge in edgeCtrl.Edges)
                {
                    ctrlSelection.AddUnique(edge);
                }
            }
            else
            {
                foreach (IEvaluation edge in selection)
                {
                    ctrlSelection.AddUnique(edge);
                }
            }
            AmiMeshingToolHelper.UnlinkFromExistingSizeControl(ctrlSelection);
            AmiCreateEdgeSizeControlCommand command = new AmiCreateEdgeSizeControlCommand(
                InteractionWindow.ActiveWindow,
                ctrlSelection.Cast<INominalEdge>().ToList(),
                controlInputs);
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Updates the current selection with a new mapped mesh (face style) control of the entered
        /// element size. A selected control hands over its faces and keeps its method, divisions,
        /// boundary constraint and mesh type; plain faces get an all-quad mapped mesh with a free
        /// boundary.
        /// </summary>
        public void UpdateSelectionMapMeshControl()
        {
            ICollection<IEvaluation> selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            // A mapped mesh control is made here from an element size only.
            if (selection.IsEmpty() || elementSize == null)
            {
                return;
            }

            FaceStyleInputs styleInputs = new FaceStyleInputs
            {
                ConstrainBoundary = MapMeshConstrainBoundary.No,
                Method = MapMeshMethod.AllQuad,
                ElementSize = elementSize.Value,
                ActiveSize = ActiveMapSize.ElementSize,
                MeshType = MapMeshType.MappedMesh
            };

            Collection<IEvaluation> ctrlSelection = new Collection<IEvaluation>();
            // Settings are copied from the first selected style control only. A null division
            // count becomes 0, and for plain faces NumberDivision keeps its default.
            if (selection.FirstOrDefault() is IAnalysisMeshFaceStyleControl styleCtrl)
            {
                styleInputs.ConstrainBoundary = styleCtrl.ConstrainBoundary;
                styleInputs.Method = styleCtrl.Method;
                styleInputs.MeshType = styleCtrl.MeshType;
                styleInputs.NumberDivision = styleCtrl.NumberDivision ?? 0;
                foreach (INominalFace face in styleCtrl.Faces)
                {
                    ctrlSelection.AddUnique(face);
                }
            }
            else
            {
                foreach (IEvaluation face in selection)
                {
                    ctrlSelection.AddUnique(face);
                }
            }
            // The command takes the faces out of the face style controls that held them.
            AmiCreateFaceStyleControlCommand command = new AmiCreateFaceStyleControlCommand(
                InteractionWindow.ActiveWindow,
                ctrlSelection.Cast<INominalFace>().ToList(),
                null, null, null,
                styleInputs,
                false);
            // The command receives the collected faces, the style inputs and three null arguments.
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Cleans up the current selection by removing any unwanted eval types.
        /// </summary>
        public void CleanUpSelection()
        {
            // The selection is copied into a new list, items are removed from the copy, and the
            // result is assigned back. For example, a selection of an edge control and an edge
            // becomes just the edge control.
            ICollection<IEvaluation> selection = new List<IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
            selection.RemoveItems(eval => eval is INominalBody);
            selection.RemoveItems(eval => eval is INominalFace);
            selection.RemoveItems(eval => eval is INominalEdge);
            InteractionWindow.ActiveWindow.RootContext.Selection = selection;
            InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.RebuildFaceted);
        }

        /// <summary>
        /// Sets the command handlers for the mini-toolbar.
        /// </summary>
        /// <param name="add">Boolean value indicating whether or not to add the handlers.</param>
        public void SetCommandHandlers(bool add)
        {
            // Both buttons are wired, or unwired, in one call, with add choosing between the two.
            UICommandHelper.SetCommandHandlers("AmiSelectToolElementSizeButtonItem",
                ElementSizeButtonItem_Execute, ElementSizeButtonItem_Update, add);
            UICommandHelper.SetCommandHandlers("AmiSelectToolEdgeDivisionButtonItem",
                EdgeDivisionButtonItem_Execute, EdgeDivisionButtonItem_Update, add);
        }

        /// <summary>
        /// Event handler for the ElementSizeButtonItem_Execute command.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void ElementSizeButtonItem_Execute(object sender, UICommandEventArgs e)
        {
            if (!handler.IsActive)
            {
                return;
            }
            // The mode is switched before the label is refreshed, so the label shows the value
            // held for the new mode.
            SetSizeControlSizing(AnalysisEdgeControlSizeMode.ElementSize);
            UpdateSizeControlDimension();
        }

        /// <summary>
        /// Event handler for the ElementSizeButtonItem_Update command.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void ElementSizeButtonItem_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
            {
                return;
            }
            // The button is checked only in element-size mode and only when there is no mode
            // conflict.
            UICommand command = (UICommand)sender;
            command.Enabled = ElementSizeButtonEnable;
            command.Checked = elementSizeMode == AnalysisEdgeControlSizeMode.ElementSize && !SizeModeConflict;
        }

        /// <summary>
        /// Event handler for the EdgeDivisionButtonItem_Execute command.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void EdgeDivisionButtonItem_Execute(object sender, UICommandEventArgs e)
        {
            if (!handler.IsActive)
            {
                return;
            }
            // Same order as the element-size button, with the mode set to edge division.
            SetSizeControlSizing(AnalysisEdgeControlSizeMode.EdgeDivision);
            UpdateSizeControlDimension();
        }

        /// <summary>
        /// Event handler for the EdgeDivisionButtonItem_Update command.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void EdgeDivisionButtonItem_Update(object sender, EventArgs e)
        {
            if (!handler.IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            // Enabled under the same condition as the element-size button, and checked only in
            // division mode without a mode conflict.
            command.Enabled = EdgeDivisionButtonEnable;
            command.Checked = elementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision && !SizeModeConflict;
        }

        /// <summary>
        /// Check to see if dimension scheme should be visible for vertex selection.
        /// </summary>
        public bool VertexEnable
        {
            get
            {
                // Returns false only when there is no active window, or when the first selected
                // item is a face style control with more than one distinct face. A selection that
                // holds style controls but starts with something else returns true.
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow == null)
                {
                    return false;
                }
                Collection<INominalFace> sourceFaces = new Collection<INominalFace>();
                if (activeWindow.RootContext.Selection.OfType<IAnalysisMeshFaceStyleControl>().Any())
                {
                    if (activeWindow.RootContext.Selection.FirstOrDefault() is IAnalysisMeshFaceStyleControl styleCtrl)
                    {
                        foreach (INominalFace face in styleCtrl.Faces)
                        {
                            sourceFaces.AddUnique(face);
                        }
                    }
                }
                if (sourceFaces.Count() > 1)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Check to see if the dimension scheme should be visible for edge selection.
        /// </summary>
        public bool ElementSizeButtonEnable
        {
            get
            {
                // Enabled only for selections with at least one nominal edge and no nominal faces
                // or bodies. Controls or other types in the selection do not disable it, so an
                // edge together with an edge control still enables the button.
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow is null)
                {
                    return false;
                }

                return activeWindow.RootContext.Selection.OfType<INominalEdge>().Any() &&
                    !activeWindow.RootContext.Selection.OfType<INominalFace>().Any() &&
                    !activeWindow.RootContext.Selection.OfType<INominalBody>().Any();
            }
        }

        /// <summary>
        /// Check to see if the dimension scheme should be visible for edge division selection.
        /// </summary>
        public bool EdgeDivisionButtonEnable
        {
            get
            {
                // The condition is the same as ElementSizeButtonEnable, so both buttons are always
                // enabled or disabled together.
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow is null)
                {
                    return false;
                }

                return activeWindow.RootContext.Selection.OfType<INominalEdge>().Any() &&
                    !activeWindow.RootContext.Selection.OfType<INominalFace>().Any() &&
                    !activeWindow.RootContext.Selection.OfType<INominalBody>().Any();
            }
        }

        #endregion
    }
}
