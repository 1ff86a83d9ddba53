using OblaLio.Numeric;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a value object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedValue : IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>
   {
      /// <summary>
      /// Create a derived ValueInfo object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      ValueInfo GetValueInfo(IEvalContext context);
   }

   /// <summary>
   /// Represents a typed value object that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedValue<TValue> : IDerivedValue, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedValue<TValue>>, System.IEquatable<IDerivedValue<TValue>>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICanCreateParameterGroup, ICopyFreezeable<IDerivedValue<TValue>> where TValue : struct
   {
      /// <summary>
      /// Create a derived Value object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      System.Nullable<TValue> GetValue(IEvalContext context);

      /// <summary>
      /// Create a derived ValueInfo&lt;TValue&gt; object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      ValueInfo<TValue> GetValueInfo(IEvalContext context);

      /// <summary>
      /// Aggregator for combining values from multiple designs (i.e. edges) into a single value.
      /// </summary>
      System.Func<TValue, TValue, TValue> Aggregator { get; }

      /// <summary>
      /// Gets a frozen copy of this derived value.  All objects in the evaluation containing this value will be frozen per predicate and this value will be minted in that new evaluation.
      /// </summary>
      /// <param name="evalContext"></param>
      /// <param name="freezePredicate"></param>
      IDerivedValue<TValue> GetFrozenCopy(IEvalContext evalContext, System.Predicate<IEvaluation> freezePredicate);
   }
}
