/*
 * Extension methods that convert a handle axis between the user-interface enum and the scripting
 * enum of the same name, both ways, mapping X, Y and Z one to one.
 */
using System;
using Command = OblaLio.Api.V17.Scripting.Commands;

namespace OblaLio.Api.V17.Scripting.Commands
{
	internal static class HandleAxisTypeHelper
	{
		/// <summary>
		/// Converts the user-interface value to the scripting value, so scripts never see the
		/// internal enum type.
		/// </summary>
		public static HandleAxis GetExternal(this OblaLio.UserInterface.HandleAxis axis)
		{
			switch(axis)
			{
				case OblaLio.UserInterface.HandleAxis.X:
					return HandleAxis.X;
				case OblaLio.UserInterface.HandleAxis.Y:
					return HandleAxis.Y;
				case OblaLio.UserInterface.HandleAxis.Z:
					return HandleAxis.Z;
				// Any value outside X, Y and Z, such as an integer cast to the enum, throws
				// instead of falling through.
				default:
					throw new ArgumentOutOfRangeException(nameof(axis), axis, null);
			}
		}

		/// <summary>
		/// Inverse of GetExternal; a round trip returns the same axis.
		/// </summary>
		public static OblaLio.UserInterface.HandleAxis GetInternal(this HandleAxis axis)
		{
			switch(axis)
			{
				case HandleAxis.X:
					return OblaLio.UserInterface.HandleAxis.X;
				case HandleAxis.Y:
					return OblaLio.UserInterface.HandleAxis.Y;
				case HandleAxis.Z:
					return OblaLio.UserInterface.HandleAxis.Z;
				default:
					throw new ArgumentOutOfRangeException(nameof(axis), axis, null);
			}
		}
	}
}
