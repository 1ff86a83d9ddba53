/*
 * Builds context menus for hole tables, their handles, nominal holes and pattern members. Hole
 * tables and handles share one helper. Nominal holes and pattern members insert their own items at
 * the top of the menu through a running position counter, and offer removal of the member when the
 * target's collection is accepted by the pattern member removal command. Both of these also fill
 * the selection submenu with up-select entries followed by their pattern selection items, and
 * report themselves as deletable.
 */
using OblaLio.Annotations;
using OblaLio.UICommands;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(IHoleTable))]
    class HoleTableContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            HoleTableContextMenuExtensionHelper.MenuOpening(e);
        }
    }

    [Extension(typeof(IHoleTableHandle))]
    class HoleTableHandleContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            HoleTableContextMenuExtensionHelper.MenuOpening(e);
        }
    }

    [Extension(typeof(INominalHole))]
    class NominalHoleContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            INominalHole hole = e.Target as INominalHole;
            if (hole == null) return;

            int index = 0;

            // Items go in at positions 0, 1 and so on, so they appear in this order above whatever
            // the menu already holds.
            e.InsertMenuItem(index++, "ReverseStandardHole");
            e.InsertMenuItem(index++, "RemoveStandardHoleAssociation");

            ICollection<IPatternMember> patMembers;
            // RemovePatternMember is offered only when the command accepts the hole's collection
            // as its arguments.
            if (RemovePatternMemberCommand.TryGetArguments(hole.Collection(), out patMembers))
                e.InsertMenuItem(index++, "RemovePatternMember");

            // The counter is passed by ref, so the component items follow the hole items and index
            // ends up past them.
            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }

        public override void PopulateSelectionSubmenu(IEvaluation eval, ToolStripMenuItem selectSubmenuItem, ref int index)
        {
            // The index is shared with the caller: up-select items come first, then the two
            // pattern selections, then a separator, and the caller continues after it.
            AddUpselectItems(eval, selectSubmenuItem, ref index, true);

            UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "SelectPatternMember");
            UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "SelectAllPatternMembers");
            UICommandHelper.AddMenuSeparator(selectSubmenuItem, index++);
        }

        protected override bool CanDelete { get { return true; } }
    }

    [Extension(typeof(IPatternMember))]
    class PatternMemberContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            IPatternMember patternMember = e.Target as IPatternMember;
            if (patternMember == null) return;

            int index = 0;

            ICollection<IPatternMember> patMembers;
            if (RemovePatternMemberCommand.TryGetArguments(patternMember.Collection(), out patMembers))
                e.InsertMenuItem(index++, "RemovePatternMember");
        }

        public override void PopulateSelectionSubmenu(IEvaluation eval, ToolStripMenuItem selectSubmenuItem, ref int index)
        {
            AddUpselectItems(eval, selectSubmenuItem, ref index, true);

            UICommandHelper.AddMenuItem(selectSubmenuItem, index++, "SelectAllPatternMembers");
            UICommandHelper.AddMenuSeparator(selectSubmenuItem, index++);
        }

        protected override bool CanDelete { get { return true; } }
    }
}
