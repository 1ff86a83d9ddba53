using System;
using System.Windows.Forms;
using Melmedex.HistoryTracking;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modules.SpecialResults;
using OblaLio.Sketch;
using OblaLio.Structure;
using OblaLio.UICommands;
using OblaLio.UIFoundation;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class SpecialResultsSettingsPanel : SpecialResultsBasePanel
	{
		private readonly MainForm mainForm;

		public SpecialResultsSettingsPanel(MainForm mainForm)
		{
			this.mainForm = mainForm;
			InitializeComponent();
			BindCheckBox(drawBcCheckBox, "SrDrawBoundaryConditions", "Show boundary conditions", drawBoundaryConditionsCommand_Execute, drawBoundaryConditionsCommand_Update);
			BindCheckBox(overrideTransparencyCheckBox, "SrOverrideTransparency", "Override transparency", overrideTransparencyCommand_Execute, overrideTransparencyCommand_Update);
			BindCheckBox(hideResultsWhileDraggingCheckBox, "SrHideResultsWhileDragging", "Hide results while dragging", setHideResultsWhileDraggingCommand_Execute, setHideResultsWhileDraggingCommand_Update);
			BindCheckBox(showDimAsVectorCheckBox, "SrShowDimAsVector", "Show dimensions as vectors", toggleVectorDimCommand_Execute, toggleVectorDimCommand_Update);
			BindCheckBox(showMinFeatureSizeCheckBox, "SrShowMinFeatureSize", "Show minimum feature size", showMinFeatureSizeCommand_Execute, showMinFeatureSizeCommand_Update);
			BindCheckBox(allowAllSurfaceBodiesCheckBox, "SrAllowAllSurfaceBodies", "Allow all surface bodies", allowAllSurfaceBodiesCommand_Execute, allowAllSurfaceBodiesCommand_Update);
			// The module hangs its handlers on this command.
			UICommandManager.Instance.SetUICommand(allowEnclosureSelectionCheckBox, "AllowEnclosureSelection");
			UICommandHelper.SetCommandHandlers("SrEnableFlashlight", enableFlashlightCommand_Execute, enableFlashlightCommand_Update);
			IncubatorOption.IncubatorOptionChanged += IncubatorOptionChanged;
			Disposed += delegate { IncubatorOption.IncubatorOptionChanged -= IncubatorOptionChanged; };
		}

		private static void BindCheckBox(System.Windows.Forms.CheckBox checkBox, string commandName, string text, UICommandEventHandler execute, EventHandler update)
		{
			UICommand command = UICommandManager.Instance.SetUICommand(checkBox, commandName);
			if (command.Text == null)
				command.Text = text;
			command.SetCommandHandlers(execute, update);
		}

		private void toggleVectorDimCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			SpecialResultsBCHelper.ShowDimAsVector = !SpecialResultsBCHelper.ShowDimAsVector;
			if (((IHostWindow)activeWindow).ActiveTool is SpecialResultsBCTool specialResultsBCTool)
			{
				specialResultsBCTool.UpdateDimensions();
			}
		}

		private void toggleVectorDimCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = (sender as UICommand));
			if (uICommand == null)
			{
				return;
			}
			uICommand2.Checked = SpecialResultsBCHelper.ShowDimAsVector;
		}

		private void overrideTransparencyCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			((IHostWindow)activeWindow).OverrideTransparency = !((IHostWindow)activeWindow).OverrideTransparency;
		}

		private void overrideTransparencyCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = (sender as UICommand));
			if (uICommand == null)
			{
				return;
			}
			uICommand2.Checked = ((IHostWindow)activeWindow).OverrideTransparency;
		}

		private void drawBoundaryConditionsCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			((IHostWindow)activeWindow).DrawBoundaryConditions = !((IHostWindow)activeWindow).DrawBoundaryConditions;
			((IHostWindow)activeWindow).UpdateScenes(UpdateSceneType.Refresh, false, true);
		}

		private void drawBoundaryConditionsCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = (sender as UICommand));
			if (uICommand == null)
			{
				return;
			}
			uICommand2.Checked = ((IHostWindow)activeWindow).DrawBoundaryConditions;
		}

		private void enableFlashlightCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			((IHostWindow)activeWindow).EnableFlashlight = !((IHostWindow)activeWindow).EnableFlashlight;
			mainForm.SpecialResults.EnableFlashlight(((IHostWindow)activeWindow).EnableFlashlight);
		}

		private void enableFlashlightCommand_Update(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = (sender as UICommand));
			if (uICommand == null)
			{
				return;
			}
			uICommand2.Checked = ((IHostWindow)activeWindow).EnableFlashlight;
		}

		private void allowAllSurfaceBodiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (InteractionWindow.ActiveWindow == null)
			{
				return;
			}
			BodyManagerHelper.AllowSurfaceBodiesForAnalysis = !BodyManagerHelper.AllowSurfaceBodiesForAnalysis;
		}

		private void allowAllSurfaceBodiesCommand_Update(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow == null)
			{
				return;
			}
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = sender as UICommand);
			if (uICommand == null)
			{
				return;
			}
			System.Windows.Forms.CheckBox checkBox = allowAllSurfaceBodiesCheckBox;
			bool visible = (uICommand2.Visible = IncubatorOptions.SrAllowSurfaceBodies);
			checkBox.Visible = visible;
			if (uICommand2.Visible)
			{
				uICommand2.Checked = BodyManagerHelper.AllowSurfaceBodiesForAnalysis;
			}
		}

		private void setHideResultsWhileDraggingCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (!(InteractionWindow.ActiveWindow is GraphicsWindow graphicsWindow))
			{
				return;
			}
			graphicsWindow.HideSrResultsWhileDragging = !graphicsWindow.HideSrResultsWhileDragging;
		}

		private void setHideResultsWhileDraggingCommand_Update(object sender, EventArgs e)
		{
			if (!(InteractionWindow.ActiveWindow is GraphicsWindow graphicsWindow))
			{
				return;
			}
			UICommand uICommand;
			UICommand uICommand2 = (uICommand = (sender as UICommand));
			if (uICommand != null)
			{
				uICommand2.Checked = graphicsWindow.HideSrResultsWhileDragging;
			}
		}

		private void showMinFeatureSizeCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow != null && sender is UICommand)
			{
				MainForm.Instance.SpecialResults.ShowMinFeatureSize = !MainForm.Instance.SpecialResults.ShowMinFeatureSize;
				((IHostWindow)activeWindow).ActiveView.UpdateScene(UpdateSceneType.RefreshImmediate, false, true);
			}
		}

		private void showMinFeatureSizeCommand_Update(object sender, EventArgs e)
		{
			if (InteractionWindow.ActiveWindow is GraphicsWindow)
			{
				UICommand uICommand;
				UICommand uICommand2 = (uICommand = (sender as UICommand));
				if (uICommand != null)
				{
					uICommand2.Checked = MainForm.Instance.SpecialResults.ShowMinFeatureSize;
				}
			}
		}

		private void IncubatorOptionChanged(object sender, SubjectEventArgs<IncubatorOption> subjectEventArgs)
		{
			AdjustControls();
		}

		protected override void OnLoad(EventArgs e)
		{
			AdjustControls();
			base.OnLoad(e);
		}

		private void AdjustControls()
		{
			int num = 0;
			int num2 = 0;
			foreach (System.Windows.Forms.Control control in base.Controls)
			{
				if (control.Visible)
				{
					if (control.Bottom > num)
					{
						num = control.Bottom;
					}
					if (control.Right > num2)
					{
						num2 = control.Right;
					}
				}
			}
			int num3 = 5;
			base.Size = new System.Drawing.Size(num2 + num3, num);
		}
	}
}
