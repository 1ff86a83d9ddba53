/*
 * A definition that refers to another definition, its subject, by object id. The id is written
 * under "subjectId" with WrapperDef_v1 as the proxy type and read back through that proxy.
 * RemapContents, AdjustObjectIds and WalkObjectIds keep it current. Subject is looked up in the
 * document on every access; when it no longer resolves, SurvivingSubjects and Update fall back to
 * the document's survivors of that id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
  [ Serializable ]
  public abstract class WrapperDef : DefinitionWithUpdate, ISerializable, IWrapperDef
  {
    private ObjectId subjectId;

    private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

    protected internal WrapperDef( Serialization.IDeserializationProxy proxy )
      : base( proxy )
    {
    }

    /// <summary>
    /// WrapperDef lists ISerializable itself, so calls through that interface reach this method and
    /// not the hidden base one.
    /// </summary>
    public new void GetObjectData ( SerializationInfo info, StreamingContext context )
    {
      base.GetObjectData ( info, context );
      info.AddValue ( "subjectId", SubjectId );
      Serialization.DeserializationProxy.SetType ( info, typeof ( Serialization.WrapperDef_v1 ) );
    }

    internal void SetObjectData ( Serialization.WrapperDef_v1 data )
    {
      subjectId = data.subjectId;
    }

    public new Action RemapContents ( DefinitionIdMapping mapping )
    {
      var action = base.RemapContents ( mapping );
      // The id is remapped after the base has remapped its own contents; the base's action is
      // returned unchanged.
      mapping.RemapId ( ref subjectId );
      return action;
    }


    protected IWrapperDef IWrapperDef => this;

    protected WrapperDef ( IDefinition parent, IDefinition subject ) : base ( parent )
    {
      subjectId = subject.Id;
    }

    protected WrapperDef ( WrapperDef other ) : base ( other )
    {
      subjectId = other.SubjectId;
    }

    protected internal override void WalkObjectIds ( Action < ObjectId > action )
    {
      base.WalkObjectIds ( action );

      action ( SubjectId );
    }

    protected internal override void AdjustObjectIds ( Converter < ObjectId, ObjectId > convertOldIdToNewId )
    {
      base.AdjustObjectIds ( convertOldIdToNewId );

      subjectId = convertOldIdToNewId ( subjectId );
    }


    protected ObjectId SubjectId => subjectId;

    public new IWrapper GetEvaluation ( IEvalContext context )
    {
      return ( IWrapper ) base.GetEvaluation ( context );
    }

    public IDefinition Subject => Document.GetDefinition ( SubjectId );

    public ICollection < IDefinition > SurvivingSubjects
    {
      get
      {
        var subject = Subject;

        // A subject that resolves is returned alone. Otherwise only explicit survivors that still
        // resolve are returned, or a shared empty collection when there are none.
        if ( subject != null )
          return CollectionHelper.Create ( subject );

        var doc = Document;

        var ids = doc.GetExplicitSurvivorsOnly ( SubjectId );
        if ( ids.Count == 0 )
          return EmptyCollection < IDefinition >.Default;

        var subjects = new List < IDefinition > ( );
        foreach ( var id in ids )
        {
          var newSubject = doc.GetDefinition ( id );
          if ( newSubject != null )
            subjects.Add ( newSubject );
        }

        return subjects;
      }
    }

    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker ()
    {
      return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker ();
    }

    public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

    /// <summary>
    /// Succeeds when the base update succeeds and the subject resolves, or when it does not resolve
    /// but has survivors; in that last case subjectDef is null even though the result is true.
    /// </summary>
    protected virtual bool Update ( out IDefinition subjectDef )
    {
      if ( !base.Update ( ) )
      {
        subjectDef = null;
        return false;
      }

      var doc = Document;
      subjectDef = doc.GetDefinition ( SubjectId );
      if ( subjectDef != null )
        return true;

      // Uses GetSurvivors, while SurvivingSubjects uses GetExplicitSurvivorsOnly.
      return doc.GetSurvivors ( SubjectId ).Count > 0;
    }

    public sealed override bool Update ()
    {
      return Update ( out _ );
    }

    protected override StringFormat StringFormat
    {
      get
      {
        var result = base.StringFormat;
        try
        {
          // Any exception from adding the id is swallowed, so the base format is still returned.
          result.AddProperty ( "subjectId", SubjectId );
        }
        catch ( Exception )
        {
        }

        return result;
      }
    }
  }
}
