/*
 * Occurrence of an SS note seen through an instance transform, keeping little state of its own and
 * reading through to the master note. Frames are mapped between the master's space and this
 * occurrence's space with the master transforms, and evaluated frames are remapped between the two
 * evaluation contexts. Writes to the frame or evaluated frame land on the master.
 */
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  public class SSNoteOcc : NoteOcc, ISSNoteOcc
  {
    public SSNoteOcc( ITransformInstance instance, INote original )
      : base( instance, original )
    {
    }

    public new ISSNote Original
    {
      get { return (ISSNote) base.Original; }
    }

    public new ISSNote Master
    {
      get { return (ISSNote) base.Master; }
    }

    public IMoniker<ISSNote> GetTargetMoniker( IEvalContext sourceContext )
    {
      return this.GetMoniker<ISSNote>( sourceContext );
    }

    public IMoniker<ISSNote> Moniker
    {
      get { return this.GetMoniker<ISSNote>( this.Context ); }
    }

    public new ISSNoteDef Definition
    {
      get { return (ISSNoteDef) base.Definition; }
    }

    /// <summary>
    /// Nested occurrences take this occurrence as their original, so chains of instances are built
    /// one level at a time.
    /// </summary>
    public override IOccurrence CreateOccurrence( IInstance instance )
    {
      return new SSNoteOcc( (ITransformInstance) instance, this );
    }

    public override BoxUV PlaneBox => AnnotationHelper.GetPlaneBox( (INote) this );

    public override IFrame Frame
    {
      // Builds a new frame from the master's frame and TransformFromMaster; it is recomputed on
      // each read.
      get
      {
        return (IFrame) new Frame( ((IAnnotation) this.Master).Frame, this.TransformFromMaster );
      }
      // Maps the given frame back with TransformToMaster and stores it on the master, so the
      // change lands on the master note.
      set
      {
        ( (IAnnotation) this.Master ).Frame = (IFrame) new Frame( value, this.TransformToMaster );
      }
    }
    public override IEvaluatedAnnotationFrame EvaluatedFrame
    {
      get
      {
        // Copies the master's evaluated frame from the master's context into this context,
        // replacing each referenced evaluation with its equivalent occurrence along PathToMaster;
        // the copy comes back through the out parameter.
        IEvaluatedAnnotationFrame target = null;
        ((ICopyRemappable<IEvaluatedAnnotationFrame>)((IAnnotation)this.Master).EvaluatedFrame).TryCreateRemappedCopy(((IEvaluation)this.Master).Context, this.Context, (RemapEvaluation)(p => Occurrence.GetEquivalentOccurrence<IEvaluation, IInstance>(this.PathToMaster, p)), out target);
        return target;
      }
      set
      {
        // Reverse of the getter: references are mapped back to their masters and the copy is
        // assigned in the master's context.
        IEvaluatedAnnotationFrame target = null;
        ((ICopyRemappable<IEvaluatedAnnotationFrame>)value).TryCreateRemappedCopy(this.Context, ((IEvaluation)this.Master).Context, (RemapEvaluation)(p => Occurrence.GetMaster<IEvaluation>(p)), out target);
        ((IAnnotation)this.Master).EvaluatedFrame = target;
      }
    }

    /// <summary>
    /// Both scale factors come straight from the master.
    /// </summary>
    public override double TransformToModelScale => ( (IAnnotation) this.Master ).TransformToModelScale;

    public override double TransformFromModelScale => ( (IAnnotation) this.Master ).TransformFromModelScale;
  }
}
