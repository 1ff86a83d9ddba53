using OblaLio.Numeric;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a physical value (a double with units) that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   [XmlFallback(typeof(StubDerivedGeometry))]
   public interface IDerivedPhysicalValue : IDerivedValue<double>, IDerivedValue, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedValue<double>>, System.IEquatable<IDerivedValue<double>>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICanCreateParameterGroup, ICopyFreezeable<IDerivedValue<double>>
   {
      /// <summary>
      /// Create a derived PhysicalValueInfo object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <returns>A PhysicalValueInfo object that meets the requirements of this definition.</returns>
      PhysicalValueInfo GetValueInfo(IEvalContext context);
   }
}
