using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a face geometry that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedFaceGeometry))]
   public interface IDerivedFaceGeometry : IDerivedGeometry, IDerivedObject, IHasDeterminants, OblaLio.ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
   {
      /// <summary>
      /// Create a derived IFace object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived line to be in paper space, false to only use paper space if required.  Some users (such as CenterLine replacement) will only work in model space, setting this to false increases the chance success.</param>
      /// <returns>An IFace object that meets the requirements of this definition.</returns>
      IFace GetDerivedGeometry(IEvalContext context, bool forcePaperSpace);
   }
}
