/*
 * Runs the interactive mesh shrinkwrap tool. It keeps persisted options, mirrors them into an
 * options group, and gathers a primary selection of bodies, meshes or mesh points plus, in face
 * mode, a secondary selection. Enabling the tool through IsEnabled subscribes window events, moves
 * option values into the inputs, registers the UI command handlers and refreshes the tool's
 * panels, and disabling undoes those steps. Clicks seed a default gap from the clicked object's
 * bounding box, and selection or input changes warn about objects too large for the gap. The
 * Complete command, or the Enter key, builds a MeshShrinkwrapCommand from the selection and the
 * options.
 */
namespace OblaLio.UserInterface
{
   using OblaLio;
   using OblaLio.Commands;
   using OblaLio.Geometry;
   using OblaLio.Properties;
   using OblaLio.UICommands;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;

   /// <summary>
   /// A tool that allows you to shrinkwrap a body around a mesh.
   /// </summary>
   internal partial class MeshShrinkwrapHandler : BaseMeshSelectHandler, IKeyboardHandler, ICustomSelectionBucket
   {
      #region constants
      /// <summary>
      /// Starting values of the gap and size options when no stored value applies.
      /// </summary>
      const double initialMaxGap = 0.01;
      const double initialMinGap = 0.01;
      const double initialSecondaryGapSize = 0.01;
      const double initialCurvatureDependentValue = 0.01; //controls the gap size for curvature dependent
      #endregion

      #region Fields

      /// <summary>
      /// Created by InitializeToolOptions when enabled and set back to null when disabled;
      /// DoShrinkwrap, SetDefaultValues and two Update handlers read it directly, so they need it
      /// to exist.
      /// </summary>
      private MeshShrinkwrapOptionsGroup optionsGroup;

      /// <summary>
      /// Each persistent option carries a storage key and a CurrentValue, and the properties below
      /// read and write CurrentValue directly.
      /// </summary>
      private readonly TextInputPersistentToolOption maxGap;
      private readonly TextInputPersistentToolOption minGap;
      private readonly TextInputPersistentToolOption angleThreshold;

      private readonly PersistentToolOption<bool> keepOriginalBodies;
      private readonly PersistentToolOption<bool> preserveFeatures;
      private readonly PersistentToolOption<bool> secondarySize;
      private readonly TextInputPersistentToolOption secondarySizeValue;
      private readonly PersistentToolOption<bool> curvatureDependent;
      private readonly TextInputPersistentToolOption curvatureDependentValue;
      private readonly TextInputPersistentToolOption curvatureNormalAngle;
      MeshShrinkwrapTool tool;

      /// <summary>
      /// showZoomLegendBefore holds the window's zoom legend state at enable time so that disabling
      /// can restore it. selectBody is true in body mode and false in face mode, and it drives the
      /// hint, the valid targets, preselection upselecting, click handling and the selection
      /// bucket.
      /// </summary>
      bool showZoomLegendBefore;
      bool selectBody;

      #endregion Fields

      /// <summary>
      /// The options start at the initial values (the angles at 30 degrees for the feature
      /// threshold and 15 degrees for the curvature normal angle) unless stored values apply; the
      /// tool starts in body mode.
      /// </summary>
      public MeshShrinkwrapHandler(IInteractionWindow window, MeshShrinkwrapTool tool)
         : base(window)
      {
         this.tool = tool;
         this.selectBody = true;
         maxGap = new TextInputPersistentToolOption("MeshShrinkwrapMaxGap", initialMaxGap);
         minGap = new TextInputPersistentToolOption("MeshShrinkwrapMinGap", initialMinGap);
         angleThreshold = new TextInputPersistentToolOption("MeshShrinkwrapAngleThreshold", Math.PI / 6.0);
         keepOriginalBodies = new PersistentToolOption<bool>("MeshShrinkwrapKeepOrigBodies", false);
         preserveFeatures = new PersistentToolOption<bool>("MeshShrinkwrapPreserveFeatures", false);
         secondarySize = new PersistentToolOption<bool>("MeshShrinkwrapSecondarySize", false);
         secondarySizeValue = new TextInputPersistentToolOption("MeshShrinkwrapSecondarySizeValue", initialSecondaryGapSize);
         curvatureDependent = new PersistentToolOption<bool>("MeshShrinkwrapCurvatureDependent", false);
         curvatureDependentValue = new TextInputPersistentToolOption("MeshShrinkwrapCurvatureDependentValue", initialCurvatureDependentValue);
         curvatureNormalAngle = new TextInputPersistentToolOption("MeshShrinkwrapCurvatureNormalAngle", Math.PI / 12.0);
      }

