/*
 * Drives a tool that traces the single selected reference image into curves. Toggle commands and
 * two numeric panel inputs set persistent options. Each change, each click and each enable switch
 * calls UpdatePreview, which disposes the previous VectorizeImageCommand, builds a new one from
 * the image's master and listens for its PreviewUpdated event. That event stores the preview
 * curves or rough bitmap and redraws the overlay, and Render draws whichever of them is present.
 * The complete command executes the current command and selects its result curves.
 * InitializeToolOptions with enable true must run before IsEnabled is set or a preview is built,
 * because both read the options group.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class VectorizeImageToolHandler : BaseToolHandler
    {
        #region Options

        #region Command Handlers

        /// <summary>
        /// Each channel toggle flips its persistent flag and rebuilds the preview. All handlers
        /// here do nothing while the tool is inactive.
        /// </summary>
        private void VectorizeImageUseRed_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            IncludeRed = !IncludeRed;
            UpdatePreview();
        }

        private void VectorizeImageUseRed_Update(object sender, EventArgs e)
        {
            // Update handlers copy the current option onto the command's checked state. The sender
            // must be a UICommand, or the cast throws.
            if (!IsActive) return;
            ((UICommand)sender).Checked = IncludeRed;
        }

        private void VectorizeImageUseGreen_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            IncludeGreen = !IncludeGreen;
            UpdatePreview();
        }

        private void VectorizeImageUseGreen_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = IncludeGreen;
        }

        private void VectorizeImageUseBlue_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            IncludeBlue = !IncludeBlue;
            UpdatePreview();
        }

        private void VectorizeImageUseBlue_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = IncludeBlue;
        }

        private void VectorizeImageBorder_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            // Choosing border clears midline, and the midline command does the reverse, so after
            // either command only one trace mode is on. UpdatePreview picks Border whenever
            // BorderLine is true.
            BorderLine = true;
            MidLine = false;
            UpdatePreview();
        }

        private void VectorizeImageBorder_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = BorderLine;
        }

        private void VectorizeImageMidline_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            MidLine = true;
            BorderLine = false;
            UpdatePreview();
        }

        private void VectorizeImageMidline_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = MidLine;
        }

        private void ToolGuideVectorizeImageToolSelectImage_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
        }

        private void ToolGuideVectorizeImageToolSelectImage_Update(object sender, EventArgs e)
        {
            // Always shown checked. It is the first button that InitializeToolGuideDialog adds.
            if (!IsActive) return;
            ((UICommand)sender).Checked = true;
        }

        private void ToolGuideVectorizeImageToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            if (cmd != null)
            {
                // The selection becomes the resulting sketch curves only when the session reports
                // that the command ran.
                if (Session.Current.ExecuteCommand(cmd))
                {
                    Window.RootContext.Selection = cmd.ResultSketchCurves;
                }
            }
        }

        private void ToolGuideVectorizeImageToolComplete_Update(object sender, EventArgs e)
        {
            // Enabled only when a command exists, reports Completable and the selection holds at
            // least one reference image. For example, it is disabled while a command exists but
            // only curves are selected.
            if (!IsActive) return;
            ((UICommand)sender).Enabled = cmd != null && cmd.Completable &&
                (from eval in Window.RootContext.Selection where eval is IRefImage select eval).Any();
        }

        #endregion

        private sealed partial class VectorizeImageToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption thresholdInput;
            private readonly INumericInputOption smoothingInput;
            /// <summary>
            /// Running slot counter starting at zero: threshold gets slot 0 and smoothing gets slot
            /// 1, in creation order.
            /// </summary>
            private int index;

            public VectorizeImageToolOptionsGroup(IDynamicToolOptionsPanel panel, VectorizeImageToolHandler handler)
                : base(panel)
            {
                thresholdInput = CreateTextInput(SubItems, OptionValueType.Double, () => Properties.Resources.VectorizeImageOptionThreshold, handler, index++);
                thresholdInput.Hint = Properties.Resources.VectorizeImageOptionThresholdHint;
                smoothingInput = CreateTextInput(SubItems, OptionValueType.Double, () => Properties.Resources.VectorizeImageOptionSmoothing, handler, index++);
                smoothingInput.Hint = Properties.Resources.VectorizeImageOptionSmoothingHint;
            }

            protected override string HeaderText { get { return Properties.Resources.VectorizeImageOptionsHeader; } }
            protected override Image HeaderImage { get { return Properties.ImageResources.ToolOptionsHeader16; } }

            public INumericInputOption ThresholdInput
            {
                get { return thresholdInput; }
            }
            public INumericInputOption SmoothingInput
            {
                get { return smoothingInput; }
            }
        }

        #endregion

        #region InteractionHandler

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // With enable true, the group is created and then subscribed. With false, it is
            // disposed and then unsubscribed, which requires that an earlier call with true has
            // created it.
            if (enable)
            {
                optionsGroup = new VectorizeImageToolOptionsGroup(optionsPanel, this);
            }
            else
            {
                optionsGroup.Dispose();
            }


            if (enable)
            {
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }

        }

        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            // Only the threshold is copied into its persistent option. UpdatePreview reads both
            // the threshold and the smoothing inputs directly from the panel, so smoothing edits
            // still reach the new command.
            Threshold = optionsGroup.ThresholdInput.Value;
            UpdatePreview();
        }

        /// <summary>
        /// Set in InitializeToolOptions. The IsEnabled setter and UpdatePreview dereference it
        /// without a null check.
        /// </summary>
        private VectorizeImageToolOptionsGroup optionsGroup;
        /// <summary>
        /// Persistent options keyed by the strings in the constructor. The private properties below
        /// read and write their CurrentValue.
        /// </summary>
        private readonly PersistentToolOption<bool> borderLine;
        private readonly PersistentToolOption<bool> midLine;
        private readonly TextInputPersistentToolOption threshold;
        private readonly TextInputPersistentToolOption smoothing;
        private readonly PersistentToolOption<bool> includeRed;
        private readonly PersistentToolOption<bool> includeGreen;
        private readonly PersistentToolOption<bool> includeBlue;

        /// <summary>
        /// Border tracing on and all three channels counted to start with; the threshold is the
        /// middle of the 0 to 255 channel range, and smoothing of 1 lets the fitted curves stray up to
        /// two pixels (VectorizeImageCommand).
        /// </summary>
        public VectorizeImageToolHandler(IInteractionWindow window)
            : base(window)
        {
            borderLine = new PersistentToolOption<bool>("VectorizeImageBorder", true);
            midLine = new PersistentToolOption<bool>("VectorizeImageMidline", false);
            threshold = new TextInputPersistentToolOption("VectorizeImageThreshold", 128);
            smoothing = new TextInputPersistentToolOption("VectorizeImageSmoothing", 1);
            includeRed = new PersistentToolOption<bool>("VectorizeImageUseRed", true);
            includeGreen = new PersistentToolOption<bool>("VectorizeImageUseGreen", true);
            includeBlue = new PersistentToolOption<bool>("VectorizeImageUseBlue", true);
        }

        private bool BorderLine {
            get { return borderLine.CurrentValue; }
            set { borderLine.CurrentValue = value; } 
        }
        private bool MidLine {
            get { return midLine.CurrentValue; }
            set { midLine.CurrentValue = value; } 
        }
        private double Threshold
        {
            get { return threshold.CurrentValue; }
            set { threshold.CurrentValue = value; }
        }
        private double Smoothing
        {
            get { return smoothing.CurrentValue; }
            set { smoothing.CurrentValue = value; }
        }
        private bool IncludeRed
        {
            get { return includeRed.CurrentValue; }
            set { includeRed.CurrentValue = value; }
        }
        private bool IncludeGreen
        {
            get { return includeGreen.CurrentValue; }
            set { includeGreen.CurrentValue = value; }
        }
        private bool IncludeBlue
        {
            get { return includeBlue.CurrentValue; }
            set { includeBlue.CurrentValue = value; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The base state is set first so that the final UpdatePreview sees it. When
                // disabling, that call only disposes the running command and returns.
                base.IsEnabled = value;
                midLine.TransferValue(this, value);
                borderLine.TransferValue(this, value);
                threshold.TransferValue(this, optionsGroup.ThresholdInput, value);
                smoothing.TransferValue(this, optionsGroup.SmoothingInput, value);
                includeRed.TransferValue(this, value);
                includeGreen.TransferValue(this, value);
                includeBlue.TransferValue(this, value);
                // Registers or removes every command handler and the preselection listener to
                // match value.
                SetCommandHandlers(value);
                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                }
                UpdatePreview();
            }
        }

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {

        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Only reference images qualify, both for preselection and for selection.
            return target is IRefImage;
        }

        /// <summary>
        /// Override this method to define the actions to take when the user has clicked
        /// on something using this tool
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(Geometry.ILine cursorRay)
        {
            // The window first updates the selection from the click, then the preview is rebuilt
            // for whatever is now singly selected.
            Window.HandleSelection();
            UpdatePreview();
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // Draws nothing of its own when no image is tracked or the image is deleted. Preview
            // curves take precedence over the rough bitmap.
            if (image != null && !image.IsDeleted)
            {
                if (previewCurves != null && previewCurves.Count > 0)
                {
                    // Each curve is tessellated into a point array at the scene's current quality.
                    List<Point3D[]> lines =
                        previewCurves.Select(t => t.GetPolyline(GraphicsSceneContext.TessellationQuality)).ToList();
                    Window.ActiveView.DrawLines(lines,
                        LineAppearance.ProjectedCurvePreview);
                }
                else if(previewRough != null)
                {
                    ImageConverter converter = new ImageConverter();
                    byte[] rawData = (byte[])converter.ConvertTo(previewRough, typeof (byte[]));
                    // Every image point is moved by the transform between the world frame and the
                    // image's frame, while its U and V texture coordinates are kept, so the rough
                    // bitmap is drawn over the image.
                    Matrix transform = Matrix.CreateTransformFromFrameToFrame(Frame.World, image.Frame);
                    Point3DTextured[] textured=Collections.CollectionHelper.ToArray(image.Points,
                        delegate(Point3DTextured point)
                        {
                            Point3D p = transform.CreateTransformedCopy(point.Point).Value;
                            return new Point3DTextured(p.X, p.Y, p.Z, point.U, point.V);
                        });
                    CreateImageCommandInfo info=new CreateImageCommandInfo(rawData, textured, 0.8f);

                    
                    Window.ActiveView.DrawTexture(info, false, true);
                }
            }

            return base.Render(graphics, pixelSize, highLight);
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("ToolGuideVectorizeImageToolSelectImage"));
            dialog.AddButton(OblaLio.UICommands.UICommandManager.Instance.GetUICommand("ToolGuideVectorizeImageToolComplete"));
        }




        public override string Hint { get { return Properties.HintResources.VectorizeImageSelectImage; } }

        IRefImage image;
        ICollection<ITrimmedCurve> previewCurves;
        Bitmap _previewRough;
        /// <summary>
        /// Owns the current bitmap. Assigning a different value, including null, disposes the
        /// previous bitmap; assigning the same instance does nothing.
        /// </summary>
        Bitmap previewRough {
            get { return _previewRough; } 
            set {
                if (_previewRough != value)
                {
                    if (_previewRough != null)
                    {
                        _previewRough.Dispose();
                        _previewRough = null;
                    }
                    _previewRough = value;
                } } }

        /// <summary>
        /// The command behind the current preview. It is replaced on every UpdatePreview and is
        /// null while the tool is disabled or no usable image is selected.
        /// </summary>
        private OblaLio.Commands.VectorizeImageCommand cmd;

        private void UpdatePreview()
        {
            if (cmd != null)
            {
                // Unsubscribing before disposal keeps the old command's events from reaching
                // cmd_PreviewUpdated, which reads this field.
                cmd.PreviewUpdated -= cmd_PreviewUpdated;
                cmd.Dispose();
                cmd = null;
            }
            // When disabled, the old command is gone and no new one is built.
            if (!IsEnabled)
                return;

            // Only a single selected reference image that is not a video leads to a new command.
            // Otherwise the method stops here and cmd stays null.
            image = Window.RootContext.SingleSelection as IRefImage;
            if (image == null || image.IsVideo)
                return;
            // The previous preview is cleared and the overlay redrawn before the new command
            // produces output. Assigning null here disposes the old bitmap.
            previewCurves = new List<ITrimmedCurve>();
            previewRough = null;
            Window.UpdateScenes(UpdateSceneType.Overlay);

            {

                if (image != null)
                {
                    // The command traces the master image, and the transform from the master
                    // travels with it.
                    Matrix occTransform = image.GetTransformFromMaster();
                    OblaLio.Commands.VectorizeImageCommand.TraceMethod method = 
                        (BorderLine ? OblaLio.Commands.VectorizeImageCommand.TraceMethod.Border : OblaLio.Commands.VectorizeImageCommand.TraceMethod.Midline);
                    cmd = new OblaLio.Commands.VectorizeImageCommand(Window, image.GetMaster(),
                                                             optionsGroup.ThresholdInput.Value,
                                                             optionsGroup.SmoothingInput.Value, 
                                                             IncludeRed, 
                                                             IncludeGreen,
                                                             IncludeBlue, method,
                                                             occTransform);
                    // Subscribing before cmd.UpdatePreview means that a PreviewUpdated event
                    // raised during that call still reaches the handler.
                    cmd.PreviewUpdated += cmd_PreviewUpdated;
                    cmd.UpdatePreview();
                }
            }
        }

        private void cmd_PreviewUpdated(object sender, EventArgs e)
        {
            // Copies the command's latest preview into the fields that Render uses and refreshes
            // the complete button's enabled state directly, then redraws the overlay.
            previewCurves = cmd.PreviewCurves;
            previewRough = cmd.PreviewRough;
            ToolGuideVectorizeImageToolComplete_Update(
                UICommandManager.Instance.GetUICommand("ToolGuideVectorizeImageToolComplete"),
                null);
            Window.UpdateScenes(UpdateSceneType.Overlay);
        }

        private void SetCommandHandlers(bool add)
        {
            // With add true, execute and update handlers are registered for all seven command
            // names; with false, they are removed. IsEnabled passes its new value, so handlers
            // exist only while the tool is enabled.
            UICommandHelper.SetCommandHandlers("ToolGuideVectorizeImageToolSelectImage", ToolGuideVectorizeImageToolSelectImage_Execute,
                ToolGuideVectorizeImageToolSelectImage_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideVectorizeImageToolComplete", ToolGuideVectorizeImageToolComplete_Execute,
                ToolGuideVectorizeImageToolComplete_Update, add);
            UICommandHelper.SetCommandHandlers("VectorizeImageBorder", VectorizeImageBorder_Execute,
                VectorizeImageBorder_Update, add);
            UICommandHelper.SetCommandHandlers("VectorizeImageMidline", VectorizeImageMidline_Execute,
                VectorizeImageMidline_Update, add);
            UICommandHelper.SetCommandHandlers("VectorizeImageUseRed", VectorizeImageUseRed_Execute,
                VectorizeImageUseRed_Update, add);
            UICommandHelper.SetCommandHandlers("VectorizeImageUseGreen", VectorizeImageUseGreen_Execute,
                VectorizeImageUseGreen_Update, add);
            UICommandHelper.SetCommandHandlers("VectorizeImageUseBlue", VectorizeImageUseBlue_Execute,
                VectorizeImageUseBlue_Update, add);
        }
        #endregion
    }
}
