/*
 * Script commands that create, look up, merge, explode, rename, replace, delete and restore named
 * selection groups. Most commands turn names into groups through GetGroup, unwrap each Group to an
 * INamedSelection, and pass it through ScriptHelper.ExecuteAllOnMainThread with
 * TemporaryWriteBlock.Result. The resulting selections go to a command initializer, and the value
 * of its Execute is wrapped in a CommandResult. The GetGroups overloads collect groups across all
 * parts or from one part; the selection overload narrows the all-parts list to groups that share
 * members with the given items. Create, Replace and RestoreRounds hand a command info to their
 * initializer and return it in the result.
 */
using Microsoft.Scripting.Utils;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Drawing;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class NamedSelection
    {
        private NamedSelection()
        { }

        /// <summary>Creates a Named Selection.</summary>
        /// <param name="primarySelection">The primary selection.</param>
        /// <param name="secondarySelection">The secondary selection.</param>
        /// <param name="type">The type.</param>
        /// <param name="info">The information.</param>
        [SelectionValidationAttribute2("NamedSelection", "primarySelection", SelectionType.Any, 0,
            ValidationComparer.Require, "ScriptSelection", hint: null,
            errorMessage: "ScriptSelectionError")]
        [SelectionValidationAttribute2("NamedSelection", "secondarySelection", SelectionType.Any, 0,
            ValidationComparer.Require, "ScriptSecondarySelection", hint: null,
            errorMessage: "ScriptSelectionError")]
        [LocalizedParameter("type", "ScriptType", null)]
        public static CommandResults.CreateNamedSelectionGroupResult Create(ISelection primarySelection,
            ISelection secondarySelection,
            OblaLio.Api.V23.Scripting.Commands.PartLocation type = OblaLio.Api.V23.Scripting.Commands.PartLocation.Root,
            ICommandInfo info = null)
        {
            // When the caller passes no info, a temporary command info is created, and the same
            // object goes both to the initializer and into the returned result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<IEvaluation> primaryEvaluations, secondaryEvaluations;
            // For PartLocation.Active, each evaluation that is an IOccurrence is replaced by its
            // Original, and any other evaluation passes through unchanged; every other location
            // keeps the evaluations as given.
            if (type == OblaLio.Api.V23.Scripting.Commands.PartLocation.Active)
            {
                primaryEvaluations = SelectionMethods.GetEvaluations(primarySelection).Select(e => e is IOccurrence ? (IEvaluation)((IOccurrence)e).Original : e).ToList();
                secondaryEvaluations = SelectionMethods.GetEvaluations(secondarySelection).Select(e => e is IOccurrence ? (IEvaluation)((IOccurrence)e).Original : e).ToList();
            }
            else
            {
                primaryEvaluations = SelectionMethods.GetEvaluations(primarySelection);
                secondaryEvaluations = SelectionMethods.GetEvaluations(secondarySelection);
            }
            // The boolean argument is true only for PartLocation.Root, so Active and any other
            // value both pass false.
            return new CommandResults.CreateNamedSelectionGroupResult(new CreateNamedSelectionGroupCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), primaryEvaluations, secondaryEvaluations, type == OblaLio.Api.V23.Scripting.Commands.PartLocation.Root, null, info).Execute(), info);
        }

        /// <summary>Merges the specified Named Selection names.</summary>
        /// <param name="names">The Named Selection groups.</param>
        /// <exception cref="System.ArgumentException">Target Named Selection does not exist</exception>
        [LocalizedParameter("names", "ScriptNames", null)]
        public static CommandResults.CommandResult Merge(params string[] names)
        {
            // The first name is the merge target; First throws on an empty names array.
            string targetName = names.First();
            Group targetNamedSelGroup = GetGroup(targetName, false);
            INamedSelection targetNamedSel = Group.Unwrap("group", targetNamedSelGroup) as INamedSelection;
            // A target that resolves to a script parameter, rather than a named selection, fails
            // this cast and is rejected with an exception.
            if (targetNamedSel == null)
            {
                throw new System.ArgumentException("Target Named Selection is not valid");
            }
            INamedSelection targetNamedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() => targetNamedSel);
            });
            List<INamedSelection> groups = new List<INamedSelection>();
            foreach (string name in names)
            {
                // Names are compared with ordinal, case-sensitive equality, so repeats of the
                // target are skipped but other repeats are not. For example, names
                // {"A","B","A","B"} give target A and groups [B, B].
                if (!name.Equals(targetName))
                {
                    Group group = GetGroup(name, false);
                    if (group == null)
                    {
                        // An unknown name throws, while a found group that is not an
                        // INamedSelection ends the merge with a failure result at the next check.
                        throw new System.ArgumentException("A few or more Named Selections are not valid");
                    }
                    INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
                    if (nnamedSelection == null)
                    {
                        return new CreateNamedSelectionGroupResult(false, null);
                    }
                    INamedSelection namedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
                    {
                        return TemporaryWriteBlock.Result(() => nnamedSelection);
                    });
                    if (namedSelection != null)
                    {
                        groups.Add(namedSelection);
                    }
                }
            }
            // The merge is refused only when both the target and every other group came back null
            // from the main-thread call.
            if (targetNamedSelection == null && groups.Count == 0)
            {
                return new CommandResult(false);
            }
            return new CommandResult(new MergeNamedSelectionsCommandInitializer(targetNamedSelection, groups).Execute());
        }

        /// <summary>Explodes the specified Named Selection names.</summary>
        /// <param name="names">The Named Selection groups.</param>
        /// <exception cref="System.ArgumentException">Target Named Selection does not exist</exception>
        [LocalizedParameter("names", "ScriptNames", null)]
        public static CommandResults.CommandResult Explode(params string[] names)
        {
            // Every name must resolve. An unknown name throws, and a non-selection group returns
            // failure before anything is exploded.
            List<INamedSelection> groups = new List<INamedSelection>();
            foreach (string name in names)
            {
                Group group = GetGroup(name, false);
                if (group == null)
                {
                    throw new System.ArgumentException("A few or more Named Selections are not valid");
                }
                INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
                if (nnamedSelection == null)
                {
                    return new CreateNamedSelectionGroupResult(false, null);
                }
                INamedSelection namedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    return TemporaryWriteBlock.Result(() => nnamedSelection);
                });
                if (namedSelection != null)
                {
                    groups.Add(namedSelection);
                }
            }
            // Only selections that came back non-null from the main-thread call are exploded, in
            // the order their names were given.
            if (groups.Count == 0)
            {
                return new CommandResult(false);
            }
            return new CommandResult(new ExplodeNamedSelectionsCommandInitializer(groups).Execute());
        }

        /// <summary>Gets all groups available in the model</summary>
        public static ICollection<Group> GetGroups()
        {
            // Groups are gathered from the stored selection table of every descendant part of the
            // active context's root.
            IList<INamedSelection> groups = new List<INamedSelection>();

            List<IPart> allParts = new List<IPart>(Window.ActiveWindow.ActiveContext.Root.GetDescendants<IPart>());
            // The root is appended after its descendants, so its groups come last in the result.
            allParts.Add(Window.ActiveWindow.ActiveContext.Root as IPart);


            foreach (IPart part in allParts)
            {
                // Parts without a stored selection table contribute nothing.
                IStoredSelectionTable table = OblaLio.StoredSelectionHelper.GetStoredSelectionTable(PartGeneral.Unwrap(nameof(part), part));
                if (table != null)
                {
                    groups.AddRange(table.GetChildren<INamedSelection>());
                }
            }
            // The named selections are cast to IStoredSelection to match the list that Group.Wrap
            // takes.
            return Group.Wrap(groups.Cast<IStoredSelection>().ToList());
        }

        /// <summary>Gets all groups included in a part</summary>
        [LocalizedParameter("part", "ScriptPart", null)]
        public static ICollection<Group> GetGroups(IPart part)
        {
            List<INamedSelection> groups = new List<INamedSelection>();
            // As in the parameterless overload, a part without a table yields no groups.
            IStoredSelectionTable table = OblaLio.StoredSelectionHelper.GetStoredSelectionTable(PartGeneral.Unwrap(nameof(part), part));
            if (table != null)
            {
                groups.AddRange(table.GetChildren<INamedSelection>());
            }
            return Group.Wrap(groups.Cast<IStoredSelection>().ToList());
        }

        /// <summary>Gets all groups that contain specific items</summary>
        [LocalizedParameter("items", "ScriptItems", null)]
        public static ICollection<Group> GetGroups(ISelection items)
        {
            // items is cast to IScriptSelection, so a selection of any other kind throws
            // InvalidCastException.
            List<Group> groups = new List<Group>();
            var allGroups = GetGroups();
            var members = new HashSet<IDocObject>(((IScriptSelection)items).Items);
            foreach (var group in allGroups)
            {
                var memberGroups = new HashSet<IDocObject>(group.Members);
                // A group is kept when it shares at least one member with items. For example,
                // items {e1,e2} and members {e2,e3} overlap on e2, so that group is returned.
                if (members.Overlaps(memberGroups))
                {
                    groups.Add(group);
                }
            }
            return groups;
        }

        /// <summary>Gets Named Selection based on it's name</summary>
        /// <param name="name">Name of the Group</param>
        [LocalizedParameter("name", "ScriptName", null)]
        [LocalizedParameter("isNamedFilletSelection", "ScriptIsNamedFilletSelection", null)]
        public static Group GetGroup(string name, bool isNamedFilletSelection = false)
        {
            // The host object of the active window is searched first. When it has a table, the
            // current part's table is never consulted, even if nothing there matches the name.
            IStoredSelectionTable table = StoredSelectionHelper.GetStoredSelectionTable(((IHostWindow)InteractionWindow.ActiveWindow).Object);
            List<IStoredSelection> groups;
            if (table != null)
            {
                groups = new List<IStoredSelection>();
                if (!isNamedFilletSelection)
                {
                    // Named selections are added before script parameters with the same name, so
                    // FirstOrDefault prefers a selection. For example, if a named selection "X"
                    // and a parameter "X" both exist, the selection is returned. The flag picks
                    // between plain and fillet selections; parameters are included either way.
                    groups.AddRange(table.GetChildren<INamedSelection>().Filter(selection => !(selection is INamedFilletSelection) && selection.Name == name));
                }
                else
                {
                    groups.AddRange(table.GetChildren<INamedSelection>().Filter(selection => (selection is INamedFilletSelection) && selection.Name == name));
                }
                groups.AddRange(table.GetChildren<INamedScriptParameter>().Where(i => i.Name == name));
                return Group.Wrap(groups.FirstOrDefault());
            }
            // This fallback table is used only when the host object has none.
            table = StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart);
            if (table == null)
            {
                // Null is returned only when neither the host object nor the current part has a
                // table.
                return null;
            }
            groups = new List<IStoredSelection>();
            if (!isNamedFilletSelection)
            {
                groups.AddRange(table.GetChildren<INamedSelection>().Filter(selection => !(selection is INamedFilletSelection) && selection.Name == name));
            }
            else
            {
                groups.AddRange(table.GetChildren<INamedSelection>().Filter(selection => (selection is INamedFilletSelection) && selection.Name == name));
            }
            groups.AddRange(table.GetChildren<INamedScriptParameter>().Where(i => i.Name == name));
            return Group.Wrap(groups.FirstOrDefault());
        }

        /// <summary>Renames the specified Named Selection</summary>
        /// <param name="oldName">Old name</param>
        /// <param name="newName">New name</param>
        [LocalizedParameter("newName", "ScriptNewName", null)]
        [LocalizedParameter("oldName", "ScriptOldName", null)]
        public static CommandResults.CommandResult Rename(string oldName, string newName)
        {
            // GetGroup is called with its default, so only non-fillet named selections and script
            // parameters can be found and renamed here.
            Group group = GetGroup(oldName);
            if (group == null)
            {
                return new CommandResults.CommandResult(false);
            }
            // A name that resolves to a script parameter fails this cast, and the rename reports
            // failure.
            INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
            if (nnamedSelection == null)
            {
                return new CommandResults.CommandResult(false);
            }
            INamedSelection namedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() => nnamedSelection);
            });
            if (namedSelection == null)
            {
                return new CommandResults.CommandResult(false);
            }
            // The initializer's result is returned to the caller.
            return new CommandResults.CommandResult(new RenameNamedSelectionCommandInitializer(namedSelection, newName).Execute());
        }

        /// <summary>Replaces the specified by name Named Selection.</summary>
        /// <param name="name">Named Selection name</param>
        /// <param name="primarySelection">The primary Selection.</param>
        /// <param name="secondarySelection">The secondary Selection.</param>
        [SelectionValidationAttribute2("NamedSelection", "primarySelection", SelectionType.Any, 0,
            ValidationComparer.Require, "ScriptSelection", hint: null,
            errorMessage: "ScriptSelectionError")]
        [SelectionValidationAttribute2("NamedSelection", "secondarySelection", SelectionType.Any, 0,
            ValidationComparer.Require, "ScriptSecondarySelection", hint: null,
            errorMessage: "ScriptSelectionError")]
        [LocalizedParameter("name", "ScriptName", null)]
        public static CreateNamedSelectionGroupResult Replace(string name, ISelection primarySelection, ISelection secondarySelection, ICommandInfo info = null)
        {
            // Unlike Merge and Explode, every failure path here returns a false result carrying
            // the command info instead of throwing.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            Group group = GetGroup(name);
            if (group == null)
            {
                return new CreateNamedSelectionGroupResult(false, info);
            }
            INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
            if (nnamedSelection == null)
            {
                return new CreateNamedSelectionGroupResult(false, info);
            }
            INamedSelection namedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() => nnamedSelection);
            });
            // The group's parent is unwrapped to find the part that owns the named selection.
            OblaLio.IPart namedSelectionPart = DocObjectGeneral.Unwrap("obj", ((DocObject)group).Parent) as OblaLio.IPart;
            // isPanel is true when the owner is not a part or is not the current part. For
            // example, a group stored on a part other than the current one gives true. The flag
            // fills the slot where Create passes its Root test.
            bool isPanel = namedSelectionPart == null || namedSelectionPart != InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart;
            if (namedSelection == null)
            {
                return new CreateNamedSelectionGroupResult(false, info);
            }
            // Unlike Create, the existing named selection is passed as the last argument, and the
            // evaluations are used without the occurrence-to-original mapping.
            return new CreateNamedSelectionGroupResult(new CreateNamedSelectionGroupCommandInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                SelectionMethods.GetEvaluations(primarySelection), SelectionMethods.GetEvaluations(secondarySelection),
                isPanel, namedSelection).Execute(), info);
        }

        /// <summary>Deletes the specified Named Selection.</summary>
        /// <param name="names">The names.</param>
        [LocalizedParameter("names", "ScriptNames", null)]
        public static CommandResults.CommandResult Delete(params string[] names)
        {
            // Any unresolvable name returns failure before anything is deleted, because the
            // deletion only runs after the whole loop has finished.
            List<IEvaluation> groups = new List<IEvaluation>();
            foreach (string name in names)
            {
                Group group = GetGroup(name, false);
                if (group == null)
                {
                    return new CreateNamedSelectionGroupResult(false, null);
                }
                INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
                if (nnamedSelection == null)
                {
                    return new CreateNamedSelectionGroupResult(false, null);
                }
                INamedSelection namedSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    return TemporaryWriteBlock.Result(() => nnamedSelection);
                });
                if (namedSelection != null)
                {
                    groups.Add(namedSelection);
                }
            }
            if (groups.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }
            // Unlike Delete.Execute, this call is not wrapped in Session.Current.ExecuteCommand.
            DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, groups);
            return new CommandResults.CommandResult(true);
        }

        /// <summary>Restores Named Fillets.</summary>
        /// <param name="names">Named Fillet Selection names.</param>
        [LocalizedParameter("names", "ScriptNames", null)]
        public static CommandResults.CommandResult RestoreRounds(params string[] names)
        {
            // One temporary command info is created up front and is returned in both the failure
            // and the success results.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            List<INamedFilletSelection> fillets = new List<INamedFilletSelection>();
            foreach (string name in names)
            {
                // Passing true restricts the lookup to fillet selections, plus script parameters
                // of that name, which then fail the INamedSelection cast.
                Group group = GetGroup(name, true);
                if (group == null)
                {
                    return new CreateNamedSelectionGroupResult(false, info);
                }
                INamedSelection nnamedSelection = Group.Unwrap(nameof(group), group) as INamedSelection;
                if (nnamedSelection == null)
                {
                    return new CreateNamedSelectionGroupResult(false, info);
                }
                INamedFilletSelection filletSelection = ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    return TemporaryWriteBlock.Result(() => nnamedSelection);
                }) as INamedFilletSelection;
                // Fillets that cannot be restored are skipped silently. For example, for names
                // {"F1","F2"} where only F1 has CanRestore, only F1 is restored; if neither can
                // be, the result is false.
                if (filletSelection != null && filletSelection.CanRestore)
                {
                    fillets.Add(filletSelection);
                }
            }
            if (fillets.Count == 0)
            {
                return new CommandResults.CommandResult(false);
            }
            return new CreateNamedSelectionGroupResult(new RestoreNamedFilletCommandInitializer(InteractionWindow.ActiveWindow, fillets, info).Execute(), info);
        }
    }
}
