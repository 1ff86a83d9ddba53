using System.Collections.Generic;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// Owns the streams that live as long as the program (the trace log file the start opens) and closes them when the
    /// program ends, from its finalizer. The closing holds <see cref="Padlock"/>, which the trace flush thread takes
    /// too, so a flush never runs while the log is being closed, and none runs once <see cref="IsClosed"/> is set.
    /// </summary>
    public sealed class StaticStreamResourceManager
    {
        private static readonly StaticStreamResourceManager instance = new StaticStreamResourceManager();

        private readonly List<StreamWriter> streams = new List<StreamWriter>();

        private StaticStreamResourceManager()
        {
        }

        ~StaticStreamResourceManager()
        {
            lock (Padlock)
            {
                IsClosed = true;
                foreach (StreamWriter stream in streams)
                {
                    try
                    {
                        stream.Flush();
                        stream.Close();
                    }
                    catch (System.Exception)
                    {
                        // The process is ending: a stream that cannot be written any more is left as it is.
                    }
                }
                streams.Clear();
            }
        }

        /// <summary>
        /// The one manager.
        /// </summary>
        public static StaticStreamResourceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Held while the streams are flushed or closed.
        /// </summary>
        public static readonly object Padlock = new object();

        /// <summary>
        /// True once the streams have been closed.
        /// </summary>
        public static bool IsClosed { get; private set; }

        /// <summary>
        /// Takes the stream into the manager's care: it is closed when the program ends.
        /// </summary>
        public void AddStream(StreamWriter stream)
        {
            lock (Padlock)
            {
                streams.Add(stream);
            }
        }
    }
}
