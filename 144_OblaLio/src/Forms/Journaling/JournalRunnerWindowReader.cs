/*
 * Feeds the rows of a WPF ListView, one journal line at a time, to the journal base reader, and
 * scrolls each row into view as it is read. A single cursor, nextLine, is moved only by ReadLine.
 * GetOffsetLine, Progress and NextBreakpointStepNumber all read relative to that cursor. ReadLine
 * also records whether the row just read carries the breakpoint marker. Disposing re-enables the
 * open button and resets the start button's caption.
 */
using System;
using System.Windows.Controls;

namespace OblaLio.Forms.Journaling
{
	public class JournalRunnerWindowReader : OblaLio.Journal.JournalReader
	{
		private ListView listView;
		private Button openButton;
		private Button startButton;
		private int nextLine;
		private bool isBreakLine;

		public JournalRunnerWindowReader(ListView listView, Button openButton, Button startButton)
		{
			this.listView = listView;
			this.openButton = openButton;
			this.startButton = startButton;
			// Starting at -1 means the first ReadLine increments to row 0.
			this.nextLine = -1;
		}

		public override Journal.JournalReaderSource Source
		{
			get
			{
				return Journal.JournalReaderSource.ScriptFile;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					this.openButton.IsEnabled = true;
					startButton.Content = "Start";
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		public override string ReadLine()
		{
			while (true)
			{
				this.nextLine++;
				// Once past the last row this returns null, and each further call moves the cursor
				// one more row beyond the end.
				if (this.nextLine >= this.listView.Items.Count)
				{
					break;
				}
				JournalLine journalLine = this.listView.Items[this.nextLine] as JournalLine;
				this.listView.ScrollIntoView(journalLine);
				this.isBreakLine = (journalLine.Breakpoint == "■");
				return journalLine.Line;
			}
			return null;
		}

		/// <summary>
		/// Clamps the target row into range, so with 5 rows and the cursor at 3, offset 4 gives row
		/// 4 and offset -9 gives row 0. An empty list returns string.Empty.
		/// </summary>
		public override string GetOffsetLine(int offset)
		{
			while (this.listView.Items.Count != 0)
			{
				int row = this.nextLine + offset;
				if (row < 0)
				{
					row = 0;
				}
				else if (row >= this.listView.Items.Count)
				{
					row = this.listView.Items.Count - 1;
				}
				return (this.listView.Items[row] as JournalLine).Line;
			}
			return string.Empty;
		}

		public override int Progress
		{
			get
			{
				if (this.listView.Items.Count == 0)
				{
					return 100;
				}
				// With 4 rows after reading row 1, (1+1)/4*100 gives 50. Before any read it gives
				// 0. Min caps the value at 100 because the cursor can run past the end.
				return Math.Min(100, (int)Math.Round((double)(this.nextLine + 1) / (double)this.listView.Items.Count * 100.0));
			}
		}

		/// <summary>
		/// Looks only at the first marked row after the cursor and parses the text from index 2 up
		/// to its first comma, so "ab17,x" gives 17. It returns -1 if there is no marked row, no
		/// comma or no number.
		/// </summary>
		public int NextBreakpointStepNumber
		{
			get
			{
				int row = this.nextLine + 1;
				while (row < this.listView.Items.Count)
				{
					JournalLine journalLine = this.listView.Items[row] as JournalLine;
					if (journalLine.Breakpoint == "■")
					{
						string line = journalLine.Line;
						int commaIndex = line.IndexOf(',');
						int result;
						if (commaIndex > -1 && int.TryParse(line.Substring(2, commaIndex - 2), out result))
						{
							return result;
						}
						return -1;
					}
					else
					{
						row++;
					}
				}
				return -1;
			}
		}

		/// <summary>
		/// ReadLine overwrites this on every row it returns, and callers may also clear it.
		/// </summary>
		public bool IsBreakLine
		{
			get
			{
				return this.isBreakLine;
			}
			set
			{
				this.isBreakLine = value;
			}
		}
	}
}
