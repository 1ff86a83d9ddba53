using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a trimmed curve object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedTrimmedCurveGeometry))]
   public interface IDerivedTrimmedCurveGeometry : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes
   {
      /// <summary>
      /// Create a derived ITrimmedCurve object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived trimmed curve to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An ITrimmedCurve object that meets the requirements of this definition.</returns>
      ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace = false);

      /// <summary>
      /// Checks if this object should be discarded in favor of a new newly generated one.
      /// </summary>
      /// <param name="doc">The document to work with.</param>
      bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedTrimmedCurveGeometry> survivors);
   }
}
