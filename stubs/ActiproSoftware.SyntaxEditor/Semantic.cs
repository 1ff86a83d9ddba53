// Stand-in for the Windows Forms syntax editor's semantic parser service: requests queued and run on a worker thread
// by their processor, whose result is handed to the request's target.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ActiproSoftware.SyntaxEditor
{
    public enum SemanticParseFlags
    {
        None
    }

    public interface ISemanticParseData { }

    public interface ISemanticParserServiceProcessor
    {
        void Process(SemanticParserServiceRequest request);
    }

    public interface ISemanticParseDataTarget
    {
        void NotifySemanticParseComplete(SemanticParserServiceRequest request);
    }

    public class SemanticParserServiceRequest
    {
        public SemanticParserServiceRequest(int priority, Document document, TextRange parseTextRange, SemanticParseFlags flags,
            ISemanticParserServiceProcessor processor, ISemanticParseDataTarget target)
        {
            Priority = priority;
            Document = document;
            ParseTextRange = parseTextRange;
            Flags = flags;
            Processor = processor;
            SemanticParseDataTarget = target;
            ParseHashKey = Guid.NewGuid().ToString();
        }

        public int Priority { get; }
        public Document Document { get; }
        public TextRange ParseTextRange { get; }
        public SemanticParseFlags Flags { get; }
        public ISemanticParserServiceProcessor Processor { get; }
        public ISemanticParseDataTarget SemanticParseDataTarget { get; }
        public string ParseHashKey { get; }
        public ISemanticParseData SemanticParseData { get; set; }
    }

    public static class SemanticParserService
    {
        private static readonly object Lock = new object();
        private static readonly List<SemanticParserServiceRequest> Pending = new List<SemanticParserServiceRequest>();
        private static Thread _worker;
        private static bool _busy;

        public static bool IsRunning { get; private set; }
        public static bool IsBusy { get { lock (Lock) return _busy; } }
        public static int PendingRequestCount { get { lock (Lock) return Pending.Count; } }
        public static SemanticParserServiceRequest[] GetPendingRequests { get { lock (Lock) return Pending.ToArray(); } }

        public static void Start()
        {
            lock (Lock)
            {
                if (IsRunning) return;
                IsRunning = true;
                _worker = new Thread(Run) { IsBackground = true, Name = "SemanticParserService" };
                _worker.Start();
            }
        }

        public static void Stop()
        {
            lock (Lock)
            {
                IsRunning = false;
                Monitor.PulseAll(Lock);
            }
        }

        public static void Parse(SemanticParserServiceRequest request)
        {
            if (request == null) return;
            lock (Lock)
            {
                Pending.Add(request);
                Monitor.PulseAll(Lock);
            }
        }

        public static int RemovePendingRequests(string parseHashKey)
        {
            lock (Lock) return Pending.RemoveAll(r => r.ParseHashKey == parseHashKey);
        }

        public static bool HasPendingRequest(string parseHashKey)
        {
            lock (Lock) return Pending.Any(r => r.ParseHashKey == parseHashKey);
        }

        /// <summary>Runs the highest-priority (lowest number) request first.</summary>
        private static void Run()
        {
            while (true)
            {
                SemanticParserServiceRequest request;
                lock (Lock)
                {
                    while (IsRunning && Pending.Count == 0) Monitor.Wait(Lock);
                    if (!IsRunning) return;
                    request = Pending.OrderBy(r => r.Priority).First();
                    Pending.Remove(request);
                    _busy = true;
                }
                try
                {
                    request.Processor?.Process(request);
                    request.SemanticParseDataTarget?.NotifySemanticParseComplete(request);
                }
                catch (Exception)
                {
                    // A failing processor drops its request; the service keeps running.
                }
                finally
                {
                    lock (Lock) _busy = false;
                }
            }
        }
    }
}
