/*
 * Keeps one map per open document from old object ids to the ids that replaced them, and puts each
 * change to it on the undo stack. Instance hands out one map per document runtime key and creates
 * it on first use. AddToMap and RemoveFromMap apply an AddToMapUndoAction at once and push its
 * inverse. AddToMap then passes each id change to the document's back-reference handling and to
 * the registered tables. The public methods hold a per-instance lock.
 */
using System.Collections.Generic;

namespace OblaLio
{
  public partial class ReplayIdMap
  {
    public int UpdateState { get; set; }

    public ObjectId CurrentState { get; private set; }

    /// <summary>
    /// Guarded by InstanceLock; keyed by runtime key, so the same document always gets the same
    /// map.
    /// </summary>
    private static readonly Dictionary < RuntimeDocumentKey, ReplayIdMap > Instances =
      new Dictionary < RuntimeDocumentKey, ReplayIdMap > ( );

    private static readonly object InstanceLock = new object ( );

    private readonly RuntimeDocumentKey _doc;

    private readonly HashSet < IReplayWrapperBackRefTable > _tables;

    private readonly Dictionary < ObjectId, ObjectId > _oldToNewMap;

    private readonly object _classLock;

    private ReplayIdMap ( IDocument doc )
    {
      _doc = doc.RuntimeKey;
      _tables = new HashSet < IReplayWrapperBackRefTable > ( );
      _oldToNewMap = new Dictionary < ObjectId, ObjectId > ( );
      _classLock = new object ( );
    }

    public static ReplayIdMap Instance ( IDocument doc )
    {
      lock ( InstanceLock )
      {
        if ( Instances.TryGetValue ( doc.RuntimeKey, out var retVal ) )
          return retVal;

        return Instances [ doc.RuntimeKey ] = new ReplayIdMap ( doc );
      }
    }

    public bool TryGetNewId ( ObjectId oldId, out ObjectId newId )
    {
      lock ( _classLock )
      {
        var wasMapped = false;

        // Follows chains to the end: with A→B and B→C, asking for A gives C and true; an unmapped
        // id comes back unchanged with false.
        while ( _oldToNewMap.TryGetValue ( oldId, out newId ) )
        {
          oldId = newId;
          wasMapped = true;
        }

        newId = oldId;

        return wasMapped;
      }
    }

    public void AddToMap ( Dictionary < ObjectId, ObjectId > oldToNewMap )
    {
      lock ( _classLock )
      {
        var undo = new AddToMapUndoAction ( this, oldToNewMap );
        undo.Apply ( );
        // The action is applied here, and its inverse, which removes the added keys, is pushed so
        // that an undo reverses this call.
        UndoManagerBase.Instance.AddUndoAction ( undo.GetRedoAction ( ), UndoActionType.Command );

        foreach ( var kvp in oldToNewMap )
        {
          var newDoc = DocManager.Instance.GetDocumentByRuntimeKey ( _doc );
          // If the document is no longer open the method returns, and the registered tables are
          // not updated either.
          if ( newDoc == null )
            return;

          DefinitionBackReferenceManagerHelper.HandleIdChanged ( kvp.Key, kvp.Value, newDoc );
        }


        foreach ( var table in _tables )
          table.UpdateIds ( oldToNewMap );
      }
    }

    public void RemoveFromMap ( ICollection < ObjectId > ids )
    {
      lock ( _classLock )
      {
        // Only ids that are currently mapped are collected, together with their targets, so the
        // pushed inverse can put exactly those pairs back.
        var toRemove = new Dictionary < ObjectId, ObjectId > ( );

        foreach ( var id in ids )
        {
          if ( _oldToNewMap.TryGetValue ( id, out var mappedId ) )
            toRemove [ id ] = mappedId;
        }

        var undo = new AddToMapUndoAction (
          this,
          new Dictionary < ObjectId, ObjectId > ( ),
          toRemove );
        undo.Apply ( );
        UndoManagerBase.Instance.AddUndoAction ( undo.GetRedoAction ( ), UndoActionType.Command );
      }
    }

    public void DocumentClosed ( )
    {
      // Only the table registrations are dropped; the id mapping and this instance stay in the
      // static dictionary.
      lock ( _classLock )
        _tables.Clear ( );
    }

    public void RegisterTable ( IReplayWrapperBackRefTable table )
    {
      lock ( _classLock )
        _tables.Add ( table );
    }

    private partial class AddToMapUndoAction : IUndoAction
    {
      private readonly Dictionary < ObjectId, ObjectId > _oldToNewMapAdd;

      private readonly ReplayIdMap _map;

      private readonly Dictionary < ObjectId, ObjectId > _oldToNewMapRemove;

      /// <summary>
      /// Adds the pairs and takes none out.
      /// </summary>
      public AddToMapUndoAction ( ReplayIdMap map, Dictionary < ObjectId, ObjectId > oldToNewMapAdd )
        : this ( map, oldToNewMapAdd, new Dictionary < ObjectId, ObjectId > ( ) )
      {
      }

      public AddToMapUndoAction (
        ReplayIdMap map,
        Dictionary < ObjectId, ObjectId > oldToNewMapAdd,
        Dictionary < ObjectId, ObjectId > oldToNewMapRemove )
      {
        _oldToNewMapAdd = oldToNewMapAdd;
        _oldToNewMapRemove = oldToNewMapRemove;
        _map = map;
      }

      /// <summary>
      /// Swaps the add and remove sets, so applying the result takes out what this action added and
      /// restores what it removed.
      /// </summary>
      public IUndoAction GetRedoAction ( )
      {
        return new AddToMapUndoAction ( _map, _oldToNewMapRemove, _oldToNewMapAdd );
      }

      public void Apply ( )
      {
        // Removal runs before addition, so a key that appears in both sets ends up mapped to its
        // add value.
        foreach ( var key in _oldToNewMapRemove.Keys )
          _map._oldToNewMap.Remove ( key );

        foreach ( var kvp in _oldToNewMapAdd )
          _map._oldToNewMap [ kvp.Key ] = kvp.Value;
      }
    }
  }
}
