namespace OblaLio
{
	/// <summary>
	/// Converts between <see cref="Ternary"/> and nullable booleans: Null is null, True is true, False is false.
	/// </summary>
	public static class TernaryHelper
	{
		public static bool? ToBoolean(this Ternary value)
		{
			switch (value)
			{
				case Ternary.True:
					return true;
				case Ternary.False:
					return false;
				default:
					return null;
			}
		}

		public static Ternary ToTernary(this bool? value)
		{
			if (!value.HasValue)
				return Ternary.Null;
			return value.Value ? Ternary.True : Ternary.False;
		}

		public static Ternary ToTernary(this bool value)
		{
			return value ? Ternary.True : Ternary.False;
		}
	}
}
