using OblaLio.Api.V23.Unsupported.Internal;
using ModelerLocal = OblaLio.Modeler;
namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Helper class used to scope flag guards
    /// </summary>
    public class FlagGuard : System.IDisposable
    {
        /// <summary>
        /// Flag used in construction
        /// </summary>
        public enum Flag
        {
            /// <summary>
            /// No flag set
            /// </summary>
            Unset,

            /// <summary>
            /// Hint Heavy Update flag
            /// </summary>
            HintHeavyUpdate,

            /// <summary>
            /// Disable Modeler History Management flag
            /// </summary>
            DisableModelerTransactionManagement,

            /// <summary>
            /// Modeler Temp Partition flag
            /// </summary>
            ModelerTempPartition

        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="f">Flag to set</param>
        public FlagGuard(Flag f)
        {
            switch (f)
            {
                case Flag.HintHeavyUpdate:
                    // Each flag is set to true and, judging by the SetFlag arguments, restored
                    // when the guard is disposed.
                    _flag = new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true);
                    break;

                case Flag.DisableModelerTransactionManagement:
                    _flag = new SetFlag(UndoManagerBase.Instance.DisableModelerHistoryMgmnt, true, true);
                    break;

                case Flag.ModelerTempPartition:
                    _flag = new SetFlag(UndoManagerBase.Instance.ModelerImportContext, true, true);
                    break;

                // Flag.Unset and any unknown value set nothing; Dispose then does nothing.
                default:
                    break;

            }
        }

        /// <summary>
        /// Clear the flag
        /// </summary>
        public void Dispose()
        {
            // The field is set to null after disposing, so a second Dispose does no harm.
            if (_flag != null)
            {
                _flag.Dispose();
                _flag = null;
            }
        }

        SetFlag _flag;

    }

    /// <summary>
    /// Transaction that creates modeler objects in a temporary partition
    /// </summary>
    public class ModelerCreateTransaction : ITransaction, System.IDisposable
    {
        Transaction _transaction;
        FlagGuard _modelerFlag;
        /// <summary>
        /// Static, so at most one instance of this type can be open at a time in the process,
        /// counting across threads.
        /// </summary>
        static int _depth;

        ModelerCreateTransaction()
        {
            _transaction = new Transaction();
            _modelerFlag = new FlagGuard(FlagGuard.Flag.ModelerTempPartition);
            // The count goes up only after both the transaction and the flag guard are created; if
            // either constructor throws, _depth is not raised.
            _depth++;
        }

        /// <summary>
        /// Creates a new transaction; nesting is not allowed
        /// </summary>
        public static ModelerCreateTransaction MakeNew()
        {
            // A second MakeNew before the first instance is disposed throws; only Dispose lowers
            // _depth.
            if (_depth > 0)
                throw new System.InvalidOperationException("No transaction nesting allowed");
            return new ModelerCreateTransaction();
        }

        /// <summary>
        /// Commit the transaction
        /// </summary>
        public void Commit()
        {
            // The temp-partition flag is cleared before the commit, so the commit happens outside
            // that partition.
            _modelerFlag.Dispose();
            _modelerFlag = null;
            var undoMark = ((IUndoable)ModelerLocal.DefaultModeler.Modeler).CurrentUndoMark;
            _transaction.Commit();
        }

        /// <summary>
        /// Release the transaction
        /// </summary>
        public void Dispose()
        {
            // Dispose must be called exactly once per instance; a second call lowers _depth again
            // and lets a nested transaction through.
            _depth--;
            // After Commit the guard is already null, so only an uncommitted transaction clears
            // the flag here.
            if (_modelerFlag != null)
                _modelerFlag.Dispose();
            _transaction.Dispose();
        }
    }

    /// <summary>
    /// Transaction with modeler history management disabled
    /// </summary>
    public class ModelerSingleTransaction : Transaction
    {
        FlagGuard _modelerFlag;
        /// <summary>
        /// This counter is separate from the one in ModelerCreateTransaction, so one transaction of
        /// each kind can be open at the same time.
        /// </summary>
        static int _depth;

        ModelerSingleTransaction()
        {
            _modelerFlag = new FlagGuard(FlagGuard.Flag.DisableModelerTransactionManagement);
            _depth++;
        }

        /// <summary>
        /// Creates a new transaction; nesting is not allowed
        /// </summary>
        public static ModelerSingleTransaction MakeNew()
        {
            if (_depth > 0)
                throw new System.InvalidOperationException("No transaction nesting allowed");
            return new ModelerSingleTransaction();
        }

        /// <summary>
        /// Commit the transaction
        /// </summary>
        public override void Commit()
        {
            // History management is turned back on before base.Commit.
            _modelerFlag.Dispose();
            _modelerFlag = null;
            var undoMark = ((IUndoable)ModelerLocal.DefaultModeler.Modeler).CurrentUndoMark;
            base.Commit();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, whether disposing is true or false.
            _depth--;
            if (_modelerFlag != null)
                _modelerFlag.Dispose();
            base.Dispose(disposing);
        }
    }
}