      #region Properties


      public MeshShrinkwrapOptionsGroup OptionsGroup => optionsGroup;

      public double MaxGap
      {
         get { return maxGap.CurrentValue; }
         set { maxGap.CurrentValue = value; }
      }

      private double MinGap
      {
         get { return minGap.CurrentValue; }
         set { minGap.CurrentValue = value; }
      }

      public double AngleThreshold
      {
         get { return angleThreshold.CurrentValue; }
         set { angleThreshold.CurrentValue = value; }
      }

      private bool KeepOriginalBodies
      {
         get { return keepOriginalBodies.CurrentValue; }
         set { keepOriginalBodies.CurrentValue = value; }
      }

      public bool PreserveFeatures
      {
         get { return preserveFeatures.CurrentValue; }
         set { preserveFeatures.CurrentValue = value; }
      }

      public bool SecondarySize
      {
         get { return secondarySize.CurrentValue; }
         set { secondarySize.CurrentValue = value; }
      }

      public double SecondarySizeValue
      {
         get { return secondarySizeValue.CurrentValue; }
         set { secondarySizeValue.CurrentValue = value; }
      }

      public bool CurvatureDependent
      {
         get { return curvatureDependent.CurrentValue; }
         set { curvatureDependent.CurrentValue = value; }
      }

      public double CurvatureDependentValue
      {
         get { return curvatureDependentValue.CurrentValue; }
         set { curvatureDependentValue.CurrentValue = value; }
      }

      public double CurvatureNormalAngle
      {
         get { return curvatureNormalAngle.CurrentValue; }
         set { curvatureNormalAngle.CurrentValue = value; }
      }
      #endregion Properties

      #region Methods

      public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
      {
         if (enable)
         {
            optionsGroup = new MeshShrinkwrapOptionsGroup(optionsPanel, this);
            // Lower bounds for the inputs: the gaps and sizes must stay positive, while the two
            // angles may be zero.
            optionsGroup.MaxGapInput.MinimumValue = 1e-05;
            optionsGroup.AngleThresholdInput.MinimumValue = 0;
            optionsGroup.SecondarySizeInput.MinimumValue = 0.0001;
            optionsGroup.CurvatureDependentInput.MinimumValue = 1e-05;
            optionsGroup.CurvatureNormalAngleInput.MinimumValue = 0;

            // Only this subscription is undone on disable, before the group is disposed and
            // dropped.
            optionsGroup.ValueChanged += optionsGroup_ValueChanged;
         }
         else
         {
            if (optionsGroup != null)
            {
               optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
               optionsGroup.Dispose();
               optionsGroup = null;
            }
         }
      }

      private void optionsGroup_ValueChanged(object sender, EventArgs e)
      {
         // Copies each numeric input into its persisted option, then re-checks the selection
         // against the new sizes; the two check states are not read here, because the
         // SecondarySize and CurvatureDependent commands toggle them.
         this.MaxGap = optionsGroup.MaxGapInput.Value;
         this.AngleThreshold = optionsGroup.AngleThresholdInput.Value;
         this.SecondarySizeValue = optionsGroup.SecondarySizeInput.Value;
         this.CurvatureDependentValue = optionsGroup.CurvatureDependentInput.Value;
         this.CurvatureNormalAngle = optionsGroup.CurvatureNormalAngleInput.Value;

         VerifyInput();
      }

