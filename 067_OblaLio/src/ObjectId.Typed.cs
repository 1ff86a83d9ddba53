/*
 * ObjectId<TDefinition> wraps an untyped ObjectId and ties it to a definition type, so ids of
 * different definition kinds are distinct types. Comparison, equality, hashing and text all defer
 * to the wrapped id. Resolve looks the id up in a document and returns null when the definition
 * found there is not a TDefinition. ObjectIdConverter reads and writes ObjectId as text in the
 * invariant culture, accepting either an index alone or an epoch and an index separated by a
 * colon.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
  public struct ObjectId<TDefinition> : IComparable<ObjectId<TDefinition>>, IEquatable<ObjectId<TDefinition>>, IReplayObjectId
    where TDefinition : class, IDefinition
  {
    private ObjectId id;
    /// <summary>
    /// Never assigned, so it holds the struct's default value.
    /// </summary>
    public static readonly ObjectId<TDefinition> Empty;

    public ObjectId(TDefinition def)
    {
      // Requires a non-null definition; only its Id is kept, not the definition itself.
      id = def.Id;
    }

    public ObjectId(ObjectId id)
    {
      this.id = id;
    }

    public ObjectId Id
    {
      get { return id; }
    }

    public TDefinition Resolve(IDocument doc)
    {
      return doc.GetDefinition(id) as TDefinition;
    }

    /// <summary>
    /// Replaces the wrapped id; reached through IReplayObjectId, it is the only member that changes
    /// the value after construction.
    /// </summary>
    void IReplayObjectId.UpdateId(ObjectId newId)
    {
      id = newId;
    }

    public bool IsEmpty
    {
      get { return id == ObjectId.Empty; }
    }

    #region Operators

    public static bool operator ==(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id == second.id;
    }

    public static bool operator !=(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id != second.id;
    }

    public static bool operator >(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id > second.id;
    }

    public static bool operator >=(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id >= second.id;
    }

    public static bool operator <(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id < second.id;
    }

    public static bool operator <=(ObjectId<TDefinition> first, ObjectId<TDefinition> second)
    {
      return first.id <= second.id;
    }

    #endregion

    public override bool Equals(object obj)
    {
      // Unboxes and compares wrapped ids; any other type, including a bare ObjectId with the same
      // value, is unequal.
      return obj is ObjectId<TDefinition> && this == (ObjectId<TDefinition>) obj;
    }

    public override int GetHashCode()
    {
      return id.GetHashCode();
    }

    public override string ToString()
    {
      return id.ToString();
    }

    public int CompareTo(ObjectId<TDefinition> other)
    {
      return id.CompareTo(other.id);
    }

    public bool Equals(ObjectId<TDefinition> other)
    {
      return id.Equals(other.id);
    }
  }

  internal class ObjectIdConverter : StringConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
      {
        return true;
      }
      return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      try
      {
        if (value is string s)
        {
          // Text is parsed in the invariant culture, whatever culture the caller passes.
          culture = CultureInfo.InvariantCulture;
          // The literal "0:0" maps straight to ObjectId.Empty without parsing.
          if (s == "0:0")
          {
            return ObjectId.Empty;
          }
          var parts = s.Split(new[] { ':' });
          // One part is an index with epoch 0, e.g. "7" gives ObjectId(0, 7); two parts are epoch
          // and index, e.g. "3:12" gives ObjectId(3, 12); any other count falls through to the
          // base StringConverter.
          switch (parts.Length)
          {
            case 1:
              return new ObjectId(0, int.Parse(parts[0], culture));
            case 2:
              var epoch = int.Parse(parts[0], culture);
              var index = int.Parse(parts[1], culture);
              return new ObjectId(epoch, index);
          }
        }
        return base.ConvertFrom(context, culture, value);
      }
      catch (Exception e)
      {
        // Parse errors such as non-numeric or out-of-range parts are logged with the offending
        // value and then rethrown unchanged.
        StringHelper.LogSevereConversionError(value, typeof(ObjectId), culture, e);
        throw;
      }
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string))
      {
        culture = CultureInfo.InvariantCulture;
        // Expects value to be an ObjectId and formats it in the invariant culture, so the output
        // does not depend on the caller's locale.
        return ((ObjectId) value).ToString(culture);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
