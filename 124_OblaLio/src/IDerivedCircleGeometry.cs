using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a circle geometry, including the possibility of a circle on a plane in space, that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedCircleGeometry))]
   public interface IDerivedCircleGeometry : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
   {
      /// <summary>
      /// Gets the projected side curves or null for the derived circle geometry
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="plane">An extra plane to get the projected side curves for</param>
      ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane);

      /// <summary>
      /// Create a derived ICircle object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived circle to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An ICircle object that meets the requirements of this definition.</returns>
      ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace);

      /// <summary>
      /// Create a derived ICircle object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="plane">Optional plane to produce Geometry on</param>
      /// <returns>An ICircle object that meets the requirements of this definition.</returns>
      ICircle GetDerivedGeometryByPlane(IEvalContext context, IPlane plane);
   }
}
