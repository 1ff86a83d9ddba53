/*
 * Event data for a committed command. A success carries the command's name, its type name and
 * whether an undo step was added; the shared Failed instance has Succeeded false and leaves the
 * other values unset.
 */
using System;

namespace OblaLio
{
  public class CommandCommittedEventArgs : EventArgs
  {
    private CommandCommittedEventArgs ( bool succeeded )
    {
      this.Succeeded = succeeded;
    }

    [ Obsolete ( "This constructor has now been deprecated in preference of providing the command type name in the constructor overload.") ]
    public CommandCommittedEventArgs ( string name, bool undoStepAdded )
      : this ( name, string.Empty, undoStepAdded )
    {
    }

    public CommandCommittedEventArgs ( string name, string commandTypeName, bool undoStepAdded )
      : this ( true )
    {
      Name = name;
      CommandTypeName = commandTypeName;
      UndoStepAdded = undoStepAdded;
    }

    public static readonly CommandCommittedEventArgs Failed = new CommandCommittedEventArgs ( false );

    public bool Succeeded { get; private set; }

    public string Name { get; private set; }

    public string CommandTypeName { get; private set; }

    public bool UndoStepAdded { get; private set; }
  }
}
