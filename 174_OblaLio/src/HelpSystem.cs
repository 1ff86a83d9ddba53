using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio
{
	public enum EmbeddingType
	{
		Full,
		LightweightView,
		None,
		/// <summary>
		/// Hosted by the additive manufacturing program (the next value).
		/// </summary>
		DiscoveryAdditive = 3,
		/// <summary>
		/// Hosted through the text API, with no user interface (the next value).
		/// </summary>
		Native = 4,
		/// <summary>
		/// The open command's spelling of the lightweight viewer embedding.
		/// </summary>
		Viewer = LightweightView,
		/// <summary>
		/// The main form host's spellings: the full window is the full embedding; a bootstrapped host and a
		/// full window not for the standard application are kinds of their own (the next values).
		/// </summary>
		FullWindow = Full,
		Bootstrap = 5,
		FullWindowNotForStandardApp = 6,
		/// <summary>
		/// Hosted in a single column beside another program's window (the move tool's layout); the next value.
		/// </summary>
		SingleColumn = 7,
		// The pattern handler's spelling of running fully embedded in the Melmedex host.
		Melmedex = Full,
		// The full embedding's start (FullEmbedding.Start) names its host container's kind Embedded: the full embedding.
		Embedded = Full
	}
	/// <summary>
	/// The setup callback configures the dialog before it opens; the return value is a file name
	/// string.
	/// </summary>
	public delegate string GetOpenFileName(Action<OpenFileDialogEx> setup);
	public interface IBaseModule
	{
		string RibbonXml { get; }

		void OnRibbonLoaded();
	}
	public interface ICommandLineArgumentProvider
	{
		string[] Arguments { get; }
	}
	/// <summary>
	/// The file-dialog members used by callers, so that more than one dialog class can be plugged
	/// in.
	/// </summary>
	public interface IFileDialog
	{
		string DefaultExt { get; set; }

		string FileName { get; set; }

		/// <summary>
		/// Read-only, because the dialog fills it in after it closes.
		/// </summary>
		string[] FileNames { get; }

		string Filter { get; set; }

		int FilterIndex { get; set; }

		string InitialDirectory { get; set; }

		string Title { get; set; }

		DialogResult ShowDialog();
	}
	public interface IFilePanel
	{
		bool AlwaysShow { get; }

		bool AlwaysShowOnImport { get; }

		bool AlwaysShowOnExport { get; }

		/// <summary>
		/// Tells whether this panel applies to the given dialog filter string.
		/// </summary>
		bool FilterMatches(string filter);
	}
	public interface IHelpSystem
	{
		bool CommandHasHelpVideo(string uiCommandName);
	}
}
