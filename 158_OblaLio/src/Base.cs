/*
 * Serializable base whose ToString converts a freshly built StringFormat to string; subclasses
 * override StringFormat. When that conversion throws, ToString falls back to object.ToString.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
	[Serializable]
	public class Base
	{
		private static readonly Flag includeIndexInToString = new Flag(true);

		public static Flag IncludeIndexInToString => Base.includeIndexInToString;

		protected virtual StringFormat StringFormat => new StringFormat(this);

		public override string ToString()
		{
			try
			{
				return (string)this.StringFormat;
			}
			catch
			{
				return base.ToString();
			}
		}
	}
}
