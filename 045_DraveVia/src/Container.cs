namespace DraveVia
{
	using System;

	/// <summary>
	/// Defines a literal value for a pointer to a DCM2 structure.
	/// </summary>
	internal struct Container
	{
		/// <summary>
		/// Wraps a native pointer and converts implicitly both ways, so an IntPtr can be passed
		/// wherever a Container is expected.
		/// </summary>
		internal Container(IntPtr val)
		{
			this.fvalue = val;
		}

		/// <summary>
		/// Wraps IntPtr.Zero.
		/// </summary>
		internal static readonly Container @null = new Container(IntPtr.Zero);

		public static implicit operator IntPtr(Container operand)
		{
			return operand.fvalue;
		}

		public static implicit operator Container(IntPtr operand)
		{
			return new Container(operand);
		}
		
		internal IntPtr fvalue;
	}
}
