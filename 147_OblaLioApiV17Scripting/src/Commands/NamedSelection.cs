/*
 * Static methods create, rename, replace, delete and restore named selections in the active
 * window. Lookups by name go through GetGroup, which searches the stored selection table of the
 * window's object, falls back to the current part's table, and wraps the first match as a Group.
 * Rename, Replace, Delete and RestoreRounds unwrap that group to an INamedSelection, fetch it on
 * the main thread inside a temporary write block, and pass the result to a command initializer.
 * Create and Replace make a temporary command info when the caller gives none.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using System;
using OblaLio.Internal.Scripting.Attributes;
using CommandAttribute = OblaLio.Internal.Scripting.Attributes.CommandAttribute;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Methods for manipulating named selections.
    /// </summary>
    public class NamedSelection
    {
        private NamedSelection()
        { }

        /// <summary>
        /// Create a named selection in the Structure tree
        /// </summary>
        /// <param name="primarySelection">The primary selection list for the named selection</param>
        /// <param name="secondarySelection">The secondary selection list for the named selection</param>
        /// <param name="type">
        /// The locations in the structure tree where the named selection will be created.
        /// </param>
        /// <param name="info">
        /// The command info corresponds to this named selection. Could be null.
        /// </param>
        public static CommandResults.CreateNamedSelectionGroupResult Create(
            ISelection primarySelection,
            ISelection secondarySelection,
            PartLocation type = PartLocation.Root,
            ICommandInfo info = null)
        {
            // The script object manager supplies a temporary command info; the `as` cast yields
            // null if that object is not an ICommandInfo.
            info = info ??
                Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Only PartLocation.Root passes true for the location flag; every other value passes
            // false.
            var NSCommand = new CreateNamedSelectionGroupCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                primarySelection.GetEvaluations(),
                secondarySelection.GetEvaluations(),
                type == PartLocation.Root,
                info: info, forScript: true);

            var group = NSCommand.Execute();
            return new CreateNamedSelectionGroupResult(group, info);
        }

        /// <summary>
        /// We would like to get groups from active window who have selection sets that match the circumstances
        /// of users' requests.
        /// </summary>
        private static Group GetGroup(string name, bool isNamedFilletSelection = false)
        {
            // This is mostly for the group from Design by default
            IStoredSelectionTable storedSelectionTable =
                StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.Object);

            // A null table from the window's object leads to the current part of the active design
            // context.
            if (storedSelectionTable == null) // This is mostly for the group from Components
            {

                storedSelectionTable =
                StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart);

                if (storedSelectionTable == null)
                {
                    // With no table at either level, null is returned, and every caller treats
                    // null as failure.
                    return null;
                }
            }

            List<IStoredSelection> hyperlinks = new List<IStoredSelection>();

            // The flag decides the kind: ordinary named selections when false, only named fillet
            // selections when true. Names are compared with ==, so the match is exact and
            // case-sensitive.
            if (!isNamedFilletSelection)
            {
                hyperlinks.AddRange(
                     ((IEvaluation)storedSelectionTable).GetChildren<INamedSelection>().Filter(
                         selection => !(selection is INamedFilletSelection) && selection.Name == name));
            }
            else
            {
                hyperlinks.AddRange(
                    ((IEvaluation)storedSelectionTable).GetChildren<INamedSelection>().Filter(
                        selection => selection is INamedFilletSelection && selection.Name == name));
            }

            // Named script parameters with the same name are added after the selections whatever
            // the flag is, so FirstOrDefault picks a matching named selection before a parameter.
            hyperlinks.AddRange(
                ((IEvaluation)storedSelectionTable).GetChildren<INamedScriptParameter>()
                    .Where(i => i.Name == name));
            // When nothing matches, FirstOrDefault gives null and Group.Wrap receives null.
            return Group.Wrap(hyperlinks.FirstOrDefault());
        }

        /// <summary>
        /// Rename the names of created named selections.
        /// </summary>
        public static CommandResults.CommandResult Rename(string oldName, string newName)
        {
            var group = GetGroup(oldName);
            if (group == null)
            {
                return new CommandResults.CommandResult(false);
            }
            // A match that does not unwrap to an INamedSelection fails here without changing
            // anything.
            if (Group.Unwrap(nameof(group), group) is not INamedSelection nsel)
            {
                return new CommandResults.CommandResult(false);
            }

            // The named selection is fetched on the main thread inside a temporary write block; a
            // null result counts as failure.
            var nselOut = ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() => nsel);
            });

            if (nselOut == null)
            {
                return new CommandResults.CommandResult(false);
            }

            // The initializer's boolean return becomes the command result.
            var command = new RenameNamedSelectionCommandInitializer(nselOut, newName);
            return new CommandResults.CommandResult(command.Execute());
        }

        /// <summary>
        /// Replace existing selection with a new one
        /// </summary>
        /// <param name="name">the name of existing selection</param>
        /// <param name="primarySelection">the new primary selection</param>
        /// <param name="secondarySelection">the new secondary selection</param>
        public static CommandResults.CreateNamedSelectionGroupResult Replace(string name, ISelection primarySelection, ISelection secondarySelection, ICommandInfo info = null)
        {
            info = info ??
                Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var group = GetGroup(name);

            if (group == null)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, info);
            }
            if (Group.Unwrap(nameof(group), group) is not INamedSelection nsel)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, info);
            }
            var collectionOut = ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() => nsel);
            });

            // The group's parent is unwrapped as a part; this is null when the parent is not an
            // IPart.
            var design =
                DocObjectGeneral.Unwrap(
                    "obj", group.Parent) as OblaLio.IPart;
            // The flag is true when the parent is not a part, or is a part other than the active
            // context's current part. It goes in the same argument position as the root flag in
            // Create.
            var isInDesign = design == null || design != InteractionWindow.ActiveWindow.
                GetActiveContext<IDesignContext>().CurrentPart;
            if (collectionOut == null)
            {
                return new CommandResults.CreateNamedSelectionGroupResult(false, info);
            }
            // Unlike Create, the fetched existing named selection is passed as an extra argument
            // to the initializer.
            var NSCommand = new CreateNamedSelectionGroupCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                primarySelection.GetEvaluations(),
                secondarySelection.GetEvaluations(),
                isInDesign,
                collectionOut, forScript: true);

            var newGroup = NSCommand.Execute();
            return new CommandResults.CreateNamedSelectionGroupResult(newGroup, info);
        }

        /// <summary>
        /// Delete selected selections by entering their names.
        /// </summary>
        [Command(specialObjectOrder: new[] { typeof(INamedFilletSelection), typeof(INamedSelection) })]
        public static CommandResults.CommandResult Delete(params string[] names)
        {
            // The fetched named selections are gathered first, so that all of them are deleted in
            // one call.
            var groups = new List<IEvaluation>();
            // Any unknown or unusable name ends the call at once and nothing is deleted; the
            // failure is returned as a group result with null info.
            foreach (string stringIter in names)
            {
                var group = GetGroup(stringIter);
                if (group == null)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }
                if (Group.Unwrap(nameof(group), group) is not INamedSelection nsel)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, null);
                }
                var collectionOut = ScriptHelper.ExecuteScriptOnMainThread(() =>
                {
                    return TemporaryWriteBlock.Result(() => nsel);
                });

                // A fetch that returns null is skipped instead of failing the call.
                if (collectionOut != null)
                {
                    groups.Add(collectionOut);
                }
            }
            // For example, if every name resolves but each fetch returns null, the list is empty
            // and false is returned.
            if (groups.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }

            var activeWindow = InteractionWindow.ActiveWindow;
            // All collected selections are deleted together through the helper for the active
            // window.
            OblaLio.Commands.DeleteSelectedHelper.DeleteSelection(activeWindow, groups);
            return new CommandResults.CommandResult(true);
        }

        /// <summary>
        /// Restore named fillets 
        /// </summary>
        /// <param name="names">names of the fillets to restore</param>
        public static CommandResults.CommandResult RestoreRounds(params string[] names)
        {
            // A temporary command info is always created here, because this method takes none from
            // the caller.
            ICommandInfo info = Session.Current.ScriptingContext.
                ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            List<INamedFilletSelection> list = new List<INamedFilletSelection>();
            foreach (string stringIter in names)
            {
                // Only named fillet selections are searched for each name.
                var group = GetGroup(stringIter, isNamedFilletSelection: true);
                if (group == null)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, info);
                }
                if (Group.Unwrap(nameof(group), group) is not INamedSelection nsel)
                {
                    return new CommandResults.CreateNamedSelectionGroupResult(false, info);
                }
                var collectionOut = ScriptHelper.ExecuteScriptOnMainThread(() =>
                {
                    return TemporaryWriteBlock.Result(() => nsel);
                });

                // A fetched object that is null or is not a named fillet selection is skipped
                // silently.
                if (collectionOut is not INamedFilletSelection ktmp)
                {
                    continue;
                }

                // Only fillets that report CanRestore are kept; for example, two names where one
                // cannot be restored leave a list of one.
                if (ktmp.CanRestore)
                {
                    list.Add(ktmp);
                }
            }
            // When no fillet can be restored, false is returned and no command is run.
            if (list.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }

            var cmd = new RestoreNamedFilletCommandInitializer(
                InteractionWindow.ActiveWindow, list, info);

            // The restore command's result is wrapped together with the temporary info.
            var result = cmd.Execute();
            return new CommandResults.CreateNamedSelectionGroupResult(result, info);
        }
    }

}
