using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a projection of a trimmed geometry that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedProjectedTrimmedCurve))]
   public interface IDerivedProjectedTrimmedCurve : IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes
   {
      /// <summary>
      /// Create a derived ITrimmedCurve object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="plane">An optional plane to project this trimmed curve onto.</param>
      /// <param name="implicitSplineProjections">True to allow the projected geometry to be implicit spline, false to require it be exact.</param>
      /// <param name="forcePaperSpace">True to force this derived trimmed curve to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An ITrimmedCurve object that meets the requirements of this definition.</returns>
      ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace);
   }
}
