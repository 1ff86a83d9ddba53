/*
 * Builds the floating toolbar for one selected welding-symbol reference line and supplies the
 * handlers behind its buttons. The constructor binds each button item to a named UICommand kept in
 * the global UICommandManager registry. A command is created, and its static Execute and Update
 * handlers attached, only the first time its name is seen. Each handler finds its target by
 * requiring exactly one selected, non-deleted reference line handle in the active interaction
 * window. Property toggles run inside ModifyWeldingSymbolCommand.Execute, store a rebuilt
 * ReferenceLine at the same index of the parent symbol and reselect the new line's handle;
 * structural commands add, remove or move lines, or add a leader. A static position and flag let
 * the next toolbar that loads after such a reselection reuse the last recorded position.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Instances differ only in which stagger controls the constructor builds. The commands behind
    /// the buttons are shared through the static registry, and every handler is static and reads no
    /// instance state.
    /// </summary>
    internal class WeldingSymbolReferenceLineMiniToolbar : MiniToolbar
    {
        /// <summary>
        /// Screen position recorded by the last toolbar that loaded while usePreviousLocation was
        /// false. Being static, it carries over from one toolbar instance to the next.
        /// </summary>
        private static System.Drawing.Point location;
        /// <summary>
        /// One-shot flag. SelectNewReferenceLineHandle sets it, and the next OnLoad clears it and
        /// moves that toolbar to location instead of recording a new position. Only the first load
        /// after it is set consumes it.
        /// </summary>
        private static bool usePreviousLocation;

        /// <summary>
        /// Pairs a stagger value with the image and text of one dropdown entry. The constructor
        /// turns each instance into a sub-item and a command named after the symbol.
        /// </summary>
        private class StaggeredCommand
        {
            private Stagger symbol;
            private Image image;
            private string text;
            public StaggeredCommand(Stagger symbol, Image image, string text)
            {
                this.symbol = symbol;
                this.image = image;
                this.text = text;
            }
            public Stagger Symbol { get { return symbol; } set { symbol = value; } }
            public Image Image { get { return image; } set { image = value; } }
            public string Text { get { return text; } set { text = value; } }
        }

        /// <summary>
        /// Images are read once, when the type is initialised. Static field initialisers run in
        /// textual order, so these must stay above awsStaggeredCommands, which reads them; placed
        /// below it, the list would capture null images. staggerIso is used only for the
        /// identification-line toggle.
        /// </summary>
        private static Image staggerNone = ImageResources.StaggerNone;
        private static Image staggerLeft = ImageResources.StaggerLeft;
        private static Image staggerRight = ImageResources.StaggerRight;
        private static Image staggerIso = ImageResources.StaggerIso;
        /// <summary>
        /// The three choices offered on lines that are not identification lines, in dropdown order.
        /// Stagger.IsoJoggle is not among them, so a line that already holds it matches no entry
        /// and the dropdown button's image is left as it was.
        /// </summary>
        private static List<StaggeredCommand> awsStaggeredCommands = new List<StaggeredCommand>()
        {
            new StaggeredCommand(Stagger.NoStagger, staggerNone, Resources.StaggerNoneCommand),
            new StaggeredCommand(Stagger.LeftJoggle, staggerLeft, Resources.StaggerLeftCommand),
            new StaggeredCommand(Stagger.RightJoggle, staggerRight, Resources.StaggerRightCommand),
        };

        /// <summary>
        /// The toolbar of the reference line the handle stands for. An identification line gets
        /// the one staggered toggle; any other line a dropdown of the AWS stagger choices, showing
        /// the current one. The handlers find their target through the active window's selection.
        /// </summary>
        public WeldingSymbolReferenceLineMiniToolbar(IReferenceLineHandle referenceLineHandle)
        {
            // Must run first, because it creates the button item fields read below, including the
            // Image values passed for several commands.
            InitializeComponent();

            // The handle is used only here, to choose the stagger controls. The handlers never see
            // this argument and look the selection up again each time they run.
            IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
            // Identification lines get a single on/off toggle, while other lines pick one of the
            // AWS stagger choices.
            if (referenceLine.IdentificationLine)
            {
                // Binds the existing staggeredButtonItem itself, with no sub-items, to the toggle
                // command.
                SetUICommand("Staggered", staggerIso, Resources.StaggeredCommand, Staggered_Execute, Staggered_Update, staggeredButtonItem, true);
            }
            else
            {
                // Each choice becomes a sub-item of staggeredButtonItem and a command whose name
                // joins "Stagger" with the enum name, so Stagger.LeftJoggle gives
                // "StaggerLeftJoggle". The Stagger value is passed as the command tag, which tells
                // the shared handlers which choice was clicked.
                foreach (StaggeredCommand staggeredCommand in awsStaggeredCommands)
                {
                    ButtonItem staggerItem = new ButtonItem("Stagger" + staggeredCommand.Symbol, staggeredCommand.Text);
                    staggeredButtonItem.SubItems.Add(staggerItem);
                    SetUICommand("Stagger" + staggeredCommand.Symbol, staggeredCommand.Image, staggeredCommand.Text, StaggerSymbol_Execute, StaggerSymbol_Update, staggerItem, true, staggeredCommand.Symbol);
                    // Shows the current choice on the parent button. For example, a line holding
                    // RightJoggle gives the dropdown the staggerRight image.
                    if (referenceLine.Staggered == staggeredCommand.Symbol)
                        staggeredButtonItem.Image = staggeredCommand.Image;
                }
            }

            // The remaining commands are bound in the same way for every line. Once a name is
            // registered, later calls reuse that command, so the image and text passed here take
            // effect only for the first toolbar that registers the name.
            SetUICommand("WeldAllAround", ImageResources.WeldAllAround, Resources.WeldAllAroundCommand, WeldAllAround_Execute, WeldAllAround_Update, allAroundButtonItem, true);
            SetUICommand("FieldWeld", fieldButtonItem.Image, Resources.FieldWeldCommand, FieldWeld_Execute, FieldWeld_Update, fieldButtonItem, true);
            SetUICommand("FieldWeldAutoPlacement", fieldAutoPlacementButtonItem.Image, Resources.FieldWeldSymbolAutoPlacement, FieldWeldAutoPlacement_Execute, FieldWeldAutoPlacement_Update, fieldAutoPlacementButtonItem, true);
            SetUICommand("FieldWeldOnTop", fieldTopButtonItem.Image, Resources.FieldWeldSymbolOnTop, FieldWeldOnTop_Execute, FieldWeldOnTop_Update, fieldTopButtonItem, true);
            SetUICommand("FieldWeldPointsRight", fieldPointsRightButtonItem.Image, Resources.FieldWeldSymbolPointsRight, FieldWeldPointsRight_Execute, FieldWeldPointsRight_Update, fieldPointsRightButtonItem, true);
            SetUICommand("SwapArrowAndOtherSides", swapSidesButtonItem.Image, Resources.SwapArrowAndOtherSides, SwapArrowAndOtherSides_Execute, SwapArrowAndOtherSides_Update, swapSidesButtonItem, true);
            SetUICommand("JointWithSpacer", ImageResources.WeldSpacer, Resources.JointWithSpacer, JointWithSpacer_Execute, JointWithSpacer_Update, spacerButtonItem, true);
            SetUICommand("OtherSideAbove", ImageResources.OtherSideAbove, Resources.OtherSideAboveCommand, OtherSideAbove_Execute, OtherSideAbove_Update, otherSideAboveButtonItem, true);
            SetUICommand("EnforceTail", enforceTailButtonItem.Image, Resources.EnforceTailCommand, EnforceTail_Execute, EnforceTail_Update, enforceTailButtonItem, true);
            SetUICommand("TailReference", tailReferenceButtonItem.Image, Resources.TailReferenceCommand, TailReference_Execute, TailReference_Update, tailReferenceButtonItem, true);
            SetUICommand("AddWeldingSymbolReferenceLine", ImageResources.AddReferenceLine, Resources.AddWeldingSymbolReferenceLine, AddWeldingSymbolReferenceLine_Execute, AddWeldingSymbolReferenceLine_Update, addReferenceLineButtonItem, true);
            SetUICommand("RemoveWeldingSymbolReferenceLine", removeReferenceLineButtonItem.Image, Resources.RemoveWeldingSymbolReferenceLine, RemoveWeldingSymbolReferenceLine_Execute, RemoveWeldingSymbolReferenceLine_Update, removeReferenceLineButtonItem, true);
            SetUICommand("MoveUpWeldingSymbolReferenceLine", moveUpReferenceLineButtonItem.Image, Resources.WeldingSymbolReferenceLineUp, MoveUpWeldingSymbolReferenceLine_Execute, MoveUpWeldingSymbolReferenceLine_Update, moveUpReferenceLineButtonItem, true);
            SetUICommand("MoveDownWeldingSymbolReferenceLine", moveDownReferenceLineButtonItem.Image, Resources.WeldingSymbolReferenceLineDown, MoveDownWeldingSymbolReferenceLine_Execute, MoveDownWeldingSymbolReferenceLine_Update, moveDownReferenceLineButtonItem, true);
            SetUICommand("AddWeldingSymbolLeader", ImageResources.AddWeldingSymbolLeader, Resources.AddWeldingSymbolLeaderCommand, AddWeldingSymbolLeader_Execute, AddWeldingSymbolLeader_Update, addLeaderButtonItem, true);
        }

        /// <summary>
        /// Hands the panel built in InitializeComponent to the MiniToolbar base class.
        /// </summary>
        public override ItemPanel ItemPanel { get { return itemPanel1; } }

        /// <summary>
        /// Location is read or written only after base.OnLoad has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // After a reselection the toolbar moves to the stored position and clears the flag, so
            // a later ordinary load records its own position again.
            if (usePreviousLocation)
            {
                usePreviousLocation = false;
                this.Location = location;
            }
            else
            {
                // An ordinary load stores its position for the next reselection to reuse.
                location = this.Location;
            }
        }

        /// <summary>
        /// Looks the name up in the global registry and creates the command only when it is absent;
        /// an existing command keeps its original image, text, tag and handlers. In both cases the
        /// item is bound to the command, and both receive the visible value.
        /// </summary>
        private void SetUICommand(string commandName, Image image, string text, UICommandEventHandler execute, EventHandler update, BaseItem item, bool visible, Stagger? staggerSymbol = null)
        {
            // The tag holds the boxed Stagger for dropdown entries and the int 0 otherwise. The
            // stagger handlers cast the tag back to Stagger and rely on this value being set.
            object tag = staggerSymbol != null ? (object)staggerSymbol.Value : 0;

            UICommand command;
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out command))
            {
                command = new UICommand()
                {
                    CommandName = commandName,
                    Image = image,
                    Text = text,
                    Hint = text,
                    Tag = tag,
                };
                // Handlers are attached only when the command is created, and later toolbars share
                // that command. For this reason they are static and find their target from the
                // selection rather than from a toolbar instance.
                command.Execute += execute;
                command.Update += update;

                UICommandManager.Instance.UICommands.Add(command);
            }
            // Binding runs on every call, so each new toolbar's items attach to the same shared
            // command.
            UICommandManager.Instance.SetUICommand(item, command);

            // Every call site passes true. BaseWeldingSymbolReferenceLine_Update may later change
            // visibility for each command.
            command.Visible = visible;
            item.Visible = visible;
        }

        /// <summary>
        /// Applies the stagger chosen from the dropdown to the selected line. It returns without
        /// starting a modification when the line is an identification line or already holds that
        /// stagger; for example, clicking LeftJoggle on a LeftJoggle line does nothing.
        /// </summary>
        static void StaggerSymbol_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            // Read before the task starts, so the lambda below captures this line object for its
            // index lookup.
            IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

            if (referenceLine.IdentificationLine) return;

            // Relies on the Stagger tag that SetUICommand gives the dropdown entries.
            Stagger staggerSymbol = (Stagger)command.Tag;

            if (referenceLine.Staggered == staggerSymbol) return;

            // The edit runs as a ModifyWeldingSymbolCommandTask named after the command. Inside
            // the task the line is replaced at its index by a copy in which only the stagger slot
            // is given. The handle is then reselected, because the selected handle still refers to
            // the replaced line.
            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                // The parent's indexer maps a line to its position,
                                                                // and the int indexer then stores the replacement at
                                                                // that same position, so the order of lines is kept.
                                                                int oldIndex = parentSymbol[referenceLine];
                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                           null, null, null, null,
                                                                                                           null, null, null, null, null,
                                                                                                           staggerSymbol);

                                                                // Reads the stored line back through the indexer, so
                                                                // the handle looked up belongs to the line now held
                                                                // by the symbol.
                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        /// <summary>
        /// Checks the dropdown entry that matches the selected line's stagger, so at most one of
        /// the three entries shows as checked. None is checked when the line holds IsoJoggle.
        /// </summary>
        static void StaggerSymbol_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle))
                return;

            Stagger staggerSymbol = (Stagger)command.Tag;

            command.Checked = referenceLineHandle.ReferenceLine.Staggered == staggerSymbol;
        }

        /// <summary>
        /// Toggle for identification lines. NoStagger becomes IsoJoggle, and any other value,
        /// LeftJoggle and RightJoggle included, becomes NoStagger.
        /// </summary>
        static void Staggered_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle))
                return;

            IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

            // The command is shared, so this guard ignores lines that are not identification
            // lines; those lines set their stagger through the dropdown.
            if (!referenceLine.IdentificationLine) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;

                                                                int oldIndex = parentSymbol[referenceLine];
                                                                Stagger staggeredSymbol = referenceLine.Staggered == Stagger.NoStagger
                                                                                                ? Stagger.IsoJoggle
                                                                                                : Stagger.NoStagger;
                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                            null, null, null, null,
                                                                                                            null, null, null, null, null,
                                                                                                            staggeredSymbol);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        /// <summary>
        /// Checked for any value other than NoStagger, which matches Staggered_Execute treating
        /// every such value as on.
        /// </summary>
        static void Staggered_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle))
                return;

            command.Checked = referenceLineHandle.ReferenceLine.Staggered != Stagger.NoStagger;
        }

        /// <summary>
        /// Flips AllAround by rebuilding the line with only the all-around slot given, the seventh
        /// after the source line.
        /// </summary>
        static void WeldAllAround_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];
                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                           null, null, null, null, null, null,
                                                                                                           !referenceLine.AllAround, null, null,
                                                                                                           null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        static void WeldAllAround_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            // The checked state mirrors the line's AllAround flag.
            command.Checked = referenceLineHandle.ReferenceLine.AllAround;
        }

        /// <summary>
        /// Turning the field weld on builds a new FieldWeld with On true and its other arguments
        /// null. Turning it off stores FieldWeld.Empty. Neither branch copies referenceLine.Field,
        /// so Top, PointsRight or AutoPlacement values set earlier are not carried into the new
        /// value.
        /// </summary>
        static void FieldWeld_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                                                                int oldIndex = parentSymbol[referenceLine];

                                                                IFieldWeld field = FieldWeld.Empty;
                                                                // Inside this branch On is false, so the first
                                                                // argument is always true.
                                                                if (!referenceLine.Field.On)
                                                                    field = new FieldWeld(!referenceLine.Field.On, null, null, null);

                                                                // The field weld goes in the eighth slot after the
                                                                // source line.
                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                         null, null, null, null, null,
                                                                                                         null, null, field, null,
                                                                                                         null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        static void FieldWeld_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            // Drives the checked state of the parent Field button. The three option sub-items have
            // their own Update handlers.
            command.Checked = referenceLineHandle.ReferenceLine.Field.On;
        }

        /// <summary>
        /// Copies the current FieldWeld and passes only autoPlacement, flipped, through the named
        /// argument. It does not test On, so the option can change while the field weld is off.
        /// </summary>
        static void FieldWeldAutoPlacement_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                         null, null, null, null,
                                                                                                         null, null, null,
                                                                                                         fieldWeld: new FieldWeld(referenceLine.Field, autoPlacement: !referenceLine.Field.AutoPlacement),
                                                                                                         tail: null,
                                                                                                         stagger: null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        static void FieldWeldAutoPlacement_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            command.Checked = referenceLineHandle.ReferenceLine.Field.AutoPlacement;
        }

        /// <summary>
        /// Same copy-and-flip rebuild as auto placement, applied to Field.Top.
        /// </summary>
        static void FieldWeldOnTop_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                           null, null, null, null,
                                                                                                           null, null, null,
                                                                                                           fieldWeld: new FieldWeld(referenceLine.Field, top: !referenceLine.Field.Top),
                                                                                                           tail: null,
                                                                                                           stagger: null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        static void FieldWeldOnTop_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            command.Checked = referenceLineHandle.ReferenceLine.Field.Top;
        }

        /// <summary>
        /// Same copy-and-flip rebuild as auto placement, applied to Field.PointsRight.
        /// </summary>
        static void FieldWeldPointsRight_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                                                                         null, null, null, null, null, null, null,
                                                                                                         fieldWeld: new FieldWeld(referenceLine.Field, pointsRight: !referenceLine.Field.PointsRight),
                                                                                                         tail: null,
                                                                                                         stagger: null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        static void FieldWeldPointsRight_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            command.Checked = referenceLineHandle.ReferenceLine.Field.PointsRight;
        }

        /// <summary>
        /// Exchanges the two sides of the line. The line is left unchanged when its arrow side has
        /// no side significance or carries a spot/projection or double radius weld symbol; that
        /// return leaves only the task lambda, not the handler.
        /// </summary>
        static void SwapArrowAndOtherSides_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                var newArrow = referenceLine.ArrowSide;
                                                                if (newArrow.Location == JointReference.NoSideSignificance ||
                                                                    newArrow.WeldSymbol == Weld.SpotProjectionWeldSymbol ||
                                                                    newArrow.WeldSymbol == Weld.DoubleRadiusWeldSymbol)
                                                                    return;
                                                                var newOtherSide = referenceLine.OtherSide;
                                                                int oldIndex = parentSymbol[referenceLine];
                                                                // The sides are passed in reverse order, OtherSide
                                                                // in the first slot and ArrowSide in the second.
                                                                parentSymbol[oldIndex] = new ReferenceLine(referenceLine, newOtherSide, newArrow, null, null, null, null, null, null, null, null);

                                                                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
                                                            }), command.CommandName, false);
        }

        /// <summary>
        /// Disables the button rather than hiding it, using the same three conditions that make
        /// Execute leave the line unchanged.
        /// </summary>
        static void SwapArrowAndOtherSides_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
            IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

            // Enabled state reads Location from ArrowSide, as Execute does.
            command.Enabled = referenceLine.ArrowSide.Location != JointReference.NoSideSignificance 
                              && referenceLine.ArrowSide.WeldSymbol != Weld.SpotProjectionWeldSymbol
                              && referenceLine.ArrowSide.WeldSymbol != Weld.DoubleRadiusWeldSymbol;
        }

        /// <summary>
        /// Flips Spacer, which is the sixth slot after the source line.
        /// </summary>
        static void JointWithSpacer_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                int oldIndex = parentSymbol[referenceLine];
                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                            null, null, null, null,
                                                            null, !referenceLine.Spacer, null, null, null, null);

                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
            }), command.CommandName, false);
        }

        static void JointWithSpacer_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            // The checked state mirrors the line's Spacer flag.
            command.Checked = referenceLineHandle.ReferenceLine.Spacer;
        }

        /// <summary>
        /// Flips OtherSideAbove, which is the fifth slot after the source line.
        /// </summary>
        static void OtherSideAbove_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                int oldIndex = parentSymbol[referenceLine];
                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                            null, null, null, null,
                                                            !referenceLine.OtherSideAbove, null, null, null, null, null);

                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
            }), command.CommandName, false);
        }

        static void OtherSideAbove_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            command.Checked = referenceLineHandle.ReferenceLine.OtherSideAbove;
        }

        /// <summary>
        /// The button is checked when the tail may not be omitted, so executing it flips
        /// MayBeOmitted. A new ReferenceLineTail is built from the current tail with only its third
        /// slot given, and it is placed in the ninth, tail, slot of the rebuilt line.
        /// </summary>
        static void EnforceTail_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                var tail = new ReferenceLineTail(referenceLine.Tail, null, null, !referenceLine.Tail.MayBeOmitted);

                int oldIndex = parentSymbol[referenceLine];
                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                            null, null, null, null, null, null, null, null, tail, null);

                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
            }), command.CommandName, false);
        }

        static void EnforceTail_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            // Inverted: checked means that MayBeOmitted is false.
            command.Checked = !referenceLineHandle.ReferenceLine.Tail.MayBeOmitted;
        }

        /// <summary>
        /// Same rebuild as EnforceTail, but it flips Tail.Reference, which is the tail's second
        /// slot.
        /// </summary>
        static void TailReference_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            IInteractionWindow window;
            UICommand command;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                var tail = new ReferenceLineTail(referenceLine.Tail, null, !referenceLine.Tail.Reference, null);

                int oldIndex = parentSymbol[referenceLine];
                parentSymbol[oldIndex] = new ReferenceLine(referenceLine,
                                                            null, null, null, null, null, null, null, null, tail, null);

                SelectNewReferenceLineHandle(parentSymbol, parentSymbol[oldIndex], window);
            }), command.CommandName, false);
        }

        static void TailReference_Update(object sender, EventArgs e)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            command.Checked = referenceLineHandle.ReferenceLine.Tail.Reference;
        }

        /// <summary>
        /// Inserts a new line directly after the selected one. The line is added, and the line at
        /// the last index is then moved to oldIndex + 1. For example, with three lines and index 1
        /// selected, the line at index 2 moves to index 2. Unlike the toggles, this handler neither
        /// reselects nor sets usePreviousLocation.
        /// </summary>
        static void AddWeldingSymbolReferenceLine_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            UICommand command;
            IInteractionWindow window;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                                                                int oldIndex = parentSymbol[referenceLine];

                                                                IReferenceLine newReferenceLine;

                                                                // Under this AWS standard the new line is built with
                                                                // explicit constructor arguments rather than the
                                                                // default constructor.
                                                                if (DetailSettingsHelper.GetSettings(parentSymbol).WeldingSymbolStandard.Value == WeldingSymbolStandard.AWSA2FourPointZeroDotFour)
                                                                {
                                                                    newReferenceLine = new ReferenceLine(null, null, null, true, false, null, null, null, null, null);
                                                                }
                                                                else
                                                                    newReferenceLine = new ReferenceLine();

                                                                // ReferenceLinesCount - 1 on the next line is taken
                                                                // to be the index of the line just added.
                                                                parentSymbol.AddReferenceLine(newReferenceLine);

                                                                parentSymbol.MoveReferenceLine(parentSymbol.ReferenceLinesCount - 1, oldIndex + 1);
                                                            }), command.CommandName, false);
        }

        /// <summary>
        /// With awsOnly true and visibleIfSingleLine true, the button is visible only under
        /// ISO3098Dot1, whether the symbol has one line or more.
        /// </summary>
        static void AddWeldingSymbolReferenceLine_Update(object sender, EventArgs e)
        {
            BaseWeldingSymbolReferenceLine_Update(sender, true, true);
        }

        /// <summary>
        /// Does nothing when the symbol has fewer than two lines, so a symbol always keeps its last
        /// line. No handle is reselected after the removal.
        /// </summary>
        static void RemoveWeldingSymbolReferenceLine_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            UICommand command;
            IInteractionWindow window;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                // The count is tested inside the task, at the moment
                                                                // the modification runs.
                                                                if (parentSymbol.ReferenceLinesCount < 2) return;

                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;

                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol.RemoveReferenceLine(oldIndex);

                                                            }), command.CommandName, false);
        }

        static void RemoveWeldingSymbolReferenceLine_Update(object sender, EventArgs e)
        {
            // Visible only when the symbol has more than one line, under either standard.
            BaseWeldingSymbolReferenceLine_Update(sender, false, false);
        }

        /// <summary>
        /// Raises the line's index by one. The move down handler below lowers it by one. Both
        /// return when the symbol has a single line.
        /// </summary>
        static void MoveUpWeldingSymbolReferenceLine_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            UICommand command;
            IInteractionWindow window;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                if (parentSymbol.ReferenceLinesCount < 2)
                                                                    return;

                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol.MoveReferenceLine(oldIndex, oldIndex + 1);
                                                            }), command.CommandName, false);
        }

        static void MoveUpWeldingSymbolReferenceLine_Update(object sender, EventArgs e)
        {
            // Uses the same rule as Remove: more than one line, under any standard.
            BaseWeldingSymbolReferenceLine_Update(sender, false, false);
        }

        /// <summary>
        /// Lowers the line's index by one, the reverse of the move up handler.
        /// </summary>
        static void MoveDownWeldingSymbolReferenceLine_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            UICommand command;
            IInteractionWindow window;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                IWeldingSymbol parentSymbol = referenceLineHandle.Parent;
                                                                if (parentSymbol.ReferenceLinesCount < 2)
                                                                    return;

                                                                IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
                                                                int oldIndex = parentSymbol[referenceLine];

                                                                parentSymbol.MoveReferenceLine(oldIndex, oldIndex - 1);
                                                            }), command.CommandName, false);
        }

        static void MoveDownWeldingSymbolReferenceLine_Update(object sender, EventArgs e)
        {
            // Uses the same rule as Remove: more than one line, under any standard.
            BaseWeldingSymbolReferenceLine_Update(sender, false, false);
        }

        /// <summary>
        /// Adds a leader that starts where the symbol's first leader attaches and ends at the point
        /// under the cursor, then pushes a WeldingSymbolLeaderTool for it onto the active window.
        /// It returns with no change when the symbol has no leader or its first leader has no
        /// IParentTerminalLeaderPoint.
        /// </summary>
        static void AddWeldingSymbolLeader_Execute(object sender, UICommandEventArgs e)
        {
            IReferenceLineHandle referenceLineHandle;
            UICommand command;
            IInteractionWindow window;
            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            IWeldingSymbol weldingSymbol = referenceLineHandle.Parent;
            IList<ILeader> leaders = weldingSymbol.GetChildren<ILeader>();
            if (leaders.Count < 1) return;
            ILeader sourceLeader = leaders[0];
            // The ConnectTag of this point attaches the new leader to the same parent terminal as
            // the first leader.
            IParentTerminalLeaderPoint parentTerminalLeaderPoint = sourceLeader.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
            if (parentTerminalLeaderPoint == null) return;

            Point3D newPoint;
            // The end point is found from the active view's cursor line and the plane of the
            // symbol's planar parent. It is computed before the modification task starts.
            IPlanarEvaluation annotationPlane = weldingSymbol.Parent.GetPlanarParent();
            annotationPlane.Plane.TryGetPointInPlane(InteractionWindow.ActiveWindow.ActiveView.CursorLine, out newPoint);
            IDerivedPointGeometry derivedEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(null, newPoint);
            // Assigned inside the task. If the task body does not run, it stays null and no tool
            // is pushed.
            ILeader newLeader = null;
            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
                                                            {
                                                                newLeader = LeaderHelper.AddLeader(weldingSymbol, parentTerminalLeaderPoint.ConnectTag, derivedEndPointGeometry, false);
                                                                // The new leader always gets a closed, solid-filled
                                                                // terminator, whatever style the first leader uses.
                                                                newLeader.EndStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.ClosedFilled, LeaderTerminatorFillStyle.SolidColor);
                                                            }), command.CommandName, false);
            if (newLeader != null)
                SetToolCommand.Execute(InteractionWindow.ActiveWindow, new WeldingSymbolLeaderTool(InteractionWindow.ActiveWindow, newLeader), null, SetToolOperation.Push);
        }

        static void AddWeldingSymbolLeader_Update(object sender, EventArgs e)
        {
            // Visible under either standard, even when the symbol has a single line.
            BaseWeldingSymbolReferenceLine_Update(sender, false, true);
        }

        /// <summary>
        /// Visibility rule shared by the structural buttons: visible when (the standard is
        /// ISO3098Dot1 or awsOnly is false) and (visibleIfSingleLine is true or the symbol has more
        /// than one line). For example, Remove passes false and false, so on a one-line symbol the
        /// rule gives true &amp;&amp; false and the button is hidden.
        /// </summary>
        static void BaseWeldingSymbolReferenceLine_Update(object sender, bool awsOnly, bool visibleIfSingleLine)
        {
            UICommand command;
            IInteractionWindow window;
            IReferenceLineHandle referenceLineHandle;

            if (!TryGetCommandWindowAndReferenceLineHandle(sender, out command, out window, out referenceLineHandle)) return;

            IWeldingSymbol parentSymbol = referenceLineHandle.Parent;

            bool visible = (DetailSettingsHelper.GetSettings(parentSymbol).WeldingSymbolStandard.Value == WeldingSymbolStandard.ISO3098Dot1 ||
                            !awsOnly) &&
                            (visibleIfSingleLine || (parentSymbol.ReferenceLinesCount > 1));

            // Returns early when visibility is unchanged, so the control walk and Refresh below
            // run only when the state changes.
            if (visible == command.Visible)
                return;

            command.Visible = visible;
            BaseItem item = command.Components.First() as BaseItem;   // Using BaseItem because that is where ContainerControl is defined
            if (item == null) return;

            // Walks up from the bound item through its parents. Each ItemControl hosting one of
            // them gets the new visibility, and the walk stops at the first such control whose
            // form is a WeldingSymbolReferenceLineMiniToolbar, which is then refreshed. If no such
            // form is found, the loop ends when Parent is null.
            while (item != null)
            {
                ItemControl ic = item.ContainerControl as ItemControl;
                if (ic != null)
                {
                    ic.Visible = visible;
                    WeldingSymbolReferenceLineMiniToolbar wsrlmt = ic.ParentForm as WeldingSymbolReferenceLineMiniToolbar;
                    if (wsrlmt != null)
                    {
                        wsrlmt.Refresh();
                        return;
                    }
                }
                item = item.Parent;
            }
        }

        /// <summary>
        /// Entry check used by every handler. The sender must be a UICommand, and the active
        /// window's selection must hold exactly one item, which must be a non-deleted
        /// IReferenceLineHandle. When it returns false, the handlers return at once, and Update
        /// handlers leave Checked, Enabled and Visible unchanged.
        /// </summary>
        static bool TryGetCommandWindowAndReferenceLineHandle(object sender, out UICommand command, out IInteractionWindow window, out IReferenceLineHandle referenceLineHandle)
        {
            window = null;
            referenceLineHandle = null;
            command = sender as UICommand;
            if (command == null) return false;
            window = InteractionWindow.ActiveWindow;
            if (window == null || window.RootContext.Selection.Count != 1) return false;
            // First is reached only after the count check, so the selection is never empty here.
            referenceLineHandle = window.RootContext.Selection.First() as IReferenceLineHandle;
            if (referenceLineHandle == null || referenceLineHandle.IsDeleted)
                return false;
            return true;
        }

        /// <summary>
        /// Sets the one-shot toolbar position flag, refreshes the symbol, then makes the handle of
        /// the given line the window's only selection.
        /// </summary>
        static void SelectNewReferenceLineHandle(IWeldingSymbol weldingSymbol, IReferenceLine newReferenceLine, IInteractionWindow window)
        {
            // Set here so that the next toolbar to run OnLoad reuses the stored position.
            usePreviousLocation = true;
            // Refreshes the symbol before its presentation is asked for the new line's handle.
            weldingSymbol.Update();

            IReferenceLineHandle newReferenceLineHandle;
            weldingSymbol.WeldingSymbolPresentation.TryGetReferenceLineHandle(newReferenceLine, out newReferenceLineHandle);
            // A new list holding only the new handle is assigned back as the whole selection
            // instead of the selection being edited in place.
            var newSelection = new List<IEvaluation>();
            newSelection.Add(newReferenceLineHandle);
            window.RootContext.Selection = newSelection;
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {

        }

        private void swapSidesButtonItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the components container only when called with disposing true, then passes the
        /// call on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Generated by the VS Designer

        /// <summary>
        /// Container for disposable components, released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Root panel returned by the ItemPanel property. It fills the form.
        /// </summary>
        private ItemPanel itemPanel1;
        private ItemContainer itemContainer1;
        private ButtonItem addReferenceLineButtonItem;
        private ItemContainer itemContainer2;
        private ButtonItem removeReferenceLineButtonItem;
        private ButtonItem moveUpReferenceLineButtonItem;
        private ButtonItem moveDownReferenceLineButtonItem;
        private ButtonItem allAroundButtonItem;
        /// <summary>
        /// Parent of the three field-weld option items: auto placement, top and points right.
        /// </summary>
        private ButtonItem fieldButtonItem;
        private ButtonItem fieldAutoPlacementButtonItem;
        private ButtonItem fieldTopButtonItem;
        private ButtonItem fieldPointsRightButtonItem;
        private ButtonItem swapSidesButtonItem;
        private ButtonItem spacerButtonItem;
        private ButtonItem otherSideAboveButtonItem;
        private ButtonItem enforceTailButtonItem;
        private ButtonItem tailReferenceButtonItem;
        /// <summary>
        /// Either the single identification-line toggle or the parent of the AWS stagger entries
        /// that the constructor adds.
        /// </summary>
        private ButtonItem staggeredButtonItem;
        private ButtonItem addLeaderButtonItem;
        /// <summary>
        /// Builds the layout. itemPanel1 stacks two containers vertically and fills a form of 228
        /// by 53. The first container holds the line-property buttons: stagger, all-around, field
        /// with its three options, swap, spacer, other side above, enforce tail and tail reference.
        /// The second holds add, remove, move up, move down and leader. The constructor's
        /// SetUICommand calls bind these items to their commands afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.staggeredButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.allAroundButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.fieldButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.fieldAutoPlacementButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.fieldTopButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.fieldPointsRightButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.swapSidesButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.spacerButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.otherSideAboveButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.enforceTailButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tailReferenceButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.addReferenceLineButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.removeReferenceLineButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.moveUpReferenceLineButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.moveDownReferenceLineButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.addLeaderButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer1});
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(228, 53);
            this.itemPanel1.TabIndex = 0;
            this.itemPanel1.Text = "itemPanel1";
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.staggeredButtonItem,
            this.allAroundButtonItem,
            this.fieldButtonItem,
            this.swapSidesButtonItem,
            this.spacerButtonItem,
            this.otherSideAboveButtonItem,
            this.enforceTailButtonItem,
            this.tailReferenceButtonItem});
            // 
            // staggeredButtonItem
            // 
            this.staggeredButtonItem.Name = "staggeredButtonItem";
            this.staggeredButtonItem.Text = "Stag";
            // 
            // allAroundButtonItem
            // 
            this.allAroundButtonItem.Name = "allAroundButtonItem";
            this.allAroundButtonItem.Text = "AA";
            // 
            // fieldButtonItem
            // 
            this.fieldButtonItem.Name = "fieldButtonItem";
            this.fieldButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fieldAutoPlacementButtonItem,
            this.fieldTopButtonItem,
            this.fieldPointsRightButtonItem});
            this.fieldButtonItem.Text = "Field";
            // 
            // fieldAutoPlacementButtonItem
            // 
            this.fieldAutoPlacementButtonItem.Name = "fieldAutoPlacementButtonItem";
            this.fieldAutoPlacementButtonItem.Text = "Auto Placement";
            // 
            // fieldTopButtonItem
            // 
            this.fieldTopButtonItem.Name = "fieldTopButtonItem";
            this.fieldTopButtonItem.Text = "Top";
            // 
            // fieldPointsRightButtonItem
            // 
            this.fieldPointsRightButtonItem.Name = "fieldPointsRightButtonItem";
            this.fieldPointsRightButtonItem.Text = "Points Right";
            // 
            // swapSidesButtonItem
            // 
            this.swapSidesButtonItem.Name = "swapSidesButtonItem";
            this.swapSidesButtonItem.Text = "Swap";
            this.swapSidesButtonItem.Click += new System.EventHandler(this.swapSidesButtonItem_Click);
            // 
            // spacerButtonItem
            // 
            this.spacerButtonItem.Name = "spacerButtonItem";
            this.spacerButtonItem.Text = "Spacer";
            // 
            // otherSideAboveButtonItem
            // 
            this.otherSideAboveButtonItem.Name = "otherSideAboveButtonItem";
            this.otherSideAboveButtonItem.Text = "O";
            // 
            // enforceTailButtonItem
            // 
            this.enforceTailButtonItem.Name = "enforceTailButtonItem";
            this.enforceTailButtonItem.Text = "T";
            // 
            // tailReferenceButtonItem
            // 
            this.tailReferenceButtonItem.Name = "tailReferenceButtonItem";
            this.tailReferenceButtonItem.Text = "TR";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.ItemSpacing = 0;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addReferenceLineButtonItem,
            this.removeReferenceLineButtonItem,
            this.moveUpReferenceLineButtonItem,
            this.moveDownReferenceLineButtonItem,
            this.addLeaderButtonItem});
            // 
            // addReferenceLineButtonItem
            // 
            this.addReferenceLineButtonItem.Name = "addReferenceLineButtonItem";
            this.addReferenceLineButtonItem.Text = "Add";
            // 
            // removeReferenceLineButtonItem
            // 
            this.removeReferenceLineButtonItem.Name = "removeReferenceLineButtonItem";
            this.removeReferenceLineButtonItem.Text = "Remove";
            // 
            // moveUpReferenceLineButtonItem
            // 
            this.moveUpReferenceLineButtonItem.Name = "moveUpReferenceLineButtonItem";
            this.moveUpReferenceLineButtonItem.Text = "Up";
            // 
            // moveDownReferenceLineButtonItem
            // 
            this.moveDownReferenceLineButtonItem.Name = "moveDownReferenceLineButtonItem";
            this.moveDownReferenceLineButtonItem.Text = "Down";
            // 
            // addLeaderButtonItem
            // 
            this.addLeaderButtonItem.Name = "addLeaderButtonItem";
            this.addLeaderButtonItem.Text = "Leader";
            // 
            // WeldingSymbolReferenceLineMiniToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(228, 53);
            this.Controls.Add(this.itemPanel1);
            this.Name = "WeldingSymbolReferenceLineMiniToolbar";
            this.Text = "y";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
