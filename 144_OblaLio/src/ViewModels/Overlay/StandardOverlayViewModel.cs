/*
 * Supplies the overlay's mode list and message text, and holds handlers that turn the sharing,
 * meshing and embedded-editing modes on or off. The websocket connect and disconnect handlers
 * change mode state through the main-thread helper. The connect handler also copies the client's
 * key into the disconnect command's hint. The pause-meshing updater relabels the meshing mode from
 * the active view's mesher state.
 */
using System;
using System.Collections.ObjectModel;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Threading.Tasks;
using RalvoLio.ViewModels;
using OblaLio.Connect;
using OblaLio.Drawing;
using OblaLio.Properties;

namespace OblaLio.ViewModels.Overlay
{

	internal class StandardOverlayViewModel : OverlayBaseViewModel, IOblaLioStandardOverlayViewModel
	{
		private readonly ObservableCollection<IModeViewModel> _Modes;
		private readonly IModeViewModel SharingMode;
		private readonly IModeViewModel MeshingMode;
		private readonly IModeViewModel EmbeddedEditingMode;

		private readonly UICommand disconnectSharing;
		private readonly UICommand pauseMeshing;
		private readonly UICommand exitEditing;

		/// <summary>
		/// Runs once per type, so the two temporary commands are created a single time however many
		/// view models exist.
		/// </summary>
		static StandardOverlayViewModel()
		{
			UICommandHelper.CreateTemporaryCommand("DisconnectSharing", "Connected", null, null, "Cross");
			UICommandHelper.CreateTemporaryCommand("DisconnectAIM", Resources.EmbeddedReturnToAimOnscreenButtonText, ImageResources.ReturnToAim, Resources.EmbeddedReturnToAimBeaconHint, null);
		}

		#region Overlay Mode
		/// <summary>
		/// Assigns only on a real change, so the same value never writes Enabled again.
		/// </summary>
		private void UpdateMeshingMode(bool enable)
		{
			if (MeshingMode.Enabled != enable)
			{
				MeshingMode.Enabled = enable;
			}
		}

		private void FullEmbedding_Stopped(object sender, EventArgs e)
		{
			EmbeddedEditingMode.Enabled = false;
		}

		void FullEmbedding_Started(object sender, EventArgs e)
		{
			EmbeddedEditingMode.Enabled = true;
		}

		private void OblaLioWebSocketClient_Disconnected(object sender, EventArgs e)
		{
			// The change is wrapped in a Task and handed to ExecuteOnMainThread instead of running
			// on the raising thread.
			InvokeHelper.ExecuteOnMainThread(new Task(() =>
			{
				this.SharingMode.Enabled = false;
			}));
		}

		private void OblaLioWebSocketClient_Connected(object sender, EventArgs e)
		{
			InvokeHelper.ExecuteOnMainThread(new Task(() =>
			{
				// The hint is set before the mode is enabled, so the key is already in place when
				// the mode turns on.
				this.disconnectSharing.Hint = OblaLioWebSocketClient.GetKey();
				this.SharingMode.Enabled = true;
			}));
		}

		private void disconnectCommand_Execute(object sender, UICommandEventArgs e)
		{
			OblaLioWebSocketClient client = OblaLioWebSocketClient.GetInstance();
			// GetInstance can return null; the null-conditional call then does nothing.
			client?.Stop();
		}

		public ObservableCollection<IModeViewModel> Modes
		{
			get { return this._Modes; }
		}

		public bool EmbeddedEditingModeEnabled
		{
			get { return EmbeddedEditingMode.Enabled; }
			set { EmbeddedEditingMode.Enabled = value; }
		}

		public IToolGuidesViewModel ToolGuides { get; private set; }

		private string _Message;
		/// <summary>
		/// Raises the "Message" notification only when the text actually differs.
		/// </summary>
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if (this._Message != value)
				{
					this._Message = value;
					this.Notify("Message");
				}
			}
		}
		#endregion

		#region Meshing Mode
		/// <summary>
		/// Updates from other senders are ignored, and the label stays unchanged when no
		/// interaction window is active. A Paused state shows MesherPauseButton text; any other
		/// state shows MesherPlayButton.
		/// </summary>
		private void pauseMeshing_Updating(object sender, EventArgs args)
		{
			if (sender == pauseMeshing)
			{
				IInteractionWindow window = InteractionWindow.ActiveWindow;
				if (window != null)
				{
					MesherState meshingState = window.GetMesherState(window.ActiveView);

					((ModeViewModel)this.MeshingMode).Text = meshingState == MesherState.Paused ? Resources.MesherPauseButton : Resources.MesherPlayButton;
				}
			}
		}
		#endregion
	}
}
