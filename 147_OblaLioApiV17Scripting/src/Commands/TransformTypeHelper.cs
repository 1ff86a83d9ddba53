/*
 * Extension methods that convert between the internal MoveType enum and the scripting
 * TransformType enum. The three rotations and six translations, single-axis and two-axis, map one
 * to one by name.
 */
using System;
using Command = OblaLio.Api.V17.Scripting.Commands;

namespace OblaLio.Api.V17.Scripting.Commands
{
	internal static class TransformTypeHelper
	{
		/// <summary>
		/// Used to expose an internal move type to scripts; e.g. MoveType.TranslateXZ becomes
		/// TransformType.TranslateXZ.
		/// </summary>
		public static TransformType GetExternal(this OblaLio.Commands.MoveType type)
		{
			switch(type)
			{
				case OblaLio.Commands.MoveType.RotateX:
					return TransformType.RotateX;
				case OblaLio.Commands.MoveType.RotateY:
					return TransformType.RotateY;
				case OblaLio.Commands.MoveType.RotateZ:
					return TransformType.RotateZ;
				case OblaLio.Commands.MoveType.TranslateX:
					return TransformType.TranslateX;
				case OblaLio.Commands.MoveType.TranslateY:
					return TransformType.TranslateY;
				case OblaLio.Commands.MoveType.TranslateZ:
					return TransformType.TranslateZ;
				case OblaLio.Commands.MoveType.TranslateXY:
					return TransformType.TranslateXY;
				case OblaLio.Commands.MoveType.TranslateXZ:
					return TransformType.TranslateXZ;
				case OblaLio.Commands.MoveType.TranslateYZ:
					return TransformType.TranslateYZ;
				// Any MoveType member without a case here throws, so adding one to the internal
				// enum needs a matching case and a TransformType member.
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}

		/// <summary>
		/// Inverse of GetExternal, used when a script value must drive an internal command; each of
		/// the nine cases round-trips to the same name.
		/// </summary>
		public static OblaLio.Commands.MoveType GetInternal(this TransformType type)
		{
			switch(type)
			{
				case TransformType.RotateX:
					return OblaLio.Commands.MoveType.RotateX;
				case TransformType.RotateY:
					return OblaLio.Commands.MoveType.RotateY;
				case TransformType.RotateZ:
					return OblaLio.Commands.MoveType.RotateZ;
				case TransformType.TranslateX:
					return OblaLio.Commands.MoveType.TranslateX;
				case TransformType.TranslateY:
					return OblaLio.Commands.MoveType.TranslateY;
				case TransformType.TranslateZ:
					return OblaLio.Commands.MoveType.TranslateZ;
				case TransformType.TranslateXY:
					return OblaLio.Commands.MoveType.TranslateXY;
				case TransformType.TranslateXZ:
					return OblaLio.Commands.MoveType.TranslateXZ;
				case TransformType.TranslateYZ:
					return OblaLio.Commands.MoveType.TranslateYZ;
				// Values outside the nine names, such as an integer cast to TransformType, throw
				// ArgumentOutOfRangeException rather than mapping to a default.
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
	}
}
