/*
 * Builds the draft analysis options: two radio commands choose one or both draft directions, a
 * check box turns draft direction curves on or off, and a container holds angle, fade percentage
 * and positive and negative colour inputs. The commands are created once in the static constructor
 * and looked up by the same names in each instance, which subscribes its handlers and removes them
 * on disposal. Direction and curve state live in this group's properties, and the Update handlers
 * copy that state onto each command's Checked flag. Every change ends with a page view refresh,
 * and direction or angle changes call Tool.UpdateDraftCurves only while curves are on.
 */
using OblaLio.UserInterface;
using System;
using System.Drawing;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draft tool options group implementation in the Tool Options Panel.
    /// </summary>
    class AnalysisDraftToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisDraftOptions
    {
        /// <summary>
        /// Receives the page view refresh in OnValueChanged; the command handlers refresh
        /// InteractionWindow.ActiveWindow instead, cast to IHostWindow.
        /// </summary>
        readonly IInteractionWindow Window;
        readonly OblaLio.UICommands.UICommand AnalysisDraftToolDirectionOne;
        readonly OblaLio.UICommands.UICommand AnalysisDraftToolDirectionBoth;
        readonly OblaLio.UICommands.UICommand AnalysisDraftToolDirectionLines;
        readonly INumericInputOption Angle;
        readonly INumericInputOption FadePercent;
        readonly IColorOption PositiveColor;
        readonly IColorOption NegativeColor;
        /// <summary>
        /// The tool whose draft curves are rebuilt when the angle, direction or curve setting
        /// changes; it is also passed to each input created in the constructor.
        /// </summary>
        readonly AnalysisDraftTool Tool;

        /// <summary>
        /// Runs once, before the first instance is built, and creates temporary commands under the
        /// three names that the constructor later fetches from UICommandManager, labelled from the
        /// resources.
        /// </summary>
        static AnalysisDraftToolOptionsGroup()
        {
            UICommandHelper.CreateTemporaryCommand("AnalysisDraftToolDirectionOne", Properties.Resources.AnalysisDraftToolDirectionOneLabel);
            UICommandHelper.CreateTemporaryCommand("AnalysisDraftToolDirectionBoth", Properties.Resources.AnalysisDraftToolDirectionBothLabel);
            UICommandHelper.CreateTemporaryCommand("AnalysisDraftToolDirectionLines", Properties.Resources.AnalysisDraftToolDirectionLinesLabel);
        }

        public AnalysisDraftToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisDraftTool tool, IInteractionWindow window)
            : base(panel)
        {
            Tool = tool;
            Window = window;
            AnalysisDraftToolDirectionOne = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionOne");
            AnalysisDraftToolDirectionBoth = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionBoth");
            AnalysisDraftToolDirectionLines = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionLines");
            AnalysisDraftToolDirectionBoth.Execute += new UICommandEventHandler(AnalysisDraftToolDirectionBoth_Execute);
            AnalysisDraftToolDirectionBoth.Update += new EventHandler(AnalysisDraftToolDirectionBoth_Update);
            AnalysisDraftToolDirectionOne.Execute += new UICommandEventHandler(AnalysisDraftToolDirectionOne_Execute);
            AnalysisDraftToolDirectionOne.Update += new EventHandler(AnalysisDraftToolDirectionOne_Update);
            AnalysisDraftToolDirectionLines.Execute += new UICommandEventHandler(AnalysisDraftToolDirectionLines_Execute);
            AnalysisDraftToolDirectionLines.Update += new EventHandler(AnalysisDraftToolDirectionLines_Update);

            // The direction radio buttons and the curves check box are bound to the commands by
            // name, so their checked state comes from the Update handlers below.
            SubItems.Add(CreateRadioButton("AnalysisDraftToolDirectionOne"));
            SubItems.Add(CreateRadioButton("AnalysisDraftToolDirectionBoth"));
            SubItems.Add(CreateCheckBox("AnalysisDraftToolDirectionLines"));

            IOptionGroup container = CreateItemContainer();
            // row counts up with each input, giving angle row 0, fade 1, positive colour 2 and
            // negative colour 3.
            int row = 0;
            Angle = CreateTextInput(container.SubItems, OptionValueType.Angle, () => Resources.AnalysisDraftToolColorAngleLabel, tool, row++);
            FadePercent = CreateTextInput(container.SubItems, OptionValueType.Percentage, () => Resources.AnalysisDraftToolColorFadeLabel, tool, row++);
            PositiveColor = CreateColorDropdown(container.SubItems, () => Resources.AnalysisDraftToolPositiveColorLabel, tool, row++);
            NegativeColor = CreateColorDropdown(container.SubItems, () => Resources.AnalysisDraftToolNegativeColorLabel, tool, row++);
            SubItems.Add(container);

            // Positive draft green, negative draft red, until the user picks other colours.
            DefaultDraftPositiveColor = Color.Green;
            DefaultDraftNegativeColor = Color.Red;
            PositiveColor.Value = DefaultDraftPositiveColor;
            NegativeColor.Value = DefaultDraftNegativeColor;
            // The default flags are set after the values, so they end true even if assigning the
            // colours raised a value change that cleared them. ComputeDraftCurves and
            // DraftDirectionBoth keep their false default, so one direction is chosen and curves
            // are off at start.
            IsDefaultDraftPositiveColor = true;
            IsDefaultDraftNegativeColor = true;
        }

        #region IAnalysisDraftOptions

        /// <summary>
        /// The angle input used to specify the direction
        /// </summary>
        public INumericInputOption DraftAngleInput
        {
            get { return Angle; }
        }

        /// <summary>
        /// The value of the angle input in radians
        /// </summary>
        double IAnalysisDraftOptions.DraftDirectionAngle
        {
            // Explicit interface member that forwards to the public DraftDirectionAngle, which
            // returns Angle.Value as stored.
            get { return DraftDirectionAngle; }
        }

        /// <summary>
        /// The percent input that specifies at what angle the color switches between positive and negative
        /// </summary>
        public INumericInputOption DraftPercentInput
        {
            get { return FadePercent; }
        }

        /// <summary>
        /// The color to use when the angle is draft is positive
        /// </summary>
        public IColorOption DraftPositiveColorInput
        {
            get { return PositiveColor; }
        }

        /// <summary>
        /// The color to use when the angle is draft is negative
        /// </summary>
        public IColorOption DraftNegativeColorInput
        {
            get { return NegativeColor; }
        }

        #endregion IAnalysisDraftOptions

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Only an explicit dispose detaches the handlers from the commands; each removal
            // builds a new delegate, which C# matches to the added one by target and method.
            if (disposing)
            {
                AnalysisDraftToolDirectionBoth.Execute -= new UICommandEventHandler(AnalysisDraftToolDirectionBoth_Execute);
                AnalysisDraftToolDirectionBoth.Update -= new EventHandler(AnalysisDraftToolDirectionBoth_Update);
                AnalysisDraftToolDirectionOne.Execute -= new UICommandEventHandler(AnalysisDraftToolDirectionOne_Execute);
                AnalysisDraftToolDirectionOne.Update -= new EventHandler(AnalysisDraftToolDirectionOne_Update);
                AnalysisDraftToolDirectionLines.Execute -= new UICommandEventHandler(AnalysisDraftToolDirectionLines_Execute);
                AnalysisDraftToolDirectionLines.Update -= new EventHandler(AnalysisDraftToolDirectionLines_Update);
            }
        }

        /// <summary>
        /// An angle edit rebuilds the curves only while curves are on, and a colour edit marks that
        /// colour as chosen by the user so it no longer counts as the default. The chain is
        /// exclusive, so an angle edit with curves off does nothing beyond the refresh, and every
        /// edit, fade percentage included, ends with a page view refresh.
        /// </summary>
        public override void OnValueChanged(IOption source)
        {
            base.OnValueChanged(source);
            if (source == Angle && ComputeDraftCurves)
            {
                Tool.UpdateDraftCurves();
            }
            else if (source == NegativeColor)
            {
                IsDefaultDraftNegativeColor = false;
            }
            else if (source == PositiveColor)
            {
                IsDefaultDraftPositiveColor = false;
            }
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        /// <summary>
        /// The check box state mirrors ComputeDraftCurves each time the command is updated.
        /// </summary>
        private void AnalysisDraftToolDirectionLines_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = ComputeDraftCurves;
        }

        /// <summary>
        /// Toggles curve drawing, refreshes the active window, then rebuilds curves whichever way
        /// the toggle went, unlike the direction handlers, which rebuild only while curves are on.
        /// </summary>
        private void AnalysisDraftToolDirectionLines_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            ComputeDraftCurves = !ComputeDraftCurves;
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.PageView);
            Tool.UpdateDraftCurves();
        }

        /// <summary>
        /// One is checked exactly when DraftDirectionBoth is false, and Both exactly when it is
        /// true, so the two commands behave as a radio pair over one flag.
        /// </summary>
        private void AnalysisDraftToolDirectionOne_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = !DraftDirectionBoth;
        }

        /// <summary>
        /// Choosing one direction clears DraftDirectionBoth, refreshes the active window and
        /// rebuilds curves only if they are shown.
        /// </summary>
        private void AnalysisDraftToolDirectionOne_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DraftDirectionBoth = false;
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.PageView);
            if (ComputeDraftCurves)
            {
                Tool.UpdateDraftCurves();
            }
        }

        private void AnalysisDraftToolDirectionBoth_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = DraftDirectionBoth;
        }

        /// <summary>
        /// Same steps as the one-direction handler, with DraftDirectionBoth set to true.
        /// </summary>
        private void AnalysisDraftToolDirectionBoth_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DraftDirectionBoth = true;
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.PageView);
            if (ComputeDraftCurves)
            {
                Tool.UpdateDraftCurves();
            }
        }

        /// <summary>
        /// The curve and direction flags change only through the command handlers above.
        /// </summary>
        public bool ComputeDraftCurves { get; private set; }
        public Color DefaultDraftNegativeColor { get; private set; }
        public Color DefaultDraftPositiveColor { get; private set; }
        /// <summary>
        /// The fade percentage is cast from the input's double to float for the draft colouring.
        /// </summary>
        public float DraftColorTransition => (float)FadePercent.Value;
        public double DraftDirectionAngle => Angle.Value;
        public bool DraftDirectionBoth { get; private set; }
        public Color DraftNegativeColor => NegativeColor.Value;
        public Color DraftPositiveColor => PositiveColor.Value;
        /// <summary>
        /// The default colour flags have public setters because
        /// HudAnalysisDraftToolExpendedOptionsGroup sets them back to true when it seeds its colour
        /// inputs; OnValueChanged clears them.
        /// </summary>
        public bool IsDefaultDraftNegativeColor { get; set; }
        public bool IsDefaultDraftPositiveColor { get; set; }

        protected override string HeaderText => Resources.AnalysisDraftToolGroupHeader;
        protected override string HeaderImageKey => "OptionsGear";
    }
}
