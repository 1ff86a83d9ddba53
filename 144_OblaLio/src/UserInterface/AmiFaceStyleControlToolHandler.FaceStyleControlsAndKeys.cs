/*
 * Part of a tool handler that manages face style controls on faces, turns picks and the Ctrl key
 * into block conversions or box selections, and saves and restores its UI state for undo. Commands
 * are built from the current selection and options groups and run through Session.Current, often
 * in stages so a UI undo step is recorded once the command finishes. SelectMode drives most
 * branches: selection handling, the hint text and the blocking conversions all switch on it, and
 * the Ctrl key handlers swap it for a while through oldSelectMode and ctrlPressed. The corner,
 * side and end point sets and the block face, vertex and volume collections are shared by these
 * methods and cleared once a conversion has run.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows.Forms;
  using BriveVik.MeshModeler;
  using OblaLio;
  using OblaLio.BlockModeler;
  using OblaLio.Collections;
  using OblaLio.Commands;
  using OblaLio.UICommands;

  internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
  {
    /// <summary>
    /// Does nothing for an empty face collection. Otherwise it runs the face style creation, plus
    /// default body and face mesh settings when auto meshing applies, as a single combined command.
    /// </summary>
    internal void CreateFaceStyleControl(ICollection<INominalFace> nomFaces, FaceStyleInputs styleInputs)
    {
      if (!nomFaces.Any())
      {
        return;
      }

      var comList = new List<ICommand>();
      comList.Add(new AmiCreateFaceStyleControlCommand(this.Window, nomFaces, this.cornerPoints, this.endPoints, this.sidePoints, styleInputs, this.AutoMesh));
      // The list holds only the creation command at this point, so the combined command takes that
      // command's name.
      var name = comList.Count > 1 ? comList[1].Name : comList[0].Name;

      var defaultAppliedBodies = new Collection<IEvaluation>();
      // With AutoMesh on, only faces whose topology is not yet meshed are collected for default
      // settings.
      if (this.AutoMesh)
      {
        foreach (var nomFace in nomFaces.Where((nomFace) => { return !AmiMeshHelper.IsTopologyMeshed(nomFace); }))
        {
          defaultAppliedBodies.Add(nomFace);
        }

        // Defaults are set up only when at least one collected face belongs to a body that has no
        // mesh settings yet.
        if (defaultAppliedBodies.Any((t) => t is INominalFace && AnalysisMeshBodySettings.GetSettings(t.GetParent<INominalBody>()) == null))
        {
          if (!defaultAppliedBodies.Any((t) => t is INominalFace && AmiMeshHelper.IsTopologyMeshed(t)))
          {
            var dict = new Dictionary<string, string>();
            var bodiesToAddDefaults = defaultAppliedBodies.Where((t) => t is INominalFace && AnalysisMeshBodySettings.GetSettings(t.GetParent<INominalBody>()) == null);
            var nomBodies = new Collection<INominalBody>();
            foreach (var item in bodiesToAddDefaults)
            {
              // AddUnique keeps each parent body once, so several faces on one body give a single
              // entry.
              nomBodies.AddUnique(item.GetParentOrSelf<INominalBody>());
            }

            // This may return null, and then no settings command is added and only the face style
            // creation runs.
            var bodySettingsCommand = AmiMeshSettingsHelper.CalculateDefaultsAndInitializeBodySettings(this.Window, nomBodies);
            if (bodySettingsCommand != null)
            {
              // Body settings run before the face settings command, which gets an empty property
              // map, and both go into one nested command under the body settings name.
              comList.Add(CommandArrayCommand.MakeCommandFromCommands(new List<ICommand> { bodySettingsCommand, new AmiMeshFaceSettingsCommand(this.Window, nomFaces, dict, false, true) }, bodySettingsCommand.Name));
            }
          }
        }
      }

      Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(comList, name));
    }

    /// <summary>
    /// Only selected faces that already carry a face style control are removed. If none of them do,
    /// the tool state is left untouched.
    /// </summary>
    internal void RemoveFaceStyleControl()
    {
      var selFaces = this.SelectedFaces.Where((face) => { return AnalysisMeshFaceStyleControl.GetControl(face) != null; }).ToList();
      if (!selFaces.Any())
      {
        return;
      }

      // The state is captured before the mode switch and the clean-up, so the undo step returns
      // the UI to how it was before the removal.
      var oldState = this.GetState();
      this.SelectMode = MappedMeshControlSelectMode.Face;
      this.CleanVertexCollection();
      this.CleanUpSelection();
      this.ctrlSelectedVertices.Clear();
      this.ProcessFaces();
      var removeMapControlCommand = new AmiRemoveMapMeshControlCommand(this.Window, selFaces);
      // The callback runs after the command's stages. It records the UI undo step from the old
      // state to the new one and redraws the scenes.
      Session.Current.ExecuteCommandInStages(removeMapControlCommand, () =>
      {
        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, this.GetState());
        this.Window.UpdateScenes();
        return true;
      });
    }

    /// <summary>
    /// Sends one mesh setting, keyed by the enum name, to the given faces and records a UI undo
    /// step around the change.
    /// </summary>
    internal void ApplyFaceMeshSettingsChange(AnalysisMeshSettingsParameterType propertyName, string propertyValue, ICollection<INominalFace> selectedFaces = null)
    {
      var oldState = this.GetState();
      var meshCommand = new AmiMeshFaceSettingsCommand(this.Window, selectedFaces, new Dictionary<string, string> { { propertyName.ToString(), propertyValue } }, false, true);
      Session.Current.ExecuteCommandInStages(meshCommand, () =>
      {
        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, this.GetState());
        return true;
      });
    }

    internal void ApplyBodyMeshSettingsChange(ICollection<INominalBody> selectedBodies, AnalysisMeshSettingsParameterType propertyName, string propertyValue, ICollection<IEvaluation> sweepFaces = null)
    {
    }

    /// <summary>
    /// Sends a pickbox or keyboard selection to an action that depends on SelectMode. Block
    /// entities are converted right away or made into a box selection, and nominal entities become
    /// box selections.
    /// </summary>
    public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selection)
    {
      var evaluations = new List<IEvaluation>();
      var nomFaceSelections = selection.OfType<INominalFace>();

      switch (this.SelectMode)
      {
        case MappedMeshControlSelectMode.Body:
          // Block volumes take precedence: when any are picked, the break below skips the nominal
          // body check.
          var blkVolSelections = selection.OfType<IBlockVolume>();
          if (blkVolSelections.Any())
          {
            // Any option other than AssignMesherType converts the volumes at once.
            // AssignMesherType only records them as the box selection.
            if (this.convertBlockTypeOptionsGroup.UiConvertBlockType != UIConvertBlockType.AssignMesherType)
            {
              evaluations.AddRange(blkVolSelections);
              Session.Current.ExecuteCommand(new ConvertBlockTypeCommand(this.Window, evaluations, this.convertBlockTypeOptionsGroup.ConvertBlockType));
            }
            else
            {
              this.SetBoxBlockVolumeSelection(blkVolSelections);
            }

            break;
          }

          var nomBodySelections = selection.OfType<INominalBody>();
          if (nomBodySelections.Any())
          {
            this.SetBoxBodySelection(nomBodySelections);
            break;
          }

          break;
        case MappedMeshControlSelectMode.SweepFaces:
          // Block faces are converted at once, and nominal faces in the same selection are also
          // taken as the box face selection, so both can happen in one call.
          var blkFaceSelections = selection.OfType<IBlockFace>();
          if (blkFaceSelections.Any())
          {
            evaluations.AddRange(blkFaceSelections);
            Session.Current.ExecuteCommand(new ConvertBlockTypeCommand(this.Window, evaluations, this.convertBlockTypeOptionsGroup.ConvertBlockType));
          }

          if (nomFaceSelections.Any())
          {
            this.SetBoxFaceSelection(nomFaceSelections);
            this.Window.CloseMiniToolbar();
          }

          break;
        case MappedMeshControlSelectMode.Face:
          // Picked block faces are converted with the resolved element shape and the face options'
          // block type, and no side or end points are passed.
          var faceList = selection.OfType<IBlockFace>().ToList();

          if (faceList.Any())
          {
            var faceMeshType = this.GetResolvedFaceElementShape();
            ConvertBlockType? faceBlkSchemeType = this.faceStyleToolOptionsGroup.ConvertBlockType;

            var convertBlockFace = new ConvertBlockFaceCommand(this.Window, faceList, faceBlkSchemeType, faceMeshType, null, null);
            Session.Current.ExecuteCommand(convertBlockFace);
          }

          if (nomFaceSelections.Any())
          {
            this.SetBoxFaceSelection(nomFaceSelections);
            this.Window.CloseMiniToolbar();
          }

          break;
        case MappedMeshControlSelectMode.Vertex:
          // Edge points and block vertices both feed the point selection, each through its own
          // call.
          var nomVertexSelections = selection.OfType<IEdgePoint>();
          if (nomVertexSelections.Any())
          {
            this.SetBoxPointSelection(nomVertexSelections);
          }

          var blkVertexSelections = selection.OfType<IBlockVertex>();
          if (blkVertexSelections.Any())
          {
            this.SetBoxPointSelection(blkVertexSelections);
          }

        break;
      }
    }

    /// <summary>
    /// The first Ctrl press sets ctrlPressed, so auto-repeat key-down events do not redo this work.
    /// The method returns false in every case.
    /// </summary>
    bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.ControlKey && !this.ctrlPressed)
      {
        //// if vertex selectMode is selected show faceStyle hint until 
        //// the user select a vertex  
        this.ctrlPressed = true;
        // The swap to Face mode happens only while no corner, side or end point is set.
        // RestoreCtrlSelectMode switches back on key-up.
        if (this.SelectMode == MappedMeshControlSelectMode.Vertex && this.cornerPoints.IsEmpty() && this.sidePoints.IsEmpty() && this.endPoints.IsEmpty())
        {
          this.oldSelectMode = this.SelectMode;
          this.SelectMode = MappedMeshControlSelectMode.Face;
        }

        this.Window.UpdatePreselection();
        // The Complete command stays disabled while Ctrl is held. ProcessKeyUp enables it again
        // only on the blocking path.
        UICommandManager.Instance.GetUICommand("ToolGuideFaceStyleControlComplete").Enabled = false;
      }
      return false;
    }

    bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
    {
      return false;
    }

    /// <summary>
    /// On Ctrl release, a document with blocking runs the current selection through
    /// HandlePickboxOrKeyboardSelection. Otherwise the selected edge points are added under the
    /// current vertex mode, except in SweepFaces mode.
    /// </summary>
    public bool ProcessKeyUp(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.ControlKey)
      {
        //for box selection with block vertex selected multiple faces are
        //highlighted these faces can be converted using ctrl as well
        if (BlockingHelper.HasBlocking(this.Window.Document as Document))
        {
          // The selection is handled before the mode is restored, so it is processed in the mode
          // that was active while Ctrl was held.
          this.HandlePickboxOrKeyboardSelection(this.CurrentContext.Selection);
          this.ctrlPressed = false;
          this.RestoreCtrlSelectMode();
          UICommandManager.Instance.GetUICommand("ToolGuideFaceStyleControlComplete").Enabled = true;
        }
        else if (this.ctrlPressed && this.SelectMode != MappedMeshControlSelectMode.SweepFaces)
        {
          this.ctrlPressed = false;
          this.RestoreCtrlSelectMode();

          var selectedPts = this.CurrentContext.Selection.OfType<IEdgePoint>();
          switch (this.VertexMode)
          {
            case MappedMeshControlVertexTypeMode.Side:
              // Points already in the set for the current vertex mode are skipped, so only new
              // points go to UpdateEdgePoint.
              selectedPts = selectedPts.Where(pt => !this.sidePoints.Contains(pt));
              break;

            case MappedMeshControlVertexTypeMode.End:
              selectedPts = selectedPts.Where(pt => !this.endPoints.Contains(pt));
              break;

            case MappedMeshControlVertexTypeMode.Corner:
              selectedPts = selectedPts.Where(pt => !this.cornerPoints.Contains(pt));
              break;
          }

          // The Where filter is deferred, so each point is checked against the set at the moment
          // the loop reaches it.
          foreach (var point in selectedPts)
          {
            this.UpdateEdgePoint(point);
          }

          this.Window.UpdatePreselection();
        }
      }

      return false;
    }

    /// <summary>
    /// Switches back only when the Ctrl swap went from Vertex to Face. Resetting oldSelectMode to
    /// Face stops a second call from switching again.
    /// </summary>
    private void RestoreCtrlSelectMode()
    {
      if (this.SelectMode == MappedMeshControlSelectMode.Face && this.oldSelectMode == MappedMeshControlSelectMode.Vertex)
      {
        this.SelectMode = this.oldSelectMode;
        this.oldSelectMode = MappedMeshControlSelectMode.Face;
      }
    }

    /// <summary>
    /// Snapshots the tool state for undo, storing the enum modes and the selection filter as
    /// integers.
    /// </summary>
    public HandlerUndoState GetState()
    {
      return
          new HandlerUndoState
          {
            AutoMesh = this.AutoMesh,
            CachedSize = this.CachedSize,
            SelectedFaces = this.nomFaces,
            CornerPoints = this.cornerPoints,
            SidePoints = this.sidePoints,
            EndPoints = this.endPoints,
            SelectMode = Convert.ToInt32(this.selectMode),
            VertexMode = Convert.ToInt32(this.VertexMode),
            SelectionFilter = Convert.ToInt32(this.geometrySelectionFilter)
          };
    }

    /// <summary>
    /// Clears the tool, then rebuilds the points through UpdateEdgePoint with VertexMode set to
    /// each category in turn, so each point goes back into its own set.
    /// </summary>
    public void RestoreState(HandlerUndoState state)
    {
      this.Reset();

      this.nomFaces.AddRange(state.SelectedFaces);

      this.AutoMesh = state.AutoMesh;
      this.CachedSize = state.CachedSize;
      this.VertexMode = MappedMeshControlVertexTypeMode.Side;

      foreach (var point in state.SidePoints)
      {
        this.UpdateEdgePoint(point);
      }

      this.VertexMode = MappedMeshControlVertexTypeMode.Corner;
      foreach (var point in state.CornerPoints)
      {
        this.UpdateEdgePoint(point);
      }

      this.VertexMode = MappedMeshControlVertexTypeMode.End;
      foreach (var point in state.EndPoints)
      {
        this.UpdateEdgePoint(point);
      }

      this.sweepFaces.AddRange(state.SweepFaces);

      // The saved modes are applied after the points are replayed, because the replay itself
      // changes VertexMode.
      this.VertexMode = (MappedMeshControlVertexTypeMode)state.VertexMode;
      this.SelectMode = (MappedMeshControlSelectMode)state.SelectMode;
      this.MappedMeshSelectionFilter = (PickBoxFilter)state.SelectionFilter;

      // A refresh is flagged only when faces were restored.
      if (this.nomFaces.Any())
      {
        this.refresh = true;
      }
    }

    /// <summary>
    /// The checks run in order Face, Body, SweepFaces. Any other mode gets the vertex hint, or the
    /// complete-or-select-face hint when vertex selection guidance is off.
    /// </summary>
    public override string Hint
    {
      get
      {
        if (SelectMode == MappedMeshControlSelectMode.Face)
        {
          return Properties.HintResources.AmiMappedMeshTooFaceSelectHint;
        }

        if (this.SelectMode == MappedMeshControlSelectMode.Body)
        {
          return "Click a body to convert block type.";
        }

        if (this.SelectMode == MappedMeshControlSelectMode.SweepFaces)
        {
          return "Click the faces to sweep to define the sweep direction";
        }

        if (!this.IsVertexSelectionToolGuideEnabled())
        {
          return Properties.HintResources.AmiToolCompleteOrSelectFace;
        }

        return Properties.HintResources.AmiMappedMeshToolVertexSelectHint;
      }
    }

    /// <summary>
    /// Runs the pending block conversions for the current mode, then clears the block collections.
    /// The early return for a prism sweep skips that clear.
    /// </summary>
    private void ApplyBlockingConversions()
    {
      if (this.SelectMode == MappedMeshControlSelectMode.Face)
      {
        // Face conversion runs only while vertex selection is not allowed, using the collected
        // side and end block points.
        if (this.blockFaces.Any() && !this.allowVertexSelection)
        {
          ElementShapeType? faceMeshType = this.currentElementShape;
          ConvertBlockType? faceBlkSchemeType = this.GetConvertFaceType();

          var convertBlockFace = new ConvertBlockFaceCommand(this.Window, this.blockFaces, faceBlkSchemeType, faceMeshType, this.blkSidePoints, this.blkEndPoints);
          Session.Current.ExecuteCommand(convertBlockFace);
        }
      }
      else
      {
        // A sweep conversion uses the collected volumes and sweep faces, then clears both and
        // returns to Body mode, so the block below does not run again for them.
        if (this.SelectMode == MappedMeshControlSelectMode.SweepFaces && this.sweepBlockFaces.Any())
        {
          var convertBlockVolumeCommand = new ConvertBlockVolumeCommand(this.Window, this.blockVolumes, this.sweepBlockFaces, this.convertBlockTypeOptionsGroup.ConvertBlockType);
          Session.Current.ExecuteCommand(convertBlockVolumeCommand);
          this.blockVolumes.Clear();
          this.sweepBlockFaces.Clear();
          this.SelectMode = MappedMeshControlSelectMode.Body;
        }

        if (this.blockVolumes.Any())
        {
          ConvertBlockType? solidType = this.GetConvertBlockType();
          ElementShapeType? solidQuadPref = this.currentElementShape;

          // A prism sweep needs sweep faces first, so the volumes are kept and the final clear is
          // skipped. A later sweep face pick then finishes the conversion.
          if (solidType == ConvertBlockType.PrismSweep)
          {
            return;
          }

          var convertBlockVolumeCommand = new ConvertBlockVolumeCommand(this.Window, this.blockVolumes, this.sweepBlockFaces, solidType, solidQuadPref);
          Session.Current.ExecuteCommand(convertBlockVolumeCommand);
        }
      }

      this.blockFaces.Clear();
      this.blkSidePoints.Clear();
      this.blkEndPoints.Clear();
      this.blockVolumes.Clear();
      this.sweepBlockFaces.Clear();
    }

    /// <summary>
    /// Passes through only the six block types listed here, and any other face option gives null.
    /// The values differ, so at most one check matches.
    /// </summary>
    private ConvertBlockType? GetConvertFaceType()
    {
      ConvertBlockType? convertType = default(ConvertBlockType?);
      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.HexagonalMapped)
      {
        convertType = ConvertBlockType.HexagonalMapped;
      }

      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.HexaDominant)
      {
        convertType = ConvertBlockType.HexaDominant;
      }

      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.QuadDominant)
      {
        convertType = ConvertBlockType.QuadDominant;
      }

      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.PolyhedralQuadDominant)
      {
        convertType = ConvertBlockType.PolyhedralQuadDominant;
      }

      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.FreeFormMesh)
      {
        convertType = ConvertBlockType.FreeFormMesh;
      }

      if (this.faceStyleToolOptionsGroup.ConvertBlockType == ConvertBlockType.AutomaticMesh)
      {
        convertType = ConvertBlockType.AutomaticMesh;
      }

      return convertType;
    }

    /// <summary>
    /// ToSwept gives PrismSweep, ToMapped gives HexagonalMapped and ToFree gives FreeFormMesh. Any
    /// other choice, such as AssignMesherType, gives null.
    /// </summary>
    private ConvertBlockType? GetConvertBlockType()
    {
      ConvertBlockType? convertType = default(ConvertBlockType?);

      if (this.convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToSwept)
      {
        convertType = ConvertBlockType.PrismSweep;
      }

      if (this.convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToMapped)
      {
        convertType = ConvertBlockType.HexagonalMapped;
      }

      if (this.convertBlockTypeOptionsGroup.UiConvertBlockType == UIConvertBlockType.ToFree)
      {
        convertType = ConvertBlockType.FreeFormMesh;
      }

      return convertType;
    }

    /// <summary>
    /// Only All and Hex are passed through, and any other solid element shape gives null.
    /// </summary>
    private ElementShapeType? GetElementShapeType()
    {
      ElementShapeType? convertType = default(ElementShapeType?);
      if (this.convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.All)
      {
        convertType = ElementShapeType.All;
      }

      if (this.convertBlockTypeOptionsGroup.ConvertSolidElementShapeType == ElementShapeType.Hex)
      {
        convertType = ElementShapeType.Hex;
      }

      return convertType;
    }

    /// <summary>
    /// Quad mesh type never needs vertex selection. Otherwise a face needs it only when it has more
    /// than four relevant vertices. For example, a rectangular face with 6 block vertices gives
    /// true and one with 4 gives false.
    /// </summary>
    private bool NeedVertexSelection(IBlockFace face)
    {
      if (this.faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Quad)
      {
        return false;
      }

      int count = 0;
      // Cylinder and disk faces count their top face vertices and rectangular faces count their
      // block vertices. Other types keep a count of 0, so they give false.
      if (face.HexaBlockType == HexaBlockType.CylinderFace || face.HexaBlockType == HexaBlockType.DiskFace)
      {
        count = face.TopFaceVerts.Count();
      }

      if (face.HexaBlockType == HexaBlockType.Rectangular)
      {
        count = face.BlockVertices.Count();
      }

      if (count <= 4)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Applies only to cylinder or disk faces when some side vertices are given. It rebuilds the
    /// end set from the top face vertices whose master is not a side vertex, then empties the side
    /// set.
    /// </summary>
    private void ValidateVertices(IBlockFace face, HashSet<IBlockVertex> sideVerts, HashSet<IBlockVertex> endVerts)
    {
      if (face == null || sideVerts == null || sideVerts.Count == 0)
      {
        return;
      }

      if (face.HexaBlockType != HexaBlockType.CylinderFace && face.HexaBlockType != HexaBlockType.DiskFace)
      {
        return;
      }

      var endVertList = face.TopFaceVerts;
      endVerts.Clear();
      foreach (var vertex in endVertList)
      {
        // The check compares the master occurrence, but the vertex as found on the face is what
        // gets added. For example, with top vertices A, B and C, where A's master is a side
        // vertex, the end set becomes B and C.
        var master = Occurrence.GetMaster<IBlockVertex>(vertex);
        if (!sideVerts.Contains(master))
        {
          endVerts.Add(vertex);
        }
      }

      sideVerts.Clear();
    }
  }
}
