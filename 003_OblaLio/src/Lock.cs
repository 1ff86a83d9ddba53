/*
 * Guards one shared monitor and counts each thread's nested holds; both Enter overloads report the
 * start and end of each attempt to DisposableLock, and a timed attempt that fails throws
 * LockTimeoutException.
 */
using System;
using System.Threading;
using OblaLio;

internal static class Lock
{
    public static void Enter(TimeSpan timeSpan)
    {
        DisposableLock.StartTryingToAcquireLock();
        try
        {
            if (Monitor.TryEnter(m_object, timeSpan))
            {
                m_count++;
            }
            else
                throw new LockTimeoutException("LockAcis", timeSpan);
        }
        finally
        {
            // Runs even when the attempt times out, so DisposableLock always hears that the
            // attempt ended.
            DisposableLock.DoneTryingToAcquireLock();
        }
    }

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
        // An Exit from a thread holding nothing is ignored.
        if (m_count > 0)
        {
            m_count--;
            Monitor.Exit(m_object);
        }
    }

    public static bool IsLocked
    {
        get
        {
            return m_count > 0;
        }
    }

    /// <summary>
    /// Thread-static, so IsLocked reports only the calling thread's holds.
    /// </summary>
    [ThreadStatic]
    private static int m_count;
    private readonly static Object m_object = new Object();
}
