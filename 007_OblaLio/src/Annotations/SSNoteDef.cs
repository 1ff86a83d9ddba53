/*
 * Serializable note definition that creates its own text object, produces SSNote evaluations, and
 * keeps that text bound to itself when it is copied, deserialized or given a new id. The text is
 * created in the parent/frame constructor and in the copy constructor, and after deserialization
 * it is handed the saved document version. Evaluations are created here and retyped to ISSNote on
 * lookup.
 */
using System;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
  [Serializable]
  internal class SSNoteDef : NoteDef, ISSNoteDef
  {
    #region Construct

    /// <summary>
    /// Creates the text with this definition as its evaluation provider, so the text evaluates
    /// against this note.
    /// </summary>
    public SSNoteDef( IDefinition parent, IEvaluatedAnnotationFrame frame )
      : base( parent, frame, (ITextParagraphProperties) null )
    {
      text = Text.MakeText( (IEvaluationProvider<INote>) this );
    }

    public SSNoteDef( IDefinition parent, IEvaluatedAnnotationFrame frame,
                      bool setDefaultProperties )
      : base( parent, frame, setDefaultProperties )
    {
    }

    public SSNoteDef( IDefinition parent, IEvaluatedAnnotationFrame frame,
                      ITextParagraphProperties defaultTextProperties )
      : base( parent, frame, defaultTextProperties )
    {
    }

    /// <summary>
    /// Copy path used by Clone; the text is rebuilt from the other definition's text with this copy
    /// as provider, rather than shared between the two.
    /// </summary>
    protected SSNoteDef( SSNoteDef other )
      : base( other )
    {
      this.text = new Text( (Text) other.text, (IEvaluationProvider<INote>) this, true );
    }

    #endregion construct

    #region overrides of base

    public override void OnDeserialization( object sender )
    {
      int savedVersion;
      // Stays null when the document has no readable saved version, and the text is then told the
      // version is unknown.
      BuildVersion.MajorReleaseVersions? majorSaveVersion = null;
      if( OblaLio.Document.TryGetSavedVersion( this.Document, out savedVersion ) )
        majorSaveVersion = (BuildVersion.MajorReleaseVersions) savedVersion;
      if( text != null )
        text.OnDefinitionDeserialization( this, majorSaveVersion );
    }

    /// <summary>
    /// Hides the base method and casts its result to ISSNote; a null base result stays null.
    /// </summary>
    public new ISSNote GetEvaluation( IEvalContext context )
    {
      return (ISSNote) base.GetEvaluation( context );
    }

    #endregion

    /// <summary>
    /// Runs after the base has applied the new id, then re-parents the text to this definition; the
    /// null-conditional skips a missing text.
    /// </summary>
    protected override void IdChanged( ObjectId oldId, ObjectId newId )
    {
      base.IdChanged( oldId, newId );

      ( (Text) text )?.SetParent( (NoteDef) this );
    }

    public override IEvaluation CreateEvaluation( IEvalContext context )
    {
      return new SSNote( context, this );
    }

    public override IDefinition Clone()
    {
      return new SSNoteDef( this );
    }

    #region Serialization

    public override bool Update()
    {
      if( !base.Update() )
        return false;
      return true;
    }

    protected internal SSNoteDef( IDeserializationProxy proxy )
      : base( proxy )
    {
    }

    internal void SetObjectData( SSNoteDef_v1 data )
    {
    }

    /// <summary>
    /// Explicit layer-id implementation that reads and writes this definition's own LayerId.
    /// </summary>
    ObjectId IHasLayerDef.LayerId
    {
      get { return this.LayerId; }
      set { this.LayerId = value; }
    }

    #endregion
  }
}
