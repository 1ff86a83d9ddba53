using OblaLio;

/// <summary>
/// Ties an undo point to a kernel history stream, a state id within it, and the model partition it
/// applies to; it never frees the stream pointer.
/// </summary>
unsafe class AcisUndoMark : IUndoMark
{
  HISTORY_STREAM* history;
  int             stateId;
  int             partition;

  public AcisUndoMark(int part, HISTORY_STREAM* stream, int id)
  {
    this.history = stream;
    this.stateId = id;
    this.partition = part;
  }

  public HISTORY_STREAM* History()
  {
    return history;
  }

  public int StateId()
  {
    return stateId;
  }

  /// <summary>
  /// A mark tied to no history stream: there is no kernel state to go back to.
  /// </summary>
  public virtual bool IsEmpty
  {
    get
    {
      return history == null;
    }
  }

  /// <summary>
  /// Set by the modeler when it deletes the mark (DeleteMarkAndOlder, DeleteAllMarks).
  /// </summary>
  public virtual bool IsDeleted
  {
    get
    {
      return deleted;
    }
  }

  internal bool deleted;

  /// <summary>
  /// Reports the partition given at construction, so callers can route the undo to that partition.
  /// </summary>
  public virtual int Target
  {
    get
    {
      return partition;
    }
  }

};
