using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The definition update worker object is used to provide the ability to perform custom updates to geometry on a per document basis triggered by a position update.
    /// </summary>
    public abstract class DefinitionUpdateWorker
    {
        /// <summary>
        /// Each worker type gets its own closed generic provider, and therefore its own singleton;
        /// this yields one key per concrete worker type.
        /// </summary>
        private class DefinitionUpdateWorkerKeyProvider<TDefinitionUpdateWorker> where TDefinitionUpdateWorker : DefinitionUpdateWorker
        {
            /// <summary>
            /// The key is made when the provider is, so each provider, and thereby each worker type,
            /// holds its own non-empty key.
            /// </summary>
            private DefinitionUpdateWorkerKey key = DefinitionUpdateWorkerKey.CreateNewKey();

            public DefinitionUpdateWorkerKey Key
            {
                get { return key; }
            }

            public static DefinitionUpdateWorkerKeyProvider<TDefinitionUpdateWorker> Instance
            {
                // Singleton<T> is resolved per closed generic type, so different
                // TDefinitionUpdateWorker arguments never share a provider.
                get { return Singleton<DefinitionUpdateWorkerKeyProvider<TDefinitionUpdateWorker>>.Instance; }
            }
        }

        /// <summary>
        /// This static map from worker type to key is shared by all workers and is not read or
        /// written in this class.
        /// </summary>
        private static Dictionary<Type, DefinitionUpdateWorkerKey> typeToIndex = new Dictionary<Type, DefinitionUpdateWorkerKey>();

        /// <summary>
        /// The key is fixed at construction and cannot change for the lifetime of the worker.
        /// </summary>
        private readonly DefinitionUpdateWorkerKey key;

        /// <summary>
        /// Determine the status of this document relative to this update worker
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public abstract DefinitionUpdateWorkerStatus GetStatus( IDocument doc );

        /// <summary>
        /// Perform the worker update summations
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="defs"></param>
        public abstract void Update( Document doc, ICollection<IDefinitionWithUpdate> defs );

        /// <summary>
        /// Perform the worker post stage update
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="defs"></param>
        public abstract void PostUpdate( Document doc, IEnumerable<IDefinitionWithUpdate> defs );

        /// <summary>
        /// Get the key associated with this worker type
        /// </summary>
        /// <typeparam name="TDefinitionUpdateWorker"></typeparam>
        /// <returns></returns>
        protected static DefinitionUpdateWorkerKey GetKey<TDefinitionUpdateWorker>() where TDefinitionUpdateWorker : DefinitionUpdateWorker
        {
            // Calling this with the same type argument always returns the key of that one provider
            // instance.
            return DefinitionUpdateWorkerKeyProvider<TDefinitionUpdateWorker>.Instance.Key;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key"></param>
        protected DefinitionUpdateWorker( DefinitionUpdateWorkerKey key )
        {
            // The key is stored as given; this constructor does not check it against GetKey.
            this.key = key;
        }

        /// <summary>
        /// The key used to associate a document with this definition update worker
        /// </summary>
        public DefinitionUpdateWorkerKey Key
        {
            get { return key; }
        }

        /// <summary>
        /// Mark the passed in definition as having been updated as part of this update cycle
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="def"></param>
        protected void MarkUpdated( Document doc, IDefinitionWithUpdate def )
        {
            // Marking a definition SelfAndParentUpdated is the step that CallUpdate deliberately leaves
            // out; leaving it out is what keeps the definition eligible for a post update.
            doc.SetDefUpdateStatus( def, DefUpdateStatus.SelfAndParentUpdated );
        }

        /// <summary>
        /// This method is used to have a definition perform its recompute update call when it was not included in the original
        /// update.  It will update as normal.  However it will not mark the definition as complete, so that it will still 
        /// get a post update.
        /// </summary>
        /// <param name="doc">The document the definition is associated with.</param>
        /// <param name="def">The definition to call Update on.</param>
        protected void CallUpdate( Document doc, IDefinitionWithUpdate def )
        {
            // Delegates to the document without changing the definition's update status.
            doc.UpdateDefinitionWithoutParent(def);
        }

        /// <summary>
        /// This method is used to have a definition perform its recompute update call when it was not included in the original
        /// update.  It will update as normal.  However it will not mark the definition as complete, so that it will still 
        /// get a post update.
        /// </summary>
        /// <param name="doc">The document the definition is associated with.</param>
        /// <param name="id">The definition's ID.</param>
        protected void CallUpdate( Document doc, ObjectId id )
        {
            // A lookup that returns null, or returns a definition without IDefinitionWithUpdate,
            // makes this call do nothing rather than throw.
            IDefinitionWithUpdate def = doc.GetDefinitionQuick( id ) as IDefinitionWithUpdate;
            if( def != null )
                doc.UpdateDefinitionWithoutParent( def );
        } 
        
        /// <summary>
        /// This method is used to have a definition perform its recompute update call when it was not included in the original
        /// update.  It will update as normal.  However it will not mark the definition as complete, so that it will still 
        /// get a post update.
        /// </summary>
        /// <param name="doc">The document the definition is associated with.</param>
        /// <param name="def">The definition to call Update on.</param>
        /// <param name="caller">The object representing the reason the update is called.</param>
        protected void CallUpdate( Document doc, IDefinitionWithUpdate def, IDefinitionUpdateCaller caller )
        {
            // The caller object is passed through so the document can record why the update
            // happened.
            doc.UpdateDefinitionWithoutParent( def, caller );
        }

        /// <summary>
        /// This method is called before the document merge is started.  This is to allow a worker to clean up extensions that may
        /// be invalidated during the merge.  This will be called after any clean up of view provider lists in the disk load case.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="defs"></param>
        public virtual void OnDocumentContentsAssigned( IDocument doc, IEnumerable<IDefinitionWithUpdate> defs, bool lightweight )
        {
        }

        /// <summary>
        /// Checks that a definition list does not contain any real wrapper definitions with no subject.
        /// </summary>
        /// <param name="defs">Set of definitions to check.</param>
        [Conditional( "DEBUG" )]
        protected void AssertNoDefsWithPostUpdate( IEnumerable<IDefinitionWithUpdate> defs )
        {
            // A null sequence is accepted and simply ends the check.
            if( defs == null )
                return;

            // The loop body is empty, so the loop enumerates the sequence without testing any
            // definition.
            foreach( IDefinitionWithUpdate def in defs )
            {
            }
        }

        /// <summary>
        /// debug helper method
        /// </summary>
        public int DebugId
        {
            get
            {
                // This always returns 0, whatever instance it is called on.
                return 0;
            }
        }

        /// <summary>
        /// debug helper method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This keeps the default object text, which is the type name.
            return base.ToString();
        }

        /// <summary>
        /// Tests for IWrapperDef's with no Subject and no SurvivingSubject.
        /// </summary>
        /// <param name="defs"></param>
        [Conditional( "DEBUG" )]
        protected void AssertAllWrapperDefsHaveSubjects( IEnumerable<IDefinitionWithUpdate> defs )
        {
            // Only IWrapperDef entries are visited; other definition types in the sequence are
            // skipped by the Filter call.
            foreach( IWrapperDef wd in defs.Filter<IWrapperDef>() )
            {
                // Deleted wrappers are excluded, since only live wrappers that have lost their
                // subject are of interest.
                if( !wd.IsDeleted && wd.Subject == null )
                {
                    // The count is read but not used or asserted on.
                    int survivingSubjectsCount = wd.SurvivingSubjects.Count;
                }
            }
        }
    }
}
