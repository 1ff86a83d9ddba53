/*
 * Changes UI command state according to the license. PreUpdate enables every command while an ACLE
 * is held. PostUpdate skips "Disco." commands and, in viewer mode, hides the listed commands and
 * leaves add-in commands and two named ones as they are. When the session is restricted (view-only
 * and similar flags, or no ACLE held), PostUpdate disables any command outside the registered set
 * and the always-allowed prefixes. BeginCompleteUpdate asks for a full update when the ACLE goes
 * from not held to held.
 */
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio
{
    internal sealed class ViewOnlyCommandUpdater : UICommandSetUpdater
    {
        private readonly HashSet<string> viewerHiddenCommands;

        /// <summary>
        /// While no ACLE is held, PostUpdate leaves these commands as the base update set them.
        /// </summary>
        private readonly HashSet<string> acleEnabledCommands;

        /// <summary>
        /// Static, so it records the ACLE state at the previous complete update; it is null before
        /// the first one.
        /// </summary>
        private static bool? lastAcleState;

        public static ViewOnlyCommandUpdater Instance
        {
            get => Singleton<ViewOnlyCommandUpdater>.Instance;
        }

        public override void PreUpdate(UICommand command)
        {
            base.PreUpdate(command);
            // Overrides whatever the base update decided: holding an ACLE enables each command
            // before PostUpdate runs.
            if (License.Instance.AcleHeld)
            {
                command.Enabled = true;
                return;
            }
        }

        public override void PostUpdate(UICommand command)
        {
            base.PostUpdate(command);
            if (command.CommandName.StartsWith("Disco."))
            {
                return;
            }

            if (License.Instance.IsViewer)
            {
                var name = command.CommandName;
                // A command on the list is hidden and disabled in viewer mode, before any other
                // exemption is checked.
                if (viewerHiddenCommands.Contains(name))
                {
                    // 显式黑名单里的命令必须隐藏
                    command.Visible = false;
                    command.Enabled = false;
                    return;
                }

                if (IsAddInCommand(command))
                {
                    return;
                }

                if (name == "ViewerRibbonTab" || name == "OptionsAddIns")
                {
                    return;
                }
            }

            if (!License.Instance.AcleHeld &&
                acleEnabledCommands.Contains(command.CommandName))
            {
                return;
            }

            // Without an ACLE this branch always runs, so holding an ACLE and having none of the
            // other flags is the only way past it.
            if (License.Instance.IsViewOnly || License.Instance.IsFord || Program.isSelrozo || Program.isOver || License.Instance.IsFenveren || !License.Instance.AcleHeld)
            {
                var name = command.CommandName;
                // Counts names in the registered set and any name starting with "Mru", so
                // recent-file entries stay enabled.
                if (ContainsCommand(name))
                    return;

                // 始终保持 Undo / Redo 可用
                if (name.StartsWith("UndoStep") || name.StartsWith("RedoStep"))
                    return;

                // 始终保持 Pickbox / SelectFilter 可用，确保 View Only 模式下仍能拾取
                if (name.StartsWith("Pickbox") || name.StartsWith("SelectFilter"))
                    return;

                command.Enabled = false;
            }
        }

        private static bool IsAddInCommand(UICommand command)
        {
            return command.IsApiCommand;
        }

        /// <summary>
        /// Does not check AcleHeld, only UsingAcles.
        /// </summary>
        public override bool IsActive
        {
            get {
                return
                    License.Instance.IsViewOnly ||
                    License.Instance.IsFord||
                    Program.isSelrozo ||
                    Program.isOver||
                    License.Instance.IsFenveren ||
                    License.Instance.UsingAcles;
            }

        }

        /// <summary>
        /// Treats "Mru" as a name prefix; a null or empty name never matches.
        /// </summary>
        private static bool NameMatchesPattern(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (name.StartsWith("Mru"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// "Mru" names are refused because ContainsCommand already counts them, so they never enter
        /// the base set.
        /// </summary>
        public override bool AddCommand(string name)
        {
            if (NameMatchesPattern(name))
            {
                return false;
            }

            return base.AddCommand(name);
        }

        public override bool ContainsCommand(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (base.ContainsCommand(name))
            {
                return true;
            }

            if (NameMatchesPattern(name))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: AcleHeld is false at one complete update and true at the next, so the result is
        /// forced to true. On the very first call there is no earlier state, so the base result
        /// stands.
        /// </summary>
        public override bool BeginCompleteUpdate()
        {
            bool result = base.BeginCompleteUpdate();
            bool acleHeld = License.Instance.AcleHeld;
            if (lastAcleState.HasValue)
            {
                if (acleHeld && lastAcleState == false)
                {
                    result = true;
                }
            }

            lastAcleState = acleHeld;
            return result;
        }

        public override void EndCompleteUpdate()
        {
            base.EndCompleteUpdate();
        }

        static ViewOnlyCommandUpdater()
        {
        }
    }
}
