using System;
using System.Collections;
using System.Collections.Generic;

namespace Preview
{
	/// <summary>
	/// Defines a container that holds specific data elements.
	/// </summary>
	/// <typeparam name="TFirst">The first item in this pair.</typeparam>
	/// <typeparam name="TSecond">The second item in this pair.</typeparam>	
	public struct Pair<TFirst, TSecond> :
        IComparable, IComparable<Pair<TFirst, TSecond>>
	{
		/// <summary>
		/// Stores the first element.
		/// </summary>
		TFirst first;

		/// <summary>
		/// Stores the second element.
		/// </summary>
		TSecond second;

		/// <summary>
		/// Initializes an instance of the Pair struct that contains two objects.
		/// </summary>
		/// <param name="first">The value of the first element in this pair.</param>
		/// <param name="second">The value of the second element in this pair.</param>
		public Pair(TFirst first, TSecond second)
		{
			this.first = first;
			this.second = second;
		}

		/// <summary>
		/// Gets or sets the first element.
		/// </summary>
		public TFirst First
		{
			get
			{
				return first;
			}
			set
			{
				first = value;
			}
		}

		/// <summary>
		/// Gets or sets the second element.
		/// </summary>
		public TSecond Second
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		/// <summary>
		/// Compares the current instance with another pair and returns an object that indicates whether
		/// the current instance precedes, follows, or occurs in the same position in the sort order 
		/// as the other pair.
		/// </summary>
		/// <param name="other">A another pair to compare.</param>
		/// <returns>A signed number indicating the relative order of this instance and other.</returns>
		public int CompareTo(Pair<TFirst, TSecond> other)
		{
			// Sorts by first, then by second, via Comparer<T>.Default. Nulls sort before
			// non-nulls, and an element type with neither IComparable<T> nor IComparable throws
			// ArgumentException.
			int compares = Comparer<TFirst>.Default.Compare(first, other.first);
			if (compares == 0)
			{
				compares = Comparer<TSecond>.Default.Compare(second, other.second);
			}
			return compares;
		}

		/// <summary>
		/// Returns a hash code for the current Pair.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			// Equal elements cancel out: Pair(5, 5) hashes to 0, and (1, 2) and (2, 1) share a hash.
			return EqualityComparer<TFirst>.Default.GetHashCode(first) ^ EqualityComparer<TSecond>.Default.GetHashCode(second);
		}

		#region IComparable Members

		/// <summary>
		/// Compares the current instance with another pair and returns an object that indicates whether
		/// the current instance precedes, follows, or occurs in the same position in the sort order 
		/// as the other pair.
		/// </summary>
		/// <param name="obj">A another pair to compare.</param>
		/// <returns>A signed number indicating the relative order of this instance and value.</returns>
		public int CompareTo(object obj)
		{
			// Null, another type, or a Pair with other type arguments throws ArgumentException
			// instead of ordering.
			if (obj is Pair<TFirst, TSecond>)
			{
				return CompareTo((Pair<TFirst, TSecond>)obj);
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Compares the current instance with another pair and returns an object that indicates whether
		/// the current instance precedes, follows, or occurs in the same position in the sort order 
		/// as the other pair. The comparison is based on the first object in the pair.
		/// </summary>
		/// <typeparam name="T">The type of data to compare.</typeparam>
		/// <param name="a">The first pair to compare.</param>
		/// <param name="b">The second pair to compare.</param>
		/// <returns>A signed number indicating the relative order of this instance and value.</returns>
		public static int CompareOnFirst<T>(Pair<T, TSecond> a, Pair<T, TSecond> b)
			where T : IComparable
		{
			// Ignores the second element, so pairs with equal firsts compare as 0. A null first
			// throws. The signature matches Comparison<T> for use with List.Sort.
			return a.first.CompareTo(b.first);
		}

		/// <summary>
		/// Compares the current instance with another pair and returns an object that indicates whether
		/// the current instance precedes, follows, or occurs in the same position in the sort order 
		/// as the other pair. The comparison is based on the second object in the pair.
		/// </summary>
		/// <typeparam name="T">The type of data to compare.</typeparam>
		/// <param name="a">The first pair to compare.</param>
		/// <param name="b">The second pair to compare.</param>
		/// <returns>A signed number indicating the relative order of this instance and value.</returns>
		public static int CompareOnSecond<T>(Pair<TFirst, T> a, Pair<TFirst, T> b)
			where T : IComparable
		{
			// Ignores the first element. A null second throws.
			return a.second.CompareTo(b.second);
		}


		#endregion

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string representation.
		/// </summary>
		/// <param name="item">The item to string.</param>
		/// <returns>The string for one side.</returns>
		private string ToString<T>(T item)
		{
			try
			{
				// A null reference element shows as an empty string. An exception from the
				// element's own ToString becomes the text itself.
				return !typeof(T).IsValueType && item == null ? string.Empty : item.ToString();
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}


		/// <summary>
		/// Converts a Pair to a string, suitable for user display or debugging.
		/// </summary>
		/// <returns>The string form.</returns>
		public override string ToString()
		{


			try
			{
				return string.Format("({0}, {1})", ToString(first), ToString(second));
			}
			catch (Exception ex)
			{
				// The fallback shows the type name followed by the error message.
				return base.ToString() + " " + ex.Message;
			}
		}


	}
}
