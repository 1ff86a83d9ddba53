/*
 * Watches one process's text output on a background thread and keeps the latest start, finish and
 * error messages in public fields for other code to poll. Start launches the reader once, DoWork
 * consumes lines until the stream ends, and Dispose drains leftover output and closes the reader.
 * Lines are recognised by a "Status1", "Status2", "Error1" or "Error2" prefix, and others are
 * ignored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Converter
{
  internal class ThreadWorker : IDisposable
  {
    private Process theParticularProcess;

    private Thread theParticularThread;

    private StreamReader theStreamToReadFrom;

    /// <summary>
    /// Each matching line overwrites the previous value, so only the latest message is kept.
    /// </summary>
    public string CurrentStart;

    public string CurrentFinish;

    public string CurrentError;

    public ThreadWorker(Process threadProcess, StreamReader threadStreamReader)
    {
      theParticularProcess = threadProcess;
      theStreamToReadFrom = threadStreamReader;
      CurrentStart = CurrentFinish = CurrentError = string.Empty;
    }

    public void Dispose()
    {
      // Blocks until the stream ends, so no output is left unread before closing.
      theStreamToReadFrom.ReadToEnd();
      theStreamToReadFrom.Close();
    }

    public void Start()
    {
      // A second call returns early, so each worker runs at most one reader thread.
      if (theParticularThread != null)
      {
        return;
      }

      theParticularThread = new Thread(DoWork);
      theParticularThread.Start();
    }

    public void DoWork()
    {
      while (true)
      {
        string str = theStreamToReadFrom.ReadLine();
        if (str == null)
        {
          break;
        }

        if (str.StartsWith("Status1"))
        {
          HandleFileStart(str);
        }
        else if (str.StartsWith("Status2"))
        {
          HandleFileFinish(str);
        }
        else if (str.StartsWith("Error1"))
        {
          HandleError(str);
        }
        else if (str.StartsWith("Error2"))
        {
          HandleError(str);
        }
      }
    }

    private void HandleError(string statusLine)
    {
      // Strips through the second ':', so "Error1:12:bad file" becomes "12:bad file" here and then
      // "bad file".
      CurrentError = statusLine.Remove(0, statusLine.IndexOf(":") + 1);
      CurrentError.Substring(0, CurrentError.IndexOf(':'));
      CurrentError = CurrentError.Remove(0, CurrentError.IndexOf(':') + 1);
    }

    private void HandleFileFinish(string statusLine)
    {
      // Uses the same two-colon stripping as HandleError.
      CurrentFinish = statusLine.Remove(0, statusLine.IndexOf(":") + 1);
      CurrentFinish.Substring(0, CurrentFinish.IndexOf(':'));
      CurrentFinish = CurrentFinish.Remove(0, CurrentFinish.IndexOf(':') + 1);
    }

    private void HandleFileStart(string statusLine)
    {
      CurrentStart = statusLine.Remove(0, statusLine.IndexOf(":") + 1);
      CurrentStart.Substring(0, CurrentStart.IndexOf(':'));
      CurrentStart = CurrentStart.Remove(0, CurrentStart.IndexOf(':') + 1);
    }
  }
}
