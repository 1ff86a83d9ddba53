using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio
{
   /// <summary>
   /// Identifies an object by a version index and a sequence id. Ordering sorts by version first
   /// and then by id. The default value, 0:0, is Empty.
   /// </summary>
   [Serializable]
   [TypeConverter(typeof(ObjectIdConverter))]
   [XmlElementId]
   public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
   {
      /// <summary>
      /// Together with id, a value of 0 here makes the ObjectId empty. A non-zero version with id 0
      /// is not empty.
      /// </summary>
      private readonly int versionIndex;
      private readonly int id;

      /// <summary>
      /// Never assigned, so it equals new ObjectId(0, 0) and IsEmpty is true for it.
      /// </summary>
      public static readonly ObjectId Empty;

      /// <summary>
      /// Initializes a new instance of the <see cref="OblaLio.ObjectId"/> struct.
      /// </summary>
      /// <param name="versionIndex">The versionIndex</param>
      /// <param name="id">The id</param>
      public ObjectId(int versionIndex, int id)
      {
         this.versionIndex = versionIndex;
         this.id = id;
      }

      /// <summary>
      /// Retrieves an id that has been made contemporary using an optional dictionary.    
      /// </summary>
      /// <param name="oldVersionToNewVersion">An IDictionary with keys and values of type Int32. The dictionary specifies how to make objects from older versions contemporary.</param>
      /// <returns>An ObjectId that is contemporary.</returns>
      public ObjectId GetAdjustedObjectId(IDictionary<int, int> oldVersionToNewVersion)
      {
         // An empty id is returned as 0:0 even when the map has an entry for version 0, so Empty
         // never turns into a non-empty id.
         if (IsEmpty)
            return this;

         // We need all non-empty object IDs to have valid version numbers.  Since empty object ids are always 
         // version 0, two non-empty object ids would always compare equal if they needed to be mapped but the map
         // didn't exist.  Instead, we will assume that versions that aren't in the map are contemporary.  This will
         // not support serializing currently unserializable data, which could be a problem.
         if (oldVersionToNewVersion != null && oldVersionToNewVersion.TryGetValue(versionIndex, out var mappedVersion))
            return new ObjectId(mappedVersion, id);

         // A version that is not in the map is treated as already current and returned unchanged.
         // With the map {1→3}, 1:7 becomes 3:7, while 2:7 stays 2:7.
         return this;
      }

      /// <summary>
      /// Request the index to a ObjectId.
      /// </summary>
      /// <value>The VersionIndex of the ObjectId.</value>
      public int VersionIndex => versionIndex;

      /// <summary>
      /// Request the unique identifier as a handle.
      /// </summary>
      /// <value>The Value property.</value>
      public int Value => id;

      /// <summary>
      /// Requests whether the ID is empty.
      /// </summary>
      /// <value>The IsEmpty property.</value>
      public bool IsEmpty => id == 0 && versionIndex == 0;


      /// <summary>
      /// Indicates whether two specified ObjectIds are equal.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator==.</returns>
      public static bool operator ==(ObjectId first, ObjectId second)
      {
         // Compares the same two fields as CompareTo and GetHashCode. That keeps ==, a zero
         // CompareTo result and equal hashes in agreement.
         return first.versionIndex == second.versionIndex && first.id == second.id;
      }

      /// <summary>
      /// Indicates whether two specified ObjectId are unequal.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator!=.</returns>
      public static bool operator !=(ObjectId first, ObjectId second)
      {
         // Must stay the exact negation of operator==.
         return first.versionIndex != second.versionIndex || first.id != second.id;
      }


      /// <summary>
      /// Indicates whether a specified ObjectId is greater than another specified ObjectId.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator&gt;.</returns>
      public static bool operator >(ObjectId first, ObjectId second)
      {
         return first.CompareTo(second) > 0;
      }

      /// <summary>
      /// Indicates whether a specified ObjectId is greater than or equal to another specified ObjectId.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator&gt;=.</returns>
      public static bool operator >=(ObjectId first, ObjectId second)
      {
         return first.CompareTo(second) >= 0;
      }

      /// <summary>
      /// Indicates whether a specified ObjectId is less than another specified ObjectId.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator&lt; (less than).</returns>
      public static bool operator <(ObjectId first, ObjectId second)
      {
         return first.CompareTo(second) < 0;
      }

      /// <summary>
      /// Indicates whether a specified ObjectId is less than or equal to another specified ObjectId.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The Boolean return value of operator&lt;= (less than or equal).</returns>
      public static bool operator <=(ObjectId first, ObjectId second)
      {
         return first.CompareTo(second) <= 0;
      }

      /// <summary>
      /// Returns the larger of the two specified ObjectIds.
      /// </summary>
      /// <param name="first">The first ObjectId.</param>
      /// <param name="second">The second ObjectId.</param>
      /// <returns>The larger of the first and second operator arguments.</returns>
      public static ObjectId Max(ObjectId first, ObjectId second)
      {
         // Returns second when the two are equal, which is the same value either way.
         return first > second ? first : second;
      }

      /// <summary>
      /// Provides ObjectIds ordering relative to each other.
      /// </summary>
      /// <param name="other">The other ObjectId that we want to compre to.</param>
      /// <returns>An Int32 value that is less than Zero if the other is greater, Zero if they 
      /// are equal, or greater than Zero if the other is less than.
      /// </returns>
      public int CompareTo(ObjectId other)
      {
         // ReSharper disable ImpureMethodCallOnReadonlyValueField
         int retval = versionIndex.CompareTo(other.versionIndex);
         // The version index decides first, so 1:900 sorts before 2:1. Ids are compared only when
         // the versions match.
         if (retval == 0)
            retval = id.CompareTo(other.id);
         // ReSharper restore ImpureMethodCallOnReadonlyValueField
         return retval;
      }


      public bool Equals(ObjectId other)
      {
         return this == other;
      }

      /// <summary>
      /// Provides equivalence testing between this and another ObjectId instance.
      /// </summary>
      /// <param name="obj">the object to compare to</param>
      /// <returns>True if all fields are equal, false otherwise</returns>
      public override bool Equals(object obj)
      {
         // False for null and for boxed values of any other type, such as EvalContextUpdateState.
         return obj is ObjectId && this == (ObjectId)obj;
      }


      /// <summary>
      /// Creates a hash code for the ObjectId from its version index and id.
      /// </summary>
      /// <returns>The combined hash code of the version index and id.</returns>
      public override int GetHashCode()
      {
         // XOR of the two fields, so 3:5 and 5:3 get the same hash. Equals still tells them apart.
         return versionIndex.GetHashCode() ^ id.GetHashCode();
      }


      /// <summary>
      /// Returns the string representation of this ObjectId.
      /// </summary>
      /// <returns>The String interpretation of the object. This does not include the encapsulating brackets.</returns>
      public override string ToString()
      {
         // ReSharper disable ImpureMethodCallOnReadonlyValueField
         return $"{versionIndex}:{id}";
         // ReSharper restore ImpureMethodCallOnReadonlyValueField
      }


      /// <summary>
      /// Create a string value using a specified format provider
      /// </summary>
      /// <param name="formatProvider">An IFormatProvider to use when formatting strings.</param>
      /// <returns>The formatted string</returns>
      public string ToString(IFormatProvider formatProvider)
      {
         // ReSharper disable ImpureMethodCallOnReadonlyValueField
         return string.Format(formatProvider, "{0}:{1}", versionIndex, id);
         // ReSharper restore ImpureMethodCallOnReadonlyValueField
      }



      static ObjectId()
      {
      }
   }
}
