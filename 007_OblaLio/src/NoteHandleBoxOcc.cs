/*
 * Represents a note handle box as it appears under a transform instance, returning its parent,
 * original and master with note-specific types. The parent cannot be set.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
   public class NoteHandleBoxOcc : TransformOcc, INoteHandleBoxOcc
   {
      public NoteHandleBoxOcc( ITransformInstance instance, INoteHandleBox original ) : base( instance, original )
      {
      }

      public new IAnnotation Parent
      {
         get { return (IAnnotation)base.Parent; }
         // Assigning the parent always throws ErrorNotSupported.
         set { throw ErrorNotSupported; }
      }

      public new INoteHandleBox Original
      {
         get { return (INoteHandleBox)base.Original; }
      }

      public new INoteHandleBox Master
      {
         get { return (INoteHandleBox)base.Master; }
      }

      public sealed override IOccurrence CreateOccurrence( IInstance instance )
      {
         // The new occurrence treats this one as its original; an instance that is not an
         // ITransformInstance fails the cast.
         return new NoteHandleBoxOcc( (ITransformInstance)instance, this );
      }
   }
}
