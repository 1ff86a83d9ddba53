/*
 * Flattens a circle, ellipse or line into plain fields tagged by Type and rebuilds the curve from
 * them. Each constructor fills only the fields its kind uses and zeroes or defaults the rest.
 * CreatePICurve picks the constructor from the curve's runtime type. ToCircle, ToEllipse and
 * ToLine throw when the tag differs, and ToCurve dispatches on the tag.
 */
using System;

namespace OblaLio.Geometry
{
	public struct PICurve
	{
		private readonly CurveType type;

		/// <summary>
		/// Holds the circle normal or the line direction; it is left at default for an ellipse,
		/// which uses DirX and DirY.
		/// </summary>
		public PIDirection DirZ;

		public PIDirection DirX;

		public PIDirection DirY;

		public Point3D Origin;

		public double Radius;

		public double MinorRadius;

		public double MajorRadius;

		public CurveType Type => this.type;

		public PICurve(Circle circle)
		{
			this.type = CurveType.Circle;
			this.DirZ = circle.DirZ.GetTransferObject();
			this.DirX = default(PIDirection);
			this.DirY = default(PIDirection);
			this.Origin = circle.CircleOrigin;
			this.Radius = circle.Radius;
			this.MajorRadius = 0.0;
			this.MinorRadius = 0.0;
		}

		public PICurve(Ellipse ellipse)
		{
			this.type = CurveType.Ellipse;
			this.DirZ = default(PIDirection);
			this.DirX = ellipse.DirX.GetTransferObject();
			this.DirY = ellipse.DirY.GetTransferObject();
			this.Origin = ellipse.Origin;
			this.Radius = 0.0;
			this.MajorRadius = ellipse.MajorRadius;
			this.MinorRadius = ellipse.MinorRadius;
		}

		public PICurve(Line line)
		{
			this.type = CurveType.Line;
			this.DirZ = line.Direction.GetTransferObject();
			this.DirX = default(PIDirection);
			this.DirY = default(PIDirection);
			this.Origin = line.Origin;
			this.Radius = 0.0;
			this.MajorRadius = 0.0;
			this.MinorRadius = 0.0;
		}

		public static PICurve CreatePICurve(ITrimmedCurve curve)
		{
			// Any curve that is not a Circle, Ellipse or Line yields default(PICurve), whose Type
			// is the enum's default value.
			PICurve result = default(PICurve);
			ICurve baseCurve = curve.Curve;
			if (baseCurve is Circle circle)
			{
				result = new PICurve(circle);
			}
			else if (baseCurve is Ellipse ellipse)
			{
				result = new PICurve(ellipse);
			}
			else if (baseCurve is Line line)
			{
				result = new PICurve(line);
			}
			return result;
		}

		public static PICurve CreatePICurve(ICurve curve)
		{
			PICurve result = default(PICurve);
			if (curve is Circle circle)
			{
				result = new PICurve(circle);
			}
			else if (curve is Ellipse ellipse)
			{
				result = new PICurve(ellipse);
			}
			else if (curve is Line line)
			{
				result = new PICurve(line);
			}
			return result;
		}

		public Circle ToCircle()
		{
			if (this.Type != CurveType.Circle)
			{
				throw new InvalidOperationException("Requesting circle from non-circle object");
			}
			return new Circle(this.Origin, this.DirZ.ToDirection(), this.Radius);
		}

		public Ellipse ToEllipse()
		{
			if (this.Type != CurveType.Ellipse)
			{
				throw new InvalidOperationException("Requesting ellipse from non-ellipse object");
			}
			return new Ellipse(this.Origin, this.DirX.ToDirection(), this.DirY.ToDirection(), this.MajorRadius, this.MinorRadius);
		}

		public Line ToLine()
		{
			if (this.Type != CurveType.Line)
			{
				throw new InvalidOperationException("Requesting line from non-line object");
			}
			return new Line(this.Origin, this.DirZ.ToDirection());
		}

		public ICurve ToCurve()
		{
			// Stays null for any tag other than the three handled kinds.
			ICurve curve = null;
			switch (this.Type)
			{
				case CurveType.Circle:
					curve = this.ToCircle();
					break;
				case CurveType.Ellipse:
					curve = this.ToEllipse();
					break;
				case CurveType.Line:
					curve = this.ToLine();
					break;
			}
			return curve;
		}
	}
}
