/*
 * ReplayResults holds the outcome of a replayed script block. A stored exception marks failure,
 * and status events supply a fallback warning text. The IDs of created, modified and deleted
 * objects come from a command tracker and are turned into document objects lazily. UpdateInfo has
 * to run before any created, modified or deleted objects are read, because Complete reads `_info`.
 * Calling UpdateInfo again resets the cached sets, so the next read rebuilds them.
 * EmptyReplayResults reports the same status properties but returns only empty collections.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.Commands.Scripting;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class ReplayResults : IReplayResult_Legacy, IReplayEvalResults, IBlockResult
    {
        #region Fields
        private ICommandInfo _info;
        private bool _completed;
        private ICollection<IDocObject> _created;
        private ICollection<IDocObject> _modified;
        private ICollection<IDocObject> _deleted;
        private string _warningMessage;
        #endregion

        /// <summary>
        /// An explicitly set non-empty message wins. Otherwise the text of the first status event
        /// with a non-empty message and type Message is used, or an empty string when there is none
        /// or StatusEvents is null.
        /// </summary>
        public string WarningMessage
        {
            get 
            { 
                if (!String.IsNullOrEmpty(_warningMessage))
                {
                    return _warningMessage;
                }
                if (StatusEvents == null)
                { 
                    return String.Empty;
                }
                var status = StatusEvents.FirstOrDefault(e => !String.IsNullOrEmpty(e.Message) && e.Type == OblaLio.StatusMessageType.Message);
                if (status == null)
                {
                    return String.Empty;
                }
                return status.Message;
            }
            set { _warningMessage = value; }
        }

        #region Properties      
        public Exception Exception { get; set; }
        public IList<IStatusLog> StatusEvents { get; set; }
        /// <summary>
        /// Only the exception decides success; status events never make a result fail.
        /// </summary>
        public bool Success { get { return Exception == null; } }
        public string ErrorMessage 
        { 
            get 
            { 
                if (Exception != null) 
                {
                    // An exception with an empty message still yields a non-empty error text.
                    return String.IsNullOrEmpty(Exception.Message) ? "Command Failed" : Exception.Message;
                }

                return String.Empty;
            } 
        }
        #endregion

        /// <summary>
        /// Each access calls Complete, which builds the three sets only on the first read after
        /// UpdateInfo.
        /// </summary>
        private ICollection<IDocObject> Created
        {
            get
            {
                Complete();
                return _created;
            }
        }
               
        private ICollection<IDocObject> Modified
        {
            get 
            {
                Complete();
                return _modified;
            }
        }
                
        private ICollection<IDocObject> Deleted
        {
            get 
            {
                Complete();
                return _deleted;
            }
        }

        #region Methods
        /// <summary>
        /// OfType skips objects that are not T, and ToList returns a new list on every call, so
        /// callers cannot change the cached set.
        /// </summary>
        public ICollection<T> GetCreated<T>() 
        {
            return Created.OfType<T>().ToList();
        }       
        
        public ICollection<T> GetModified<T>() 
        {
            return Modified.OfType<T>().ToList();
        }

        public ICollection<T> GetDeleted<T>() 
        {
            return Deleted.OfType<T>().ToList();
        }

        /// <summary>
        /// The tracker must also implement ICommandInfo, because otherwise the cast leaves `_info`
        /// null and Complete fails on the next read.
        /// </summary>
        public void UpdateInfo(ICommandTracker info)
        {
            _info = info as ICommandInfo;
            // Clearing the flag makes the next read rebuild all three sets from the new info.
            _completed = false;
        }

        public ICollection<IEvaluation> GetCreated()

        {
            return DocObjectGeneral.Unwrap("created", Created);
        }
        #endregion

        #region Helpers
        private void Complete()
        {
            if (_completed)
                return;

            _completed = true;

            // HashSet drops duplicate wrapped objects. An ID whose Wrap throws is skipped
            // silently, so a set can be smaller than the tracker's list.
            _created = new HashSet<IDocObject>();
            foreach (var id in _info.Created)
            {
                try
                {
                    var obj = DocObjectGeneral.Wrap(id);
                    _created.Add(obj);
                }
                catch
                { }
            }

            _modified = new HashSet<IDocObject>();
            foreach (var id in _info.Modified)
            {
                try
                {
                    var obj = DocObjectGeneral.Wrap(id);
                    _modified.Add(obj);
                }
                catch
                { }
            }

            _deleted = new HashSet<IDocObject>();
            foreach (var id in _info.Deleted)
            {
                try
                {
                    var obj = DocObjectGeneral.Wrap(id);
                    _deleted.Add(obj);
                }
                catch
                { }
            }
        }

        #endregion
    }

    /// <summary>
    /// Unlike ReplayResults, ErrorMessage here returns the raw exception message and, without an
    /// exception, falls back to the first Message-type status text.
    /// </summary>
    public class EmptyReplayResults : IReplayResult_Legacy, IReplayEvalResults
    {
        #region Properties

        public Exception Exception { get; set; }
        public IList<IStatusLog> StatusEvents { get; set; }
        public bool Success { get { return Exception == null; } }
        public string ErrorMessage
        {
            get
            {
                if (Exception != null) return Exception.Message;
                if (StatusEvents == null) return String.Empty;
                var status = StatusEvents.FirstOrDefault(e => !String.IsNullOrEmpty(e.Message) && e.Type == OblaLio.StatusMessageType.Message);
                if (status == null)
                    return String.Empty;
                return status.Message;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Every getter returns a new empty list, so callers may add to it freely.
        /// </summary>
        public ICollection<T> GetCreated<T>()
        {
            return new List<T>();
        }

        public ICollection<T> GetModified<T>()
        {
            return new List<T>();
        }

        public ICollection<T> GetDeleted<T>()
        {
            return new List<T>();
        }

        public ICollection<IEvaluation> GetCreated()
        {
            return new List<IEvaluation>();
        }

        #endregion
    }
}
