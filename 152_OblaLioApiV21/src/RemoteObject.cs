using System;
using System.Threading;

namespace OblaLio.Api.V21
{
   /// <summary>
   /// Base class for remote objects, as V19's and V23's are written: every API call of this
   /// version runs through Result or Execute, which check the licence, cancellation and the write
   /// rule, take the API lock and the document traversal lock the access needs, and move the call
   /// to the main thread when asked. This version has no write block of its own: a write is
   /// allowed while an API command is in progress.
   /// </summary>
   public abstract class RemoteObject : MarshalByRefObject
   {
      /// <summary>
      /// This lock is shared by every API call of this version. Recursion is allowed so that
      /// nested API calls on the same thread do not deadlock.
      /// </summary>
      private static readonly ReaderWriterLockSlim apiLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

      /// <summary>
      /// Executes the specified <paramref name="getResult"/> in a protected mode and returns its result.
      /// </summary>
      internal static T Result<T>(Access access, UseThread useThread, GetValue<T> getResult)
      {
         T result = default(T);
         Execute(access, useThread, new Task(() => result = getResult()));
         return result;
      }

      /// <summary>
      /// Executes the specified <paramref name="task"/> in a protected mode.
      /// </summary>
      internal static void Execute(Access access, UseThread useThread, Task task)
      {
         // Licence, cancellation, user interrupt, then the write rule, all before any lock is
         // taken or the thread is switched.
         if (!OblaLio.License.Instance.LicensedForAPI)
            throw new InvalidOperationException("This copy of OblaLio is not licensed for the specified operation.");
         CancellationBlock.ThrowIfCancellationRequested();
         if (UserInterface.Session.Current.Interrupted)
            throw new OperationCanceledException("The user interrupted the operation.");
         if (access == Access.Write && !UserInterface.Session.Current.ApiCommandIsInProgress)
            throw new InvalidOperationException("Modification API calls are only allowed inside a command.");
         switch (useThread)
         {
            case UseThread.Main:
               ExecuteOnMainThread(new Task(() => DoExecute(access, task)));
               break;
            case UseThread.Any:
            default:
               DoExecute(access, new Task(() =>
               {
                  using (new SetFlag(UserInterface.ScriptHelper.RunningCoreApiOnAnyThread, true, true))
                     task.Invoke();
               }));
               break;
         }
      }

      /// <summary>
      /// Runs synchronously on the main thread, using Invoke when the caller is on another
      /// thread. A null task is ignored.
      /// </summary>
      internal static void ExecuteOnMainThread(Task task)
      {
         if (task == null) return;
         if (InvokeHelper.InvokeRequired)
            InvokeHelper.Invoke(task);
         else
            task();
      }

      private static void DoExecute(Access access, Task task)
      {
         try
         {
            switch (access)
            {
               case Access.Read:
                  using (var apiReadLock = new DisposableReaderWriterLock(apiLock, "API V21", LockType.Read))
                  using (OblaLio.Document.TraversalLock traversalLock = new OblaLio.Document.TraversalLock(LockType.Read))
                     task();
                  break;
               case Access.PermittedWrite:
                  using (var apiWriteLock = new DisposableReaderWriterLock(apiLock, "API V21", LockType.Write))
                     task();
                  break;
               case Access.ImmutableValue:
                  task();
                  break;
               default:
                  // The traversal lock waits 100 and throws on timeout; both locks are released
                  // and taken again until the write gets through.
                  for (; ; )
                  {
                     try
                     {
                        using (var apiWriteLock = new DisposableReaderWriterLock(apiLock, "API V21", LockType.Write))
                        using (OblaLio.Document.TraversalLock traversalLock = new OblaLio.Document.TraversalLock(LockType.Write, 100))
                           task();
                        break;
                     }
                     catch (LockTimeoutException) { }
                  }
                  break;
            }
         }
         catch (OblaLio.LockedException e)
         {
            // The program's lock failure becomes the API's, which callers can read the message of.
            throw new LockedException { OriginalMessage = e.Message };
         }
         catch (NotPossibleException)
         {
            throw Error.OperationFailed;
         }
      }

      /// <summary>
      /// Defines the level of access to the document that is required by the calling method.
      /// </summary>
      internal enum Access
      {
         /// <summary>
         /// Indicates that the method only needs read-only access to the document.
         /// </summary>
         Read,
         /// <summary>
         /// Indicates that the method modifies the document.
         /// </summary>
         Write,
         /// <summary>
         /// Indicates that the method creates a temporary document in the translation thread.
         /// This access implies reading the parameter but permits a write lock to be obtained momentarily.
         /// </summary>
         PermittedWrite,
         /// <summary>
         /// Indicates that the method does not require any access to the document.
         /// </summary>
         ImmutableValue
      }

      /// <summary>
      /// Defines the thread that is required to complete a task successfully.
      /// </summary>
      internal enum UseThread
      {
         Main,
         Any
      }
   }
}
