/*
 * Wraps an engine result data set, exposes its result type and owns the data set: disposing the
 * wrapper disposes the engine data set.
 */
using System;
using ApolloEngineManaged;
using ApolloAdapter;

namespace ApolloAdapter
{
     public class ApolloResultDataSet : IApolloResultDataSet
    {
        internal static IApolloResultDataSet Create(ResultDataSetWrapper resultDataSetWrapper)
        {
            return new ApolloResultDataSet(resultDataSetWrapper);
        }

        private ApolloResultDataSet(ResultDataSetWrapper resultDataSetWrapper)
        {
            this.resultDataSetWrapper = resultDataSetWrapper;
        }

        public ResultType ResultType { get { return resultDataSetWrapper.ResultType; } }

        ResultDataSetWrapper resultDataSetWrapper;

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The body runs only once. With disposing true it disposes the engine data set and drops
        /// the reference, after which ResultType dereferences null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (resultDataSetWrapper != null)
                    {
                        resultDataSetWrapper.Dispose();
                        resultDataSetWrapper = null;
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
