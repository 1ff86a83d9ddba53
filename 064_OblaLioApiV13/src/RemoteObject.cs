using System;
using System.Threading;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// Base for remote API objects; every call runs through Execute so licence, command and lock
	/// rules apply in one place.
	/// </summary>
	public abstract class RemoteObject : KeepAliveObject
	{
		/// <summary>
		/// Recursive policy lets an API call made from inside another API task reacquire the lock
		/// on the same thread instead of deadlocking.
		/// </summary>
		private static readonly ReaderWriterLockSlim apiLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		/// <summary>
		/// The lambda captures result, so the value set inside the locked, possibly marshalled task
		/// is read back after Execute returns.
		/// </summary>
		internal static T Result<T>(Access access, UseThread useThread, GetValue<T> getResult)
		{
			var result = default(T);
			Execute(access, useThread, () => result = getResult());
			return result;
		}

		internal static void Execute(Access access, UseThread useThread, Task task)
		{
			// The licence check comes before the write check, so an unlicensed caller fails even
			// for reads.
			License.CheckLicenseForApi();

			// Write access outside a command block throws before any lock or thread switch is
			// attempted.
			if (access == Access.Write && !Command.IsWriteBlock)
			{
				throw new InvalidOperationException("Modification API calls are only allowed inside a command.");
			}
			switch (useThread)
			{
				case UseThread.Main:
					// Locks are taken inside the main-thread delegate, so they are held by the
					// thread that runs the task.
					ExecuteOnMainThread(() => DoExecute(access, task));
					break;
				case UseThread.Any:
				default:
					DoExecute(access, task);
					break;
			}
		}

		internal static void ExecuteOnMainThread(Task task)
		{
			// A null task is ignored rather than dispatched.
			if (task == null) return;
			// Invoking while already on the main thread is skipped, so the task runs directly and
			// synchronously.
			if (InvokeHelper.InvokeRequired)
			{
				InvokeHelper.Invoke(task);
			}
			else
			{
				task();
			}
		}

		private static void DoExecute(Access access, Task task)
		{
			try
			{
				switch (access)
				{
					case Access.Read:
					{
						// The API lock is always taken before the traversal lock; keep this order
						// in every branch.
						using (new DisposableReaderWriterLock(apiLock, "API V13", LockType.Read))
						using (new OblaLio.Document.TraversalLock(LockType.Read))
						{
							task();
						}
						break;
					}
					// Any unlisted access value falls through to the full write locks.
					case Access.Write:
					default:
					{
						using (new DisposableReaderWriterLock(apiLock, "API V13", LockType.Write))
						using (new OblaLio.Document.TraversalLock(LockType.Write))
						{
							task();
						}
						break;
					}
					// Takes only the API write lock and leaves the document traversal lock
					// untouched.
					case Access.PermittedWrite:
					{
						using (new DisposableReaderWriterLock(apiLock, "API V13", LockType.Write))
						{
							task();
						}
						break;
					}
					case Access.ImmutableValue:
					{
						// these should always be thread-safe, don't require explicit locks
						task();
						break;
					}
				}
			}
			catch (OblaLio.LockedException e)
			{
				// Internal lock and impossibility failures are translated into API exceptions;
				// other exceptions pass through unchanged.
				throw new LockedException { OriginalMessage = e.Message };
			}
			catch (OblaLio.NotPossibleException)
			{
				throw Error.OperationFailed;
			}
		}

		protected void ExecuteCommand(OblaLio.Commands.ICommand command)
		{
			// A false result from the session becomes an exception, so callers never see a silent
			// failure.
			if (!OblaLio.UserInterface.Session.Current.ExecuteCommand(command))
			{
				throw new InvalidOperationException("It was not possible to complete the operation.");
			}
		}

		internal enum Access
		{
			Read,
			Write,
			PermittedWrite,
			ImmutableValue
		}

		internal enum UseThread
		{
			Main,
			Any
		}
	}
}
