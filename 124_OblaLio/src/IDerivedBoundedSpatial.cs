using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a bounded spatial object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedBoundedSpatial))]
   public interface IDerivedBoundedSpatial : IDerivedSpatial, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
   {
      /// <summary>
      /// Create a derived bounded spatial object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived bounded spatial to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <param name="transform">If tranform is Identity matrix, then result stored in GlobalSpace. In another case result stored in LocalSpace and transform is expected to be used to transform result to GlobalSpace/>.</param>
      /// <returns>An IBoundedSpa object that meets the requirements of this definition.</returns>
      IBoundedSpatialWithExtremePointsAndSpan GetDerivedBoundedSpatial(IEvalContext context, bool forcePaperSpace, out Matrix transform);

      /// <summary>
      /// Returns the cache state of the current geometry
      /// </summary>
      /// <param name="context">The context to get the cache state with.</param>
      IUpdateState GetUpdateState(IEvalContext context);
   }
}
