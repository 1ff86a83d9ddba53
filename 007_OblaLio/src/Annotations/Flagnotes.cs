/*
 * Builds closed outline shapes that frame an annotation text. A text calls Update on the flagnote
 * attached to it. The base Update saves the previous margins and text size, then measures the text
 * without margins and the '0' glyph. Each shape override then derives four margins from those
 * sizes and calls AdjustText, which shifts the paragraphs and grows the text box by the margins.
 * The shape rebuilds its polyline only when AdjustText reports a change. TrimmedCurves turns the
 * stored polylines into model-space line segments, and MakeFlagnote and Clone create instances by
 * FlagnoteType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	#region Flagnote
	/// <summary>
	/// Shared state and logic for every shape. Subclasses override Type and Update. Only the
	/// colour, the minimum width and the four margins, polylines and curves are serialized; the
	/// measurements and previous values are rebuilt by the next Update.
	/// </summary>
	[Serializable]
	public abstract class Flagnote : IFlagnote
	{
		#region Protected members
		//properties:
		protected Color? color = null;
		/// <summary>
		/// Minimum text width counted in '0' glyph widths; 0 or less means no minimum.
		/// </summary>
		protected int minimumWidthInChars = 0;

		/// <summary>
		/// Space added around the text on each side, in text units, set by each shape's Update.
		/// </summary>
		protected double bottomMargin = 0;
		protected double topMargin = 0;
		protected double leftMargin = 0;
		protected double rightMargin = 0;

		/// <summary>
		/// Text size with this flagnote's margins removed, measured by the base Update.
		/// </summary>
		[NonSerialized]
		protected double textWidthWithoutFlagnoteMargins = 0;
		[NonSerialized]
		protected double textHeightWithoutFlagnoteMargins = 0;

		/// <summary>
		/// Copies of the margins and sizes from before the current Update, which AdjustText
		/// compares against to detect a change.
		/// </summary>
		[NonSerialized]
		protected double prevBottomMargin = 0;
		[NonSerialized]
		protected double prevTopMargin = 0;
		[NonSerialized]
		protected double prevLeftMargin = 0;
		[NonSerialized]
		protected double prevRightMargin = 0;
		[NonSerialized]
		protected double prevTextWidthWithoutFlagnoteMargins = 0;
		[NonSerialized]
		protected double prevTextHeightWithoutFlagnoteMargins = 0;


		//data:
		protected List<Point3D[]> polylines = new List<Point3D[]>();
		/// <summary>
		/// Exposed through Curves; Clone puts the same curve objects into the copy's new list.
		/// </summary>
		protected List<IHasCurve> curves = new List<IHasCurve>();

		/// <summary>
		/// Advance and height of the '0' glyph in the first paragraph's font, scaled to text units.
		/// </summary>
		[NonSerialized]
		protected double zeroWidth = 0, zeroHeight = 0;
		/// <summary>
		/// Text height plus one '0' glyph height.
		/// </summary>
		[NonSerialized]
		protected double height = 0;
		/// <summary>
		/// Descent of the first line of the first paragraph. Shapes add and subtract fractions of
		/// it from the top and bottom margins so the total height is unchanged and the text sits
		/// higher.
		/// </summary>
		[NonSerialized]
		protected double descent = 0;
		/// <summary>
		/// Text width plus two '0' glyph widths. Some shapes widen it further for the minimum
		/// width.
		/// </summary>
		[NonSerialized]
		protected double width = 0;
		#endregion

		#region Constructors
		public Flagnote() { }
		#endregion

		#region Public static methods
		/// <summary>
		/// Returns a new, unmeasured instance for the given shape. The margins and polylines stay
		/// at zero and empty until Update runs.
		/// </summary>
		public static IFlagnote MakeFlagnote(FlagnoteType type)
		{
			switch (type)
			{
				case FlagnoteType.Triangle:		return new TriangleFlagnote();
				case FlagnoteType.RightTriangle: return new RightTriangleFlagnote();
				case FlagnoteType.LeftTriangle:	return new LeftTriangleFlagnote();
				case FlagnoteType.Rectangle:	return new RectangleFlagnote();
				case FlagnoteType.Square:		return new SquareFlagnote();
				case FlagnoteType.Diamond:		return new DiamondFlagnote();
				case FlagnoteType.Nota:			return new NotaFlagnote();
				case FlagnoteType.RightParallelogram:	return new RightParallelogramFlagnote();
				case FlagnoteType.LeftParallelogram:	return new LeftParallelogramFlagnote();
				case FlagnoteType.Pentagon:		return new PentagonFlagnote();
				case FlagnoteType.RightFlag:	return new RightFlagFlagnote();
				case FlagnoteType.LeftFlag:		return new LeftFlagFlagnote();
				case FlagnoteType.Hexagon:		return new HexagonFlagnote();
				case FlagnoteType.BothFlag:		return new BothFlagFlagnote();
				case FlagnoteType.Octagon:		return new OctagonFlagnote();
				case FlagnoteType.Circle:		return new CircleFlagnote();
				case FlagnoteType.Oblong:		return new OblongFlagnote();
				case FlagnoteType.RightOblong:	return new RightOblongFlagnote();
				case FlagnoteType.LeftOblong:	return new LeftOblongFlagnote();

				// Any value without a case, FlagnoteType.None included, yields null.
				default: return null;
			}
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Applies the current margins to the text and reports whether anything relevant changed
		/// since the previous Update. It returns true when nothing changed, so callers keep their
		/// existing polyline; false makes them rebuild it from the new text size.
		/// </summary>
		protected bool AdjustText(IText text)
		{
			foreach (ITextParagraph par in text.Paragraphs)
			{
				// offset the text to be positioned within the flagnote
				Point3D or = par.Origin; 
				// Moves every paragraph right by the left margin and up by the bottom margin, so
				// the text sits inside the enlarged box, with Z set to 0.
				par.Origin = new Point3D(or.X + leftMargin, or.Y + bottomMargin, 0);
			}

			// Margin changes are compared with Accuracy.EqualDoubles rather than ==, so rounding
			// noise counts as no change.
			bool bSameLeftRightMargins = Accuracy.EqualDoubles(prevLeftMargin, leftMargin) && Accuracy.EqualDoubles(prevRightMargin, rightMargin);
			bool bSameBottomTopMargins = Accuracy.EqualDoubles(prevBottomMargin, bottomMargin) && Accuracy.EqualDoubles(prevTopMargin, topMargin);

			// With a fitted text, the width already holds the previous margins, so only their
			// difference is added. For example, previous left+right 3 and new 4 adds 1. Without
			// fitting, the full margins are added.
			if (text.TextToFit != BBoxLimits.None)
			{
				if (!bSameLeftRightMargins)
					text.Width	+= leftMargin + rightMargin - prevLeftMargin - prevRightMargin;
			}
			else text.Width	+= leftMargin + rightMargin;
					
			// Height follows the same rule, but only the isotropic width-and-height fit counts as
			// already holding the previous margins.
			if (text.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
			{
				if (!bSameBottomTopMargins)
					text.Height	+= bottomMargin + topMargin - prevBottomMargin - prevTopMargin;
			}
			else text.Height	+= bottomMargin + topMargin;

			// All four conditions must hold: the same text width, the same text height and the
			// same margins on both axes.
			return Accuracy.EqualDoubles(prevTextWidthWithoutFlagnoteMargins, textWidthWithoutFlagnoteMargins) &&
				   Accuracy.EqualDoubles(prevTextHeightWithoutFlagnoteMargins, textHeightWithoutFlagnoteMargins) &&
				   bSameLeftRightMargins && bSameBottomTopMargins; // avoids a text re-computation on subsequent attempts or after a zoom
		}
		#endregion

		#region IFlagnote members
		public virtual FlagnoteType Type
		{
			get { return FlagnoteType.None; }
		}
		/// <summary>
		/// Color.Empty and "no colour" are the same: setting Empty stores null, and reading null
		/// gives Empty back.
		/// </summary>
		public Color Color
		{
			get { return color != null ? color.Value : System.Drawing.Color.Empty; }
			set
			{	color = value == System.Drawing.Color.Empty ? new Nullable<Color>() : new Nullable<Color>(value);	}
		}
		public int MinimumWidthInChars
		{
			get	{ return minimumWidthInChars; }
			set	{ minimumWidthInChars = value; }
		}
		/// <summary>
		/// Maps the integer to the enum. Negative values and 0 give None, 1 to 6 map directly, and
		/// anything above 6 is reported as Six.
		/// </summary>
		public MinimumFlagnoteWidth MinimumFlagnoteWidth
		{
			get	{
				if (minimumWidthInChars < 0)
					return MinimumFlagnoteWidth.None;
				switch (minimumWidthInChars)
				{
					//0 is default
					case 0: return MinimumFlagnoteWidth.None;
					case 1: return MinimumFlagnoteWidth.One;
					case 2: return MinimumFlagnoteWidth.Two;
					case 3: return MinimumFlagnoteWidth.Three;
					case 4: return MinimumFlagnoteWidth.Four;
					case 5: return MinimumFlagnoteWidth.Five;
					case 6: return MinimumFlagnoteWidth.Six;

					default: return MinimumFlagnoteWidth.Six;
				}
			}
			set	{
				// A value without a case leaves minimumWidthInChars unchanged.
				switch (value)
				{
					case MinimumFlagnoteWidth.None: minimumWidthInChars = 0; break;
					case MinimumFlagnoteWidth.One: minimumWidthInChars = 1; break;
					case MinimumFlagnoteWidth.Two: minimumWidthInChars = 2; break;
					case MinimumFlagnoteWidth.Three: minimumWidthInChars = 3; break;
					case MinimumFlagnoteWidth.Four: minimumWidthInChars = 4; break;
					case MinimumFlagnoteWidth.Five: minimumWidthInChars = 5; break;
					case MinimumFlagnoteWidth.Six: minimumWidthInChars = 6; break;
				}
			}
		}
		public ICollection<Point3D[]> Polylines
		{
			get { return polylines; }
		}
		public ICollection<IHasCurve> Curves
		{
			get { return curves; }
		}
		/// <summary>
		/// Measures the text for the shape overrides. It returns false, doing nothing, when the
		/// text's flagnote is a different object, which overrides use to skip their work.
		/// </summary>
		public virtual bool Update(IText text)
		{
			if (!object.ReferenceEquals(text.Properties.Flagnote, this))
				return false;

			// The snapshot must come before the new measurements, because AdjustText compares the
			// two sets.
			prevBottomMargin = bottomMargin;
			prevTopMargin = topMargin;
			prevLeftMargin = leftMargin;
			prevRightMargin = rightMargin;
			prevTextWidthWithoutFlagnoteMargins = textWidthWithoutFlagnoteMargins;
			prevTextHeightWithoutFlagnoteMargins = textHeightWithoutFlagnoteMargins;
			
			// A fitted text's width still includes the margins from the previous AdjustText, so
			// they are subtracted to recover the bare text width. Height is treated this way only
			// for the isotropic fit, matching AdjustText.
			textWidthWithoutFlagnoteMargins =  text.TextToFit != BBoxLimits.None ? text.Width - leftMargin - rightMargin : text.Width;
			textHeightWithoutFlagnoteMargins = text.TextToFit == BBoxLimits.WidthAndHeightIsotropic ? text.Height - bottomMargin - topMargin : text.Height;
			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			// Glyph advance plus character spacing, scaled by font size, width factor and the
			// first paragraph's scale. The height on the next line is scaled by font size only.
			zeroWidth = (tProp.Font['0'].IncX + tProp.CharacterSpace) * tProp.FontSize * tProp.WidthFactor * text.Paragraphs[0].Scale;
			zeroHeight= tProp.Font['0'].Height * tProp.FontSize;
			// For example, a text 10 wide and 3 high with a '0' glyph of 1 by 2 gives width 12 and
			// height 5.
			height = textHeightWithoutFlagnoteMargins + zeroHeight;
			descent = text.Paragraphs[0].Lines[0].Descent;
			width = textWidthWithoutFlagnoteMargins + 2 * zeroWidth;

			return true;
		}
		/// <summary>
		/// Creates the copy through MakeFlagnote(Type), so Type must map to one of its cases or
		/// newFg is null. The '0' measurements, height, descent and width are not copied; the next
		/// Update rebuilds them.
		/// </summary>
		public IFlagnote Clone()
		{
			Flagnote newFg = MakeFlagnote(Type) as Flagnote;
			newFg.color = color;
			newFg.minimumWidthInChars = minimumWidthInChars;
			// Each polyline gets its own new array filled with Array.Copy, so the copy's arrays
			// can be replaced or cleared independently.
			newFg.polylines = new List<Point3D[]>();
			foreach (Point3D[] arr in polylines)
			{
				Point3D[] newArr = new Point3D[arr.Length];
				Array.Copy(arr, newArr, arr.Length);
				newFg.polylines.Add(newArr);
			}
			// The curve objects themselves are shared; only the list is new.
			newFg.curves = new List<IHasCurve>();
			foreach (IHasCurve hc in curves)
				newFg.curves.Add(hc as IHasCurve);

			newFg.bottomMargin = bottomMargin;
			newFg.topMargin = topMargin;
			newFg.leftMargin = leftMargin;
			newFg.rightMargin = rightMargin;
			newFg.textWidthWithoutFlagnoteMargins = textWidthWithoutFlagnoteMargins;
			newFg.textHeightWithoutFlagnoteMargins = textHeightWithoutFlagnoteMargins;
			newFg.prevBottomMargin = prevBottomMargin;
			newFg.prevTopMargin = prevTopMargin; 
			newFg.prevLeftMargin = prevLeftMargin;
			newFg.prevRightMargin = prevRightMargin;
			newFg.prevTextWidthWithoutFlagnoteMargins = prevTextWidthWithoutFlagnoteMargins;
			newFg.prevTextHeightWithoutFlagnoteMargins = prevTextHeightWithoutFlagnoteMargins;

			return newFg;
		}

		public double BottomMargin	{ get	{ return bottomMargin; } }
		public double TopMargin		{ get	{ return topMargin; } }
		public double LeftMargin	{ get	{ return leftMargin; } }
		public double RightMargin   { get	{ return rightMargin; } }
		/// <summary>This method returns the model curves of the flagnote</summary>
		/// <param name="text">The text associated with the flagnote</param>
		/// <param name="transformToModel">For internal use</param>
		/// <returns>A collection of <see cref="ITrimmedCurve"/>.</returns>
		public virtual ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel)
		{
			// Builds one LineSegment for each consecutive pair of points, so a polyline of n
			// points gives n-1 segments and one with fewer than two points gives none. Only
			// Polylines are converted; Curves are not included.
			List<ITrimmedCurve> tcs = new List<ITrimmedCurve>();
			Matrix translate = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);
			// Combines transformToModel with a translation to the text origin, because polylines
			// are stored relative to the text origin.
			Matrix trT = transformToModel*translate;
			foreach (Point3D[] polyline in Polylines)
			{
				for (int i = 1; i < polyline.Length; i++)
					tcs.Add(new LineSegment(trT*polyline[i - 1], trT*polyline[i]));	
			}
	
			return tcs;
		}
		#endregion
	}
	#endregion

	#region Triangle
	/// <summary>
	/// Isosceles triangle with its apex centred above the text.
	/// </summary>
	[Serializable]
	public sealed class TriangleFlagnote : Flagnote
	{
		#region Constructors
		public TriangleFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Triangle; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;
			
			// h and b are the text height plus half a '0' height and the text width plus one '0'
			// width; their hypotenuse a sets the triangle's size.
			double h = textHeightWithoutFlagnoteMargins + zeroHeight / 2;
			double b = textWidthWithoutFlagnoteMargins + zeroWidth;
			
			// When the text is narrower than the minimum, b grows by the shortfall. For example,
			// '0' width 2, minimum 3 and text width 4 add 2.
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
				b += (zeroWidth * MinimumWidthInChars) - textWidthWithoutFlagnoteMargins;

			double a = Math.Sqrt(b * b + h * h);
			
			// The margins make the box 2a wide and 1.5a high, so b=3 and h=4 give a=5, a base of
			// 10 and a height of 7.5, with the text centred horizontally.
			bottomMargin = (a - textHeightWithoutFlagnoteMargins) / 2 - descent / 2;
			topMargin = a - textHeightWithoutFlagnoteMargins / 2 + descent / 2;
			leftMargin = (2 * a - textWidthWithoutFlagnoteMargins) / 2;
			rightMargin = leftMargin;
			if (!AdjustText(text))
			{
				// Closed outline from the bottom-left corner through the top middle to the
				// bottom-right corner, using the text size AdjustText has just enlarged.
				Point3D[] poly = new Point3D[] { new Point3D(0, 0, 0), 
											  new Point3D(text.Width/2, text.Height, 0),
											  new Point3D(text.Width, 0, 0), new Point3D(0, 0, 0)};
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Right Triangle
	/// <summary>
	/// Triangle with a vertical left side and its apex at the middle of the right side.
	/// </summary>
	[Serializable]
	public sealed class RightTriangleFlagnote : Flagnote
	{
		#region Constructors
		public RightTriangleFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.RightTriangle; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			double h = textHeightWithoutFlagnoteMargins + zeroHeight / 2;
			double b = textWidthWithoutFlagnoteMargins + zeroWidth;
			
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
				b += (zeroWidth * MinimumWidthInChars) - textWidthWithoutFlagnoteMargins;

			double a = Math.Sqrt(b * b + h * h);
			
			// The vertical margins make the box 2a high. The horizontal ones make it 1.5a plus
			// half the descent wide, most of it on the right, where the triangle narrows.
			bottomMargin = (2 * a - textHeightWithoutFlagnoteMargins) / 2 - descent / 2;
			topMargin = (2 * a - textHeightWithoutFlagnoteMargins) / 2 + descent / 2;
			leftMargin = (a - textWidthWithoutFlagnoteMargins) / 2;
			rightMargin = a - textWidthWithoutFlagnoteMargins / 2 + descent / 2;
			if (!AdjustText(text))
			{
				// The left edge runs the full height and both slanted sides meet at mid-height on
				// the right edge.
				Point3D[] poly = new Point3D[] { new Point3D(0, 0, 0), new Point3D(0, text.Height, 0), 
												 new Point3D(text.Width, text.Height/2, 0), new Point3D(0, 0, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Left Triangle
	/// <summary>
	/// Mirror of the right triangle: vertical right side, apex at mid-height on the left.
	/// </summary>
	[Serializable]
	public sealed class LeftTriangleFlagnote : Flagnote
	{
		#region Constructors
		public LeftTriangleFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.LeftTriangle; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			double h = textHeightWithoutFlagnoteMargins + zeroHeight / 2;
			double b = textWidthWithoutFlagnoteMargins + zeroWidth;
			
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
				b += (zeroWidth * MinimumWidthInChars) - textWidthWithoutFlagnoteMargins;

			double a = Math.Sqrt(b * b + h * h);

			bottomMargin = (2 * a - textHeightWithoutFlagnoteMargins) / 2 - descent / 2;
			topMargin = (2 * a - textHeightWithoutFlagnoteMargins) / 2 + descent / 2;
			// The larger margin goes on the left, where the triangle narrows. The box is 2a high
			// and 1.5a plus half the descent wide.
			leftMargin = a - textWidthWithoutFlagnoteMargins / 2 + descent / 2;
			rightMargin = (a - textWidthWithoutFlagnoteMargins) / 2;
			if (!AdjustText(text))
			{
				Point3D[] poly = new Point3D[] { new Point3D(0, text.Height/2, 0), new Point3D(text.Width, text.Height, 0),
												 new Point3D(text.Width, 0, 0), new Point3D(0, text.Height/2, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Rectangle
	/// <summary>
	/// Plain rectangle around the text.
	/// </summary>
	[Serializable]
	public sealed class RectangleFlagnote : Flagnote
	{
		#region Constructors
		public RectangleFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Rectangle; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			// The top and bottom margins add up to one font size, with half the descent moved from
			// the bottom to the top.
			bottomMargin = tProp.FontSize / 2 - descent / 2;
			topMargin = tProp.FontSize / 2 + descent / 2;
			// One '0' width of padding on each side.
			leftMargin = zeroWidth;
			rightMargin = leftMargin;
			// The shortfall below the minimum is split evenly. For example, '0' width 2, minimum 3
			// and text width 4 make each side 3, for a total of 10.
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
				rightMargin = leftMargin;
			}
			if (!AdjustText(text))
			{
				// Closed rectangle covering the whole enlarged text box.
				Point3D[] poly = new Point3D[] { Point3D.Origin, new Point3D(0, text.Height, 0), new Point3D(text.Width, text.Height, 0),
											  new Point3D(text.Width, 0, 0), Point3D.Origin };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Square
	/// <summary>
	/// Rectangle margins, then widened on the shorter axis until the box is square.
	/// </summary>
	[Serializable]
	public sealed class SquareFlagnote : Flagnote
	{
		#region Constructors
		public SquareFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Square; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			bottomMargin = tProp.FontSize / 2 - descent / 2;
			topMargin = tProp.FontSize / 2 + descent / 2;
			leftMargin = zeroWidth;
			rightMargin = leftMargin;
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
				rightMargin = leftMargin;
			}
			// Box width and height with the margins included, before squaring.
			double w = textWidthWithoutFlagnoteMargins + leftMargin + rightMargin;
			double h = textHeightWithoutFlagnoteMargins + bottomMargin + topMargin;
			// Half the difference goes to each side of the shorter axis. For example, w=10 and h=6
			// add 2 to the top and 2 to the bottom, giving 10 by 10.
			if (w > h)
			{
				topMargin += (w - h) / 2;
				bottomMargin += (w - h) / 2;
			}
			else if (h > w)
			{
				leftMargin += (h - w) / 2;
				rightMargin += (h - w) / 2;
			}
			if (!AdjustText(text))
			{
				Point3D[] poly = new Point3D[] { Point3D.Origin, new Point3D(0, text.Height, 0), new Point3D(text.Width, text.Height, 0),
											  new Point3D(text.Width, 0, 0), Point3D.Origin };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		 }
		#endregion
	}
	#endregion

	#region Diamond
	/// <summary>
	/// Diamond whose corners touch the middles of the box edges.
	/// </summary>
	[Serializable]
	public sealed class DiamondFlagnote : Flagnote
	{
		#region Constructors
		public DiamondFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Diamond; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;
			
			// width is a field the base Update resets on every call, so this increase does not
			// build up across updates.
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
				width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
			// The side of the square box that holds the diamond: text width plus one '0' width,
			// plus text height plus one '0' height, plus any minimum-width shortfall.
			double newWidth = width + height - zeroWidth;
			// Margins on both axes bring the box to newWidth, so it is square with the text
			// centred and raised by half the descent.
			bottomMargin = (newWidth - textHeightWithoutFlagnoteMargins) / 2 - descent / 2;
			topMargin = (newWidth - textHeightWithoutFlagnoteMargins) / 2 + descent / 2;
			leftMargin = (newWidth - textWidthWithoutFlagnoteMargins) / 2;
			rightMargin = leftMargin;
			if (!AdjustText(text))
			{
				// Closed outline through the midpoints of the left, top, right and bottom edges of
				// the enlarged box.
				Point3D[] poly = new Point3D[] { new Point3D(0, text.Height/2, 0), new Point3D(text.Width/2, text.Height, 0), 
												 new Point3D(text.Width, text.Height/2, 0), new Point3D(text.Width/2, 0, 0), new Point3D(0, text.Height/2, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Nota
	/// <summary>
	/// Rhombus with the same outline as the diamond, but its box is √3 times wider than high before
	/// the '0' width is taken off each axis.
	/// </summary>
	[Serializable]
	public sealed class NotaFlagnote : Flagnote
	{
		#region Static data
		private static readonly double sqrt3 = Math.Sqrt(3);
		#endregion

		#region Constructors
		public NotaFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Nota; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
				width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
			// Half-width plus √3 times the half-height. For example, width 4 and height 2 give
			// about 3.732.
			double usedWidth = width / 2 + height / 2 * sqrt3;
			// Height of the box: 2·3.732/√3 ≈ 4.309, less one '0' width. With a '0' width of 1
			// that is about 3.309.
			double newHeight = 2 * (usedWidth / sqrt3) - zeroWidth;
			// The width becomes twice the half-width less one '0' width; the same example gives
			// about 6.464.
			usedWidth *= 2;
			usedWidth -= zeroWidth;
			bottomMargin = (newHeight - textHeightWithoutFlagnoteMargins) / 2 - descent / 2;
			topMargin = (newHeight - textHeightWithoutFlagnoteMargins) / 2 + descent / 2;
			leftMargin = (usedWidth - textWidthWithoutFlagnoteMargins) / 2;
			rightMargin = leftMargin;
			if (!AdjustText(text))
			{
				// Same vertex order as the diamond: the midpoints of the left, top, right and
				// bottom edges.
				Point3D[] poly = new Point3D[] { new Point3D(0, text.Height/2, 0), new Point3D(text.Width/2, text.Height, 0), 
												 new Point3D(text.Width, text.Height/2, 0), new Point3D(text.Width/2, 0, 0), new Point3D(0, text.Height/2, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Right Parallelogram
	/// <summary>
	/// Parallelogram whose top edge is shifted right by dX relative to the bottom edge.
	/// </summary>
	[Serializable]
	public sealed class RightParallelogramFlagnote : Flagnote
	{
		#region Static data
		private static readonly double sqrt8 = Math.Sqrt(8);
		#endregion

		#region Constructors
		public RightParallelogramFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.RightParallelogram; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			bottomMargin = tProp.FontSize / 2 - descent / 2;
			topMargin = tProp.FontSize / 2 + descent / 2;
			// Half a '0' width of padding on each side, plus half the minimum-width shortfall.
			leftMargin = zeroWidth / 2;
			rightMargin = leftMargin;
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
				rightMargin = leftMargin;
			}

			// Horizontal offset of the slanted sides: box height divided by √8. For example, a
			// height of 8 gives about 2.83, added to both side margins so the text clears the
			// slant.
			double dX =  (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / sqrt8;
			leftMargin += dX;
			rightMargin += dX;
			if (!AdjustText(text))
			{
				// Bottom edge from the origin to Width−dX and top edge from dX to Width.
				Point3D[] poly = new Point3D[] { Point3D.Origin, new Point3D(dX, text.Height, 0), new Point3D(text.Width, text.Height, 0),
					new Point3D(text.Width-dX, 0, 0), Point3D.Origin };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Left Parallelogram
	/// <summary>
	/// Mirror of the right parallelogram: the top edge is shifted left. The margins are computed
	/// the same way.
	/// </summary>
	[Serializable]
	public sealed class LeftParallelogramFlagnote : Flagnote
	{
		#region Static data
		private static readonly double sqrt8 = Math.Sqrt(8);
		#endregion

		#region Constructors
		public LeftParallelogramFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.LeftParallelogram; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			bottomMargin = tProp.FontSize / 2 - descent / 2;
			topMargin = tProp.FontSize / 2 + descent / 2;
			leftMargin = zeroWidth / 2;
			rightMargin = leftMargin;
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
				rightMargin = leftMargin;
			}

			double dX =  (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / sqrt8;
			leftMargin += dX;
			rightMargin += dX;
			if (!AdjustText(text))
			{
				// Bottom edge from dX to Width and top edge from 0 to Width−dX.
				Point3D[] poly = new Point3D[] { new Point3D(dX,0,0), new Point3D(0, text.Height, 0), new Point3D(text.Width-dX, text.Height, 0),
					new Point3D(text.Width, 0, 0), new Point3D(dX, 0, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Pentagon
	/// <summary>
	/// Regular pentagon with one vertex pointing up, sized from the diagonal of the padded text
	/// box.
	/// </summary>
	[Serializable]
	public sealed class PentagonFlagnote : Flagnote
	{
		#region Static data
		/// <summary>
		/// Cosine of π/5 and the angle 2π/5, one fifth of a turn in radians, between neighbouring
		/// vertices.
		/// </summary>
		private static readonly double cos36 = Math.Cos(0.62831853071795862);
		private static readonly double ang72 = 1.2566370614359172;
		#endregion

		#region Constructors
		public PentagonFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.Pentagon; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				width += zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins;
			}
		
			//vertexes of a regular pentagon with heights up, down, left and right

			double penH = Math.Sqrt(width* width + height * height);
			// Enlarges the diagonal by a factor of 3 − 2·cos36, about 1.38, so the padded text
			// fits inside the pentagon.
			penH += 2*(penH - penH * cos36);
			// Starts at the top vertex, half the enlarged diagonal above the centre.
			Vector v = new Vector(0, penH / 2, 0);
			Point3D[] arr = new Point3D[5];
			// Rotating the vector by a fifth of a turn four more times gives the other vertices in
			// order around Z. Index 0 is the top, 1 and 4 are the side vertices and 2 and 3 the
			// bottom ones.
			for (int i = 0; i < 5; i++)
			{
				arr[i] = new Point3D(v.X, v.Y, v.Z);
				v = Direction.DirZ.RotateVector(v, ang72);
			}

			// arr[0].Y plus |arr[2].Y| is the pentagon's height, so the vertical margins fill it,
			// with two descents moved from the bottom to the top.
			bottomMargin = (arr[0].Y + Math.Abs(arr[2].Y) - textHeightWithoutFlagnoteMargins) / 2 - 2 * descent;
			topMargin = (arr[0].Y + Math.Abs(arr[2].Y) - textHeightWithoutFlagnoteMargins) / 2 + 2 * descent;
			// The side vertices lie |arr[1].X| either side of the centre, so the box is twice that
			// wide.
			leftMargin = (2 * Math.Abs(arr[1].X) - textWidthWithoutFlagnoteMargins) / 2;

			rightMargin = leftMargin;
			if (!AdjustText(text))
			{
				// Closed outline in box coordinates, which Math.Abs keeps independent of the
				// rotation sense. It runs from the top middle to the left vertex at
				// |arr[2].Y|+|arr[1].Y| above the bottom, along a bottom edge 2|arr[2].X| long,
				// then up to the right vertex and back.
				Point3D[] poly = new Point3D[] { 
					new Point3D(text.Width/2, text.Height, 0), new Point3D(0, Math.Abs(arr[2].Y) + Math.Abs(arr[1].Y), 0),
					new Point3D(Math.Abs(arr[1].X - arr[2].X), 0, 0), new Point3D(Math.Abs(arr[1].X - arr[2].X) + 2*Math.Abs(arr[2].X), 0, 0),
					new Point3D(text.Width, Math.Abs(arr[2].Y) + Math.Abs(arr[1].Y), 0), new Point3D(text.Width/2, text.Height, 0) };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

	#region Right Flag
	/// <summary>
	/// Rectangle with a point on the right side.
	/// </summary>
	[Serializable]
	public sealed class RightFlagFlagnote : Flagnote
	{
		#region Static data
		private static readonly double sqrt3 = Math.Sqrt(3);
		#endregion

		#region Constructors
		public RightFlagFlagnote() { }
		#endregion

		#region IFlagnote members
		public override FlagnoteType Type
		{
			get { return FlagnoteType.RightFlag; }
		}
		public override bool Update(IText text)
		{
			if (!base.Update(text))
				return false;

			ITextRunProperties tProp = text.Paragraphs[0].Properties.TextProperties;
			bottomMargin = tProp.FontSize / 2 - descent / 2;
			topMargin = tProp.FontSize / 2 + descent / 2;
			leftMargin = zeroWidth;
			// The right margin is the point's depth: box height divided by 2√3. With half the
			// height over that depth, each slanted edge is at 60° to the vertical.
			rightMargin = (textHeightWithoutFlagnoteMargins + bottomMargin + topMargin) / (2 * sqrt3);
			if (MinimumWidthInChars > 0 && textWidthWithoutFlagnoteMargins < zeroWidth * MinimumWidthInChars)
			{
				leftMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
				rightMargin += (zeroWidth * MinimumWidthInChars - textWidthWithoutFlagnoteMargins) / 2;
			}
			if (!AdjustText(text))
			{
				// Closed outline with a vertical left edge, shoulders at Width − Height/(2√3) and
				// the tip at mid-height on the right edge.
				Point3D[] poly = new Point3D[] { Point3D.Origin, new Point3D(0, text.Height, 0), 
					new Point3D(text.Width - text.Height / (2 * sqrt3), text.Height, 0), 
					new Point3D(text.Width, text.Height / 2, 0), new Point3D(text.Width - text.Height / (2 * sqrt3), 0, 0), Point3D.Origin };
				polylines.Clear();
				polylines.Add(poly);
			}

			return true;
		}
		#endregion
	}
	#endregion

}
