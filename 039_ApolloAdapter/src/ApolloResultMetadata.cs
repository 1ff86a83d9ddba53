/*
 * Describes a result the engine can display and provides static helpers that find such results.
 * Lookups ask the input manager for its available results and remove a fixed set of types before
 * matching or wrapping them. The UI result is read and written through the ApolloGraphics
 * singleton. Each wrapper subscribes weakly to the input manager's Disposing event and drops its
 * engine metadata when the event fires. After that, GetResultName and ToString return empty
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    public class ApolloResultMetadata : IApolloResultMetadata
    {
        internal static IApolloResultMetadata Create(ResultMetadataWrapper resultMetadataWrapper)
        {
            return new ApolloResultMetadata(resultMetadataWrapper);
        }

        /// <summary>
        /// Expects an ApolloResultMetadata made by Create. For null or any other implementation,
        /// the as-cast yields null and the field access throws NullReferenceException.
        /// </summary>
        internal static ResultMetadataWrapper GetResultMetadataWrapper(IApolloResultMetadata apolloResultMetadata)
        {
            return (apolloResultMetadata as ApolloResultMetadata).resultMetadataWrapper;
        }

        private ApolloResultMetadata(ResultMetadataWrapper resultMetadataWrapper)
        {
            this.resultMetadataWrapper = resultMetadataWrapper;

            // The weak subscription stops the input manager from keeping every metadata wrapper
            // alive. It targets ApolloInputManager.Instance as it is at construction, so a wrapper
            // reacts only to the manager that existed when it was made.
            System.Windows.WeakEventManager<IApolloInputManager, EventArgs>.AddHandler(ApolloAdapter.ApolloInputManager.Instance, "Disposing", InputMananger_Disposing);
        }

        void InputMananger_Disposing(object sender, EventArgs e)
        {
            Dispose();
        }

        static public IApolloResultMetadata UiResult
        {
            get
            {
                return ApolloGraphics.Instance.UiResult;
            }
            set
            {
                ApolloGraphics.Instance.UiResult = value;
            }
        }

        /// <summary>
        /// Gives ResultType.Undefined when no UI result is set. NullableUiResultType below gives
        /// null in that case instead.
        /// </summary>
        static public ResultType UiResultType
        {
            get
            {
                var result = UiResult;
                return result == null ? ResultType.Undefined : result.Type;
            }
        }
        static public ResultType? NullableUiResultType
        {
            get
            {
                var result = UiResult;
                return result == null ? (ResultType?)null : result.Type;
            }
        }

        static public IEnumerable<IApolloResultMetadata> GetAvailableResults()
        {
            return GetAvailableResultsInternal().Select(r => { return Create(r) as IApolloResultMetadata; }).Where(o => { return o != null; });
        }

        /// <summary>
        /// Result types hidden from every lookup in this class, with a HashSet making each Contains
        /// check a single hash lookup. Adding a type here removes it from GetAvailableResults and
        /// from both lookups by type.
        /// </summary>
        static private ICollection<ResultType> FilteredTypes = new HashSet<ResultType>()
        {
            ResultType.FillAmount, 
            ResultType.Porosity, 
            ResultType.SolidThickness, 
            ResultType.SolidLocation, 
            ResultType.VoidThickness, 
            ResultType.VoidLocation, 
            ResultType.LandingRadius,
            ResultType.OverhangArea
        };

        static internal IEnumerable<ResultMetadataWrapper> GetAvailableResultsInternal()
        {
            return ApolloInputManager.GetInputManager().GetAvailableResults().Where(r => { return !FilteredTypes.Contains(r.Type); });
        }

        /// <summary>
        /// Wraps the first available result of the given type, or returns null when none matches.
        /// An InvalidOperationException during the search is written to trace together with the
        /// type, and null is returned.
        /// </summary>
        static public IApolloResultMetadata GetResultMetadataForType(ResultType type)
        {
            try
            {
                var match = GetAvailableResultsInternal().FirstOrDefault(r => { return r.Type == type; });
                if (match != null)
                    return Create(match);
            }
            catch (System.InvalidOperationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message + " : " + type);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Runs the same search as above but reports success as the return value. Whenever false is
        /// returned, result stays null.
        /// </summary>
        static public bool TryGetResultMetadataForType(ResultType type, out IApolloResultMetadata result)
        {
            result = null;

            try
            {
                var match = GetAvailableResultsInternal().FirstOrDefault(r => { return r.Type == type; });
                if (match == null)
                    return false;

                result = Create(match);
            }
            catch (System.InvalidOperationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message + " : " + type);
                return false;
            }

            return true;
        }

        public int ComponentCount { get { return (int)resultMetadataWrapper.ComponentCount; } }

        public ResultType Type { get { return resultMetadataWrapper.Type; } }

        public string GetResultName()
        {
            if (resultMetadataWrapper != null)
                return resultMetadataWrapper.GetResultName();
            else
                return string.Empty;
        }

        public override string ToString()
        {
            if (resultMetadataWrapper != null)
                return resultMetadataWrapper.ToString();
            else
                return string.Empty;
        }

        ResultMetadataWrapper resultMetadataWrapper;

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Unlike the data set wrapper, this only drops the reference to the engine metadata and
        /// does not dispose it. The disposedValue flag makes it run only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (resultMetadataWrapper != null)
                    {
                        resultMetadataWrapper = null;
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
