using System;
using System.Collections.Generic;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Translator
{
    public static partial class TranslatorHelper
    {
        /// <summary>
        /// Raised when a translator starts loading an import's containers in parallel (the importing
        /// command starts its graphics preview).
        /// </summary>
        public static event EventHandler OnParallelImportStart;

        /// <summary>
        /// Raised for each container loaded during a parallel import, with a
        /// <see cref="ParallelImportLoadContainerEventArgs"/> naming the data element that was loaded.
        /// </summary>
        public static event EventHandler OnParallelImportLoadContainer;

        /// <summary>
        /// Raised when the parallel loading of an import is done.
        /// </summary>
        public static event EventHandler OnParallelImportEnd;

        /// <summary>
        /// The import's data elements and the index of the one whose container was just loaded (its
        /// PartGeometryContainer holds the bodies, its Placement and ParentId place them).
        /// </summary>
        public class ParallelImportLoadContainerEventArgs : EventArgs
        {
            public ParallelImportLoadContainerEventArgs(IList<TranUtil.DataArray> data, int index)
            {
                Data = data;
                Index = index;
            }

            public IList<TranUtil.DataArray> Data { get; private set; }

            public int Index { get; private set; }
        }
    }
}
