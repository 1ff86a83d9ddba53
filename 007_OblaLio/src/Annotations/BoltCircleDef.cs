/*
 * Defines a bolt-circle annotation that points at a pattern through a moniker and has no size of
 * its own. CreateEvaluation builds the BoltCircle evaluation, while the Evaluation properties
 * fetch the one already built from the document's evaluation context by Id. Saving writes the base
 * data and the pattern moniker, then tags the data as BoltCircleDef_v1. That proxy type later
 * hands the moniker back through SetObjectData.
 */
using System;
using System.Runtime.Serialization;

[assembly: CLSCompliant(true)]
namespace OblaLio.Annotations
{
  [Serializable]
  public class BoltCircleDef : AnnotationDef, IBoltCircleDef
  {
    /// <summary>
    /// Holds the pattern's moniker rather than the pattern itself; Update checks that it still
    /// resolves in the document.
    /// </summary>
    IMoniker< IPattern > pattern;

    /// <summary>
    /// New bolt circles start at a free frame placed on the world frame. The pattern must not be
    /// null, because its Moniker is read at once.
    /// </summary>
    public BoltCircleDef( IDefinition parent, IPattern pattern ) : base( parent, new FreeFrame( Geometry.Frame.World ) ) { this.pattern = pattern.Moniker; }
    protected BoltCircleDef( BoltCircleDef other ) : base( other ) { this.pattern = other.pattern; }
    public new IBoltCircle GetEvaluation( IEvalContext context ) { return (IBoltCircle)base.GetEvaluation( context ); }

    /// <summary>
    /// Width and Height are always 0 and their setters discard the value, so layout sees a
    /// zero-size annotation.
    /// </summary>
    public override double Width { get { return 0; } set { } }
    public override double Height { get { return 0; } set { } }
    public override void UpdateAnnotationLayout()
    {
      // DO NOTHING
      base.UpdateAnnotationLayout();
    }
    public sealed override IEvaluation CreateEvaluation( IEvalContext context ) { return new BoltCircle( context, this ); }
    public sealed override IDefinition Clone() { return new BoltCircleDef( this ); }
    public override bool Update()
    {
      // Update fails when the base update fails, when there is no pattern, or when the pattern
      // moniker cannot be resolved against Document from this definition.
      if (!base.Update())
        return false;
      return pattern != null && pattern.IsResolvable( Document, this );
    }

    // Serialization
    protected internal BoltCircleDef( Serialization.IDeserializationProxy proxy ) : base( proxy ) { }
    // GENERATED ONCE
    public new void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      base.GetObjectData( info, context );
      info.AddValue( "pattern", this.pattern );
      // Tagging the data with BoltCircleDef_v1 makes loading go through that proxy type, which
      // then passes the pattern back via SetObjectData.
      Serialization.DeserializationProxy.SetType( info, typeof( Serialization.BoltCircleDef_v1 ) );
    }

    internal void SetObjectData(Serialization.BoltCircleDef_v1 data)
    {
      this.pattern = data.pattern;
    }

    public override void OnDeserialization( object sender )
    {
      base.OnDeserialization( sender );

      int savedVersion;
      if (OblaLio.Document.TryGetSavedVersion(Document, out savedVersion))
      {
        // Move any one time deserialization here
      }
    }

    public IMoniker<IPattern> Pattern { get { return pattern; } }

    /// <summary>
    /// Returns null when there is no document, when there is no context, or when the context's
    /// evaluation for Id is not a BoltCircle. Both explicit Evaluation properties rely on this.
    /// </summary>
    private BoltCircle BoltCircleEvaluation
    {
      get
      {
        var doc = Document;
        if (doc == null)
          return null;
        var context = DocManager.Instance.GetContext(doc);
        if (context == null)
          return null;
        return context.GetEvaluation(Id) as BoltCircle;
      }
    }

    #region IEvaluationProvider<IBoltCircle> Members

    IBoltCircle IEvaluationProvider<IBoltCircle>.Evaluation { get { return BoltCircleEvaluation; } }

    #endregion

    #region IEvaluationProvider Members

    IEvaluation IEvaluationProvider.Evaluation { get { return BoltCircleEvaluation; } }

    #endregion

    #region IHasLayerDef Members

    ObjectId IHasLayerDef.LayerId
    {
      get
      {
        return base.LayerId;
      }
      set
      {
        base.LayerId = value;
      }
    }

    #endregion
  }
}
