/*
 * Presents a thread table as it appears under a transform instance. Queries about a body's threads
 * go to the wrapped table (Original), and the answer is mapped back into this occurrence's
 * context. Threaded-body flags are read from the Master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio 
{
    public class NominalThreadTableOcc : TransformOcc, INominalThreadTableOcc
    {
        public NominalThreadTableOcc(ITransformInstance instance, INominalThreadTable eval)
        : base(instance, eval) 
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NominalThreadTableOcc((ITransformInstance)instance, this);
        }

        public new INominalThreadTable Original
        {
            get
            {
                return (INominalThreadTable)base.Original;
            }
        }

        public new INominalThreadTable Master
        {
            get
            {
                return (INominalThreadTable)base.Master;
            }
        }

        public IMoniker<INominalThreadTable> Moniker
        {
            get
            {
                return GetMoniker<INominalThreadTable>(Context);
            }
        }

        public IMoniker<INominalThreadTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalThreadTable>(sourceContext);
        }

        /// <summary>
        /// Returns the parent part.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
        }

        public ICollection<INominalThread> GetBodyThreads(INominalBody nomBody)
        {
            // Only a body that is an occurrence and has the same parent part as this table is
            // accepted; anything else yields the shared empty collection rather than null. The
            // body is unwrapped to its Original so the lookup runs against the wrapped table. A
            // null or empty result from that table is returned unchanged and skips the
            // GetOccurrences mapping.
            INominalBodyOcc occ = nomBody as INominalBodyOcc;
            if (occ == null)
                return EmptyCollection<INominalThread>.Default;
            if (nomBody.Parent != Parent)
                return EmptyCollection<INominalThread>.Default;
            ICollection<INominalThread> collection = Original.GetBodyThreads(occ.Original);
            if (collection == null || collection.Count < 1)
                return collection;
            return GetOccurrences<INominalThread>(collection);
        }

        public bool IsNominalBodyThreaded(INominalBody nomBody)
        {
            // The body is reduced to its master before the lookup, so it matches the master table
            // being queried.
            return Master.IsNominalBodyThreaded(nomBody.GetMaster<INominalBody>());
        }

        public bool HasThreadedBodies
        {
            get
            {
                return Master.HasThreadedBodies;
            }
        }
    }
}
