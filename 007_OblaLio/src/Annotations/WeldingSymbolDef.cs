/*
 * Holds the stored state of a welding symbol: its text run properties and an ordered list of
 * reference lines, which starts with one default line and never drops below one through
 * RemoveReferenceLine. Every successful mutation calls Backup before changing anything.
 * Serialization writes both fields and names WeldingSymbolDef_v1 as the type to read them back
 * through, and SetObjectData restores them. The matching evaluation is found by this definition's
 * Id in the document's context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations {
  [Serializable]
  public class WeldingSymbolDef : AnnotationDef, IWeldingSymbolDef, IHasLayerDef, IEvaluationProvider<IWeldingSymbol>, IEvaluationProvider, ISerializable {
    public WeldingSymbolDef( IDefinition parent, IEvaluatedAnnotationFrame frame )
      : base( parent, frame ) {
      textProperties = new TextRunProperties( TextParagraphProperties.DefaultParagraphProperties.TextProperties, null );
      referenceLines = new List<IReferenceLine>();
      referenceLines.Add( new ReferenceLine() );
    }
    /// <summary>
    /// The text properties are copied, and the list is a new list holding the same reference line
    /// objects as the source.
    /// </summary>
    protected WeldingSymbolDef( WeldingSymbolDef other )
      : base( other ) {
      textProperties = new TextRunProperties( other.textProperties, null );
      referenceLines = new List<IReferenceLine>( other.referenceLines );
    }
    public IWeldingSymbol GetEvaluation( IEvalContext context ) {
      return (IWeldingSymbol)base.GetEvaluation( context );
    }
    /// <summary>
    /// Size is derived from the layout, so Width and Height read 0 and writes are ignored.
    /// </summary>
    public override double Width {
      get {
        return 0;
      }
      set {
        // no settable width or height
      }
    }
    public override double Height {
      get {
        return 0;
      }
      set {
        // no settable width or height
      }
    }
    public override void UpdateAnnotationLayout() {
      base.UpdateAnnotationLayout();
    }
    public sealed override IEvaluation CreateEvaluation( IEvalContext context ) {
      return new WeldingSymbol( context, this );
    }
    public sealed override IDefinition Clone() {
      return new WeldingSymbolDef( this );
    }
    public override bool Update() {
      if ( !base.Update() )
        return false;
      return true;
    }

    #region Object construction and serialization support
    protected internal WeldingSymbolDef( Serialization.IDeserializationProxy proxy )
      : base( proxy ) {
    }
    public void GetObjectData( SerializationInfo info, StreamingContext context ) {
      base.GetObjectData( info, context );
      info.AddValue( "textProperties", textProperties );
      info.AddValue( "referenceLines_Values", referenceLines.ToArray() );
      DeserializationProxy.SetType( info, typeof( WeldingSymbolDef_v1 ) );
    }
    internal void SetObjectData( WeldingSymbolDef_v1 data ) {
      textProperties = data.textProperties;
      referenceLines = new List<IReferenceLine>( data.referenceLines_Values );
    }
    public override void OnDeserialization( object sender ) {
      base.OnDeserialization( sender );
      int version;
      if ( OblaLio.Document.TryGetSavedVersion( Document, out version ) ) {
      }
    }
    #endregion
    #region IWeldingSymbol Members
    public ITextRunProperties TextProperties {
      get { return textProperties; }
      // A value that is not a TextRunProperties is stored as null.
      set { Backup(); textProperties = value as TextRunProperties; }
    }
    public IEnumerable<IReferenceLine> ReferenceLines {
      get {
        foreach ( var line in referenceLines )
          yield return line;
      }
    }
    public int ReferenceLinesCount {
      get { return referenceLines.Count; }
    }
    /// <summary>
    /// Out-of-range indexes and null values are ignored without a backup. The getter, by contrast,
    /// throws for a bad index as List does.
    /// </summary>
    public IReferenceLine this[int index] {
      get { return referenceLines[index]; }
      set {
        if ( index > -1 && index < referenceLines.Count && value != null ) {
          Backup();
          referenceLines[index] = value;
        }
      }
    }
    /// <summary>
    /// Returns -1 when the line is not in the list.
    /// </summary>
    public int this[IReferenceLine referenceLine] {
      get {
        return referenceLines.IndexOf( referenceLine );
      }
    }
    /// <summary>
    /// Null and lines already in the list are rejected, so each line object appears at most once.
    /// </summary>
    public bool AddReferenceLine( IReferenceLine referenceLine ) {
      if ( referenceLine != null && !referenceLines.Contains( referenceLine ) ) {
        Backup();
        referenceLines.Add( referenceLine );
        return true;
      }
      return false;
    }
    /// <summary>
    /// Fails when the index is out of range or only one line is left.
    /// </summary>
    public bool RemoveReferenceLine( int index ) {
      if ( index > -1 && index < referenceLines.Count
        && referenceLines.Count > 1 ) {
        Backup();
        referenceLines.RemoveAt( index );
        return true;
      }
      return false;
    }
    /// <summary>
    /// After the removal the list is one shorter. With three lines, moving index 0 to 2 leaves two
    /// lines, so newIndex equals Count and the line is appended at the end. Moving index 2 to 0
    /// inserts it at the front.
    /// </summary>
    public bool MoveReferenceLine( int oldIndex, int newIndex ) {
      if ( referenceLines.Count > 1
        && oldIndex > -1 && oldIndex < referenceLines.Count
        && newIndex > -1 && newIndex < referenceLines.Count
        && oldIndex != newIndex ) {
        Backup();
        var moveThis = referenceLines[oldIndex];
        referenceLines.RemoveAt( oldIndex );
        if ( newIndex == referenceLines.Count )
          referenceLines.Add( moveThis );
        else
          referenceLines.Insert( newIndex, moveThis );
        return true;
      }
      return false;
    }
    TextRunProperties textProperties;
    List<IReferenceLine> referenceLines;
    #endregion

    #region IEvaluationProvider<WeldingSymbol> Members

    /// <summary>
    /// Returns null when the definition has no document or the document has no context.
    /// </summary>
    private WeldingSymbol WeldingSymbolEvaluation {
      get {
        var document = Document;
        if ( document == null ) return null;
        var context = DocManager.Instance.GetContext( document );
        if ( context == null ) return null;
        return context.GetEvaluation( Id ) as WeldingSymbol;
      }
    }

    IWeldingSymbol IEvaluationProvider<IWeldingSymbol>.Evaluation {
      get { return WeldingSymbolEvaluation; }
    }

    IEvaluation IEvaluationProvider.Evaluation {
      get { return WeldingSymbolEvaluation; }
    }
    #endregion


    #region IHasLayerDef Members
    ObjectId IHasLayerDef.LayerId {
      get {
        return LayerId;
      }
      set {
        LayerId = value;
      }
    }
    #endregion
  }
}
