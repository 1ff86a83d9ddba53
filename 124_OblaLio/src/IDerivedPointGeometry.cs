using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a point object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedPointGeometry))]
   public interface IDerivedPointGeometry : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes
   {
      /// <summary>
      /// Create a derived IPointCurve object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived point to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An IPointCurve object that meets the requirements of this definition.</returns>
      IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace = false);

      /// <summary>
      /// Copy this derived object after setting its form to the specified one.
      /// </summary>
      /// <param name="context">The context to create the DerivedGeometry in.</param>
      /// <param name="newPoint">The point specifying the new form of the derived geometry.</param>
      /// <returns>A copy of this DerivedGeometry with its form set to the given point.</returns>
      IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint);

      /// <summary>
      /// Checks if this object should be discarded in favor of a new newly generated one.
      /// </summary>
      /// <param name="doc">The document to work with.</param>
      bool IsValidOrGetSurvivors(IDocument doc, out System.Collections.Generic.ICollection<IDerivedPointGeometry> survivors);
   }
}