      public override bool IsEnabled
      {
         get
         {
            return base.IsEnabled;
         }
         set
         {
            base.IsEnabled = value;

            // Enabling subscribes the two window events that disabling later removes; subscribing
            // twice would call each handler twice.
            if (value)
            {
               this.Window.PreselectionHitListChanged += this.window_PreselectionHitListChanged;

               this.Window.SelectionChanged += this.WindowOnSelectionChanged;

               // The earlier legend state is remembered first, and then the legend is turned on
               // while the tool is active unless special results are shown.
               this.showZoomLegendBefore = Window.ShowZoomLegend;
               if (!GraphicsSceneContext.SpecialResultsActive)
               {
                  Window.SetShowZoomLegend(true, true);
               }
            }
            else
            {
               this.Window.PreselectionHitListChanged -= this.window_PreselectionHitListChanged;

               this.Window.SelectionChanged -= this.WindowOnSelectionChanged;
               // Restores the earlier state only if the legend now differs from it and is shown,
               // so a legend the user switched off in the meantime stays off.
               if ((this.Window.ShowZoomLegend != this.showZoomLegendBefore) && Window.ShowZoomLegend)
               {
                  Window.SetShowZoomLegend(this.showZoomLegendBefore, true);
               }
            }

            // Each text option is passed its matching input, or null when no options group exists,
            // together with the enable flag; the boolean options have no input and get only the
            // flag.
            this.maxGap.TransferValue(this, this.optionsGroup?.MaxGapInput, value);
            this.angleThreshold.TransferValue(this, this.optionsGroup?.AngleThresholdInput, value);
            this.secondarySizeValue.TransferValue(this, this.optionsGroup?.SecondarySizeInput, value);
            this.curvatureDependentValue.TransferValue(this, this.optionsGroup?.CurvatureDependentInput, value);

            this.keepOriginalBodies.TransferValue(this, value);
            this.preserveFeatures.TransferValue(this, value);
            this.secondarySize.TransferValue(this, value);
            this.curvatureDependent.TransferValue(this, value);
            this.curvatureNormalAngle.TransferValue(this, this.optionsGroup?.CurvatureNormalAngleInput, value);



            // After the transfer, the two check-box inputs are set from the stored flags; this
            // runs only when enabling with an options group present.
            if (value && this.optionsGroup != null)
            {
               this.optionsGroup.SecondarySizeInput.Checked = this.SecondarySize;
               this.optionsGroup.CurvatureDependentInput.Checked = this.CurvatureDependent;
            }

            // Command handlers are registered while enabled and removed on disable, and then the
            // tool's own panels refresh their values.
            this.SetCommandHandlers(value);

            this.tool.PanelSetValues();
         }
      }

      private void WindowOnSelectionChanged(object sender, SelectionEventArgs selectionEventArgs)
      {
         VerifyInput();
      }

      private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
      {
         if (this.selectBody)
         {
            // In body mode a face hit under the cursor is upselected to its body, so preselection
            // highlights whole bodies.
            ToolHelper.UpselectFacesToBodies(e);
         }
      }

      #endregion Methods

      #region IWindowTool

      public override string Hint => this.selectBody ? HintResources.MeshShrinkwrapSelectBody : HintResources.MeshShrinkwrapSelectTightFit;

      public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
      {
         // The two selection-mode buttons form one group, and the Complete button stands apart
         // from them.
         dialog.AddButtonGroup(new[] { UICommandManager.Instance.GetUICommand("ToolGuideMeshShrinkwrapSelectBodies"), UICommandManager.Instance.GetUICommand("ToolGuideMeshShrinkwrapSelectFaces") });
         dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshShrinkwrapComplete"));
      }

      /// <summary>
      /// Faces are valid targets only in face mode, while bodies, meshes and mesh points are valid
      /// in both modes; the preselection and initializing flags are not used.
      /// </summary>
      public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
      {
         return this.selectBody ?
            target is INominalBody || target is IMesh || target is IMeshPoint :
            target is INominalBody || target is IMesh || target is INominalFace || target is IMeshPoint;
      }
      #endregion IWindowTool

