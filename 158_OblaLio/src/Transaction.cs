/*
 * Groups one sub-transaction per undoable, taken from a static modeler and two static providers,
 * under a single transaction. The static Register methods set that shared state before any
 * instance is built. The constructor records every undoable that exists, opens a sub-transaction
 * on each undoable its options select, and optionally opens one on a transactionable. Commit
 * commits and disposes each sub-transaction under the modeler's lock and then commits the
 * transactionable. Disposing without a commit winds back category by category in Modeler,
 * Documents, DocumentRelated order, and aborts the transactionable's last transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    #region public class Transaction

    public class Transaction : Disposable, ITransaction
    {
        #region [....] Static Members

        /// <summary>
        /// Replaces the single static modeler, which every instance shares.
        /// </summary>
        public static void RegisterModeler(ILockableUndoable m)
        {
            modeler = m;
        }
        public static void UnregisterModeler()
        {
            modeler = null;
        }
        /// <summary>
        /// Only exactly Documents or DocumentRelated is accepted; a combined value such as
        /// Documents | Active matches no case and throws.
        /// </summary>
        public static void RegisterProvider(RecoveryOptions options, IUndoableProvider provider)
        {
            switch (options)
            {
                case RecoveryOptions.Documents:
                    documentProvider = provider;
                    return;
                case RecoveryOptions.DocumentRelated:
                    documentRelatedProvider = provider;
                    return;
                default:
                    throw new ArgumentOutOfRangeException("options");
            }
        }
        #endregion

        #region [....] Constructors

        /// <summary>
        /// With Active set, the providers' WalkUndoables is called with true while this constructor
        /// enumerates.
        /// </summary>
        public Transaction()
            : this(
              RecoveryOptions.Documents | RecoveryOptions.Modeler | RecoveryOptions.DocumentRelated | RecoveryOptions.Active,
              null)
        { }

        public Transaction(ITransactionable transactionable)
            : this(
              RecoveryOptions.Documents | RecoveryOptions.Modeler | RecoveryOptions.DocumentRelated | RecoveryOptions.Active,
              transactionable)
        { }

        protected Transaction(RecoveryOptions options, ITransactionable transactionable = null)
        {
            // The snapshot uses All rather than options, so endTransaction can tell undoables
            // created later from ones that merely fell outside this transaction's options. It is
            // taken before any sub-transaction is opened.
            preExistingUndoables = WalkAllUndoables(RecoveryOptions.All).ToList();

            transactions = new Dictionary<IUndoable, ITransaction>();
            this.options = options;
            WalkAllUndoables(options).ToList().ForEach(undoable =>
            {

                // The lock is held only while each sub-transaction is created.
                using (UndoHelper.LockIfLockable(undoable))
                {
                    transactions[undoable] = undoable.CreateTransaction();
                }
            });

            this.transactionable = transactionable;
            // The transactionable's transaction is opened after all undoable sub-transactions.
            if (this.transactionable != null)
                this.transactionable.CreateTransaction();
        }

        // caution: this is called by Dispose ... and it may get
        // called more than once! 
        protected void endTransaction()
        {
            if (transactions != null)
            {
                // Each category in turn first disposes its own sub-transactions and then recovers
                // its new undoables, so a Modeler undoable is fully handled before any document is
                // touched.
                WalkRecoveryOptionsInRecoveryOrder.ToList().ForEach(options =>
                {
                    // We want to first complete or abort the transactions for our pre-existing undoables
                    foreach (KeyValuePair<IUndoable, ITransaction> entry in transactions)
                    {
                        // For example, the modeler entry matches only in the first pass, when
                        // options is Modeler.
                        if ((GetUndoableCategory(entry.Key) & options) != 0)
                        {
                            using (UndoHelper.LockIfLockable(entry.Key))
                            {
                                entry.Value.Dispose();
                            }
                        }
                    }
                    // now, recover to the beginning the new undoables which didn't have a transaction created for them
                    WalkAllUndoablesInRecoveryOrder(options & this.options).ToList().ForEach(undoable =>
                    {
                        if (
                          !transactions.ContainsKey(undoable) // it's one of the new undoables
                          &&
                          !preExistingUndoables.Contains(undoable) // it didn't exist at our beginning
                          )
                        {
                            using (UndoHelper.LockIfLockable(undoable))
                            {
                                UndoHelper.RecoverToBeginning(undoable);
                            }
                        }
                    });
                });
                // Setting the dictionary to null makes a repeated call skip this block.
                if (transactions != null)
                {
                    transactions.Clear();
                    transactions = null;
                }

                if (transactionable != null)
                {
                    // Reached only when Commit has not run, because Commit nulls transactions.
                    transactionable.AbortLastTransaction();
                    transactionable = null;
                }
            }
            // The snapshot is cleared even when the block above was skipped.
            if (preExistingUndoables != null)
            {
                preExistingUndoables.Clear();
                preExistingUndoables = null;
            }
        }
        #endregion

        #region [....] Disposable Interface

        /// <summary>
        /// base.Dispose sits in finally so it still runs if endTransaction throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    endTransaction();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region [....] ITransaction Interface

        /// <summary>
        /// Lock is called on the static modeler, so a modeler must be registered. Each
        /// sub-transaction is committed before it is disposed. Nulling the fields makes a later
        /// Dispose, or a second Commit, do nothing.
        /// </summary>
        public virtual void Commit()
        {
            using (modeler.Lock())
            {
                if (transactions != null)
                {
                    foreach (ITransaction t in transactions.Values)
                    {
                        t.Commit();
                        t.Dispose();
                    }

                    transactions = null;

                    preExistingUndoables = null;

                    if (transactionable != null)
                    {
                        transactionable.CommitLastTransaction();
                    }
                    transactionable = null;
                }
            }
        }
        #endregion

        #region [....] Private Methods


        /// <summary>
        /// The order in which endTransaction and WalkAllUndoablesInRecoveryOrder visit categories.
        /// </summary>
        private static readonly RecoveryOptions[] inRecoveryOrder = new[] { RecoveryOptions.Modeler, RecoveryOptions.Documents, RecoveryOptions.DocumentRelated };
        public static IEnumerable<RecoveryOptions> WalkRecoveryOptionsInRecoveryOrder
        =>
          inRecoveryOrder;

        /// <summary>
        /// The modeler is checked first, and documentProvider.Contains is called with no null
        /// check. Any other non-null undoable counts as DocumentRelated, even if no provider yields
        /// it.
        /// </summary>
        public static RecoveryOptions GetUndoableCategory(IUndoable undoable)
        {
            if (undoable == modeler && modeler != null)
                return RecoveryOptions.Modeler;

            if (documentProvider.Contains(undoable))
                return RecoveryOptions.Documents;

            if (undoable != null)
                return RecoveryOptions.DocumentRelated;

            return RecoveryOptions.None;
        }
        /// <summary>
        /// Evaluated lazily, so the providers are read when the sequence is enumerated. Categories
        /// come out in Documents, DocumentRelated, Modeler order, and the modeler is yielded even
        /// when it is null.
        /// </summary>
        public static IEnumerable<IUndoable> WalkAllUndoables(RecoveryOptions options)
        {
            if ((options & RecoveryOptions.Documents) != 0 && documentProvider != null)
            {
                foreach (IUndoable undoable in documentProvider.WalkUndoables((options & RecoveryOptions.Active) != 0))
                {
                    yield return undoable;
                }
            }

            if ((options & RecoveryOptions.DocumentRelated) != 0 && documentRelatedProvider != null)
            {
                foreach (IUndoable undoable in documentRelatedProvider.WalkUndoables((options & RecoveryOptions.Active) != 0))
                {
                    yield return undoable;
                }
            }

            if ((options & RecoveryOptions.Modeler) != 0)
            {
                yield return modeler;
            }
        }

        /// <summary>
        /// Each category is passed alone, so the Active bit is dropped. For example, Documents |
        /// Active becomes WalkAllUndoables(Documents), which calls WalkUndoables(false).
        /// </summary>
        public static IEnumerable<IUndoable> WalkAllUndoablesInRecoveryOrder(RecoveryOptions options)
        {
            foreach(var option in WalkRecoveryOptionsInRecoveryOrder)
            {
                if ((options & option) != 0)
                {
                    foreach (var undoable in WalkAllUndoables(option))
                        yield return undoable;
                }
            }

        }
        /// <summary>
        /// Always yields the modeler first, then the related provider's undoables with false.
        /// </summary>
        public static IEnumerable<IUndoable> WalkAllNonDocumentUndoables
        {
            get
            {
                yield return modeler;
                if (documentRelatedProvider != null)
                {
                    foreach (IUndoable undoable in documentRelatedProvider.WalkUndoables(false))
                    {
                        yield return undoable;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the modeler's mark first, then every other pair in dictionary order; a null
        /// dictionary yields nothing.
        /// </summary>
        public static IEnumerable<KeyValuePair<IUndoable, IUndoMark>> WalkInRecoveryOrder(IDictionary<IUndoable, IUndoMark> undoMarks)
        {
            if (undoMarks == null) yield break;
            IUndoMark undoMark;
            if (undoMarks.TryGetValue(modeler, out undoMark))
                yield return new KeyValuePair<IUndoable, IUndoMark>(modeler, undoMark);
            foreach (KeyValuePair<IUndoable, IUndoMark> pair in undoMarks)
            {
                if (pair.Key != modeler)
                    yield return pair;
            }
        }

        #endregion

        #region [....] Data Members
        /// <summary>
        /// All undoables seen at construction; nulled by Commit and endTransaction.
        /// </summary>
        private List<IUndoable> preExistingUndoables;
        /// <summary>
        /// Open sub-transactions keyed by undoable; null once committed or ended.
        /// </summary>
        private Dictionary<IUndoable, ITransaction> transactions;
        private readonly RecoveryOptions options;
        private ITransactionable transactionable;
        /// <summary>
        /// Static state, shared by every Transaction and set only through the Register methods.
        /// </summary>
        private static ILockableUndoable modeler;
        private static IUndoableProvider documentProvider;
        private static IUndoableProvider documentRelatedProvider;
        #endregion
    }
    #endregion

    #region public class ModelerTransaction : Transaction
    /// <summary>
    /// Covers only the modeler, without Active and without a transactionable.
    /// </summary>
    public class ModelerTransaction : Transaction
    {
        public ModelerTransaction()
          : base(RecoveryOptions.Modeler)
        {
        }
    }
    #endregion
}
