using System;

#if InternalAPI
using OblaLio.Display;
#endif

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents the padding on a notes or dimensions. Dimension
	/// spacing will be inherited for individual spacings that are
	/// not greater than zero. 
	/// </summary>
    [Serializable]
	public struct Spacing
	{

        ///<summary>
        /// Creates a Spacilng set
        ///</summary>
        ///<param name="left">The spacing on the left</param>
        ///<param name="top">The spacing on the top</param>
        ///<param name="right">The spacing on the right</param>
        ///<param name="bottom">The spacing on the bottom</param>
        //--------------------------------------------------------

        public Spacing( double left, double top, double right, double bottom ) : this()
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        ///<summary>
        /// Creates a spacing
        ///</summary>
        ///<param name="padding">the spacing around</param>
        //--------------------------------------------------------

        public Spacing( double padding ) : this( padding, padding, padding, padding )
        {
        }

        /// <summary>
        /// Gets or sets the left spacing.
        /// </summary>
        //--------------------------------------------------------
        public double Left { get; set; }

        /// <summary>
		/// Gets or sets the top spacing.
		/// </summary>
        //--------------------------------------------------------
        public double Top { get; set; }

        /// <summary>
        /// Gets or sets the right spacing.
        /// </summary>
        //--------------------------------------------------------
        public double Right { get; set; }

        /// <summary>
        /// Gets or sets the bottom spacing.
        /// </summary>
        //--------------------------------------------------------
        public double Bottom { get; set; }


#if InternalAPI

        internal Spacing( NotePadding padding ) : this()
		{
			this.Left = padding.Left;
			this.Top = padding.Top;
			this.Right = padding.Right;
			this.Bottom = padding.Bottom;
		}

        internal NotePadding ToInternal()
        {
            NotePadding notePadding = new NotePadding();
            notePadding.Left = Left;
            notePadding.Top = Top;
            notePadding.Right = Right;
            notePadding.Bottom = Bottom;
            return notePadding;
        }
#endif
	}

#if InternalAPI

    static class NotePaddingHelper
    {
        public static Spacing ToExternal( this NotePadding padding )
        {
            return new Spacing(padding);
        }
    }
#endif
}
