/*
 * Shows a journal file line by line in a WPF list, lets the user mark breakpoints on lines
 * starting with "S=", and drives replay through JournalRunner with Start, Pause and Step buttons.
 * A nested listener registered in the constructor copies trace output into a text box. An idle
 * handler recomputes the button states from the list contents, Session.JournalReader and the
 * reader's IsBreakLine flag. Start must run once to create the reader before Pause or Step can use
 * it.
 */
using System.Windows;
using System.IO;
using System.Collections.Generic;
using System.Windows.Controls;
using System;
using System.Diagnostics;
using System.Windows.Interop;
using OblaLio.UserInterface;

namespace OblaLio.Forms.Journaling
{
	public partial class JournalFormUserControl
	{
		/// <summary>
		/// Trace listener that appends all output to the text box; WriteLine overloads add a CRLF,
		/// Write overloads do not, and overloads with a category prefix "category: ".
		/// </summary>
		private class JournalFormTraceListener : TextWriterTraceListener
		{
			TextBox outputView;
			/// <summary>
			/// Holds text written off the main thread until the next write made on the main thread
			/// flushes it, in arrival order.
			/// </summary>
			List<string> postponed = new List<string>();

			public JournalFormTraceListener( TextBox outputView )
			{
				this.outputView = outputView;
			}

			public override void Write( string message )
			{
				WriteLineToOutputView( message );
			}

			public override void Write( object o, string category )
			{
				WriteLineToOutputView( category + ": " + ObjectToString( o ) );
			}

			public override void Write( string message, string category )
			{
				WriteLineToOutputView( category + ": " + message );
			}

			public override void Write( object o )
			{
				WriteLineToOutputView( ObjectToString( o ) );
			}

			public override void WriteLine( object o, string category )
			{
				WriteLineToOutputView( category + ": " + ObjectToString( o ) + "\r\n" );
			}

			public override void WriteLine( string message, string category )
			{
				WriteLineToOutputView( category + ": " + message + "\r\n" );
			}

			public override void WriteLine( string message )
			{
				WriteLineToOutputView( message + "\r\n" );
			}

			public override void WriteLine( object o )
			{
				WriteLineToOutputView( ObjectToString( o ) + "\r\n" );
			}

			string ObjectToString( object o )
			{
				// A null object prints a fixed message instead of throwing.
				return o != null ? o.ToString() : "Object reference not set to an instance of an object";
			}

			void WriteLineToOutputView( string message )
			{
				// Only the main thread touches the text box, and it flushes buffered text first so
				// that text appears before the current message; buffered text waits for some later
				// trace call on the main thread.
				if ( ThreadHelper.IsMainThread )
				{
					foreach ( var item in postponed )
					{
						this.outputView.AppendText( item );
					}
					postponed.Clear();

					this.outputView.AppendText( message );
					this.outputView.ScrollToEnd();
					this.outputView.ScrollToHorizontalOffset( 0 );
				}
				else
				{
					postponed.Add( message );
				}
			}
		}

		JournalFormTraceListener traceListener;
		string journalFile;
		/// <summary>
		/// Start stores this same object in Session.JournalReader, so the idle handler reads
		/// IsBreakLine only once replay has started.
		/// </summary>
		JournalRunnerWindowReader journalReader;

		/// <summary>
		/// Routes trace output into the output box and follows the replay state on idle, until unloaded
		/// (UserControl_Unloaded undoes both).
		/// </summary>
		public JournalFormUserControl()
		{
			InitializeComponent();
			traceListener = new JournalFormTraceListener( outputView );
			Trace.Listeners.Add( traceListener );
			ComponentDispatcher.ThreadIdle += ThreadIdleEventHandler;
			Unloaded += UserControl_Unloaded;
		}

		/// <summary>
		/// On every idle pass: an empty list allows only Open; loaded but not started allows Open
		/// and Start; stopped at a break allows Start and Step; otherwise replay is running and
		/// only Pause is enabled.
		/// </summary>
		private void ThreadIdleEventHandler( object sender, EventArgs e )
		{
			if (this.listView.Items.Count == 0)
			{
				this.openButton.IsEnabled = true;
				this.startButton.IsEnabled = false;
				this.pauseButton.IsEnabled = false;
				this.stepButton.IsEnabled = false;
			}
			else if ( Session.JournalReader == null )
			{
				this.openButton.IsEnabled = true;
				this.startButton.IsEnabled = true;
				this.pauseButton.IsEnabled = false;
				this.stepButton.IsEnabled = false;
			}
			else if ( journalReader.IsBreakLine )
			{
				this.openButton.IsEnabled = false;
				this.startButton.IsEnabled = true;
				this.pauseButton.IsEnabled = false;
				this.stepButton.IsEnabled = true;
			}
			else
			{
				this.openButton.IsEnabled = false;
				this.startButton.IsEnabled = false;
				this.pauseButton.IsEnabled = true;
				this.stepButton.IsEnabled = false;
			}
		}
		private void Open_Button_Click( object sender, RoutedEventArgs e )
		{
			using ( System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog() )
			{
				dialog.InitialDirectory = "c:\\";
				dialog.Filter = "Journal files (*.scjournal)|*.scjournal|All files (*.*)|*.*";
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = true;
				if ( dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					// Each file line becomes one row with a zero-based Index and a blank
					// breakpoint, replacing any earlier rows.
					journalFile = dialog.FileName;
					listView.Items.Clear();
					int i = 0;
					foreach ( var line in File.ReadAllLines( journalFile ) )
					{
						listView.Items.Add( new JournalLine { Index = i++, Breakpoint = " ", Line = line } );
					}
				}
			}
		}
		
