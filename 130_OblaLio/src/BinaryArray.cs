/*
 * Recognises material values written as a bracketed string that carries the marker
 * "BINARY_ARRAY_TYPE" followed by a one-letter type code, and decodes the payload after that
 * letter into typed arrays. MaterialArrayHelper checks the shape and maps the letter to a
 * BinaryArrayType. The generic MaterialBinaryArray base uses those checks to find where the
 * payload starts. Each subclass's Create converts the payload characters to bytes with ASCII
 * encoding and reads them with a BinaryReader, so numbers are little-endian. The payload is a
 * 32-bit element count followed by that many elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace OblaLio
{
	public static class MaterialArrayHelper
	{
		/// <summary>
		/// Only the first and last characters are inspected, so "[x" fails but "[ ] ]" passes. An
		/// empty string makes First throw InvalidOperationException rather than return false.
		/// </summary>
		public static bool IsArray(string data)
		{
			return ((IEnumerable<char>)data).First() == '[' && ((IEnumerable<char>)data).Last() == ']';
		}

		public static bool IsBinary(string data)
		{
			// The marker may appear anywhere inside the brackets, and the match is case-sensitive.
			return IsArray(data) && data.IndexOf("BINARY_ARRAY_TYPE", StringComparison.InvariantCulture) >= 0;
		}

		/// <summary>
		/// Returns NotBinary for strings without brackets or the marker, and throws for an
		/// unrecognised type letter rather than returning NotBinary.
		/// </summary>
		public static BinaryArrayType BinaryType(string data)
		{
			if (!IsBinary(data))
			{
				return BinaryArrayType.NotBinary;
			}
			int typeIndex = data.IndexOf("BINARY_ARRAY_TYPE", StringComparison.InvariantCulture);
			if (typeIndex < 0)
			{
				return BinaryArrayType.NotBinary;
			}
			// The type letter sits directly after the 17-character marker: with the marker at
			// index 1, the letter is data[18].
			char c = data[typeIndex + "BINARY_ARRAY_TYPE".Length];
			switch (c)
			{
			case 'i':
				return BinaryArrayType.Integer;
			case 'f':
				return BinaryArrayType.Float;
			case 'd':
				return BinaryArrayType.Double;
			case 'c':
				return BinaryArrayType.Color;
			default:
				throw new FormatException($"Unknown binary array type '{c}'.");
			}
		}
	}
	public class MaterialBinaryArray<T>
	{
		public BinaryArrayType Type { get; private set; }

		public T[] Values { get; private set; }

		public MaterialBinaryArray(BinaryArrayType type, T[] values)
		{
			Type = type;
			Values = values;
		}

		/// <summary>
		/// A recognised letter always maps to a type other than NotBinary, so this returns true or
		/// lets BinaryType's FormatException escape for an unknown letter.
		/// </summary>
		public static bool IsValid(string data)
		{
			if (MaterialArrayHelper.IsBinary(data))
			{
				return MaterialArrayHelper.BinaryType(data) != BinaryArrayType.NotBinary;
			}
			return false;
		}

		/// <summary>
		/// The added 1 skips the type letter: marker at index 1 gives a payload start of 1 + 17 + 1
		/// = 19. Returns -1 when IsValid is false.
		/// </summary>
		protected static int DataIndex(string data)
		{
			if (!IsValid(data))
			{
				return -1;
			}
			return data.IndexOf("BINARY_ARRAY_TYPE", StringComparison.InvariantCulture) + "BINARY_ARRAY_TYPE".Length + 1;
		}
	}
	public class MaterialIntegerBinaryArray : MaterialBinaryArray<int>
	{
		public static MaterialIntegerBinaryArray Create(string data)
		{
			// When DataIndex returns -1, Substring throws ArgumentOutOfRangeException, so callers
			// must pass a valid binary string.
			byte[] bytes = Encoding.ASCII.GetBytes(data.Substring(DataIndex(data)));
			int[] array;
			using (MemoryStream input = new MemoryStream(bytes))
			using (BinaryReader binaryReader = new BinaryReader(input))
			{
				int count = binaryReader.ReadInt32();
				// The count is rejected if it is negative or if the remaining bytes cannot hold
				// it. With 12 bytes left after the count, at most 3 ints are accepted.
				if (count < 0 || count > (input.Length - input.Position) / sizeof(int))
				{
					throw new FormatException($"Invalid binary array length {count}.");
				}
				array = new int[count];
				for (int i = 0; i < count; i++)
				{
					array[i] = binaryReader.ReadInt32();
				}
			}
			return new MaterialIntegerBinaryArray(array);
		}

		protected MaterialIntegerBinaryArray(int[] values)
			: base(BinaryArrayType.Integer, values)
		{
		}
	}
	public class MaterialFloatBinaryArray : MaterialBinaryArray<float>
	{
		public static MaterialFloatBinaryArray Create(string data)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(data.Substring(DataIndex(data)));
			float[] array;
			using (MemoryStream input = new MemoryStream(bytes))
			using (BinaryReader binaryReader = new BinaryReader(input))
			{
				int count = binaryReader.ReadInt32();
				// The same bound check applies here using 4-byte floats.
				if (count < 0 || count > (input.Length - input.Position) / sizeof(float))
				{
					throw new FormatException($"Invalid binary array length {count}.");
				}
				array = new float[count];
				for (int i = 0; i < count; i++)
				{
					array[i] = binaryReader.ReadSingle();
				}
			}
			return new MaterialFloatBinaryArray(array);
		}

		protected MaterialFloatBinaryArray(float[] values)
			: base(BinaryArrayType.Float, values)
		{
		}
	}
	public class MaterialDoubleBinaryArray : MaterialBinaryArray<double>
	{
		public static MaterialDoubleBinaryArray Create(string data)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(data.Substring(DataIndex(data)));
			double[] array;
			using (MemoryStream input = new MemoryStream(bytes))
			using (BinaryReader binaryReader = new BinaryReader(input))
			{
				int count = binaryReader.ReadInt32();
				// Doubles take 8 bytes each, so 16 remaining bytes allow a count of at most 2.
				if (count < 0 || count > (input.Length - input.Position) / sizeof(double))
				{
					throw new FormatException($"Invalid binary array length {count}.");
				}
				array = new double[count];
				for (int i = 0; i < count; i++)
				{
					array[i] = binaryReader.ReadDouble();
				}
			}
			return new MaterialDoubleBinaryArray(array);
		}

		protected MaterialDoubleBinaryArray(double[] values)
			: base(BinaryArrayType.Double, values)
		{
		}
	}
	public class MaterialColorBinaryArray : MaterialBinaryArray<MaterialColor>
	{
		public static MaterialColorBinaryArray Create(string data)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(data.Substring(DataIndex(data)));
			MaterialColor[] array;
			using (MemoryStream input = new MemoryStream(bytes))
			using (BinaryReader binaryReader = new BinaryReader(input))
			{
				int count = binaryReader.ReadInt32();
				// Each colour takes three 4-byte floats, or 12 bytes, so 24 remaining bytes allow
				// at most 2 colours.
				if (count < 0 || count > (input.Length - input.Position) / (3 * sizeof(float)))
				{
					throw new FormatException($"Invalid binary array length {count}.");
				}
				array = new MaterialColor[count];
				for (int i = 0; i < count; i++)
				{
					// Components are stored in red, green, blue order with no alpha, so every
					// colour is built by the three-argument constructor, which sets alpha to 1.
					float red = binaryReader.ReadSingle();
					float green = binaryReader.ReadSingle();
					float blue = binaryReader.ReadSingle();
					array[i] = new MaterialColor(red, green, blue);
				}
			}
			return new MaterialColorBinaryArray(array);
		}

		protected MaterialColorBinaryArray(MaterialColor[] values)
			: base(BinaryArrayType.Color, values)
		{
		}
	}
}
