using System;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
   /// <summary>
   /// Represents a frame, including fallback, that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedFrame : IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedFrame>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
   {
      /// <summary>
      /// Create a derived IFrame object based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the derived object in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="forcePaperSpace">True to force this derived frame to be in paper space, false to only use paper space if required.</param>
      /// <returns>An IFrame object that meets the requirements of this definition.</returns>
      IFrame DerivedObject(IEvalContext context, bool forcePaperSpace);

      /// <summary>
      /// Create a copy of this derived object with the same spatial values, but no relation to the original.
      /// </summary>
      /// <param name="frame">The frame to set in the new object</param>
      /// <param name="context">The context to make the selections to offset the debug selectionEps in.  This will also remap the objects involved in the selections to the new context.</param>
      /// <param name="selectionEps">The selection epsilon to set in the new object</param>
      /// <returns>A copy of this object with the same frame set in it.</returns>
      IDerivedFrame CopyAndSetForm(IFrame frame, IEvalContext context, double? selectionEps);
   }
}
