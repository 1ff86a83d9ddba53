using OblaLio.Api.V23.Geometry;
using OblaLio.Drawing;
using OblaLio.Geometry;
using System;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a view scale by a fractional number.
	/// </summary>
	[Serializable]
	public class FractionalViewScale : DrawingViewScale
	{
        private readonly int numerator;
        private readonly int denominator;

		/// <summary>
		/// Initializes a new instance of the <see cref="FractionalViewScale"/> class.
		/// </summary>
		/// <param name="numerator">The numerator.</param>
		/// <param name="denominator">The denominator.</param>
		/// <exception cref="System.ArgumentException">
        /// The denominator must be positive.  -or-
		/// The numerator must be positive.
		/// </exception>
        public FractionalViewScale(int numerator, int denominator)
        {
            // Both parts must be positive, so the ratio is always positive and never divides by
            // zero.
            if (numerator <= 0)
			{
				throw new ArgumentException("The numerator must be positive.", "numerator");
			}
            if (denominator <= 0)
            {
                throw new ArgumentException("The denominator must be positive.", "denominator");
            }
            // Stored as given, not reduced, so 2/4 keeps Numerator 2 and Denominator 4 while Scale
            // gives 0.5.
            this.numerator = numerator;
            this.denominator = denominator;
        }

		/// <summary>
		/// Gets the view scale. 
		/// </summary>
		/// <value>The scale.</value>
		public override double Scale { get {return (double) numerator/denominator;} }

		/// <summary>
		/// Gets the numerator.
		/// </summary>
		/// <value>The numerator.</value>
		public int Numerator { get { return numerator; } }

		/// <summary>
		/// Gets the denominator.
		/// </summary>
		/// <value>The denominator.</value>
		public int Denominator { get { return denominator; } }
	}
}
