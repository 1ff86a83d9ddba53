/*
 * Gives scripts static entry points into the host application: posting status messages at three
 * severities, clearing the active scripting environment's output, and reading the status queue as
 * StatusMessage snapshots whose types are mapped through StatusMessageTypeHelper. The list is
 * rebuilt on every read, so LatestStatusMessage copies the whole history just to return its last
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using ApiGeometry = OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    public class ApplicationHelper
    {
        public static void ExecuteFunctionOnMainThread(Action func)
        {
            ScriptHelper.ExecuteAllOnMainThread(() => func());
        }

      public static void ReportError(string message)
      {
          Application.ReportStatus(message, StatusMessageType.Error, null);
      }

      public static void ReportWarning(string message)
      {
          Application.ReportStatus(message, StatusMessageType.Warning, null);
      }

      public static void ReportInformation(string message)
      {
          Application.ReportStatus(message, StatusMessageType.Information, null);
      }

      public static void ClearOutput()
      {
          OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ClearOutput();
      }

      public static ICollection<StatusMessage> StatusHistory
      {
          get
          {
              // A new list is built on each get, so callers can change it without touching the
              // queue, and a null queue history yields an empty list rather than null.
              var history = new System.Collections.Generic.List<StatusMessage>();
              if (OblaLio.StatusQueue.History == null)
                  return history;

              foreach (var msg in OblaLio.StatusQueue.History)
              {
                  history.Add(new StatusMessage(msg.Message, StatusMessageTypeHelper.GetExternalType(msg.Type)));
              }
              return history;
          }
      }

      public static StatusMessage LatestStatusMessage
      {
          // LastOrDefault gives null when the history is empty.
          get { return StatusHistory.LastOrDefault(); }
      }
    }

  public class StatusMessage
  {
    internal StatusMessage(string message, StatusMessageType type)
    {
      Message = message;
      MessageType = type;
    }

    public string Message { get; private set; }
    public StatusMessageType MessageType { get; private set; }
  }
}
