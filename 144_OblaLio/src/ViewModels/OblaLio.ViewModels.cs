using System;
using System.Collections.Generic;

namespace OblaLio.ViewModels
{
	// Used for Keyboard Shortcut View (aka "Shorcut Finder")
	public struct ShortcutCategory
	{
		// Category of a group of shortcuts
		public string Title;

		// Contains one set of Command Selectors per view. 
		public IEnumerable<ShortcutSelector> Shortcuts;
	}
	/// <summary>
	/// Commands in one selector are shown only while Rule returns true for the current AppState.
	/// </summary>
	public struct ShortcutSelector
	{
		// A Selector containing the rules for where (and when) these shortcuts should be visible;    
		// and whether the associated commands are incorrectly "Missing", or "Unassigned" (not sequenced with a command - generally an error).
		public Func<AppState, bool> Rule;

		// Found commands relevent to the same "location / mode State".
		// Multiple commands can point to the same key on the keyboard - which will be resolved at runtime.
		public IEnumerable<string> Commands;
	}
}
