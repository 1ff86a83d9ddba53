using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a geometry object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedGeometry))]
   public interface IDerivedGeometry : IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
   {
      /// <summary>
      /// Create a derived IGeometry object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived line to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An IGeometry object that meets the requirements of this definition.</returns>
      IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace = false);

      /// <summary>
      /// Test if another derived geometry is equivalent to this - i.e. they were created using the same logic and inputs so we can subsume the newer evaluation into this older one.
      /// </summary>
      /// <returns>True if our equivalent, false otherwise.</returns>
      bool Equivalent(IDerivedGeometry other);

      /// <summary>
      /// A copy that no longer follows the evaluations the predicate picks (frozen at their current geometry).
      /// </summary>
      new IDerivedGeometry GetFrozenCopy(IEvalContext context, System.Predicate<IEvaluation> freezePredicate);
   }

   /// <summary>
   /// Represents a typed geometry object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedGeometry<TGeometry> : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry> where TGeometry : IGeometry
   {
      /// <summary>
      /// Create a derived OblaLio.Geometry.IGeometry object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived line to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>A TGeometry object that meets the requirements of this definition.</returns>
      TGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace = false);
   }
}
