/*
 * Builds the context menus for sheet metal features: joggles, junctions, notches, tabs, hinges,
 * forms, miters and generic sheet metal objects. Each extension returns early unless the target is
 * its type. It then inserts its feature commands from position 0 and hands the same counter by ref
 * to FaceContextMenuExtension.AddComponentMenuItems, so the component items follow them. Junctions
 * choose their first item from the junction type and a flange test, and forms also offer pattern
 * member removal.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(ISheetMetalJoggle))]
    class SheetMetalJoggleContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalJoggle)) return;

            var index = 0;

            // Joggles get only the explode command above the component items.
            e.InsertMenuItem(index++, "SmtExplodeJoggle");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalJunction))]
    class SheetMetalJunctionContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            var junction = e.Target as ISheetMetalJunction;
            if (junction == null) return;

            var index = 0;
            // Bend junctions get SmtReverse when the test on the junction's master finds a flange
            // junction, and SmtCreateJoggleFromBends otherwise. Every other junction type gets
            // SmtReverse directly.
            if (junction.Type == SheetMetalJunctionType.Bend)
            {
                INominalBody body;
                INominalFace face1, face2, face3, face4;
                bool isFlangeJunction = SheetMetalJunctionHelper.CheckIfFlangeJunction(junction.GetMaster(), out body, out face1, out face2, out face3, out face4);
                if (isFlangeJunction)
                    e.InsertMenuItem(index++, "SmtReverse");
                else
                    e.InsertMenuItem(index++, "SmtCreateJoggleFromBends");
            }
            else
            {
                e.InsertMenuItem(index++, "SmtReverse");
            }

            // Unfolding is offered only when the junction's parent part is a folded sheet metal
            // part.
            if (SheetMetalHelper.IsFoldedSheetMetalPart(junction.GetParent<IPart>()))
            {
                e.InsertMenuItem(index++, "SheetMetalUnfoldPart");
            }
            // The separator is inserted in every case, so the component items are always set apart
            // from the junction items.
            e.InsertMenuSeparator(index++);

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalNotch))]
    class SheetMetalNotchContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalNotch)) return;

            var index = 0;
            e.InsertMenuItem(index++, "SmtReverse");
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalTab))]
    class SheetMetalTabContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalTab)) return;

            var index = 0;
            // Tabs and hinges get the same three items in the same order: reverse, flip and remove
            // association.
            e.InsertMenuItem(index++, "SmtReverse");
            e.InsertMenuItem(index++, "SmtFlip");
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalHinge))]
    class SheetMetalHingeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalHinge)) return;

            var index = 0;
            e.InsertMenuItem(index++, "SmtReverse");
            e.InsertMenuItem(index++, "SmtFlip");
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalForm))]
    class SheetMetalFormContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            var form = e.Target as ISheetMetalForm;
            if (form == null) return;

            var index = 0;
            e.InsertMenuItem(index++, "SmtInvertForm");
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            ICollection<IPatternMember> patMembers;
            // RemovePatternMember appears only when the command accepts the form's collection.
            // Among the sheet metal extensions here, only forms check this.
            if (RemovePatternMemberCommand.TryGetArguments(CollectionHelper.Collection(form), out patMembers))
                e.InsertMenuItem(index++, "RemovePatternMember");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalMiter))]
    class SheetMetalMiterContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalMiter)) return;

            var index = 0;
            e.InsertMenuItem(index++, "SmtReverse");
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }

    [Extension(typeof(ISheetMetalObject))]
    class SheetMetalObjectContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (e.Target == null) return;
            if (!(e.Target is ISheetMetalObject)) return;

            var index = 0;
            // The generic sheet metal object menu offers only association removal before the
            // component items.
            e.InsertMenuItem(index++, "SmtRemoveAssociation");

            FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
        }
    }
}
