/*
 * Serializes callers on one shared monitor and counts entries separately for each thread, so a
 * thread can re-enter. The wait to acquire is bracketed by the DisposableLock start and done
 * calls.
 */
using System;
using System.Threading;

static class Lock
{
    [ThreadStatic]
    private static int m_count;
    private static object m_object = new object();
    public static void Enter()
    {
        OblaLio.DisposableLock.StartTryingToAcquireLock();
        try
        {
            System.Threading.Monitor.Enter(m_object);
        }
        finally
        {
            OblaLio.DisposableLock.DoneTryingToAcquireLock();
        }
        m_count++;
    }
    public static void Exit()
    {
        // A thread whose count is zero leaves the monitor alone, so extra Exit calls are ignored.
        if (m_count > 0)
        {
            m_count--;
            System.Threading.Monitor.Exit(m_object);
        }
    }
    public static bool IsLocked
    {
        get
        {
            return m_count > 0;
        }
    }
}
