namespace OblaLio
{
	/// <summary>
	/// Different types of commands require different tracking to provide a good and
	/// comprehensive undo mechanism.
	/// </summary>
	public enum UndoActionType
	{
		/// <summary>
		/// All undoable state-changing commands must have this.  Many different commands can share
		/// this type as well, since they are interactive commands which the user sees in the UI.
		/// </summary>
		Command,
		
		/// <summary>
		/// Only used by intersect style of commands.  Multiple commands are batched together progressively
		/// while the user drags.  They are separate steps, but they are merged for undo consideration.
		/// </summary>
		Mergeable,
		
		/// <summary>
		/// This type can be used by commands which do not change a document, and hence can not result
		/// in undo steps, but which may trigger mouse interactivity or some other interactive state such
		/// as preview render mode on or off.  It may only be specified in BeginStep calls.
		/// </summary>
		Transparent,

		/// <summary>
		/// A value the code calculated and stored (such as a calculated direction), not one the user set.
		/// </summary>
		CalculatedValueChange,

		/// <summary>
		/// A change made while updating (such as an implicit datum's plane following its source).
		/// </summary>
		UpdateOnly,

		/// <summary>
		/// A change recorded within a command apart from the command's own edits (such as a sketch re-evaluation).
		/// </summary>
		FreeChange,

		/// <summary>
		/// Internal state (last evaluated data, window creation) that undo restores without a step of its own.
		/// </summary>
		Internal,

		/// <summary>
		/// An action of a state-changing command, as <see cref="Command"/>.
		/// </summary>
		Normal = Command,

		/// <summary>
		/// An action recorded only to reverse a change (such as a usage count), as <see cref="Command"/>.
		/// </summary>
		ReverseOnly = Command,

		/// <summary>
		/// An action that stands on its own (such as a usage count change), as <see cref="Command"/>.
		/// </summary>
		Independent = Command,

		/// <summary>
		/// Last evaluated data kept for undo, as <see cref="Internal"/>.
		/// </summary>
		Forward = Internal,
		/// <summary>
		/// Feature-track state (the sketch mode and edit a replay edit-sketch command changes) that undo restores, as <see cref="Internal"/>.
		/// </summary>
		Backward = Internal,

		/// <summary>
		/// Last evaluated data kept for undo, as <see cref="Internal"/>.
		/// </summary>
		Regular = Internal,

		/// <summary>
		/// A change of a value (such as a boundary condition's), as <see cref="Command"/>.
		/// </summary>
		Modify = Command,

		/// <summary>
		/// The last valid data overwritten by a newer one (such as a weld's geometry), as <see cref="Internal"/>.
		/// </summary>
		Overwrite = Internal,

		/// <summary>
		/// The last valid data kept as it was before it is replaced (such as a weld's geometry), as <see cref="Internal"/>.
		/// </summary>
		BeforeSave = Internal,

		/// <summary>
		/// Last evaluated data (such as a broken view's cut point or direction), as <see cref="Internal"/>.
		/// </summary>
		FromUserInput = Internal,

		/// <summary>
		/// The last valid data kept for undo (such as a view region's points or matrix), as <see cref="Internal"/>.
		/// </summary>
		Backup = Internal,

		/// <summary>
		/// Window state (a drawing sheet's current part), as <see cref="Internal"/>.
		/// </summary>
		Begin = Internal,

		/// <summary>
		/// Window state (a drawing window's active context or sketching part), as <see cref="Internal"/>.
		/// </summary>
		Common = Internal,

		/// <summary>
		/// Window state (a context added to a drawing sheet), as <see cref="Internal"/>.
		/// </summary>
		DrawingView = Internal,

		/// <summary>
		/// An action of a state-changing command, as <see cref="Command"/>.
		/// </summary>
		Default = Command,

		/// <summary>
		/// An edit made by a command (such as arranging the structure tree), as <see cref="Command"/>.
		/// </summary>
		Edit = Command,

		/// <summary>
		/// A change recorded in the running command's step (such as a window's grid size), as <see cref="Command"/>.
		/// </summary>
		Transactional = Command,

		/// <summary>
		/// Window state (a window's background), as <see cref="Internal"/>.
		/// </summary>
		None = Internal,
		/// <summary>
		/// Window creation recorded for redo, as <see cref="Internal"/>.
		/// </summary>
		Do = Internal,
		/// <summary>
		/// A window's selection, as <see cref="Internal"/>.
		/// </summary>
		Private = Internal,
		/// <summary>
		/// Window state (a window's section mode), as <see cref="Internal"/>.
		/// </summary>
		AddAction = Internal,
		/// <summary>
		/// Window state (the camera of a window's scene), as <see cref="Internal"/>.
		/// </summary>
		Match = Internal,
		/// <summary>
		/// A change committed by a command (such as a script added to the gallery), as <see cref="Command"/>.
		/// </summary>
		Committed = Command,
		/// <summary>
		/// An action of a state-changing command that its undo reverses (such as a deleted boundary condition
		/// or a switched solution), as <see cref="Command"/>.
		/// </summary>
		Undo = Command,
		/// <summary>
		/// An edit made through the API (such as a boundary condition's value), as <see cref="Command"/>.
		/// </summary>
		ApiEdit = Command,
		/// <summary>
		/// A creation made by a command (such as a pasted boundary condition), as <see cref="Command"/>.
		/// </summary>
		Create = Command,
		/// <summary>
		/// Panel state added to the running step (the replay panel's feature tracking turned on), as <see cref="Internal"/>.
		/// </summary>
		Incremental = Internal,
		/// <summary>
		/// Window state (a design window's current part), as <see cref="Internal"/>.
		/// </summary>
		Undoable = Internal,
		// The results and sketch modules' spellings: a rename and the original step of a change are commands; an
		// action appended to the step before it (not a step of its own) merges into it.
		Rename = Command,
		// The boundary condition node's spelling of its rename (a rename of a selection set item).
		RenameSurfaceBodySelectionSetItem = Rename,
		Original = Command,
		Append = Mergeable,
		// The cross section drag's spelling of the undo action that runs on undo and redo, as the broken-out
		// section tool adds the same action with Undo (144 CrossSectionViewToolDragCrossSectionFeature).
		UndoOrRedo = Undo,
		/// <summary>
		/// An action recorded whatever the command state (the detail view tool's clipping switch), as <see cref="Internal"/>.
		/// </summary>
		Always = Internal,
		/// <summary>
		/// An action kept apart from the undo steps (the named-selection tree's arrangement), as <see cref="Internal"/>.
		/// </summary>
		Ignore = Internal,
		/// <summary>
		/// The redo action of a replay block inserted into the feature track (a parameter's variable block), as
		/// <see cref="Command"/>: the sketch block adds the same insert action as <see cref="Normal"/>.
		/// </summary>
		BlockBase = Command
	};
}
