using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.BlockModeler;
using OblaLio.Controls;
using OblaLio.Geometry;
using BriveVik;
using BriveVik.MeshModeler;
using OblaLio;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Collections;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows.Forms;
using OblaLio.Commands;

#pragma warning disable 1591
namespace OblaLio.UserInterface
{
    /// <summary> Tool handler for the Face Style Control Tool. </summary>
    internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
    {
        /// <summary> Called after the selection changes. </summary>
        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            var bodies = this.CurrentContext.Selection.OfType<INominalBody>();
            var bvs = this.CurrentContext.Selection.OfType<IBlockVolume>();
            // When the selection holds both bodies and block volumes, the body list is dropped so
            // the block-volume path wins and the swept-body shortcut in Body mode is skipped.
            if(bodies.Any() && bvs.Any())
            {
                bodies = null;
            }
            var nomedges = this.CurrentContext.Selection.OfType<INominalFace>();
            var bedges = this.CurrentContext.Selection.OfType<IBlockFace>();
            var sweepbedges = this.CurrentContext.SecondarySelection.OfType<IBlockFace>();
            var mcses = this.CurrentContext.Selection.OfType<IAnalysisMeshFaceStyleControl>();

            // In Vertex mode a selection of more than one nominal face or more than one block face
            // falls back to Face mode, so the Face branch below runs in this same call.
            if (SelectMode == MappedMeshControlSelectMode.Vertex)
            {
                if(nomedges.Count() > 1 || bedges.Count() > 1)
                {
                    SelectMode = MappedMeshControlSelectMode.Face;
                }
            }    

            if (SelectMode == MappedMeshControlSelectMode.Face)
            {
                // Face mode rebuilds its collections from the current selection on every change
                // rather than adding to what was there before.
                Reset(); // Reset existing collections

                // Nominal faces take priority over face style controls, and both take priority
                // over block faces; only one source fills the collections per change.
                if (nomedges.Any())
                {
                    nomFaces.AddUnique(nomedges.ToList());
                }
                else if (mcses.Any())
                {
                    // Only the first selected face style control supplies faces, but every
                    // selected control is recorded in selectedFaceStyleControls.
                    var mc = mcses.FirstOrDefault();
                    if (mc is object)
                    {
                        foreach (INominalFace face in mc.Faces)
                        {
                            nomFaces.AddUnique(face);
                        }

                        this.isDefaultElementShape = true;
                        this.selectedFaceStyleControls.AddUnique(mcses);
                    }
                }
                else
                {
                    // Block faces are cleared again here even after Reset, so a change that has no
                    // nominal faces and no face style controls leaves exactly the selected block
                    // faces.
                    this.blockFaces.Clear();
                    this.blockFaces.AddUnique(bedges);
                }

                if (IsVertexSelectionToolGuideEnabled())
                {
                    allowVertexSelection = true;
                    SelectMode = MappedMeshControlSelectMode.Vertex;
                    // Block faces need topology vertices, while nominal faces use corner vertices.
                    VertexMode = blockFaces.Any() ? MappedMeshControlVertexTypeMode.Topology : MappedMeshControlVertexTypeMode.Corner;
                }

                ProcessFaces();
            }
            else if (SelectMode == MappedMeshControlSelectMode.Body)
            {
                // Choosing the swept target type with bodies selected moves to sweep face
                // selection and skips the remaining updates, including the dimension refresh.
                // Holding Ctrl keeps Body mode so more bodies can be added.
                if (convertBlockTypeOptionsGroup.TargetBlockType == HexaBlockType.Swept && bodies is object && bodies.Any())
                {
                    if (!ctrlPressed)
                    {
                        SelectMode = MappedMeshControlSelectMode.SweepFaces;
                    }

                    return;
                }

                // Body mapped mesh control workflow
                if (bvs.Any())
                {
                    // Block volumes are added, not replaced, so the set grows over successive
                    // selections while in Body mode.
                    blockVolumes.AddUnique(bvs);

                    // If multiple blocks are selected, default to the Sweep tool guide
                    if (IsSweptControl() && !ctrlPressed)
                    {
                        SelectMode = MappedMeshControlSelectMode.SweepFaces;
                    }
                }
            }
            // Detect sweeped faces replitions and syncronize the selection if needed
            else if (SelectMode == MappedMeshControlSelectMode.SweepFaces)
            {
                // Sweep faces come from the secondary selection, not the primary one.
                if (IsSweptControl() && sweepbedges.Any())
                {
                    sweepBlockFaces.AddUnique(sweepbedges);
                }
            }

            // An empty hit keeps the previous selectionPoint, which is where the dimension panel
            // is anchored.
            if (!this.Window.CurrentHit.IsEmpty)
            {
                selectionPoint = this.Window.CurrentHit.RefinedPoint;
            }

            UpdateDimensions(true);

            // Vertex picks belong to a single face, so they are cleared once more than one face is
            // held.
            if (nomFaces.Count > 1 || blockFaces.Count > 1)
            {
                CleanVertexCollection();
            }
        }

