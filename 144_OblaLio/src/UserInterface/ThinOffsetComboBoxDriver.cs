using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Mini toolbar combo box that edits the thin offset of the selected thin faces and keeps a
    /// most-recently-used list of offsets.
    /// </summary>
    internal class ThinOffsetComboBoxDriver : MiniToolbarComboBoxDriver
    {
        /// <summary>
        /// Holds the entered strings exactly as typed, without duplicates, in the order they were
        /// first applied, and only for the life of this driver.
        /// </summary>
        private readonly List<string> mruThinOffsetValues = new List<string>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="windowId">ID of the window in which the driver is operating.</param>
        public ThinOffsetComboBoxDriver(int windowId)
            : base(windowId, "EditThinOffset")
        { }

        /// <summary>
        /// Gets a boolean indicating whether the combo box is enabled or not.
        /// </summary>
        protected override bool Enabled
        {
            // The box is enabled only when the modify-thin command would accept the current
            // window.
            get { return OblaLio.Commands.ModifyThinCommand.ValidArguments(Window); }
        }

        /// <summary>
        /// Gets a collection of strings used to populate the items in the combo box.
        /// </summary>
        protected override string[] Items
        {
            get { return mruThinOffsetValues.ToArray(); }
        }

        /// <summary>
        /// Gets the initial value for the combo box.
        /// </summary>
        protected override string InitialValue
        {
            get
            {
                var selectedFacesToRelationships = ThinCommandHelper.GetSelectedThinFaceRelationships(Window.RootContext.FilterSelection<INominalFace>());
                if (selectedFacesToRelationships.Count > 0)
                {
                    // Just pick the first one, don't worry about consistency.
                    var firstRelationship = selectedFacesToRelationships.Keys.GetFirstMember();
                    // Abs is used because the stored offset carries a sign for direction, while
                    // the box shows only a thickness; for example -2 shows as 2.
                    return Length.Format(Math.Abs(firstRelationship.Offset), Window.RootContext);
                }

                // With no thin face selected the box starts empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Callback for when a value in the combo box has changed.
        /// </summary>
        /// <param name="value">The new value for the combo box.</param>
        protected override void ApplyValue(string value)
        {
            // A string that does not parse as an offset is ignored, so nothing runs and nothing is
            // added to the list.
            if (!OblaLio.Commands.ModifyThinCommand.TryGetOffsetArgument(Window.RootContext, value, out var offset, false))
                return;

            OblaLio.Commands.ModifyThinCommand.Execute(Window, offset);
            // The string is recorded only after the command has run, and a repeated string is not
            // added twice.
            if (!mruThinOffsetValues.Contains(value))
                mruThinOffsetValues.Add(value);
        }

        /// <summary>
        /// Validates the specified string as being in an acceptable format for the combo box.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <returns>True if valid.</returns>
        protected override bool Validate(string value)
        {
            // Uses the same parse as ApplyValue, so any string that passes here will also be
            // applied.
            return OblaLio.Commands.ModifyThinCommand.TryGetOffsetArgument(Window.RootContext, value, out var _, false);
        }
    }
}