      private void SetCommandHandlers(bool add)
      {
         // Each command name is paired with its Execute and Update handlers; add set to true
         // registers them and false removes them.
         UICommandHelper.SetCommandHandlers("MeshShrinkwrapKeepOrigBodies", this.MeshShrinkwrapKeepOrigBodies_Execute, this.MeshShrinkwrapKeepOrigBodies_Update, add);
         UICommandHelper.SetCommandHandlers("MeshShrinkwrapPreserveFeatures", this.MeshShrinkwrapPreserveFeatures_Execute, this.MeshShrinkwrapPreserveFeatures_Update, add);
         UICommandHelper.SetCommandHandlers("MeshShrinkwrapSecondarySize", this.MeshShrinkwrapSecondarySize_Execute, this.MeshShrinkwrapSecondarySize_Update, add);
         UICommandHelper.SetCommandHandlers("MeshShrinkwrapCurvatureDependent", this.MeshShrinkwrapCurvatureDependent_Execute, this.MeshShrinkwrapCurvatureDependent_Update, add);
         UICommandHelper.SetCommandHandlers("ToolGuideMeshShrinkwrapComplete", this.ToolGuideMeshShrinkwrapComplete_Execute, this.ToolGuideMeshShrinkwrapComplete_Update, add);
         UICommandHelper.SetCommandHandlers("ToolGuideMeshShrinkwrapSelectBodies", this.ToolGuideMeshShrinkwrapSelectBodies_Execute, this.ToolGuideMeshShrinkwrapSelectBodies_Update, add);
         UICommandHelper.SetCommandHandlers("ToolGuideMeshShrinkwrapSelectFaces", this.ToolGuideMeshShrinkwrapSelectFaces_Execute, this.ToolGuideMeshShrinkwrapSelectFaces_Update, add);
      }

      #region Command Handlers

      private void MeshShrinkwrapKeepOrigBodies_Execute(object sender, UICommandEventArgs e)
      {
         // Every Execute and Update handler below returns at once when the tool is not active.
         if (!this.IsActive)
            return;
         // Toggles the stored flag, which the matching Update handler then shows as the command's
         // checked state.
         this.KeepOriginalBodies = !this.KeepOriginalBodies;
      }

      private void MeshShrinkwrapKeepOrigBodies_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = this.KeepOriginalBodies;
      }

