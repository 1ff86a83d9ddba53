using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a projected point object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedProjectedPointGeometry))]
   public interface IDerivedProjectedPointGeometry : IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IHasTangent, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
   {
      /// <summary>
      /// Create a derived IPointCurve object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="plane">The plane to project the point onto.</param>
      /// <param name="forcePaperSpace">True to force this derived point to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An IPointCurve object that meets the requirements of this definition.</returns>
      IPointCurve GetDerivedGeometry(IEvalContext context, IPlane plane, bool forcePaperSpace);
   }
}
