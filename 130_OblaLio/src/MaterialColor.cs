/*
 * Holds a colour given as one grey value, three RGB components or four RGBA components. NumValues
 * records which form was used, and Alpha is 1 unless it was supplied.
 */
namespace OblaLio
{
	public class MaterialColor
	{
		public float Red { get; private set; }

		public float Green { get; private set; }

		public float Blue { get; private set; }

		public float Alpha { get; private set; }

		public bool HasAlpha { get; private set; }

		public int NumValues { get; private set; }

		public MaterialColor(float red, float green, float blue)
		{
			Red = red;
			Green = green;
			Blue = blue;
			Alpha = 1f;
			HasAlpha = false;
			NumValues = 3;
		}

		public MaterialColor(float red, float green, float blue, float alpha)
		{
			Red = red;
			Green = green;
			Blue = blue;
			Alpha = alpha;
			HasAlpha = true;
			NumValues = 4;
		}

		public MaterialColor(float value)
		{
			// The single value is copied into all three channels, for example 0.5 gives (0.5, 0.5,
			// 0.5) with NumValues 1.
			Red = value;
			Green = value;
			Blue = value;
			Alpha = 1f;
			HasAlpha = false;
			NumValues = 1;
		}
	}
}
