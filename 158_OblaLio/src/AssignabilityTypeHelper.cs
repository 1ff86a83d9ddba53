namespace OblaLio
{
	/// <summary>
	/// Tells, once per pair of types, whether children of type T belong in a query for children of
	/// type TChild (GetChildren&lt;TChild&gt;): true when one of the two types is assignable from the
	/// other, so that a T may be a TChild; each child is still tested with "as TChild".
	/// </summary>
	public static class AssignabilityTypeHelper<TChild, T>
	{
		public static readonly bool IncludeChildrenOfType =
			typeof(TChild).IsAssignableFrom(typeof(T)) || typeof(T).IsAssignableFrom(typeof(TChild));
	}
}
