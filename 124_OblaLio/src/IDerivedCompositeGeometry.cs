using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a composite geometry that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedCompositeGeometry))]
   public interface IDerivedCompositeGeometry : IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>
   {
      /// <summary>
      /// List of derivedGeometry
      /// </summary>
      IDerivedGeometry[] Items { get; }
   }
}
