using System;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Unsupported;






namespace OblaLio.Api.V23.Unsupported
{
  /// <summary>
  /// This class represents a single status item.
  /// </summary>
  [Serializable]
  public class StatusItem
  {
    /// <summary>
    /// Immutable; fields are set only by the internal constructor, which keeps the item
    /// serializable as plain data.
    /// </summary>
    readonly string statusMessage;
    readonly StatusMessageType statusType;

    internal StatusItem( string message, StatusMessageType type )
    {
      statusMessage = message;
      statusType = type;
    }

    /// <summary>
    /// Message of status item.
    /// </summary>
    public string Message { get { return statusMessage; } }
    /// <summary>
    /// Type of status item.
    /// </summary>
    public StatusMessageType Type { get { return statusType; } }

  }
}
