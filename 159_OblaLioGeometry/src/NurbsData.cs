namespace OblaLio.Geometry
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Represents the NURBS data used to create a NURBS curve or NURBS surface.
	/// </summary>
	
	public class NurbsData
	{
		private readonly Int32 order;
		private readonly Boolean isClosed;
		private readonly Boolean isPeriodic;
		private readonly Knot[] knots;

		/// <summary>
		/// Constructs a NurbsData object with the specified settings.
		/// </summary>
		/// <param name="order">
		/// The order of the curve. The order is 1 greater than the degree.
		/// </param>
		/// <param name="isClosed">
		/// Whether or not the curve is closed. If the curve is closed then the first
		/// control point will equal the last control point.
		/// </param>
		/// <param name="knots">
		/// List of knots.
		/// </param>
		/// <param name="isPeriodic">
		/// Whether or not the curve it periodic. A curve can only be periodic if
		/// <b>isClosed</b> = <b>true</b>.
		/// </param>
		
		public NurbsData(Int32 order, Boolean isClosed, Boolean isPeriodic, IList<Knot> knots)
		{
			// This check runs before any field is assigned, so an invalid combination never yields
			// a partly built object.
			if (isPeriodic && !isClosed)
				throw new ArgumentException("The curve can only be period if it is also closed.");
			this.order = order;
			this.isClosed = isClosed;
			this.isPeriodic = isPeriodic;
			// The knots are copied so that later changes to the caller's list do not alter this
			// object; an empty list gives an empty array.
			this.knots = new Knot[knots.Count];
			knots.CopyTo(this.knots, 0);
		}

		/// <summary>
		/// The order of the curve. The order is 1 greater than the degree.
		/// </summary>
		
		public Int32 Order
		{
			get { return order; }
		}

		/// <summary>
		/// The degree of the curve. The degree is 1 less than the order.
		/// </summary>
		
		public Int32 Degree
		{
			// An order of 4 gives a degree of 3.
			get { return order - 1; }
		}

		/// <summary>
		/// Whether or not the curve is closed. If the curve is closed then the first
		/// control point will equal the last control point.
		/// </summary>
		
		public Boolean IsClosed
		{
			get { return isClosed; }
		}

		/// <summary>
		/// Whether or not the curve it periodic. A curve can only be periodic if
		/// <b>isClosed</b> = <b>true</b>.
		/// </summary>
		
		public Boolean IsPeriodic
		{
			get { return isPeriodic; }
		}

		/// <summary>
		/// Returns the list of knot values.
		/// </summary>
		
		public IList<Knot> Knots
		{
			// This returns the internal array itself, so a caller can overwrite elements even
			// though it cannot change the length.
			get { return knots; }
		}
	}
}
