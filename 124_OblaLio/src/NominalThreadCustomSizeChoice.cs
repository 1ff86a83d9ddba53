namespace OblaLio
{
   using System;
   using System.Linq;

   using Geometry;

   /// <summary>
   /// Provides the size of a nominal thread
   /// </summary>
   [Serializable]
   public class NominalThreadCustomSizeChoice : NominalThreadSizeChoice
   {
      private double offset;
      /// <summary>
      /// Initializes a new instance of the <see cref="NominalThreadCustomSizeChoice"/> class.
      /// </summary>
      public NominalThreadCustomSizeChoice(double offset)
      {
         this.offset = offset;
      }

      /// <summary>
      /// This parameterless constructor leaves the offset at zero.
      /// </summary>
      protected NominalThreadCustomSizeChoice()
      {
      }

      /// <summary>
      /// Provides the type of size choice.
      /// </summary>
      public override NominalThreadType Type => NominalThreadType.Custom;

      /// <summary>
      /// The offset
      /// </summary>
      public double Offset => this.offset;

      /// <summary>
      /// Determines whether this size choice is the same as another.
      /// </summary>
      public override bool Equals(INominalThreadSizeChoice other)
      {
         // The base comparison runs first, so this only adds the offset check on top of it.
         if (!base.Equals(other))
            return false;
         var otherChoice = other as NominalThreadCustomSizeChoice;
         if (otherChoice is null)
            return false;

         // Offsets are compared within the double tolerance rather than exactly. This means
         // GetHashCode can differ for two choices that compare as equal.
         return Accuracy.EqualDoubles(this.offset, otherChoice.offset);
      }

      /// <summary>
      /// If this is able to calculate the offset reliably, return true and populate the offset.
      /// If this cannot calculate the offset reliably, return false.
      /// </summary>
      /// <param name="threadedNomFace">The nominal face</param>
      /// <param name="outwardAxis">The axis of rotational symmetry</param>
      /// <param name="pointOnNomFace">The location at which to the find the radius of the nominal face.</param>
      /// <param name="xDir">The x direction</param>
      /// <param name="isInner">If true, the threaded face is inner to the nominal face</param>
      /// <param name="oldFallbackData">The fallback data from the previous evaluation</param>
      /// <param name="signedOffset">The value of the offset from the nominal surface to the major diameter, signed such that negative means the thread extends outward from the nominal surface</param>
      /// <param name="newFallbackData">Fallback data for future evaluations</param>
      public override bool TryCalculateSignedOffset(INominalFace threadedNomFace, ILine outwardAxis, Point3D pointOnNomFace, Direction xDir, bool isInner, INominalThreadSizeChoiceFallbackData oldFallbackData, out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData)
      {
         double localOffset = this.Offset;
         // The sign of the stored offset is ignored, so only its magnitude matters. An inner
         // thread gets a positive value and an outer one a negative value; an offset of -0.5 or
         // 0.5 gives 0.5 when inner and -0.5 when outer.
         signedOffset = isInner ? Math.Abs(localOffset) : -Math.Abs(localOffset);
         // No fallback data is produced, because the offset depends only on the stored value and
         // not on the face geometry.
         newFallbackData = null;
         return true;
      }

      /// <summary>
      /// For cylindricalThread, determines whether the offset of this choice has changed since
      /// the last time the method was called with the given unknownData.
      /// This allows code to update faster in the case where this choice may vary, but has not
      /// in a particular run.
      /// </summary>
      public override bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData)
      {
         // The offset is fixed at construction, so it never differs from a previous evaluation.
         return false;
      }

      /// <summary>
      /// For cylindricalThread, determines whether the threadSpecification is compatible
      /// with the provided nominal faces (in the specified coordinate system).
      /// </summary>
      public override bool IsValidForThreadedFace(
         INominalFace threadedNomFace,
         ILine threadAxis,
         bool isInner)
      {
         // Inner threads are always accepted here, and the face radius is not checked for them.
         if (isInner)
            return true;
         // If the radius of the face about the axis cannot be found, the choice is reported as
         // invalid rather than assumed to fit.
         if (!NominalThreadGeometryHelper.TryGetFaceRadius((IDesignFace)threadedNomFace, threadAxis, out double threadedFaceRadius))
            return false;
         return this.IsValidForThreadedFaceRadius(threadedFaceRadius, isInner);
      }

      /// <summary>
      /// For cylindricalThread, determines whether the threadSpecification is compatible
      /// with the provided nominal face radius.
      /// </summary>
      public override bool IsValidForThreadedFaceRadius(
         double threadedFaceRadius,
         bool isInner)
      {
         if (isInner)
            return true;
         // An outer thread is valid only while the offset is smaller than the face radius within
         // the length tolerance. With radius 5 and offset 5 the difference is zero, so it is
         // rejected; with offset 4.9 it is accepted.
         return Accuracy.LengthIsPositive(Math.Abs(threadedFaceRadius) - Math.Abs(this.offset));
      }

      /// <summary>
      /// Gets the hash code of this object.
      /// </summary>
      public override int GetHashCode()
      {
         // This combines the base unknown-data hash with the raw offset bits.
         return base.GetUnknownDataHashCode() ^ this.offset.GetHashCode();
      }
   }
}
