/*
 * Process-wide re-entrant monitor with a per-thread hold count. Enter wraps Monitor.Enter in
 * DisposableLock's start and done calls, and the done call runs even when Enter throws; it then
 * counts the hold. Exit releases the monitor only while the count is positive.
 */
using System;
using System.Threading;
using OblaLio;

internal static class Lock
{
   [ThreadStatic]
   private static int m_count;
   public static void Enter()
   {
      DisposableLock.StartTryingToAcquireLock();
      try
      {
         Monitor.Enter(m_object);
      }
      finally
      {
         DisposableLock.DoneTryingToAcquireLock();
      }
      m_count++;
   }

   public static void Exit()
   {
      if (m_count > 0)
      {
         m_count--;
         Monitor.Exit(m_object);
      }
   }

   public static bool IsLocked => m_count > 0;

   private static object m_object = new object();
}
