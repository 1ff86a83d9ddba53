/*
 * Holds the settings of a B-spline (degree, vertex coordinates, knots, multiplicities, weights and
 * flags) as plain mutable fields, and moves them to and from a versioned binary stream. ToStream
 * writes each field in a fixed order, putting a length before each array. FromStream reads them
 * back in exactly that order, so any change to one method must be mirrored in the other. Equality
 * compares scalar fields by value but array fields only by reference, and the copy constructor
 * shares the same array instances.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;

namespace OblaLio.Geometry
{
	[Serializable]
	public class BSplineOptions
	{
		/// <summary>
		/// Format version: ToStream writes the literal 1 as the first Int32, and FromStream rejects
		/// any stream whose first Int32 is not 1.
		/// </summary>
		private const int bsplineDataVersion = 1;
		private int degree;

		/// <summary>
		/// Stored count kept apart from vertexArray's length; nothing here checks that the two
		/// agree.
		/// </summary>
		private int vertices;

		private int vertexDimension;

		private bool rational;

		/// <summary>
		/// Flat list of coordinates; a null array and an empty array both serialize as length 0.
		/// </summary>
		private double[] vertexArray;

		private int form;

		/// <summary>
		/// Stored count kept apart from the knots array's length; both are written and read
		/// independently.
		/// </summary>
		private int numKnots;

		private double[] knots;

		private int[] knotMultiplicity;

		private int knotType;

		private bool periodic;

		private bool closed;

		private int selfIntersecting;

		private double[] weightsArray;

		public int Degree
		{
			get
			{
				return this.degree;
			}
			set
			{
				this.degree = value;
			}
		}

		public int Vertices
		{
			get
			{
				return this.vertices;
			}
			set
			{
				this.vertices = value;
			}
		}

		public int VertexDimension
		{
			get
			{
				return this.vertexDimension;
			}
			set
			{
				this.vertexDimension = value;
			}
		}

		public bool Rational
		{
			get
			{
				return this.rational;
			}
			set
			{
				this.rational = value;
			}
		}

		public double[] VertexArray
		{
			get
			{
				return this.vertexArray;
			}
			set
			{
				this.vertexArray = value;
			}
		}

		public int Form
		{
			get
			{
				return this.form;
			}
			set
			{
				this.form = value;
			}
		}

		public int NumKnots
		{
			get
			{
				return this.numKnots;
			}
			set
			{
				this.numKnots = value;
			}
		}

		public double[] Knots
		{
			get
			{
				return this.knots;
			}
			set
			{
				this.knots = value;
			}
		}

		public int[] KnotMultiplicity
		{
			get
			{
				return this.knotMultiplicity;
			}
			set
			{
				this.knotMultiplicity = value;
			}
		}

		public int KnotType
		{
			get
			{
				return this.knotType;
			}
			set
			{
				this.knotType = value;
			}
		}

		public bool Periodic
		{
			get
			{
				return this.periodic;
			}
			set
			{
				this.periodic = value;
			}
		}

		public bool Closed
		{
			get
			{
				return this.closed;
			}
			set
			{
				this.closed = value;
			}
		}

		public int SelfIntersecting
		{
			get
			{
				return this.selfIntersecting;
			}
			set
			{
				this.selfIntersecting = value;
			}
		}

		public double[] WeightsArray
		{
			get
			{
				return this.weightsArray;
			}
			set
			{
				this.weightsArray = value;
			}
		}

		/// <summary>
		/// Two null references are equal and a single null gives false. Arrays are compared with
		/// ==, which checks only the reference, so two separately built instances are unequal
		/// unless each pair of arrays is the same object or both are null.
		/// </summary>
		public static bool operator ==(BSplineOptions first, BSplineOptions second)
		{
			if (object.ReferenceEquals(first, second))
			{
				return true;
			}
			if (object.ReferenceEquals(first, null) || object.ReferenceEquals(second, null))
			{
				return false;
			}
			return first.periodic == second.periodic && first.degree == second.degree && first.vertices == second.vertices && first.vertexDimension == second.vertexDimension && first.rational == second.rational && first.vertexArray == second.vertexArray && first.form == second.form && first.numKnots == second.numKnots && first.knots == second.knots && first.knotMultiplicity == second.knotMultiplicity && first.knotType == second.knotType && first.periodic == second.periodic && first.closed == second.closed && first.selfIntersecting == second.selfIntersecting && first.weightsArray == second.weightsArray;
		}

		public static bool operator !=(BSplineOptions first, BSplineOptions second)
		{
			return !(first == second);
		}

		public BSplineOptions()
		{
			this.periodic = false;
			this.degree = 0;
			this.vertices = 0;
			this.vertexDimension = 0;
			this.rational = false;
			this.vertexArray = null;
			this.form = 0;
			this.numKnots = 0;
			this.knots = null;
			this.knotMultiplicity = null;
			this.knotType = 0;
			this.periodic = false;
			this.closed = false;
			this.selfIntersecting = 0;
			this.weightsArray = null;
		}

		/// <summary>
		/// Arrays are shared, not copied, so changing an element through either instance changes
		/// both. A null argument throws NullReferenceException.
		/// </summary>
		public BSplineOptions(BSplineOptions other)
		{
			this.periodic = other.periodic;
			this.degree = other.degree;
			this.vertices = other.vertices;
			this.vertexDimension = other.vertexDimension;
			this.rational = other.rational;
			this.vertexArray = other.vertexArray;
			this.form = other.form;
			this.numKnots = other.numKnots;
			this.knots = other.knots;
			this.knotMultiplicity = other.knotMultiplicity;
			this.knotType = other.knotType;
			this.periodic = other.periodic;
			this.closed = other.closed;
			this.selfIntersecting = other.selfIntersecting;
			this.weightsArray = other.weightsArray;
		}

		public override bool Equals(object obj)
		{
			return obj is BSplineOptions && this == (BSplineOptions)obj;
		}

		/// <summary>
		/// Throws on every call, so using an instance as a key in a Dictionary or HashSet fails.
		/// </summary>
		public override int GetHashCode()
		{
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Returns false without writing anything if the stream is not writable. BinaryWriter
		/// writes Int32 as 4 little-endian bytes, bool as 1 byte and double as 8 bytes. With every
		/// array null the record is 51 bytes, and a 3-element vertexArray adds 24 more.
		/// </summary>
		public bool ToStream(Stream toStream)
		{
			if (!toStream.CanWrite)
			{
				return false;
			}
			// The writer is never disposed, so the caller's stream stays open after the call.
			BinaryWriter stream = new BinaryWriter(toStream);
			stream.Write(1);
			stream.Write(this.degree);
			stream.Write(this.vertices);
			stream.Write(this.vertexDimension);
			stream.Write(this.rational);
			// A null array gets count 0 and no elements, the same bytes as an empty array.
			int vertexCount = 0;
			if (this.vertexArray != null)
			{
				vertexCount = this.vertexArray.Length;
			}
			stream.Write(vertexCount);
			for (int i = 0; i < vertexCount; i++)
			{
				stream.Write(this.vertexArray[i]);
			}
			stream.Write(this.form);
			stream.Write(this.numKnots);
			int knotCount = 0;
			if (this.knots != null)
			{
				knotCount = this.knots.Length;
			}
			stream.Write(knotCount);
			for (int j = 0; j < knotCount; j++)
			{
				stream.Write(this.knots[j]);
			}
			int multiplicityCount = 0;
			if (this.knotMultiplicity != null)
			{
				multiplicityCount = this.knotMultiplicity.Length;
			}
			stream.Write(multiplicityCount);
			for (int k = 0; k < multiplicityCount; k++)
			{
				stream.Write(this.knotMultiplicity[k]);
			}
			stream.Write(this.knotType);
			stream.Write(this.periodic);
			stream.Write(this.closed);
			stream.Write(this.selfIntersecting);
			int weightCount = 0;
			if (this.weightsArray != null)
			{
				weightCount = this.weightsArray.Length;
			}
			stream.Write(weightCount);
			for (int l = 0; l < weightCount; l++)
			{
				stream.Write(this.weightsArray[l]);
			}
			toStream.Flush();
			return true;
		}

		/// <summary>
		/// Returns null if the stream is unreadable or the version is not 1. A truncated stream
		/// instead makes the reader throw EndOfStreamException partway through.
		/// </summary>
		public static BSplineOptions FromStream(Stream fromStream)
		{
			if (!fromStream.CanRead)
			{
				return null;
			}
			BinaryReader binaryReader = new BinaryReader(fromStream);
			if (binaryReader.ReadInt32() != 1)
			{
				return null;
			}
			// Initializer assignments run in textual order, so these four reads follow the write
			// order in ToStream.
			BSplineOptions options = new BSplineOptions()
			{
				Degree = binaryReader.ReadInt32(),
				Vertices = binaryReader.ReadInt32(),
				VertexDimension = binaryReader.ReadInt32(),
				Rational = binaryReader.ReadBoolean()
			};
			int vertexCount = binaryReader.ReadInt32();
			// A count of zero or less leaves the property null, so an empty array written by
			// ToStream comes back as null. Reading then continues with the next field right after
			// the count.
			if (vertexCount > 0)
			{
				double[] vertexValues = new double[vertexCount];
				for (int i = 0; i < vertexCount; i++)
				{
					vertexValues[i] = binaryReader.ReadDouble();
				}
				options.VertexArray = vertexValues;
			}
			options.Form = binaryReader.ReadInt32();
			// This restores the stored count as written, even if it differs from the knot array
			// length read next.
			options.NumKnots = binaryReader.ReadInt32();
			int knotCount = binaryReader.ReadInt32();
			if (knotCount > 0)
			{
				double[] knotValues = new double[knotCount];
				for (int j = 0; j < knotCount; j++)
				{
					knotValues[j] = binaryReader.ReadDouble();
				}
				options.Knots = knotValues;
			}
			// Multiplicities are read as Int32 values, matching the int elements ToStream writes,
			// not doubles.
			int multiplicityCount = binaryReader.ReadInt32();
			if (multiplicityCount > 0)
			{
				int[] multiplicities = new int[multiplicityCount];
				for (int k = 0; k < multiplicityCount; k++)
				{
					multiplicities[k] = binaryReader.ReadInt32();
				}
				options.KnotMultiplicity = multiplicities;
			}
			options.KnotType = binaryReader.ReadInt32();
			options.Periodic = binaryReader.ReadBoolean();
			options.Closed = binaryReader.ReadBoolean();
			options.SelfIntersecting = binaryReader.ReadInt32();
			// Weights are the last field; any bytes after them are left unread in the stream.
			int weightCount = binaryReader.ReadInt32();
			if (weightCount > 0)
			{
				double[] weights = new double[weightCount];
				for (int l = 0; l < weightCount; l++)
				{
					weights[l] = binaryReader.ReadDouble();
				}
				options.WeightsArray = weights;
			}
			return options;
		}
	}
}
