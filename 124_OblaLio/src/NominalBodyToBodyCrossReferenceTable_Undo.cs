/*
 * Undo actions for the cross-reference table: undoing a removal re-adds the mapping, and undoing
 * an addition removes it. Each action keeps the document key, definition id and body key from the
 * moment of the change. GetRedoAction returns the opposite action with the same three values, so
 * undo and redo keep alternating between add and remove. Apply always goes through Instance,
 * meaning the table of the target active at replay time, and passes doBackup false so replaying
 * does not record new undo actions.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;


namespace OblaLio
{
    /// <summary>
    /// NominalBodyToBodyCrossReferenceTable class.
    /// </summary>
    public sealed partial class NominalBodyToBodyCrossReferenceTable
    {
        #region Internal classes
        /// <summary>
        /// Undo changes.
        /// </summary>
        [ContiguousUndoAction]
        class UndoRemoveModelerBodyBackReference : IUndoAction
        {

            #region Fields
            /// <summary>
            /// Captured when the mapping was removed, and enough to add it back exactly.
            /// </summary>
            private readonly RuntimeDocumentKey docKey;
            private readonly ObjectId id;
            private readonly Key<ISolidBody> bodyKey;
            #endregion

            #region Constructor
            /// <summary>
            /// UndoRemoveModelerBodyBackReference Constructor.
            /// </summary>
            /// <param name="docKey"></param>
            /// <param name="id"></param>
            /// <param name="bodyKey"></param>
            public UndoRemoveModelerBodyBackReference(RuntimeDocumentKey docKey, ObjectId id, Key<ISolidBody> bodyKey)
            {
                this.docKey = docKey;
                this.id = id;
                this.bodyKey = bodyKey;
            }
            #endregion

            #region Methods
            /// <inheritdoc />
            public IUndoAction GetRedoAction()
            {
                // Redoing the removal means removing again, which is what the add-undo action
                // does.
                return new NominalBodyToBodyCrossReferenceTable.UndoAddModelerBodyBackReference(this.docKey, this.id, this.bodyKey);
            }

            /// <inheritdoc />
            public void Apply()
            {
                // Restores the mapping through the active target's table without recording another
                // undo step.
                NominalBodyToBodyCrossReferenceTable.Instance.AddModelerBodyBackReference(this.docKey, this.id, this.bodyKey, false);
            }

            /// <inheritdoc />
            public override string ToString()
            {
                // Shows the raw values of the definition id and body key for diagnostics.
                return string.Format("UndoRemoveModelerBodyBackReference: Undo Removing from NominalBodyToBodyCrossReferenceTable Doc {0} , Object {1} / Body {2}", docKey, id.Value, bodyKey.Value);
            }
            #endregion
        }

        /// <summary>
        /// Undo changes.
        /// </summary>
        [ContiguousUndoAction]
        class UndoAddModelerBodyBackReference : IUndoAction
        {
            #region Fields
            /// <summary>
            /// The body key is not needed to remove the mapping, but it is kept for the redo action
            /// and for ToString.
            /// </summary>
            private readonly RuntimeDocumentKey docKey;
            private readonly ObjectId id;
            private readonly Key<ISolidBody> bodyKey;
            #endregion

            #region Constructor
            /// <summary>
            /// UndoAddModelerBodyBackReference Constructor.
            /// </summary>
            /// <param name="docKey"></param>
            /// <param name="id"></param>
            /// <param name="bodyKey"></param>
            public UndoAddModelerBodyBackReference(RuntimeDocumentKey docKey, ObjectId id, Key<ISolidBody> bodyKey)
            {
                this.docKey = docKey;
                this.id = id;
                this.bodyKey = bodyKey;
            }
            #endregion

            #region Methods
            /// <inheritdoc />
            public IUndoAction GetRedoAction()
            {
                // Redoing the addition means adding again, which is what the remove-undo action
                // does.
                return new NominalBodyToBodyCrossReferenceTable.UndoRemoveModelerBodyBackReference(this.docKey, this.id, this.bodyKey);
            }

            /// <inheritdoc />
            public void Apply()
            {
                // The removal finds the mapping from the document and id alone, and doBackup false
                // keeps the undo history unchanged.
                NominalBodyToBodyCrossReferenceTable.Instance.RemoveModelerBodyBackReference(this.docKey, this.id, false);
            }

            /// <inheritdoc />
            public override string ToString()
            {
                return string.Format("UndoAddModelerBodyBackReference: Undo Adding to NominalBodyToBodyCrossReferenceTable Doc {0} , Object {1} / Body {2}", docKey, id.Value, bodyKey.Value);
            }
            #endregion
        }

        #endregion
    }
}