        /// <summary>
        /// Fills the secondary selection with sweep source faces for the given bodies. A body that
        /// already has SweepSourceFaces in its settings uses those. Other bodies use the first
        /// sweepable faces that the modeler reports for their parts. An empty collection returns
        /// without touching the secondary selection. If no modeler is found, the method also
        /// returns without changes.
        /// </summary>
        private void FindDefaultSweepableInfoForBodies(ICollection<INominalBody> bodies)
        {
            if (!bodies.Any())
            {
                return;
            }

            ILorlaLin modeler = AmiMeshHelper.GetMeshModeler((IEnumerable<IEvaluation>)bodies);

            if (modeler is null)
            {
                return;
            }
            IMelmedexGlobalMeshOptions mo = modeler.GlobalMeshOptions;

            Collection<IEvaluation> preFindSweepableFaces = new Collection<IEvaluation>();
            // Parts are queried only for bodies without stored sweep sources, and AddUnique makes
            // sure each part is queried only once even when several bodies share it.
            List<uint> queryParts = new List<uint>();
            foreach (INominalBody body in bodies)
            {
                IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(body);
                if (settings is null || settings.SweepSourceFaces is null || !settings.SweepSourceFaces.Any())
                {
                    IMelmedexTopologyReference tref = modeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation((IEvaluation)body);
                    if (tref is object)
                    {
                        queryParts.AddUnique(tref.PartId);
                    }
                }
            }

            // If the query fails, preFindSweepableFaces stays empty, so the secondary selection is
            // still replaced and any earlier sweep faces are cleared.
            if (mo.FindAllSweepableBodiesInfoOnParts(queryParts, out var sweepableBodies, out var firstSweepableFaces, out var lastSweepableFaces))
            {
                foreach (INominalBody body in bodies)
                {
                    IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(body);
                    if (settings is object && settings.SweepSourceFaces is object && settings.SweepSourceFaces.Any())
                    {
                        preFindSweepableFaces.AddUnique((IEnumerable<IEvaluation>)settings.SweepSourceFaces);
                    }
                    else if (modeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation((IEvaluation)body) is object && sweepableBodies.Contains((IEvaluation)body))
                    {
                        foreach (INominalFace smartFace in body.Faces)
                        {
                            if (firstSweepableFaces.Contains((IEvaluation)smartFace))
                            {
                                preFindSweepableFaces.AddUnique((IEvaluation)smartFace);
                            }
                        }
                    }
                }
            }
            // This assignment replaces the secondary selection rather than adding to it.
            this.CurrentContext.SecondarySelection = preFindSweepableFaces;  
        }
       
        /// <summary>
        /// Ranks preselection hits. In Body mode, face hits are upselected to bodies and a block
        /// volume hit is moved to the front. Outside Vertex and SweepFaces mode, once a face style
        /// control is under the cursor, the list is cut down to those control hits. The controls
        /// are kept only in Face mode and only when a nominal face is also hit; otherwise the list
        /// is left empty.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if(SelectMode == MappedMeshControlSelectMode.Body)
            {
                ToolHelper.UpselectFacesToBodies(e);

                SelectionHit hit = e.Hitlist.Find(h => OblaLio.TypeHelper.IsType<IBlockVolume>(h.TargetEvaluation));

                if (hit is object)
                {
                    e.Hitlist.Remove(hit);
                    e.Hitlist.Insert(0, hit);
                }
            }

