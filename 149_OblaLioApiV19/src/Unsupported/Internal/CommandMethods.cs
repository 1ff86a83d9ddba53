/*
 * Reads command and ribbon metadata from the application UI. Each public static method forwards to
 * one lazily created CommandMethodsStatic instance. That instance wraps every query in a
 * RemoteObject call with the access mode and thread it needs. Queries that touch the ribbon or the
 * journal flag run on the main thread. Comment and help-id reads run on any thread. Ribbon
 * membership is answered from a name-to-location map that is fetched once and kept by that
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.UICommands;
using OblaLio.Api;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    public class CommandMethods
    {
        /// <summary>
        /// Created on the first access to Static and shared by every later call, so the ribbon map
        /// cached inside it lives as long as this field.
        /// </summary>
        static CommandMethodsStatic factory;
        static CommandMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CommandMethodsStatic>()); }
        }

        public static bool IsJournaled(Command command)
        {
            return Static.IsJournaled(command);
        }

        public static ICollection<string> GetComponentTypes(Command command)
        {
            return Static.GetComponentTypes(command);
        }

        public static string GetComment(Command command)
        {
            return Static.GetComment(command);
        }

        public static string GetRawHelpId(Command command)
        {
            return Static.GetRawHelpId(command);
        }

        /// <summary>
        /// Returns whether the command appears in the ribbon, and sets location to its ribbon
        /// location when it does.
        /// </summary>
        public static bool IsInRibbon(Command command, out string location)
        {
            return Static.IsInRibbon(command, out location);
        }

        public static ICollection<RibbonTab> GetRibbonStructure()
        {
            return Static.GetRibbonStructure();
        }

        public static void ForceInitialize(Command command)
        {
            Static.ForceInitialize(command);
        }
    }

    class CommandMethodsStatic : RemoteStatic
    {
        public bool IsJournaled(Command command)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                return Command.Unwrap("command", command).Journal;
            });
        }

        public ICollection<string> GetComponentTypes(Command command)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                var res = UICommandHelper.GetComponentTypes(Command.Unwrap("command", command));
                return res;
            });
        }

        public string GetComment(Command command)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return Command.Unwrap("command", command).Comment;
            });
        }

        public string GetRawHelpId(Command command)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return Command.Unwrap("command", command).HelpId;
            });
        }

        public bool IsInRibbon(Command command, out string location)
        {
            // An anonymous method cannot assign the caller's out parameter, so the delegate
            // returns the flag and the location together in a Tuple. Both are unpacked once the
            // remote call finishes.
            var data = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                UICommand cmd = Command.Unwrap("command", command);

                string loc;
                // Calls the private overload, which takes the unwrapped UICommand rather than the
                // API Command.
                return new Tuple<bool, string>(IsInRibbon(cmd, out loc), loc);
            });
            location = data.Item2;
            return data.Item1;
        }

        public ICollection<RibbonTab> GetRibbonStructure()
        {
            // Builds one RibbonTab per tab name, in the order the main form returns them. Each
            // group pair gives its text and the command names it holds. For example, a tab with
            // groups ("Edit", [a, b]) and ("View", [c]) gives two RibbonGroups, with two items and
            // one item.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
            {
                List<RibbonTab> tabs = new List<RibbonTab>();
                foreach (string cmdName in ApplicationHelper.Instance.IMainForm.GetRibbonTabs())
                {
                    UICommand cmd = UICommandManager.Instance.GetUICommand(cmdName);
                    List<RibbonGroup> groups = new List<RibbonGroup>();
                    foreach (Tuple<string, ICollection<string>> pair in ApplicationHelper.Instance.IMainForm.GetRibbonControls(cmdName))
                    {
                        List<Command> list = pair.Item2.Select(delegate(string command)
                        {
                            // Each command name is resolved through the command manager and
                            // wrapped, so Items holds API Command objects and not names.
                            return Command.Wrap(UICommandManager.Instance.GetUICommand(command));
                        }).ToList();
                        groups.Add(new RibbonGroup { Text = pair.Item1, Items = list });
                    }
                    tabs.Add(new RibbonTab { Command = Command.Wrap(cmd), Groups = groups });
                }
                return tabs;
            });
        }

        public void ForceInitialize(Command command)
        {
            // Uses write access because it runs the command's initialize handler, passing the
            // command as sender and EventArgs.Empty.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                UICommand cmd = Command.Unwrap("command", command);
                cmd.OnInitialize(cmd, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Maps a command name to its ribbon location. It is null until CommandsInRibbon is first
        /// read.
        /// </summary>
        IDictionary<String,String> commandsInRibbon;
        IDictionary<String, String> CommandsInRibbon
        {
            get
            {
                // The map is fetched from the main form only once. Later lookups on this instance
                // use that same dictionary, so ribbon changes made afterwards are not seen.
                if (commandsInRibbon == null)
                {
                    commandsInRibbon = ApplicationHelper.Instance.IMainForm.GetAllCommandsInRibbon();
                }
                return commandsInRibbon;
            }
        }

        bool IsInRibbon(UICommand command, out string location)
        {
            // Looks up by CommandName. When the command is absent, TryGetValue returns false and
            // location gets null.
            return CommandsInRibbon.TryGetValue(command.CommandName, out location);
        }
    }
}
