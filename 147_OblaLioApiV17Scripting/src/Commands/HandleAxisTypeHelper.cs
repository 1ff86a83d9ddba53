using System;
using Command = OblaLio.Api.V17.Scripting.Commands;

namespace OblaLio.Api.V17.Scripting.Commands
{
	/// <summary>
	/// Maps handle axes between the scripting and internal enums in both directions; X, Y and Z
	/// match one to one.
	/// </summary>
	internal static class HandleAxisTypeHelper
	{
		public static HandleAxis GetExternal(this OblaLio.Commands.HandleAxisInternal axis)
		{
			switch(axis)
			{
				case OblaLio.Commands.HandleAxisInternal.X:
					return HandleAxis.X;
				case OblaLio.Commands.HandleAxisInternal.Y:
					return HandleAxis.Y;
				case OblaLio.Commands.HandleAxisInternal.Z:
					return HandleAxis.Z;
				default:
					// Any value outside the three axes, such as an undefined cast integer, throws
					// instead of being mapped silently.
					throw new ArgumentOutOfRangeException(nameof(axis), axis, null);
			}
		}

		public static OblaLio.Commands.HandleAxisInternal GetInternal(this HandleAxis axis)
		{
			switch(axis)
			{
				case HandleAxis.X:
					return OblaLio.Commands.HandleAxisInternal.X;
				case HandleAxis.Y:
					return OblaLio.Commands.HandleAxisInternal.Y;
				case HandleAxis.Z:
					return OblaLio.Commands.HandleAxisInternal.Z;
				default:
					throw new ArgumentOutOfRangeException(nameof(axis), axis, null);
			}
		}
	}
}
