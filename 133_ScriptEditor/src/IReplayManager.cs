using RalvoLio.ViewModels.Script;

namespace ScriptEditor
{
	/// <summary>
	/// The replay of the replay control: its run, its drop zone and the clipboard of its blocks.
	/// </summary>
	public interface IReplayManager
	{
		IReplayRunManager RunManager { get; }

		/// <summary>
		/// The block after which dropped blocks go.
		/// </summary>
		IFeatureTrackBlockViewModel LastDropZone { get; }

		void CopySelectedToClipBoard();
		void PasteAfterSelected();
	}
}