      private void MeshShrinkwrapPreserveFeatures_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         this.PreserveFeatures = !this.PreserveFeatures;
      }

      /// <summary>
      /// Besides setting the checked state, this enables the feature angle threshold input only
      /// while features are preserved, and shows the extended panel's copy of that input only then.
      /// </summary>
      private void MeshShrinkwrapPreserveFeatures_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = this.optionsGroup.AngleThresholdInput.Enabled = this.PreserveFeatures;
         if (tool.shrinkWrapToolExtendedOptionsGroup != null)
         {
            tool.shrinkWrapToolExtendedOptionsGroup.angleThresholdInput.Visible = this.PreserveFeatures;
         }
      }

      private void MeshShrinkwrapSecondarySize_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         this.SecondarySize = !this.SecondarySize;
      }

      private void MeshShrinkwrapSecondarySize_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = this.SecondarySize;
      }
      private void MeshShrinkwrapCurvatureDependent_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;

         this.CurvatureDependent = !this.CurvatureDependent;
      }

      private void MeshShrinkwrapCurvatureDependent_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = this.CurvatureDependent;
         // The curvature normal angle input is enabled only while curvature-dependent sizing is
         // on.
         this.optionsGroup.CurvatureNormalAngleInput.Enabled = this.CurvatureDependent;
         if (tool.shrinkWrapToolExtendedOptionsGroup != null)
         {
            tool.shrinkWrapToolExpandedOptionsGroup.curvatureNormalAngleInput.Visible = CurvatureDependent;
         }
      }

      private void ToolGuideMeshShrinkwrapComplete_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         this.DoShrinkwrap();
      }

      private void ToolGuideMeshShrinkwrapComplete_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         // Complete is enabled when the selection holds at least one mesh, mesh point or body, the
         // same test that DoShrinkwrap repeats before running.
         var commmand = (UICommand)sender;
         var selection = this.Window.RootContext.Selection;
         commmand.Enabled = selection.OfType<IMesh>().Any() || selection.OfType<IMeshPoint>().Any() || selection.OfType<INominalBody>().Any();
      }

      private void ToolGuideMeshShrinkwrapSelectBodies_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         // Switches to body mode; the hint, the valid targets and the next selection bucket follow
         // selectBody.
         this.selectBody = true;
      }

      private void ToolGuideMeshShrinkwrapSelectBodies_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = this.selectBody;
      }

      private void ToolGuideMeshShrinkwrapSelectFaces_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         // Switches to face mode, where clicks add to the secondary selection.
         this.selectBody = false;
      }

      private void ToolGuideMeshShrinkwrapSelectFaces_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = !this.selectBody;
      }

      private void DoShrinkwrap()
      {
         var selection = this.Window.RootContext.Selection;
         List<IMesh> meshes = selection.OfType<IMesh>().ToList();
         List<IMeshPoint> points = selection.OfType<IMeshPoint>().ToList();
         List<INominalBody> bodies = selection.OfType<INominalBody>().ToList();


         // Without a mesh, mesh point or body in the selection there is nothing to wrap; faces
         // alone do not count.
         if (!meshes.Any() && !points.Any() && !bodies.Any())
            return;

         ICollection<SelectionPoint> secondarySelection = this.Window.RootContext.SecondarySelectionPoints;

         // When secondary sizing is off, the command gets -1 as the secondary gap and no secondary
         // selection points.
         double secondaryGapSize = this.SecondarySize ? this.SecondarySizeValue : -1.0;
         ICollection<SelectionPoint> secondarySelectionPoints = this.SecondarySize ? secondarySelection : null;

         // The gap is read from the options group input rather than from the persisted MaxGap, so
         // the group must exist.
         double maxGap = this.optionsGroup.MaxGapInput.Value;
         // The curvature gap is never below maxGap. With curvature sizing off it equals maxGap and
         // the normal angle is 0. With it on, it is the larger of the two values, so a maxGap of
         // 0.05 and a curvature value of 0.01 give 0.05, while a curvature value of 0.2 stays 0.2.
         double curvatureDependentGap = this.CurvatureDependent ? this.CurvatureDependentValue : maxGap;
         double curvatureNormalAngle = 0.0;
         if (this.CurvatureDependent)
         {
            curvatureDependentGap = (this.CurvatureDependentValue < maxGap) ? maxGap : this.CurvatureDependentValue;
            curvatureNormalAngle = this.CurvatureNormalAngle;
         }

         // The command will use the preselection selection if we don't pass an explicit selection. To get what we want, we need to set the selection
         //   here to be what is in the HUD.
         MeshShrinkwrapCommand command = new MeshShrinkwrapCommand(this.Window, this.Window.RootContext.SelectionPoints, secondarySelectionPoints,
            maxGap, curvatureDependentGap, secondaryGapSize,
            this.PreserveFeatures, this.AngleThreshold, curvatureNormalAngle, KeepOriginalBodies);

         Session.Current.ExecuteCommand(command);
      }


      /// <summary>
      /// Warns about each selected body or mesh whose display bounding box is too large for the
      /// current sizes; other selected items are ignored.
      /// </summary>
      private void VerifyInput()
      {
         if (this.Window.RootContext.Selection.Count > 0)
         {
            IList<IEvaluation> secondSelection = new List<IEvaluation>();


            foreach (IEvaluation eval in this.Window.RootContext.Selection)
            {
               IBodyDisplay bodyDisplay = null;
               INominalBody body = eval as INominalBody;
               if (body != null)
                  bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
               else
               {
                  IMesh mesh = eval as IMesh;
                  if (mesh != null)
                     bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
               }

               if (bodyDisplay != null)
               {
                  // An object passes when its diameter is at most 1000 times MaxGap and, if
                  // secondary sizing is on, also at most 1000 times SecondarySizeValue. With a
                  // MaxGap of 0.01 the limit is 10, so a diameter of 12 is flagged. A diameter of
                  // 8 with a secondary size of 0.005 exceeds that limit of 5 and is flagged too.
                  const int factor = 1000;
                  if (bodyDisplay.BoundingBox.Diameter <= factor * this.MaxGap)
                  {
                     if (!this.SecondarySize || bodyDisplay.BoundingBox.Diameter <= factor * this.SecondarySizeValue)
                        continue;
                  }
                  secondSelection.Add(eval);
               }
            }

            // A single warning lists all flagged items, and nothing is reported when none fail.
            if (secondSelection.Count > 0)
            {
               Session.Current.StatusQueue.ReportStatus(Resources.ShrinkWrapObjTooLarge, StatusMessageType.Warning, secondSelection);
            }
         }
      }

      /// <summary>
      /// Seeds the default gap from the clicked body or mesh, unless the user has already edited
      /// the gap input.
      /// </summary>
      private void SetDefaultValues(IEvaluation eval)
      {
         if (this.optionsGroup.MaxGapInput.IsUserModified)
            return;

         IMesh mesh = eval as IMesh;
         INominalBody body = eval as INominalBody;
         if (mesh == null && body == null)
            return;

         // A mesh's size comes from its display bounding box and a body's from its own box; an
         // empty box, or one that fails IsSane, leaves the diameter unset and nothing changes.
         double? diameter = null;
         double? gapSize = null;
         if (mesh != null)
         {
            Box box = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(mesh)).GetBoundingBox(Matrix.Identity);
            if (!box.IsEmpty && box.IsSane)
               diameter = box.Diameter;
         }
         if (body != null)
         {
            Box box = body.GetBoundingBox(Matrix.Identity);
            if (!box.IsEmpty && box.IsSane)
               diameter = box.Diameter;
         }
         if (diameter != null)
         {
            // The gap is the diameter divided by 10·√3 and then by 4, so a diameter of 17.32 gives
            // 17.32 / 17.32 / 4 = 0.25.
            gapSize = diameter / (10 * (double)Math.Sqrt(3)) / 4.0;
         }

         if (gapSize != null && !this.optionsGroup.MaxGapInput.IsUserModified)
         {
            // The gap becomes the input's default rather than its value, and the
            // curvature-dependent value is set to ten times the gap, which is 2.5 in the example
            // above; the HUD panel copies are also updated when the tool has a primary panel
            // group.
            this.optionsGroup.MaxGapInput.DefaultValue = gapSize.Value;
            this.optionsGroup.CurvatureDependentInput.Value = gapSize.Value * 10;
            if (tool != null && tool.shrinkWrapToolPrimaryOptionsGroup != null)
            {
               tool.shrinkWrapToolPrimaryOptionsGroup.gapSizeInput.Value = gapSize.Value;
               tool.shrinkWrapToolExpandedOptionsGroup.curvatureDependentInput.Value = gapSize.Value * 10;
            }
         }
      }
      #endregion Command Handlers

      /// <summary>
      /// Lets the window process the click selection first, then seeds default values from whatever
      /// was under the cursor.
      /// </summary>
      public override void StartClick(ILine cursorRay)
      {
         ((IHostWindow)this.Window).HandleSelection();

         if (CurrentContext.Preselection != null)
         {
            SetDefaultValues(CurrentContext.Preselection);
         }
      }

      /// <summary>
      /// In face mode the item is appended to the secondary selection, skipping duplicates, so the
      /// selection is reassigned only when it grows; in body mode the click only seeds default
      /// values.
      /// </summary>
      public void StartClickInternal(IEvaluation eval)
      {
         ((IHostWindow)this.Window).HandleSelection();
         if (!selectBody)
         {
            IList<IEvaluation> secondarySelection = new List<IEvaluation>(CurrentContext.SecondarySelection);
            if (!secondarySelection.Contains(eval))
            {
               secondarySelection.Add(eval);
               CurrentContext.SecondarySelection = secondarySelection;
            }
         }
         else
         {
            SetDefaultValues(eval);
         }
      }
      #region IKeyboardHandler

      /// <summary>
      /// Enter runs the Complete command when it is enabled, and the key is then marked handled and
      /// its key press suppressed so it goes no further; every other key is left unhandled.
      /// </summary>
      public bool ProcessKeyDown(KeyEventArgs e)
      {
         bool handled = false;

         if (e.KeyCode == Keys.Enter)
         {
            UICommand cmd = UICommandManager.Instance.GetUICommand("ToolGuideMeshShrinkwrapComplete");
            if (cmd.Enabled)
            {
               UICommandManager.Instance.ExecuteUICommand(cmd.CommandName);
               handled = true;
            }
         }

         if (handled)
         {
            e.Handled = true;
            e.SuppressKeyPress = true;
         }
         return handled;
      }

      /// <summary>
      /// Key presses and key releases are never consumed.
      /// </summary>
      public bool ProcessKeyPress(KeyPressEventArgs e)
      {
         return false;
      }

      public bool ProcessKeyUp(KeyEventArgs e)
      {
         return false;
      }
      #endregion IKeyboardHandler

      #region ICustomSelectionBucket

      /// <summary>
      /// Body mode sends new picks to the primary selection, and face mode sends them to the
      /// secondary one.
      /// </summary>
      public SelectionBucket NextSelectionBucket => selectBody ? SelectionBucket.Primary : SelectionBucket.Secondary;

      /// <summary>
      /// Returns true in body mode, and otherwise whether the Control key is held.
      /// </summary>
      public bool? ControlSelection => selectBody || ModifierKeyHelper.IsPressed(Keys.Control);

      #endregion ICustomSelectionBucket
   }
}
