/*
 * Undo snapshot for a linear pattern that holds the selection cache and four direction handles.
 * The selection cache is stored as given. Each handle setter stores the handle's Clone() result,
 * or null when null is assigned.
 */
namespace OblaLio.UserInterface
{
	internal class LinearPatternUndoState : BasePatternUndoState
	{
		private LinearPatternHandler.SelectionCache selectionCache;
		private PatternDirectionHandle handleX1;
		private PatternDirectionHandle handleX2;
		private PatternDirectionHandle handleY1;
		private PatternDirectionHandle handleY2;

		public LinearPatternHandler.SelectionCache SelectionCache
		{
			get
			{
				return selectionCache;
			}
			set
			{
				selectionCache = value;
			}
		}

		public PatternDirectionHandle HandleX1
		{
			get
			{
				return handleX1;
			}
			set
			{
				// Clone builds the handle with no parent and isRotation false, so a stored handle
				// draws and hit-tests as a straight arrow.
				handleX1 = value?.Clone();
			}
		}

		public PatternDirectionHandle HandleX2
		{
			get
			{
				return handleX2;
			}
			set
			{
				handleX2 = value?.Clone();
			}
		}

		public PatternDirectionHandle HandleY1
		{
			get
			{
				return handleY1;
			}
			set
			{
				handleY1 = value?.Clone();
			}
		}

		public PatternDirectionHandle HandleY2
		{
			get
			{
				return handleY2;
			}
			set
			{
				handleY2 = value?.Clone();
			}
		}
	}
}