		private void Start_Button_Click( object sender, RoutedEventArgs e )
		{
			// The first press creates and registers the reader and replays the file up to the next
			// breakpoint; later presses resume the existing replay.
			if ( Session.JournalReader == null )
			{
				journalReader = new JournalRunnerWindowReader( this.listView, this.openButton, this.startButton );
				Session.JournalReader = journalReader;
				JournalRunner.Instance.ReplayJournalFile( this.journalFile, journalReader.NextBreakpointStepNumber );
			}
			else
			{
				// Resuming sets the running button state at once, clears the interrupt that Pause
				// set, and activates and writes the journal's legacy-behavior version before it
				// replays on to the next breakpoint.
				journalReader.IsBreakLine = false;
				this.openButton.IsEnabled = false;
				this.startButton.IsEnabled = false;
				this.pauseButton.IsEnabled = true;
				this.stepButton.IsEnabled = false;
				JournalRunner.Instance.InterruptJournal = false;
				LegacyBehavior.SetActiveVersion( LegacyBehavior.LastReadInJournalVersion );
				Journal.JournalManager.Instance.WriteLegacyBehaviorVersion();
				JournalRunner.Instance.DoWindowSizeChangeJournalIn();
				JournalRunner.Instance.ReplayJournal( journalReader.NextBreakpointStepNumber );
			}
		}

		private void Pause_Button_Click( object sender, RoutedEventArgs e )
		{
			// The next idle pass then shows the break state, with Start and Step enabled.
			this.journalReader.IsBreakLine = true;
			JournalRunner.Instance.InterruptJournal = true;
		}

		private void Step_Button_Click( object sender, RoutedEventArgs e )
		{
			// Replays one step past the current one under the journal's legacy-behavior version,
			// then restores and writes the latest version, so the journal version applies only
			// during that step.
			LegacyBehavior.SetActiveVersion( LegacyBehavior.LastReadInJournalVersion );
			Journal.JournalManager.Instance.WriteLegacyBehaviorVersion();
			JournalRunner.Instance.ReplayJournal( Journal.JournalManager.Instance.JournalReplayingStepNumber + 1 );
			LegacyBehavior.SetActiveVersion( LegacyBehavior.LatestVersion );
			Journal.JournalManager.Instance.WriteLegacyBehaviorVersion();
			this.journalReader.IsBreakLine = true;
		}

		private void listView_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{

		}

		/// <summary>
		/// Setting Handled cancels the menu, so the menu opens only when at least one selected line
		/// starts with "S="; with nothing selected, enable stays true and the menu is suppressed.
		/// </summary>
		private void listView_ContextMenuOpening( object sender, ContextMenuEventArgs e )
		{
			bool enable = true;
			foreach(var selectedItem in this.listView.SelectedItems)
			{
				var jounralLine = selectedItem as JournalLine;
				if ( jounralLine.Line.StartsWith( "S=" ) )
				{
					enable = false;
					break;
				}
			}
			e.Handled = enable;
		}

		private void Insert_Breakpoint_MenuItem_Click( object sender, RoutedEventArgs e )
		{
			foreach ( var selectedItem in this.listView.SelectedItems )
			{
				var jourlacLine = selectedItem as JournalLine;
				if ( jourlacLine.Line.StartsWith( "S=" ) )
				{
					jourlacLine.Breakpoint = JournalLine.BREAKPOINT;
				}
			}
			// JournalLine raises no change notifications, so the list must be refreshed to show
			// the new markers.
			this.listView.Items.Refresh();
		}

		private void Delete_Breakpoint_MenuItem_Click( object sender, RoutedEventArgs e )
		{
			foreach ( var selectedItem in this.listView.SelectedItems )
			{
				var jourlacLine = selectedItem as JournalLine;
				if ( jourlacLine.Line.StartsWith( "S=" ) )
				{
					jourlacLine.Breakpoint = " ";
				}
			}
			this.listView.Items.Refresh();
		}

		private void runWithDelay_CheckBox_Checked( object sender, RoutedEventArgs e )
		{
			Options.Default.JournalSleepValue = 1;
		}

		private void runWithDelay_CheckBox_Unchecked( object sender, RoutedEventArgs e )
		{
			Options.Default.JournalSleepValue = 0;
		}

		private void UserControl_Unloaded( object sender, RoutedEventArgs e )
		{
			// Undoes the constructor's registrations and disposes the reader, clearing Session so
			// a later Start creates a fresh one.
			Trace.Listeners.Remove( traceListener );
			traceListener.Dispose();
			if ( Session.JournalReader != null )
			{
				Session.JournalReader.Dispose();
				Session.JournalReader = null;
			}
			ComponentDispatcher.ThreadIdle -= ThreadIdleEventHandler;
		}
	}

	/// <summary>
	/// Row model: Index is the zero-based line number, Breakpoint holds BREAKPOINT or a single
	/// space, and Line holds the raw file text.
	/// </summary>
	public class JournalLine
	{
		public const string BREAKPOINT = "■";
		public int Index { get; set; }
		public string Breakpoint { get; set; }
		public string Line { get; set; }
	}
}
