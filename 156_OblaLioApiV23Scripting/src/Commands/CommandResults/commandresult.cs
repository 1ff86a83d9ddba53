using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The basic parameters returned by a CommandCapsule.
    /// </summary>
    [Serializable]
    public class CommandResult
    {
        /// <summary>
        /// The active document is captured at construction, so IsActiveDoc turns false once the
        /// user switches windows.
        /// </summary>
        private IDocument _doc;
        protected ICommandInfo _info;
        /// <summary>
        /// Both caches start null and are filled on first request; after that they are reused for
        /// every type filter.
        /// </summary>
        private ICollection<IDocObject> _docObjects;
        private ICollection<IDocObject> _docObjectsModified;

        /// <summary>
        /// Determines whether the document generating this reply is currently the active document in the application.
        /// </summary>
        public bool IsActiveDoc => _doc == InteractionWindow.ActiveWindow.Document;

        /// <summary>
        /// Indicates whether OblaLio successfully ran the command.
        /// </summary>
        public bool Success
        {
            get;
            private set;
        }

        /// <summary>
        /// Each constructor reads the active window, so building a result with no active window
        /// fails here.
        /// </summary>
        internal CommandResult()
        {
            _doc = InteractionWindow.ActiveWindow.Document;
        }

        internal CommandResult(bool success)
        {
            _doc = InteractionWindow.ActiveWindow.Document;
            Success = success;
        }

        internal CommandResult(bool success, ICommandInfo info = null)
        {
            _doc = InteractionWindow.ActiveWindow.Document;
            Success = success;
            _info = info;
        }

        /// <summary>
        /// Gets a value indicating whether the comman succeeded.
        /// </summary>
        /// <returns>True if the command succeeded.</returns>
        public override string ToString()
        {
            return Success.ToString();
        }

        /// <summary>
        /// Gets the document objects that were created by the command execution.
        /// </summary>
        /// <typeparam name="TDoc">The type of document objects that were created. Use IDocObject to request all document objects.</typeparam>
        /// <returns>All of the document objects in the result that match the specified type.</returns>
        public ICollection<TDoc> GetCreated<TDoc>() where TDoc : IDocObject
        {
            // The wrapped list is built once and then filtered per call, so later changes to the
            // command info are not seen.
            if (_docObjects == null)
            {
                if (_info == null)
                {
                    throw new ArgumentException("Related command does not track objects, unable to process request.");
                }

                _docObjects = new List<IDocObject>();
                // Evaluations that fail to wrap are silently skipped, so the result can hold fewer
                // objects than the command created.
                foreach (OblaLio.IEvaluation evaluation in _info.GetCreated<OblaLio.IEvaluation>())
                {
                    try
                    {
                        _docObjects.Add(DocObjectGeneral.Wrap(evaluation));
                    }
                    catch
                    {
                    }
                }
            }

            // A new list is returned on each call, so callers may change it without touching the
            // cache.
            return _docObjects.OfType<TDoc>().ToList();
        }

        /// <summary>
        /// Gets the document objects that were modified by the command execution.
        /// </summary>
        /// <typeparam name="TDocObject">The type of document objects that were modified. Use IDocObject to request all document objects.</typeparam>
        /// <returns>All of the document objects in the result that match the specified type.</returns>
        public ICollection<TDocObject> GetModified<TDocObject>() where TDocObject : IDocObject
        {
            if (_docObjectsModified == null)
            {
                if (_info == null)
                {
                    throw new ArgumentException("Related command does not track objects, unable to process request.");
                }

                // A null Modified set yields an empty list but leaves the cache unset, so the
                // check runs again on the next call.
                if (_info.Modified == null) return new List<TDocObject>();

                _docObjectsModified = new List<IDocObject>();
                foreach (OblaLio.IEvaluation evaluation in _info.GetModified<OblaLio.IEvaluation>())
                {
                    try
                    {
                        _docObjectsModified.Add(DocObjectGeneral.Wrap(evaluation));
                    }
                    catch
                    {
                    }
                }
            }

            return _docObjectsModified.OfType<TDocObject>().ToList();
        }
    }
}
