/*
 * Guards evaluation arguments: IsNotDeleted checks the argument through Argument.IsNotNull, then
 * throws an ArgumentException carrying the deleted-evaluation resource message and the argument
 * name when IsDeleted is true.
 */
using System;
using System.Diagnostics;
using System.Resources;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public static class EvalArgument
	{
		#region IsNotDeleted

		[DebuggerStepThrough]
		public static void IsNotDeleted(string argName, IEvaluation arg)
		{
			Argument.IsNotNull(argName, arg);
			if (arg.IsDeleted)
				throw IsNotDeletedException(argName);
		}

		static Exception IsNotDeletedException(string argName)
		{
			return new ArgumentException(Resources.EvaluationDeletedException, argName);
		}

		#endregion
	}
}
