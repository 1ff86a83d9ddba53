/*
 * Keeps a stack of progress tasks so nested work reports progress as subtasks of its caller's
 * task. Start makes a root task when the stack is empty and otherwise a subtask of the top entry;
 * Push parks the current task before nested work, and Pop disposes the nested task and resumes the
 * parked one. Step calls the session's interrupt method when the session is interrupted before
 * advancing progress. The single instance, created on first access, subscribes to the current
 * session so each command completion or abort clears all tasks.
 */
using System;
using System.Collections.Generic;

using OblaLio.Commands;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
  public class TaskTracker : ITaskTracker
  {
    private IProgressTrackerTask currentTask = null;
    public static TaskTracker Instance { get => taskTracker ?? (taskTracker = new TaskTracker()); }

    public void Push()
    {
      if (currentTask == null)
      {
        return;
      }

      progressTrackerTasks.Push(currentTask);
      currentTask = null;
    }

    public void Pop()
    {
      if (currentTask != null)
      {
        currentTask.Dispose();
        currentTask = null;
      }

      if (progressTrackerTasks.Count > 0)
      {
        currentTask = progressTrackerTasks.Pop();
      }
    }

    public void Start(int numSteps)
    {
      // Starting over an active task runs Stop, which also empties the stack, so the new task is
      // then always a root task.
      if (currentTask != null)
      {
        Stop();
      }

      if (progressTrackerTasks.Count == 0)
      {
        currentTask = new ProgressTrackerTask("", numSteps, false);
      }
      else
      {
        currentTask = progressTrackerTasks.Peek().CreateSubTask(numSteps, null);
      }
    }

    public void Step()
    {
      if (Session.Current.Interrupted)
      {
        Session.Current.ModelerThrowInterruptException();
      }

      if (currentTask != null)
      {
        currentTask.Step();
      }
    }

    public void Stop()
    {
      while (currentTask != null || progressTrackerTasks.Count > 0)
      {
        Pop();
      }
    }

    private TaskTracker()
    {
      ((ISessionCore)Session.Current).CommandAborted += CommandAborted;
      ((ISessionCore)Session.Current).CommandCompleted += CommandCompleted;
    }

    private void CommandAborted(object sender, EventArgs e)
    {
      Stop();
    }

    private void CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      Stop();
    }

    readonly Stack<IProgressTrackerTask> progressTrackerTasks = new Stack<IProgressTrackerTask>();
    static TaskTracker taskTracker;
  }
}
