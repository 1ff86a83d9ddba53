using System;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio {

  /// <summary>
  /// This type is used as a placeholder when we failed to load the proper INominalThreadSizeChoiceFallbackData.
  /// </summary>
  [Serializable]
  internal class UnknownNominalThreadSizeChoiceFallbackData : ExtensibleBase,
    INominalThreadSizeChoiceFallbackData
  {
    /// <summary>
    /// Two placeholders are equal only when they have the same runtime type and the same unknown
    /// XML data they kept from loading.
    /// </summary>
    public bool Equals(INominalThreadSizeChoiceFallbackData other)
    {
      if (!(other is UnknownNominalThreadSizeChoiceFallbackData))
      {
        return false;
      }
      // This check keeps a subclass from comparing equal to the base placeholder.
      if (GetType() != other.GetType())
      {
        return false;
      }
      return SameXmlUnknownData((IHasXmlUnknownData)other);
    }
  }

  /// <summary>
  /// An interface for a value with which to determine the size of a given nominal thread.
  /// </summary>
  [Serializable]
  public abstract class NominalThreadSizeChoice : ExtensibleBase, INominalThreadSizeChoice
  {
    /// <summary>
    /// Gets the type of thread size choice.
    /// </summary>
    public abstract NominalThreadType Type { get; }

    /// <summary>
    /// Tries calculating the signed offset of the thread from the threaded face
    /// and returns whether the method succeeds or not.
    /// </summary>
    abstract public bool TryCalculateSignedOffset(INominalFace threadedNomFace,
      ILine outwardAxis, Point3D pointOnNomFace, Direction xDir,
      bool isInner, INominalThreadSizeChoiceFallbackData oldFallbackData,
      out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData);

    /// <summary>
    /// Returns <c>true</c> if the model has changed since the thread was last built and
    /// requires a rebuild; <c>false</c> otherwise.  This will be <c>true</c> if a change
    /// has occurred that would effect a new start point calculation.
    /// </summary>
    abstract public bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData);

    /// <summary>
    /// Returns <c>true</c> if this size choice is valid for the given threaded face.
    /// </summary>
    abstract public bool IsValidForThreadedFace(INominalFace threadedNomFace, ILine threadAxis,
      bool isInner);

    /// <summary>
    /// Returns <c>true</c> if this size choice is valid for the given threaded face radius.
    /// </summary>
    abstract public bool IsValidForThreadedFaceRadius(double threadedFaceRadius, bool isInner);

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="NominalThreadSizeChoice"/> class.
    /// </summary>
    protected NominalThreadSizeChoice() : base()
    {
    }

    #region IEquatable members
    /// <inheritdoc/>
    public virtual bool Equals(INominalThreadSizeChoice other)
    {
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      // Other implementations of the interface that do not derive from this class are never equal
      // to it.
      NominalThreadSizeChoice s = other as NominalThreadSizeChoice;
      if (s == null)
      {
        return false;
      }
      // The base compares only the unknown XML data, Type and runtime type; subclasses with more
      // state must override Equals.
      if (!SameXmlUnknownData(s))
      {
        return false;
      }
      if (Type != s.Type)
      {
        return false;
      }
      if (GetType() != s.GetType())
      {
        return false;
      }
      return true;
    }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      return (obj is INominalThreadSizeChoice nomSizeChoice) && Equals(nomSizeChoice);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      // The hash uses only the unknown data, which equal instances share, so it stays consistent
      // with Equals.
      return GetUnknownDataHashCode();
    }
    #endregion
  }

  /// <summary>
  /// This type is used when loading Nominal Threads with an unknown thread size choice data type.
  /// </summary>
  [Serializable]
  internal class NominalThreadUnknownSizeChoice : NominalThreadSizeChoice
  {
    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="NominalThreadUnknownSizeChoice"/> class.
    /// </summary>
    protected NominalThreadUnknownSizeChoice() : base()
    {
    }

    public override NominalThreadType Type
    {
      get { return NominalThreadType.Unknown; }
    }

    public override bool TryCalculateSignedOffset(INominalFace threadedNomFace,
      ILine outwardAxis, Point3D pointOnNomFace, Direction xDir,
      bool isInner, INominalThreadSizeChoiceFallbackData oldFallbackData,
      out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData)
    {
      // The fallback data is handed back unchanged, so a later load with the right type can still
      // use it.
      newFallbackData = oldFallbackData;
      return TryGetHelper.Failed(out signedOffset);
    }

    public override bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData)
    {
      // With an unknown size it is never known whether the model changed, so a rebuild is always
      // reported.
      return true;
    }

    public override bool IsValidForThreadedFace(INominalFace threadedNomFace, ILine threadAxis, bool isInner)
    {
      // The unknown size imposes no restriction on the face, so no face is rejected for it.
      return true;
    }

    public override bool IsValidForThreadedFaceRadius(double threadedFaceRadius, bool isInner)
    {
      return true;
    }
  }
}
