/*
 * Scripts use this class to create, rename, redefine and delete named selections, and to restore
 * named fillets, in the active window's design. Each operation by name first finds the stored
 * selection through GetGroup and unwraps it to an INamedSelection. It then fetches that selection
 * again through a temporary write block on the main thread, and only a non-null target goes on to
 * a command initializer. Create and Replace both use CreateNamedSelectionGroupCommandInitializer,
 * and Replace passes the existing selection as the target to redefine. Delete and RestoreRounds
 * accept several names and give up on the first name that does not resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting;
using OblaLio.Collections;


namespace OblaLio.Api.V16.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    /// <summary>This class contains the Named Selection commands.</summary>
    /// <intmlink target="T:OblaLio.Api.V16.Scripting.Commands.NamedSelection" />
    public class NamedSelection
    {

        #region progress_constructor
        /// <summary>
        /// A private constructor stops callers from creating instances; every operation is static.
        /// </summary>
        private NamedSelection() { } // never used
        #endregion

        #region progress_Create
        /// <summary>Creates a named selection.</summary>
        /// <param name="primarySelection">The entities to be included in the named selection.</param>
        /// <param name="secondarySelection">When multiple components are present in the selection, this represents the insert path that will be used to resolve the ambiguity.</param>
        /// <param name="type">Determines whether or not Kind is a part- or document-level selection, i.e. PartLocation.Part or PartLocation.Root. The default value is PartLocation.Root.</param>
        /// <returns>A result containing the named selection created</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.NamedSelection.Create(OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Commands.PartLocation)" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CreateNamedSelectionGroupResult Create(OblaLio.Api.V16.Scripting.Selection.ISelection primarySelection, OblaLio.Api.V16.Scripting.Selection.ISelection secondarySelection, PartLocation type = PartLocation.Root)
        {

            #region progress_ExecuteCommand
            // The primary and secondary selections are turned into evaluations. PartLocation.Root
            // becomes true for the rooted flag, so Part gives a part-level selection, and there is
            // no existing target to redefine.
            var cmd = new OblaLio.Commands.CreateNamedSelectionGroupCommandInitializer(InteractionWindow.ActiveWindow,
                                                                                          InteractionWindow.ActiveWindow.
                                                                                              GetActiveContext
                                                                                              <IDesignContext>(),
                                                                                          SelectionMethods.
                                                                                              GetEvaluations
                                                                                              (primarySelection),
                                                                                          SelectionMethods.
                                                                                              GetEvaluations
                                                                                              (secondarySelection),
                                                                                          type == PartLocation.Root,
                                                                                          null, null, true);
            // Only an IStoredSelection among the added items is reported; if the command added
            // none, the group in the result is null.
            return new CommandResults.CreateNamedSelectionGroupResult(cmd.Execute(),
                                                                      cmd.AddedItems.OfType<IStoredSelection>().
                                                                          FirstOrDefault());
            #endregion
        }
        #endregion

        /// <summary>
        /// Finds a stored item by exact name and wraps it as a Group. isNamedFilletSelection picks
        /// either only named fillet selections or only the other named selections, and named script
        /// parameters are searched in both cases.
        /// </summary>
        private static OblaLio.Api.V16.Group GetGroup(string name, bool isNamedFilletSelection = false)
        {
            // The stored-selection table of the active window's document object is searched first.
            var storedSelectionTable = StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.Object);
            // When this table exists, the search ends here even if nothing in it matches; the
            // current part's table is read only when the window table is null.
            if (storedSelectionTable != null)
            {
                // Matching named selections are added before named script parameters, so when both
                // carry the same name FirstOrDefault returns the named selection.
                var list = new List<IStoredSelection>();

                // The two branches are mirror images: one excludes INamedFilletSelection and the
                // other requires it. The name must match in both.
                if (!isNamedFilletSelection)
                {
                    // Example: for name "A" with the flag false, a plain named selection "A" is
                    // kept, a named fillet selection "A" is skipped, and "B" is skipped.
                    list.AddRange(storedSelectionTable.GetChildren<INamedSelection>().Filter(selection => !(selection is INamedFilletSelection) && selection.Name == name));
                }
                else 
                {
					// With the flag set, only named fillet selections of that name are collected
					// here.
					list.AddRange(storedSelectionTable.GetChildren<INamedSelection>().Filter(selection => selection is INamedFilletSelection && selection.Name == name));
                }



                // Named script parameters are appended whatever the flag, so one of them may be
                // returned when no named selection matches.
                list.AddRange(storedSelectionTable.GetChildren<INamedScriptParameter>().Where(i => i.Name == name));


                // The first match wins. Callers treat a null Group as "not found".
                return OblaLio.Api.V16.Group.Wrap(list.FirstOrDefault());

            }
            else
            {

            // The fallback table belongs to the current part of the active design context.
            storedSelectionTable =
                StoredSelectionHelper.GetStoredSelectionTable(
                    InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart);
            // With neither table available there is nothing to search, and null is returned.
            if (storedSelectionTable == null)
            {
                return null;
            }

            // The same search is repeated on the part's table, with the same order and filters as
            // above.
            var matches = new List<IStoredSelection>();

            if (!isNamedFilletSelection)
            {
                matches.AddRange(storedSelectionTable.GetChildren<INamedSelection>().Filter(selection => !(selection is INamedFilletSelection) && selection.Name == name));
            }
            else
            {
                matches.AddRange(storedSelectionTable.GetChildren<INamedSelection>().Filter(selection => selection is INamedFilletSelection && selection.Name == name));
            }

            // Named script parameters again come after named selections, so a named selection of
            // the same name takes precedence.
            matches.AddRange(storedSelectionTable.GetChildren<INamedScriptParameter>().Where(i => i.Name == name));
            return OblaLio.Api.V16.Group.Wrap(matches.FirstOrDefault());

            }
        }

        #region progress_Rename
        /// <summary>Renames a named selection.</summary>
        /// <param name="oldName">The name assigned to the named selection to be renamed.</param>
        /// <param name="newName">A new name for the named selection.</param>
        /// <returns>A result indicating whether or not the rename operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.NamedSelection.Rename(System.String,System.String)" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult Rename(string oldName, string newName)
        {
            // The plain search is used, so named fillet selections are never renamed through this
            // method.
            var group = GetGroup(oldName);

            // A name that matches nothing gives a failed result, and no command is run.
            if (group == null)
            {
                return new CommandResults.CommandResult(false);
            }

            // A match that is not an INamedSelection, such as a script parameter, also fails.
            var selection = OblaLio.Api.V16.Group.Unwrap("group", group) as INamedSelection;

            if (selection == null)
            {
                return new CommandResults.CommandResult(false);
            }

            // The selection is handed back through a temporary write block on the main thread, and
            // that returned object is what the rename command acts on.
            var target = ScriptHelper.ExecuteScriptOnMainThread(() => TemporaryWriteBlock.Result(() => selection));


            // A null target means the selection could not be obtained for writing, so the rename
            // is not attempted.
            if (target == null)
            {
                return new CommandResults.CommandResult(false);
            }

            #region progress_ExecuteCommand
            var cmd = new OblaLio.Commands.RenameNamedSelectionCommandInitializer(target, newName);
            // The result reports whatever cmd.Execute returns.
            return new CommandResults.CommandResult(cmd.Execute());
            #endregion
        }
        #endregion

        #region progress_Replace
        /// <summary>Redefines a named selection.</summary>
        /// <param name="name">The name assigned to the named selection to be redefined.</param>
        /// <param name="primarySelection">The new entities to be included in the named selection.</param>
        /// <param name="secondarySelection">When multiple components are present in the selection, this represents the insert path that will be used to resolve the ambiguity.</param>
        /// <returns>A result containing the new named selection</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.NamedSelection.Replace(System.String,OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Selection.ISelection)" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CreateNamedSelectionGroupResult Replace(string name, OblaLio.Api.V16.Scripting.Selection.ISelection primarySelection, OblaLio.Api.V16.Scripting.Selection.ISelection secondarySelection)
        {
            // Replace keeps the existing selection and redefines its contents, so the lookup must
            // succeed first.
            var group = GetGroup(name);

            // Every failure path returns a result with no group.
            if (group == null)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, null);
            }

            var selection = OblaLio.Api.V16.Group.Unwrap("group", group) as INamedSelection;
            if (selection == null)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, null);
            }

            // The writable target is fetched before the rooted flag is worked out, but it is
            // checked for null only after that.
            var target = ScriptHelper.ExecuteScriptOnMainThread(() => TemporaryWriteBlock.Result(() => selection));

            // The parent of the found group decides where the redefined selection lives.
            var part = DocObjectGeneral.Unwrap("obj", group.Parent) as IPart;
            // makeRooted is false only when the group's parent is the active context's current
            // part. Example: a selection stored in the current part stays part-level, while one
            // stored on the document, or in another part, is redefined as rooted.
            var makeRooted = part == null || part != InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart;

            if (target == null)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, null);
            }

            #region progress_ExecuteCommand
            // Passing target in place of null makes this initializer redefine the existing named
            // selection instead of creating a new one.
            var cmd = new OblaLio.Commands.CreateNamedSelectionGroupCommandInitializer(InteractionWindow.ActiveWindow,
                                                                                          InteractionWindow.ActiveWindow.
                                                                                              GetActiveContext
                                                                                              <IDesignContext>(),
                                                                                          SelectionMethods.
                                                                                              GetEvaluations
                                                                                              (primarySelection),
                                                                                          SelectionMethods.
                                                                                              GetEvaluations
                                                                                              (secondarySelection),
                                                                                          makeRooted,
                                                                                          target, null, true);
            // Unlike Create, the first added item is taken without filtering by type.
            return new CommandResults.CreateNamedSelectionGroupResult(cmd.Execute(),
                                                                      cmd.AddedItems.
                                                                          FirstOrDefault());
            #endregion
        }
        #endregion

        #region progress_Delete
        /// <summary>Deletes a named selection.</summary>
        /// <param name="names">The name assigned to the named selection to be deleted.</param>
        /// <returns>A result indicating whether or not the delete operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.NamedSelection.Delete(System.String[])" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult Delete(params string[] names)
        {
            // Writable targets for all names are gathered first so that they can be deleted
            // together in one call.
            var list = new List<IEvaluation>();
            foreach (var name in names)
            {
                // Named fillet selections are not found by this search, so they cannot be deleted
                // by name here.
                var group = GetGroup(name);
                // One unknown name fails the whole call before anything is deleted, even when
                // earlier names resolved.
                if (group == null)
                {
                    // The failure result comes from CreateNamedSelectionGroupResult but is
                    // returned as this method's CommandResult.
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }

                var selection = OblaLio.Api.V16.Group.Unwrap("group", group) as INamedSelection;
                if (selection == null)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }
                
                // A target that comes back null is skipped silently, not treated as a failure.
                var target = ScriptHelper.ExecuteScriptOnMainThread(() => TemporaryWriteBlock.Result(() => selection));
                if (target != null)
                {
                    list.Add(target);
                }
            }

            // An empty names array, or names whose targets were all null, leaves nothing to delete
            // and reports false.
            if (list.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }

            #region progress_ExecuteCommand
            // All collected selections go to one delete call on the active window. True is
            // returned without checking what the helper did.
            OblaLio.Commands.DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, list);
            return new CommandResults.CommandResult(true);
            #endregion
        }
        #endregion

        #region progress_RestoreRounds
        /// <summary>Restores the named fillets contained in the named selection.</summary>
        /// <param name="names">The name assigned to the named selection containing Named Fillets.</param>
        /// <returns>A result indicating whether or not the restore operation was successful</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.NamedSelection.RestoreRounds(System.String[])" />
        public static OblaLio.Api.V16.Scripting.Commands.CommandResults.CommandResult RestoreRounds(params string[] names)
        {
            // Only named fillet selections that can currently be restored are collected.
            var list = new List<INamedFilletSelection>();
            foreach (var name in names)
            {
                // Passing true limits the named-selection part of the search to named fillet
                // selections.
                var group = GetGroup(name, true);
                if (group == null)
                {
                    // As in Delete, one unknown name aborts the whole restore.
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }

                var selection = OblaLio.Api.V16.Group.Unwrap("group", group) as INamedSelection;
                if (selection == null)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }

                // The writable target is cast to INamedFilletSelection. A match that is not a
                // fillet selection, such as a script parameter, becomes null and is skipped.
                var target =
                    ScriptHelper.ExecuteScriptOnMainThread(() => TemporaryWriteBlock.Result(() => selection)) as
                    INamedFilletSelection;
                // Fillet selections whose CanRestore is false are left out without failing the
                // call.
                if (target != null && target.CanRestore)
                {
                    list.Add(target);
                }
            }

            // When nothing is restorable, false is returned and no command is run.
            if (list.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }

            #region progress_ExecuteCommand
            // All restorable selections go to one restore command for the active window.
            var cmd = new OblaLio.Commands.RestoreNamedFilletCommandInitializer(InteractionWindow.ActiveWindow, list, null);
            // The group in the result is the first OblaLio.NamedSelection the restore command
            // added, or null.
            return new CommandResults.CreateNamedSelectionGroupResult(cmd.Execute(),
                                                                      cmd.AddedItems.OfType<OblaLio.NamedSelection>().
                                                                          FirstOrDefault());
            #endregion
        }
        #endregion
    }
}
