/*
 * Abstract base for modeler failures that carry an enum type and an integer code. Message joins
 * the type name and the member name, so for an enum E whose value 2 is named Bad it reads "E.Bad".
 */
using System;

namespace OblaLio.Modeler
{
	public abstract class ModelerException : ApplicationException
	{
		private readonly Type failureType;
		private readonly int failureValue;

		protected ModelerException(Type failureType, int failureValue)
		{
			this.failureType = failureType;
			this.failureValue = failureValue;
		}

		public Type FailureType
		{
			get { return failureType; }
		}

		public int Failure
		{
			get { return failureValue; }
		}

		public override string Message
		{
			get { return failureType.Name + "." + Enum.GetName(failureType, failureValue); }
		}
	}
}
