/*
 * Converts intersection classifications between ParamInOutType and IntersectionType in both
 * directions through two GetExternal extension methods; Unknown, In, Out and Meet each map to the
 * value of the same name.
 */
using System;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands
{
	internal static class IntersectionTypeHelper
	{
		public static IntersectionType GetExternal(this ParamInOutType type)
		{
			switch(type)
			{
				case ParamInOutType.Unknown:
					return IntersectionType.Unknown;
				case ParamInOutType.In:
					return IntersectionType.In;
				case ParamInOutType.Out:
					return IntersectionType.Out;
				case ParamInOutType.Meet:
					return IntersectionType.Meet;
				default:
					// Any other value, such as an integer cast to the enum, throws instead of
					// mapping silently.
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}

		public static ParamInOutType GetExternal(this IntersectionType type)
		{
			switch (type)
			{
				case IntersectionType.Unknown:
					return ParamInOutType.Unknown;
				case IntersectionType.In:
					return ParamInOutType.In;
				case IntersectionType.Out:
					return ParamInOutType.Out;
				case IntersectionType.Meet:
					return ParamInOutType.Meet;
				default:
					// The reverse mapping throws in the same way, so a value added to one enum
					// without a case here is rejected.
					throw new ArgumentOutOfRangeException("type", type, null);
			}
		}
	}
}