            SelectionHitList mshhits = new SelectionHitList();
            SelectionHitList bhits = new SelectionHitList();

            // Vertex and sweep face picking keep the hit list exactly as the platform built it
            // (after any Body-mode reordering above, which cannot apply here).
            if (SelectMode == MappedMeshControlSelectMode.Vertex
                ||SelectMode == MappedMeshControlSelectMode.SweepFaces)
            {
                return;
            }

            mshhits.AddRange(e.Hitlist.Where(h => OblaLio.TypeHelper.IsType<IAnalysisMeshFaceStyleControl>(h.TargetEvaluation)));
            // With no face style control under the cursor, the list is left unchanged so plain
            // faces and bodies stay pickable.
            if (!mshhits.Any())
            {
                return;
            }

            if (SelectMode == MappedMeshControlSelectMode.Face)
            {
                bhits.AddRange(e.Hitlist.Where(h => OblaLio.TypeHelper.IsType<INominalFace>(h.TargetEvaluation)));
            }

            // Non-control hits are removed. The control hits are put back only when a nominal face
            // was hit too, so in Body mode the list ends up empty.
            e.Hitlist.Clear();
            if (bhits.Any())
            {
                e.Hitlist.AddRange(mshhits);
            }
        }

        /// <summary> Handles the ElementSizeChanged event of the dimScheme
        /// control (dimScheme - press Modify Element Size).
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">ElementSize Changed event information.</param>
        private void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            // If nothing is selected abort.
            if (!SelectedFaces.Any())
            {
                return;
            }

            // The EqualLengths tolerance check stops the option group from writing the value back
            // and triggering this handler again, which would loop.
            double sizeValue = e.NewValue;
            // If different, than reset it and update it. primarily for avoiding the loop counter with faceStyleToolOptionsGroupElementSize_ValueChanged Event
            if (!Accuracy.EqualLengths(faceStyleToolOptionsGroup.ElementSize.Value, sizeValue))
            {
                //Set the New Option Value
                faceStyleToolOptionsGroup.ElementSize.SetValue(sizeValue);
                //Disable the Option Value
                faceStyleToolOptionsGroup.ElementSize.Enabled = !disableElementSize;
            }

            // CachedSize is updated even when the option value was already equal.
            CachedSize = sizeValue;
        }

        /// <summary>
        /// This function initializes the face style dimension panel - dimScheme
        /// object , which encapsulates a DialogueBar with some content and logic
        /// associated with it.
        /// </summary>
        /// <param name="updateSelectedObjects">Updates the selected objects and dimensions.</param>
        /// <param name="setfocus">Optional defaulted to true, sets the focus to element sizing dialog bar.</param>
        public void UpdateDimensions(bool updateSelectedObjects, bool setfocus = true)
        {
            if (dimScheme is null)
            {
                return;
            }

            // The panel is cleared instead of shown when the caller asks for no selection update,
            // when nothing is selected, or when the selected controls disagree on size.
            if (!updateSelectedObjects || !SelectedFaces.Any() || ConflictsList.Contains(AnalysisFaceStyleControlParameterType.Size))
            {
                dimScheme.Reset();
                return;
            }
            InitializePanelAndDimensions(setfocus);
        }

        /// <summary>
        /// The form the selection handlers call: drawGraphics is updateSelectedObjects. The panel
        /// shows the element size only, so elementSizeOnly asks for what it shows anyway.
        /// </summary>
        public void UpdateDimensions(bool drawGraphics, bool elementSizeOnly, bool setfocus = true)
        {
            UpdateDimensions(drawGraphics, setfocus);
        }

        /// <summary>
        /// Updates the dimension size .
        /// </summary>
        /// <param name="sizeVal">The size value.</param>
        /// <param name="setfocus">.</param>
        public void UpdateDimensionSize(double sizeVal, bool setfocus = true)
        {
            if (dimScheme == null|| dimScheme.IsDisposed)
            {
                return;
            }

            // The panel attaches to the most recently selected face, at the last pick point; if no
            // face is selected, null is passed.
            var lastsForClick = SelectedFaces.LastOrDefault();
            dimScheme.Update(lastsForClick, sizeVal, selectionPoint, disableElementSize,setfocus);

            // Only the interaction layer is redrawn, which is enough to move or refresh the
            // dimension panel.
            this.Window.UpdateScenes(UpdateSceneType.InteractionVisibleOnly, false, true);
        }

        /// <summary>
        /// Sets the command handlers.
        /// </summary>
        /// <param name="add">if set to <c>true</c> [add].</param>
        private void SetCommandHandlers(bool add)
        {
            // The same routine registers and unregisters the handlers, so activation and
            // deactivation must call it with true and false as a matching pair.
            UICommandHelper.SetCommandHandlers("ToolGuideConvertBlockTypeSelect", ToolGuideConvertBlockTypeSelect_Execute, ToolGuideConvertBlockTypeSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFaceStyleToolSelect", ToolGuideFaceStyleToolSelect_Execute, ToolGuideFaceStyleToolSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFaceStyleVertexSelect", ToolGuideFaceStyleVertexSelect_Execute, ToolGuideFaceStyleVertexSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideFaceStyleControlComplete", ToolGuideFaceStyleControlComplete_Execute, ToolGuideFaceStyleControlComplete_Update, add);
            UICommandHelper.SetCommandHandlers("ToolbarFaceStyleSideSelect", ToolbarFaceStyleSideSelect_Execute, ToolbarFaceStyleSideSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolbarFaceStyleCornerSelect", ToolbarFaceStyleCornerSelect_Execute, ToolbarFaceStyleCornerSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolbarFaceStyleEndSelect", ToolbarFaceStyleEndSelect_Execute, ToolbarFaceStyleEndSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolbarFaceStyleReset", ToolbarFaceStyleReset_Execute, ToolbarFaceStyleReset_Update, add);

            UICommandHelper.SetCommandHandlers("ToolGuideMapSweepSelectSweepFaces", ToolGuideSweepFaces_Execute, ToolGuideSweepFaces_Update, add);

            // Select All is taken over while the tool is active. Only the Execute handler is
            // supplied here.
            UICommandHelper.SetCommandHandlers("SelectAll", AmiMapSweepSelectAll_Execute, null, add);
        }


        /// <summary>
        /// Handles the Execute event of the AmiMapSweepSelectBody control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
        private void AmiMapSweepSelectAll_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // When block volumes are selected, Select All narrows the selection to just those
            // volumes, with duplicates removed, and ignores any bodies.
            var bvs = this.CurrentContext.Selection.OfType<IBlockVolume>();
            if (bvs.Any())
            {
                List<IEvaluation> sel = new List<IEvaluation>();
                sel.AddUnique(bvs);
                this.CurrentContext.Selection = sel;
                return;
            }

            var bodies = this.CurrentContext.Selection.OfType<INominalBody>();
            if (bodies.Any())
            {
                SetBoxBodySelection(bodies.ToList());
            }
        }

        /// <summary>
        /// Handles the Execute event of the ToolGuideSweepFaces control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
        private void ToolGuideSweepFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SelectMode = MappedMeshControlSelectMode.SweepFaces;
        }

        /// <summary>
        /// Handles the Update event of the ToolGuideSweepFaces control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ToolGuideSweepFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            var bodies = this.CurrentContext.Selection.OfType<INominalBody>();
            var bvs = this.CurrentContext.Selection.OfType<IBlockVolume>();

            if (bodies.Any() || bvs.Any())
            {
                // Sweep face selection is offered only for a swept conversion type with bodies or
                // block volumes selected.
                cmd.Enabled = (convertBlockTypeOptionsGroup.ConvertBlockType == ConvertBlockType.Swept);
                cmd.Checked = SelectMode == MappedMeshControlSelectMode.SweepFaces && convertBlockTypeOptionsGroup.ConvertBlockType == ConvertBlockType.Swept;
            }
            else
            {
                cmd.Enabled = false;
                cmd.Checked = false;
            }
        }

        /// <summary>
        /// Allows the user to select the block conversion behavior option
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UICommandEventArgs"/>
        /// instance containing the event data.</param>
        private void ToolGuideConvertBlockTypeSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SelectMode = MappedMeshControlSelectMode.Body;
            allowVertexSelection = false;

            faceStyleToolOptionsGroup.Visible = false;
            convertBlockTypeOptionsGroup.Visible  = true;
        }

        /// <summary>
        /// Toggles the block conversion behavior option
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UICommandEventArgs"/>
        /// instance containing the event data.</param>
        private void ToolGuideConvertBlockTypeSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            cmd.Checked = SelectMode == MappedMeshControlSelectMode.Body;
            // The block conversion options stay visible in SweepFaces mode as well, since that
            // mode is entered from Body mode.
            convertBlockTypeOptionsGroup.Visible = SelectMode == MappedMeshControlSelectMode.Body || SelectMode == MappedMeshControlSelectMode.SweepFaces;
        }

        /// <summary>
        /// Allow the user to select the FaceStyle selection mode
        /// </summary>
        private void ToolGuideFaceStyleToolSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SelectMode = MappedMeshControlSelectMode.Face;
            faceStyleToolOptionsGroup.Visible = true;
            convertBlockTypeOptionsGroup.Visible = false;
        }

        /// <summary>
        /// Toggles the mapping behavior option
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UICommandEventArgs"/>
        /// instance containing the event data.</param>
        private void ToolGuideFaceStyleToolSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = true;
            cmd.Checked = SelectMode == MappedMeshControlSelectMode.Face;
            // The face style options stay visible in Vertex mode as well, since vertices are
            // picked on faces chosen in Face mode.
            faceStyleToolOptionsGroup.Visible = SelectMode == MappedMeshControlSelectMode.Face || SelectMode == MappedMeshControlSelectMode.Vertex;
        }

        /// <summary>
        /// Allow the user to select the Vertex selection mode
        /// </summary>
        private void ToolGuideFaceStyleVertexSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SelectMode = MappedMeshControlSelectMode.Vertex;


            if (IncubatorOptions.MelmedexMeshingTestTools)
            {
                UpdateDimensions(updateSelectedObjects:false);
            }

            
        }

        /// <summary>
        /// Toggles the mapping behavior option
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UICommandEventArgs"/>
        /// instance containing the event data.</param>
        private void ToolGuideFaceStyleVertexSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;


            // Vertex selection does not apply to Body mode, SweepFaces mode or the Hex mesh type.
            // If the tool is already in Vertex mode under these conditions, it falls back to Face
            // mode from inside this update handler.
            if (SelectMode == MappedMeshControlSelectMode.Body || SelectMode == MappedMeshControlSelectMode.SweepFaces
                || faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Hex)
            {
                cmd.Enabled = cmd.Checked = false;
                if(SelectMode == MappedMeshControlSelectMode.Vertex)
                {
                    SelectMode = MappedMeshControlSelectMode.Face;
                }
                return;
            }

            bool hasBlockingData = BlockingHelper.HasBlocking(this.Window.Document as Document);
            // When the document has blocking data, vertex selection is allowed only once Face mode
            // has already moved into Vertex mode with allowVertexSelection set; without blocking
            // data it is always allowed.
            cmd.Enabled = (hasBlockingData && SelectMode == MappedMeshControlSelectMode.Vertex && allowVertexSelection)
                || !hasBlockingData;

            cmd.Checked = SelectMode == MappedMeshControlSelectMode.Vertex;
        }

        /// <summary> Toggles the mapping complete behavior option.  </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="UICommandEventArgs"/>
        /// instance containing the event data.</param>
        private void ToolGuideFaceStyleControlComplete_Update(object sender, EventArgs e)
        {
            if(!IsActive)
            {
                return;
            }

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = IsCompleteEnabled;
            cmd.Checked = false;
        }
    }
}
#pragma warning restore 1591
