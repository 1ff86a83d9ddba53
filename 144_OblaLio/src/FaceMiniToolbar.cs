/*
 * Builds the mini toolbar shown for a selected face: colour and style buttons always, plus a
 * radius combo box when a window is given and the face is a fillet or chamfer face. A nested
 * driver fills that box from the current selection, keeps a most-recent-first list of entered
 * values, and applies a valid entry by running a fillet command on the selected fillet faces and a
 * chamfer command on the selected chamfer faces. The toolbar owns the driver and disposes it along
 * with itself.
 */
namespace OblaLio
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using OblaLio.Commands;
    using OblaLio.Numeric;
    using OblaLio.SheetMetal;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    /// <summary>
    /// For a 3D selection this mini-toolbar allows the fillet/chamfer radii to be controlled.
    /// For Face selections, the mini toolbar is populated with commands
    /// typically used for modifying faces.
    /// </summary>
    internal class FaceMiniToolbar : DynamicMiniToolbar
    {
        /// <summary>
        /// Stays null when no radius box was added, which is why Dispose checks it before use.
        /// </summary>
        private readonly FilletChamferRadiusComboBoxDriver radiusDriver;

        /// <summary>
        /// Initializes a new instance of the <see cref="FaceMiniToolbar"/> class: the colour and style
        /// buttons, and for a fillet or chamfer face the radius box that drives the selected faces.
        /// </summary>
        public FaceMiniToolbar(IInteractionWindow window, INominalFace face)
        {
            this.ItemContainer.AddColorButton();
            this.ItemContainer.AddStyleButton();

            // The window must be non-null because the driver is built from its Id; any other face
            // type gets only the two buttons.
            if (window != null && (Fillet3DHelper.IsFilletFace(face) || Chamfer3DHelper.IsChamferFace(face)))
            {
                var radiusComboBox = this.ItemContainer.AddComboBox("MiniToolbarFilletChamferRadius", string.Empty);
                this.radiusDriver = new FilletChamferRadiusComboBoxDriver(window.Id, radiusComboBox);
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.radiusDriver != null)
                {
                    this.radiusDriver.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private class FilletChamferRadiusComboBoxDriver : DirectComboBoxDriver
        {
            /// <summary>
            /// Entries are kept most recent first, and Items hands the combo box an array copy of
            /// this list.
            /// </summary>
            private readonly List<string> mruFilletRadiusValues = new List<string>();

            /// <summary>
            /// Initializes a new instance of the <see cref="FilletChamferRadiusComboBoxDriver"/> class.
            /// </summary>
            /// <param name="windowId">The associated window.</param>
            /// <param name="comboBoxItem">The associated combo box item.</param>
            public FilletChamferRadiusComboBoxDriver(int windowId, ComboBoxItem comboBoxItem)
                : base(windowId, comboBoxItem)
            {
            }

            /// <inheritdoc/>
            protected override bool Enabled => true;

            /// <inheritdoc />
            protected override string[] Items => this.mruFilletRadiusValues.ToArray();

            /// <inheritdoc/>
            protected override string InitialValue
            {
                get
                {
                    // Returns on the first face that yields a value, so a selection of a plain
                    // face followed by a fillet face shows that fillet's radius; faces that are
                    // neither are skipped, and an empty string results if none match.
                    foreach (var face in this.Window.RootContext.FilterSelection<INominalFace>())
                    {
                        double radius;
                        if (Fillet3DHelper.GetFilletRadius(face, out radius))
                        {
                            return Length.Format(radius, this.Window.RootContext);
                        }

                        // For a chamfer face, its left setback is what the box displays.
                        if (Chamfer3DHelper.GetLeftSetback(face, out radius))
                        {
                            return Length.Format(radius, this.Window.RootContext);
                        }
                    }

                    return string.Empty;
                }
            }

            /// <inheritdoc/>
            protected override void ApplyValue(string stringValue)
            {
                var selection = this.Window.RootContext.FilterSelection<INominalFace>();

                // With no faces selected or unparsable text, nothing is applied and the
                // recent-values list is left unchanged.
                if (!selection.Any())
                {
                    return;
                }

                if (!Length.Parse(stringValue, this.Window.RootContext, out var newValue))
                {
                    return;
                }

                // Removing and then reinserting moves a repeated entry to the top without
                // duplicating it: ["2", "5"] plus "5" gives ["5", "2"]. Matching is on the raw
                // text, so "5" and "5.0" are kept as separate entries.
                this.mruFilletRadiusValues.Remove(stringValue);
                this.mruFilletRadiusValues.Insert(0, stringValue);

                var nominalFilletFaces = selection.Where(face => Fillet3DHelper.IsFilletFace(face));
                // A mixed selection runs both commands in turn, fillet first, each with the same
                // parsed value.
                if (nominalFilletFaces.Any())
                {
                    Session.Current.ExecuteCommand(new ConstantFilletCommand(
                        this.Window,
                        newValue,
                        nominalFilletFaces.Cast<IEvaluation>().ToArray(),
                        true));
                }

                var nominalChamferFaces = selection.Where(face => Chamfer3DHelper.IsChamferFace(face));
                if (nominalChamferFaces.Any())
                {
                    // No edges are passed; only the selected chamfer faces are given to the
                    // command.
                    Session.Current.ExecuteCommand(new ChamferCommand(
                        this.Window,
                        newValue,
                        Collections.EmptyCollection<INominalEdge>.Default,
                        nominalChamferFaces.ToArray(),
                        true));
                }
            }

            /// <inheritdoc/>
            protected override bool Validate(string stringValue)
            {
                // Uses the same parse as ApplyValue, so text accepted here can also be applied;
                // the parsed number is discarded.
                return Length.Parse(stringValue, this.Window.RootContext, out double radius);
            }
        }
    }
}
