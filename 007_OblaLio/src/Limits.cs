/*
 * Four serializable value types store a position relative to an Interval as a single double and
 * turn it back into a parameter for whatever interval they are later given, so the position can
 * follow the interval as it changes. SymmetricIntervalOffset keeps a proportion between Low and
 * High when inside, and an absolute distance past the nearer end when outside;
 * OrientedIntervalOffset keeps the signed distance from High; StartIntervalOffset and
 * EndIntervalOffset keep the distance from Start or End. Each is built from an interval and a
 * parameter, read back with GetParameter, copied reversed or scaled by a Matrix, and compared by
 * its stored value through Accuracy.EqualDoubles.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
   //Note! When adding interfaces note the following from the docs:
   //
   //a struct "does not support inheritance".
   //
   //"A struct type can implement one or more interfaces"
   //
   //I believe that any type that implements a specific interface can be treated as a variable of that interface type
   //(as well as of its actual type).

   [Serializable]
   public struct SymmetricIntervalOffset : IIntervalOffset, IEquatable<IIntervalOffset>, IComparable<SymmetricIntervalOffset>, IEquatable<SymmetricIntervalOffset>
   {
      /// <summary>
      /// Values from 0 to 1 are a proportion of the interval; below 0 the value is the distance
      /// before Low, and above 1 it is 1 plus the distance past High.
      /// </summary>
      private double relativeOffset;

      #region IIntervalOffset
      #region IIntervalOffset Members

      /// <summary>
      /// Mirrors the offset to the other end while keeping outside distances. For example, -0.5
      /// becomes 1.5, 1.25 becomes -0.25, and 0.3 becomes 0.7; 0 and 1 swap.
      /// </summary>
      public static double GetReversedRelativeOffset( double relativeOffset )
      {
         if ( relativeOffset < 0 )
            return 1 + Math.Abs( relativeOffset );

         if ( relativeOffset > 1 )
            return -(relativeOffset - 1);

         return 1-relativeOffset;
      }

      public IIntervalOffset GetReversedCopy()
      {
         return new SymmetricIntervalOffset( GetReversedRelativeOffset( relativeOffset ) );
      }

      public SymmetricIntervalOffset( double relativeOffset )
      {
         this.relativeOffset = relativeOffset;
      }

      /// <summary>
      /// Only the outside distance is scaled, because an inside proportion already follows the
      /// interval's length. With scale 2, -0.5 becomes -1, 1.25 becomes 1.5, and 0.4 stays 0.4.
      /// </summary>
      public IIntervalOffset CreateTransformedCopy( Matrix matrix )
      {
         double relativeOffsetNew = relativeOffset;
         if ( relativeOffset <= 0 )
            relativeOffsetNew = relativeOffset * matrix.Scale;
         else if ( relativeOffset >= 1 )
            relativeOffsetNew = 1 + (relativeOffset - 1) * matrix.Scale;

         return new SymmetricIntervalOffset( relativeOffsetNew );
      }

      /// <summary>
      /// Outside and inside values are both measured from Low and High. With
      /// Start and Low at 2 and End and High at 6, parameter 4 gives 0.5, parameter 7 gives 2, and
      /// parameter 1 gives -1.
      /// </summary>
      public static double CreateRelativeOffset( Interval interval, double parameter )
      {
         double relativeOffset = 0;
         double low = interval.Low;
         double high = interval.High;

         // Because the ends are tested first with <= and >=, a parameter at Low gives 0 and one at
         // High gives 1. The zero-width test then keeps the proportion branch from dividing by
         // zero.
         if ( parameter <= low )
            relativeOffset = parameter - low;
         else if ( parameter >= high )
            relativeOffset = parameter - high + 1;
         else if ( interval.IsZero )
            relativeOffset = 0;
         else
            relativeOffset = (parameter - low) / (high - low);

         return relativeOffset;
      }

      public static double ConvertRelativeOffsetToParameter( Interval interval, double relativeOffset )
      {
         double low = interval.Low;
         double high = interval.High;
         // Inverse of CreateRelativeOffset: with Low 2 and High 6, an offset of 0.5 gives 4, 2
         // gives 7, and -1 gives 1.
         if ( relativeOffset < 0 )
            return low + relativeOffset;

         if ( relativeOffset > 1 )
            return high + (relativeOffset - 1);

         return low + relativeOffset * (high - low);
      }

      public SymmetricIntervalOffset( Interval interval, double parameter  )
      {
         // An empty interval has no Low or High to measure from, so it throws instead of storing
         // an offset.
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         relativeOffset = CreateRelativeOffset( interval, parameter );
      }

      /// <summary>
      /// The same offset gives a different parameter for each interval passed in; an inside
      /// proportion of 0.5 gives the midpoint of whatever interval is passed.
      /// </summary>
      public double GetParameter( Interval interval )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         return ConvertRelativeOffsetToParameter( interval, relativeOffset );
      }

      /// <summary>
      /// The current offset is ignored; a new offset is measured from the given interval and
      /// parameter.
      /// </summary>
      public IIntervalOffset CopyAndSetOffset( Interval interval, double parameter )
      {
         return new SymmetricIntervalOffset( interval, parameter );
      }

      /// <summary>
      /// Obsolete implementation, TryGetOutsideParameter should be used instead
      /// </summary>
      public double? TryGetOutsideParameter_Old_Obsoleted( Interval interval )
      {
         double parameter = GetParameter( interval );
         // Because the tests use <= and >=, a parameter exactly on Low or High counts as outside
         // here. Below Low the parameter itself is returned; above High it is the distance past
         // High.
         if ( parameter <= interval.Low )
            return parameter;
         if ( parameter >= interval.High )
            return parameter - interval.High;
         return null;
      }

      /// <summary>
      /// Obsolete implementation, TryGetInsideProportion should be used instead
      /// </summary>
      public double? TryGetInsideProportion_Old_Obsoleted( Interval interval )
      {
         var outsideResult = TryGetOutsideParameter_Old_Obsoleted( interval );
         return outsideResult.HasValue ? (double?)null : relativeOffset;
      }

      /// <summary>
      /// The strict &lt; and &gt; here treat a parameter exactly on Low or High as inside, so it
      /// returns null there, unlike the older method.
      /// </summary>
      public double? TryGetOutsideParameter( Interval interval )
      {
         double parameter = GetParameter( interval );

         if ( parameter < interval.Low )
            return parameter;

         if ( parameter > interval.High )
            return parameter - interval.High;

         return null;

      }

      public double? TryGetInsideProportion( Interval interval )
      {
         var outsideResult = TryGetOutsideParameter( interval );
         // Inside, the stored value is returned as is, which is the proportion from 0 to 1;
         // outside, it returns null.
         return outsideResult.HasValue ? (double?)null : relativeOffset;
      }

      #endregion //IIntervalOffset
      #endregion //IIntervalOffset

      public static bool operator ==( SymmetricIntervalOffset a, SymmetricIntervalOffset b )
      {
         return a.Equals( b );
      }

      public static bool operator !=( SymmetricIntervalOffset a, SymmetricIntervalOffset b )
      {
         return !(a == b);
      }

      public override string ToString()
      {
         return this.GetType().Name + ", relativeOffset = " + relativeOffset;
      }

      public override bool Equals( object obj )
      {
         return obj is SymmetricIntervalOffset && Equals( (SymmetricIntervalOffset)obj );
      }

      public override int GetHashCode()
      {
         return relativeOffset.GetHashCode();
      }

      public int CompareTo( SymmetricIntervalOffset other )
      {
         return relativeOffset.CompareTo( other.relativeOffset );
      }

      public bool Equals( SymmetricIntervalOffset other )
      {
         // Two offsets are equal when Accuracy.EqualDoubles accepts their stored values; CompareTo
         // and GetHashCode use the exact double instead.
         return Accuracy.EqualDoubles( relativeOffset, other.relativeOffset );
      }

      /// <summary>
      /// Offsets of different struct types are never equal, even with the same stored number.
      /// </summary>
      public bool Equals( IIntervalOffset other )
      {
         return other is SymmetricIntervalOffset && Equals( (SymmetricIntervalOffset)other );
      }
   } //SymmetricIntervalOffset

   [Serializable]
   public struct OrientedIntervalOffset : IIntervalOffset, IEquatable<IIntervalOffset>, IComparable<OrientedIntervalOffset>,
      IEquatable<OrientedIntervalOffset>
   {
      /// <summary>
      /// Holds parameter minus High, so it is negative before High and positive past it.
      /// </summary>
      private double relativeOffset;

      #region IIntervalOffset
      #region IIntervalOffset Members
      /// <summary>
      /// Reversal leaves the offset unchanged.
      /// </summary>
      public IIntervalOffset GetReversedCopy()
      {
         return this; //return this, intervals where OrientedIntervalOffset has meaning, are meant as one direction only
      }

      public OrientedIntervalOffset( double relativeOffset )
      {
         this.relativeOffset = relativeOffset;
      }

      public OrientedIntervalOffset( Interval interval, double parameter )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         double high = interval.High;
         // Both of the first two branches store parameter minus High. With High at 6, parameter 4
         // gives -2 and parameter 7 gives 1.
         if ( parameter <= high )
            relativeOffset = -(high - parameter);
         else if ( parameter > high )
            relativeOffset = parameter - high; //same as -High +parameter
         else if ( interval.IsZero ) //important: this should be after the other checks to improve performance in case of non-zero interval
            relativeOffset = 0;
         else
            relativeOffset = 0;
      }

      /// <summary>
      /// The whole value is a distance, so all of it is scaled: with scale 2, -2 becomes -4.
      /// </summary>
      public IIntervalOffset CreateTransformedCopy( Matrix matrix )
      {
         return new OrientedIntervalOffset( relativeOffset * matrix.Scale );
      }

      /// <summary>
      /// Adds the stored distance to High: an offset of -2 on an interval with High 10 gives 8,
      /// whatever the interval's Low.
      /// </summary>
      public double GetParameter( Interval interval )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         double high = interval.High;
         return high + relativeOffset; //same as high - High +parameter
      }

      public IIntervalOffset CopyAndSetOffset( Interval interval, double parameter )
      {
         return new OrientedIntervalOffset( interval, parameter );
      }

      /// <summary>
      /// Both older methods forward to the current ones, so the two give the same results for this
      /// type.
      /// </summary>
      public double? TryGetOutsideParameter_Old_Obsoleted( Interval interval )
      {
         return TryGetOutsideParameter( interval );
      }

      public double? TryGetInsideProportion_Old_Obsoleted( Interval interval )
      {
         return TryGetInsideProportion( interval );
      }

      public double? TryGetOutsideParameter( Interval interval )
      {
         double parameter = GetParameter( interval );

         // Both thresholds are widened by Accuracy.LengthAccuracy. A parameter up to that amount
         // past High or before Low still counts as inside.
         if ( parameter < interval.Low - Accuracy.LengthAccuracy )
            return parameter;

         if ( parameter > interval.High + Accuracy.LengthAccuracy )
            return parameter - interval.High;

         return null;
      }

      /// <summary>
      /// This type never reports an inside proportion, even for a parameter inside the interval.
      /// </summary>
      public double? TryGetInsideProportion( Interval interval )
      {
         return null;
      }
      #endregion //IIntervalOffset
      #endregion //IIntervalOffset

      public static bool operator ==( OrientedIntervalOffset a, OrientedIntervalOffset b )
      {
         return a.Equals( b );
      }

      public static bool operator !=( OrientedIntervalOffset a, OrientedIntervalOffset b )
      {
         return !(a == b);
      }

      public override string ToString()
      {
         return this.GetType().Name + ", relativeOffset = " + relativeOffset;
      }

      public override bool Equals( object obj )
      {
         return obj is OrientedIntervalOffset && Equals( (OrientedIntervalOffset)obj );
      }

      public override int GetHashCode()
      {
         return relativeOffset.GetHashCode();
      }

      public int CompareTo( OrientedIntervalOffset other )
      {
         return relativeOffset.CompareTo( other.relativeOffset );
      }

      public bool Equals( OrientedIntervalOffset other )
      {
         return Accuracy.EqualDoubles( relativeOffset, other.relativeOffset );
      }

      public bool Equals( IIntervalOffset other )
      {
         return other is OrientedIntervalOffset && Equals( (OrientedIntervalOffset)other );
      }
   } //OrientedIntervalOffset

   [Serializable]
   public struct StartIntervalOffset : IIntervalOffset, IEquatable<IIntervalOffset>, IComparable<StartIntervalOffset>,
      IEquatable<StartIntervalOffset>
   {
      /// <summary>
      /// Holds parameter minus the interval's Start, a plain distance kept when the interval moves
      /// or is resized.
      /// </summary>
      private double relativeOffset;

      #region IIntervalOffset
      #region IIntervalOffset Members
      public IIntervalOffset GetReversedCopy()
      {
         return this;
      }

      public StartIntervalOffset( Interval interval, double parameter )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         // With Start 2 and parameter 5 the offset is 3; GetParameter on an interval starting at
         // 10 then gives 13.
         relativeOffset = parameter - interval.Start;
      }

      public IIntervalOffset CopyAndSetOffset( Interval interval, double parameter )
      {
         return new StartIntervalOffset( interval, parameter );
      }

      public IIntervalOffset CreateTransformedCopy( Matrix matrix )
      {
         // The struct is copied by value, so changing the copy's offset leaves this instance as it
         // was.
         var copy = this;
         copy.relativeOffset = relativeOffset * matrix.Scale;
         return copy;
      }

      public double GetParameter( Interval interval )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         return interval.Start + relativeOffset;
      }

      public static bool operator ==( StartIntervalOffset a, StartIntervalOffset b )
      {
         return a.Equals( b );
      }

      public static bool operator !=( StartIntervalOffset a, StartIntervalOffset b )
      {
         return !(a == b);
      }

      public override string ToString()
      {
         return this.GetType().Name + ", relativeOffset = " + relativeOffset;
      }

      public override bool Equals( object obj )
      {
         return obj is StartIntervalOffset && Equals( (StartIntervalOffset)obj );
      }

      public override int GetHashCode()
      {
         return relativeOffset.GetHashCode();
      }

      public int CompareTo( StartIntervalOffset other )
      {
         return relativeOffset.CompareTo( other.relativeOffset );
      }

      public bool Equals( StartIntervalOffset other )
      {
         return Accuracy.EqualDoubles( relativeOffset, other.relativeOffset );
      }

      public bool Equals( IIntervalOffset other )
      {
         return other is StartIntervalOffset && Equals( (StartIntervalOffset)other );
      }
      public double? TryGetOutsideParameter_Old_Obsoleted( Interval interval )
      {
         return TryGetOutsideParameter( interval );
      }

      public double? TryGetInsideProportion_Old_Obsoleted( Interval interval )
      {
         return TryGetInsideProportion( interval );
      }

      public double? TryGetOutsideParameter( Interval interval )
      {
         throw Error.NotImplementedException(this);
      }

      public double? TryGetInsideProportion( Interval interval )
      {
         throw Error.NotImplementedException(this);
      }
      #endregion //IIntervalOffset
      #endregion //IIntervalOffset
   } //StartIntervalOffset

   [Serializable]
   public struct EndIntervalOffset : IIntervalOffset, IEquatable<IIntervalOffset>, IComparable<EndIntervalOffset>,
      IEquatable<EndIntervalOffset>
   {
      /// <summary>
      /// Holds parameter minus the interval's End, measured like StartIntervalOffset but from the
      /// other end.
      /// </summary>
      private double relativeOffset;

      #region IIntervalOffset
      #region IIntervalOffset Members
      public IIntervalOffset GetReversedCopy()
      {
         return this;
      }

      public EndIntervalOffset( Interval interval, double parameter )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         // With End 6 and parameter 4 the offset is -2; on an interval ending at 10, GetParameter
         // gives 8.
         relativeOffset = parameter - interval.End;
      }

      public IIntervalOffset CreateTransformedCopy( Matrix matrix )
      {
         var copy = this;
         // Scales the distance from End on a copy; with scale 3, -2 becomes -6.
         copy.relativeOffset = relativeOffset * matrix.Scale;
         return copy;
      }

      public double GetParameter( Interval interval )
      {
         if ( interval.IsEmpty ) throw Error.InvalidMethodOnEmptyObjectException( interval.GetType() );

         return interval.End + relativeOffset;
      }

      public IIntervalOffset CopyAndSetOffset( Interval interval, double parameter )
      {
         return new EndIntervalOffset( interval, parameter );
      }

      public static bool operator ==( EndIntervalOffset a, EndIntervalOffset b )
      {
         return a.Equals( b );
      }

      public static bool operator !=( EndIntervalOffset a, EndIntervalOffset b )
      {
         return !(a == b);
      }

      public override string ToString()
      {
         return this.GetType().Name + ", relativeOffset = " + relativeOffset;
      }

      public override bool Equals( object obj )
      {
         return obj is EndIntervalOffset && Equals( (EndIntervalOffset)obj );
      }

      public override int GetHashCode()
      {
         return relativeOffset.GetHashCode();
      }

      public int CompareTo( EndIntervalOffset other )
      {
         return relativeOffset.CompareTo( other.relativeOffset );
      }

      public bool Equals( EndIntervalOffset other )
      {
         return Accuracy.EqualDoubles( relativeOffset, other.relativeOffset );
      }

      public bool Equals( IIntervalOffset other )
      {
         return other is EndIntervalOffset && Equals( (EndIntervalOffset)other );
      }
      
      public double? TryGetOutsideParameter_Old_Obsoleted( Interval interval )
      {
         return TryGetOutsideParameter( interval );
      }

      public double? TryGetInsideProportion_Old_Obsoleted( Interval interval )
      {
         return TryGetInsideProportion( interval );
      }

      public double? TryGetOutsideParameter( Interval interval )
      {
         throw Error.NotImplementedException( this );
      }

      public double? TryGetInsideProportion( Interval interval )
      {
         throw Error.NotImplementedException( this );
      }

      #endregion //IIntervalOffset
      #endregion //IIntervalOffset
   } //EndIntervalOffset
}
