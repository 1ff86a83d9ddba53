/*
 * Maps a file dialog's selected filter to and from its display name by parsing the pipe-separated
 * Filter string, and sets or reads the dialog's directory. The IFileDialog methods do the work.
 * The FileDialog overloads cast their argument to IFileDialog and forward, so they need a dialog
 * that implements that interface.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OblaLio
{
	public static class FileDialogHelper
	{
		public static void SetCurrentFilter(IFileDialog dialog, string filter)
		{
			Argument.IsNotNull("dialog", dialog);
			if (string.IsNullOrEmpty(filter))
			{
				return;
			}
			// The name is searched among the display names only, not the patterns.
			int index = Array.FindIndex(ParseFilter(dialog.Filter), (string item) => item == filter);
			if (index >= 0)
			{
				// FilterIndex is 1-based, so for "Text|*.txt|All|*.*" the name "All" is found at 1
				// and sets FilterIndex 2.
				dialog.FilterIndex = index + 1;
			}
		}

		public static string GetCurrentFilter(IFileDialog dialog)
		{
			// An index below 1 means no filter is selected, so an empty name is returned.
			if (dialog.FilterIndex < 1)
			{
				return string.Empty;
			}
			return ParseFilter(dialog.Filter)[dialog.FilterIndex - 1];
		}

		/// <summary>
		/// Returns the display names, the even entries of a "name|pattern|name|pattern" string. For
		/// example, "Text|*.txt|All|*.*" gives {"Text","All"}. An odd number of parts keeps
		/// the trailing name.
		/// </summary>
		public static string[] ParseFilter(string filter)
		{
			string[] parts = filter.Split('|');
			if (parts.Length == 0)
			{
				return new string[0];
			}
			// Each name takes one slot, rounding up for a trailing name: 4 parts give 2 names, 5
			// parts give 3.
			string[] names = new string[(parts.Length + 1) / 2];
			int partIndex = 0;
			int nameIndex = 0;
			while (partIndex < parts.Length)
			{
				names[nameIndex] = parts[partIndex];
				partIndex += 2;
				nameIndex++;
			}
			return names;
		}

		public static void SetInitialDirectory(IFileDialog dialog, string dir)
		{
			// A missing or empty directory leaves the dialog's InitialDirectory unchanged.
			if (!string.IsNullOrEmpty(dir) && new DirectoryInfo(dir).Exists)
			{
				dialog.InitialDirectory = dir;
			}
		}

		public static bool TryGetDirectory(IFileDialog dialog, out string dir)
		{
			dir = string.Empty;
			if (dialog.FileNames.Length == 0)
			{
				return false;
			}
			// The directory comes from the first selected file; a path that FileInfo rejects
			// yields false with dir left empty.
			try
			{
				FileInfo fileInfo = new FileInfo(dialog.FileNames[0]);
				dir = fileInfo.DirectoryName;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static void SetCurrentFilter(FileDialog dialog, string filter)
		{
			SetCurrentFilter((IFileDialog)dialog, filter);
		}

		public static string GetCurrentFilter(FileDialog dialog)
		{
			return GetCurrentFilter((IFileDialog)dialog);
		}

		public static void SetInitialDirectory(FileDialog dialog, string dir)
		{
			SetInitialDirectory((IFileDialog)dialog, dir);
		}

		public static bool TryGetDirectory(FileDialog dialog, out string dir)
		{
			return TryGetDirectory((IFileDialog)dialog, out dir);
		}
	}
}
