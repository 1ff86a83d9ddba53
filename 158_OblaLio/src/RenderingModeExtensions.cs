namespace OblaLio
{
	/// <summary>
	/// Checks on a rendering mode that callers write on the value.
	/// </summary>
	public static class RenderingModeExtensions
	{
		/// <summary>
		/// Whether the mode is a pass drawn for picking rather than for the eye. No member of
		/// <see cref="RenderingMode"/> names a visible rendering for such a pass, so it is the mode
		/// that names none: <see cref="RenderingMode.Undefined"/>.
		/// </summary>
		public static bool IsPickRendering(this RenderingMode mode)
		{
			return mode == RenderingMode.Undefined;
		}
	}
}
