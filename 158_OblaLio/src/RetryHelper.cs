using System;
using System.Threading;
using Microsoft.Win32;

namespace OblaLio
{
	// This class provides one approach for calling a routine that may
	// fail with an exception, retrying the call a specified number of times,
	// with a small delay between failures.
	// When overloads are available, control is passed back if the call succeeds (No exception), or if
	// the exception doesn't fall into the given category.
	// Overloads that produce values are also provided.
	public static class RetryHelper
	{
		/// <summary>
		/// Shared Random, used to jitter the delays between attempts.
		/// </summary>
		private static readonly Random random = new Random();

		private static bool FilterOnType<TException>( Exception e ) where TException : Exception
		{
			return e is TException;
		}

		/// <summary>
		/// A null filter retries on every exception.
		/// </summary>
		private static bool FilterException( Exception e, Predicate<Exception> filter )
		{
			if ( filter == null )
				return true;
			return filter( e );
		}

		public static void Execute<TException>( int nAttempts, Task task )
			where TException : Exception
		{
			Execute( FilterOnType<TException>, nAttempts, task );
		}

		/// <summary>
		/// Attempts are numbered from 1, and the last attempt rethrows. nAttempts of 1 or less
		/// means a single try. Exceptions the filter rejects are rethrown at once.
		/// </summary>
		public static void Execute( Predicate<Exception> filter, int nAttempts, Task task )
		{
			for ( int i = 1; ; i++ )
			{
				try
				{
					task();
					return;
				}
				catch ( Exception e )
				{
					if ( !FilterException( e, filter ) )
						throw;

					if ( i >= nAttempts )
					{
						Error.DumpException( e, String.Format( "RetryHelper: giving up after {0} attempts.", nAttempts ) );
						throw;
					}

					// The wait grows linearly with the attempt number. Before the 2nd attempt it
					// is 131 to 462 ms, before the 3rd 635 to 966 ms.
					int increment = 504 * ( i - 1 );
					Thread.Sleep( random.Next( 131 + increment, 463 + increment ) );
				}
			}
		}

		public static bool TryExecute<TException>( int nAttempts, Task task )
			where TException : Exception
		{
			return TryExecute( FilterOnType<TException>, nAttempts, task );
		}

		/// <summary>
		/// Retryable failures become false, everything else propagates. The filter runs again on
		/// the final exception, which is the one that already passed it.
		/// </summary>
		public static bool TryExecute( Predicate<Exception> filter, int nAttempts, Task task )
		{
			try
			{
				Execute( filter, nAttempts, task );
				return true;
			}
			catch(Exception e)
			{
				if ( !FilterException( e, filter ) )
					throw;
				return false;
			}
		}

		public static TValue GetValue<TValue, TException>( int nAttempts, GetValue<TValue> getValue )
			where TException : Exception
		{
			return GetValue( FilterOnType<TException>, nAttempts, getValue );
		}


		/// <summary>
		/// Returns default(TValue) only if getValue runs without assigning; success always stores
		/// its result.
		/// </summary>
		public static TValue GetValue<TValue>( Predicate<Exception> filter, int nAttempts, GetValue<TValue> getValue )
		{
			TValue result = default( TValue );
			Execute( filter, nAttempts, delegate { result = getValue(); } );
			return result;
		}

		/// <summary>
		/// Will attempt to get a value while retrying, catching any exceptions of type TException.
		/// If an exception of type TException is never thrown, the value will be succesfully returned (even if no exception occurred).
		/// If an exception of type TException is thrown for all attempts, it will be caught and instead false will be returned.
		/// Exceptions of other types will be thrown normally.
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <typeparam name="TException"></typeparam>
		/// <param name="nAttempts"></param>
		/// <param name="getValue"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool TryGetValue<TValue, TException>( int nAttempts, GetValue<TValue> getValue, out TValue value )
			where TException : Exception
		{
			return TryGetValue( FilterOnType<TException>, nAttempts, getValue, out value );
		}

		/// <summary>
		/// Will attempt to get a value while retrying, catching any exceptions of type TException that pass the filter.
		/// If all exceptions pass the filter, then this is equivalent to the overload taking the exception only.
		/// If an exception passes the filter and is thrown for all attempts, it will be caught and instead false will be returned.
		/// Exceptions of other types, or that don't pass the filter, will be thrown normally.
		/// If you don't need the filter, you might prefer the overload omitting this parameter.
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="filter"></param>
		/// <param name="nAttempts"></param>
		/// <param name="getValue"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool TryGetValue<TValue>( Predicate<Exception> filter, int nAttempts, GetValue<TValue> getValue, out TValue value )
		{
			try
			{
				value = GetValue( filter, nAttempts, getValue );
				return true;
			}
			catch ( Exception e )
			{
				if ( !FilterException( e, filter ) )
					throw;
				return TryGetHelper.Failed( out value );
			}
		}
	}
}
