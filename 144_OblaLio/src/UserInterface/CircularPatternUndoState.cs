/*
 * Adds four direction handles, two angle and two linear, to the base pattern undo snapshot. Each
 * setter stores a clone of the handle, or null when given null, rather than the caller's object.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
	internal class CircularPatternUndoState : BasePatternUndoState
	{
		private PatternDirectionHandle handleAngle1;
		private PatternDirectionHandle handleAngle2;
		private PatternDirectionHandle handleLinear1;
		private PatternDirectionHandle handleLinear2;

		/// <summary>
		/// The getter hands out the stored clone itself, not a further copy.
		/// </summary>
		public PatternDirectionHandle HandleAngle1
		{
			get { return this.handleAngle1; }
			set { this.handleAngle1 = value != null ? value.Clone() : null; }
		}

		public PatternDirectionHandle HandleAngle2
		{
			get { return this.handleAngle2; }
			set { this.handleAngle2 = value != null ? value.Clone() : null; }
		}

		public PatternDirectionHandle HandleLinear1
		{
			get { return this.handleLinear1; }
			set { this.handleLinear1 = value != null ? value.Clone() : null; }
		}

		public PatternDirectionHandle HandleLinear2
		{
			get { return this.handleLinear2; }
			set { this.handleLinear2 = value != null ? value.Clone() : null; }
		}
	}
}
