/*
 * Builds the options panel group for the normal-analysis display and serves as its
 * IAnalysisNormalOptions source. A static constructor registers two temporary UI commands; each
 * instance fetches them by the same names, hooks their Execute and Update events, and shows them
 * as radio buttons above an indented pair of front and back color dropdowns. Executing a command
 * sets Mode, enables the dropdowns only for Color, and redraws the scenes, while Update checks
 * whichever command matches Mode. Editing a color clears its default flag, and Dispose unhooks the
 * four handlers.
 */
using System;
using System.Drawing;
using OblaLio.Properties;
using OblaLio.UICommands;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	internal class AnalysisNormalToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisNormalOptions
	{
		private readonly IInteractionWindow Window;

		private readonly UICommand AnalysisNormalToolArrow;

		private readonly UICommand AnalysisNormalToolColor;

		private readonly IOptionGroup ColorOptions;

		private readonly IColorOption BackColor;

		private readonly IColorOption FrontColor;

		private Color DefaultColor;

		private AnalysisNormalShowFaceNormalAs Mode;

		/// <summary>
		/// Runs once for the type before any instance exists, so the constructor's lookups find
		/// both names registered; nameof keeps each registered name equal to its field name.
		/// </summary>
		static AnalysisNormalToolOptionsGroup()
		{
			UICommandHelper.CreateTemporaryCommand(nameof(AnalysisNormalToolArrow), Resources.AnalysisNormalToolArrowLabel, null, Resources.AnalysisNormalToolArrowHint);
			UICommandHelper.CreateTemporaryCommand(nameof(AnalysisNormalToolColor), Resources.AnalysisNormalToolColorLabel, null, Resources.AnalysisNormalToolColorHint);
		}

		/// <summary>
		/// These stay true until the user edits the matching dropdown; OnValueChanged clears them
		/// and nothing in this class sets them back.
		/// </summary>
		private bool _IsDefaultFrontSideColor = true;

		private bool _IsDefaultBackSideColor = true;

		public AnalysisNormalToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive, IInteractionWindow window)
			: base(panel)
		{
			Window = window;
			AnalysisNormalToolArrow = UICommandManager.Instance.GetUICommand(nameof(AnalysisNormalToolArrow));
			AnalysisNormalToolColor = UICommandManager.Instance.GetUICommand(nameof(AnalysisNormalToolColor));
			AnalysisNormalToolArrow.Execute += AnalysisNormalToolArrow_Execute;
			AnalysisNormalToolArrow.Update += AnalysisNormalToolArrow_Update;
			AnalysisNormalToolColor.Execute += AnalysisNormalToolColor_Execute;
			AnalysisNormalToolColor.Update += AnalysisNormalToolColor_Update;

			SubItems.Add(CreateRadioButton(AnalysisNormalToolArrow.CommandName));
			SubItems.Add(CreateRadioButton(AnalysisNormalToolColor.CommandName));

			int index = 0;
			ColorOptions = CreateItemContainer(OptionGroupOrientation.Vertical);
			FrontColor = CreateColorDropdown(ColorOptions.SubItems, () => Resources.AnalysisNormalToolFrontColorLabel, hasIsActive, index++);
			FrontColor.Value = Color.Empty;
			BackColor = CreateColorDropdown(ColorOptions.SubItems, () => Resources.AnalysisNormalToolBackColorLabel, hasIsActive, index++);
			BackColor.Value = Color.Empty;
			// Mode still holds its enum default here, so the dropdowns start enabled only if that
			// default is Color.
			ColorOptions.Enabled = Mode == AnalysisNormalShowFaceNormalAs.Color;
			SubItems.Add(CreateIndentedContainer(ColorOptions));
		}

		/// <summary>
		/// A change from any option redraws the scenes, but only the two color dropdowns clear
		/// their default flags.
		/// </summary>
		public override void OnValueChanged(IOption source)
		{
			if (source == BackColor)
			{
				_IsDefaultBackSideColor = false;
			}
			if (source == FrontColor)
			{
				_IsDefaultFrontSideColor = false;
			}

			Window.UpdateScenes();
		}

		private void AnalysisNormalToolColor_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = Mode == AnalysisNormalShowFaceNormalAs.Color;
		}

		/// <summary>
		/// Mode and the dropdowns' enabled state are set together so they cannot disagree; the
		/// arrow handler below does the mirror image.
		/// </summary>
		private void AnalysisNormalToolColor_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			Mode = AnalysisNormalShowFaceNormalAs.Color;
			ColorOptions.Enabled = true;
			Window.UpdateScenes();
		}

		private void AnalysisNormalToolArrow_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Checked = Mode == AnalysisNormalShowFaceNormalAs.Arrow;
		}

		private void AnalysisNormalToolArrow_Execute(object sender, UICommandEventArgs e)
		{
			var command = (UICommand)sender;
			Mode = AnalysisNormalShowFaceNormalAs.Arrow;
			ColorOptions.Enabled = false;
			Window.UpdateScenes();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The commands come from UICommandManager.Instance and can outlive this group, so
			// leaving the handlers attached would keep invoking them after disposal.
			if (disposing)
			{
				AnalysisNormalToolArrow.Execute -= AnalysisNormalToolArrow_Execute;
				AnalysisNormalToolArrow.Update -= AnalysisNormalToolArrow_Update;
				AnalysisNormalToolColor.Execute -= AnalysisNormalToolColor_Execute;
				AnalysisNormalToolColor.Update -= AnalysisNormalToolColor_Update;
			}
		}

		protected override string HeaderText => Resources.AnalysisNormalToolOptionGroupText;

		protected override string HeaderImageKey => "OptionsGear";

		public AnalysisNormalShowFaceNormalAs ShowFaceNormalAs => this.Mode;

		public bool IsDefaultFrontSideColor => _IsDefaultFrontSideColor;

		public Color FrontSideColor
		{
			get => FrontColor.Value;
			set => FrontColor.Value = value;
		}
		
		public bool IsDefaultBackSideColor => _IsDefaultBackSideColor;

		public Color BackSideColor
		{
			get => BackColor.Value;
			set => BackColor.Value = value;
		}
	}
}
