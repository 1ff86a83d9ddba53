/*
 * Maps a nullable struct through a converter; a null input returns null without calling the
 * converter.
 */
using System;

namespace OblaLio
{
	public static class NullableHelper
	{
		public static Nullable<TOutput> Convert<TInput, TOutput>(this Nullable<TInput> value, Converter<TInput, TOutput> convert) where TInput : struct where TOutput : struct
		{
			if (value.HasValue)
			{
				return new Nullable<TOutput>(convert(value.Value));
			}
			return null;
		}
	}
}
