/*
 * Records a position in an undo stream as the stream's state number, together with the stream's
 * target and a reversed flag. The stream is not held by the mark. Each member fetches it again
 * from StrideModeler.Instance by target. IsEmpty and IsDeleted compare the recorded state against
 * that stream, and GetRedoMark makes a new mark at the stream's current active state.
 */
namespace OblaLio
{
  using System.Diagnostics.CodeAnalysis;
  using System.Diagnostics.Contracts;
  using System.Runtime.CompilerServices;
  using StrideWrapper;

  public class StrideUndoMark : OblaLio.IUndoMark
  {
    private int m_target;
    private int m_state;
    private bool m_reversed;
    /// <summary>
    /// This is looked up again on every access, so each member works against whatever stream the
    /// modeler returns for m_target at that moment.
    /// </summary>
    private StrideUndoStream Stream => StrideModeler.Instance.GetUndoStream(this.m_target);

    public StrideUndoMark(int target, int state, bool reversed)
    {
      this.m_target = target;
      this.m_state = state;
      this.m_reversed = reversed;
    }

    /// <summary>
    /// Starts at the stream's current active state, and m_reversed keeps its default of false.
    /// </summary>
    public StrideUndoMark(int target)
    {
      this.m_target = target;
      this.m_state = this.Stream.ActiveState;
    }
    public void DeleteMarkAndOlder()
    {
      // If the state is already gone, the call does nothing, so calling it twice is harmless.
      if (this.Stream.ContainsState(this.m_state))
      {
        this.Stream.DeleteStateAndOlder(this.m_state);
      }
    }

    public virtual bool IsReversed => this.m_reversed;

    public virtual bool IsEmpty => this.m_state == this.Stream.ActiveState;

    public virtual bool IsDeleted => !this.Stream.ContainsState(this.m_state);

    public virtual int Target => this.m_target;
 
    public virtual int State => this.m_state;
 
    public StrideUndoMark GetRedoMark()
    {
      StrideUndoStream undoStream = StrideModeler.Instance.GetUndoStream(m_target);
      // For example, a mark at state 5 that is not reversed, taken after the stream has moved to
      // state 8, gives a mark at state 8 with reversed set to true.
      return new StrideUndoMark(m_target, undoStream.ActiveState, !this.m_reversed);
    }
 

    public override string ToString()
    {
      if (this.m_reversed)
      {
        return string.Format("StrideMark: from state {0}, reversed", this.m_state);
      }
      return string.Format("StrideMark: from state {0}", this.m_state);
    }

  }
}
