using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    internal static class ControlStateHelper
    {
        /// <summary>
        /// Converts by concrete type. Any other ControlState subclass, including null, throws.
        /// </summary>
        public static OblaLio.UICommands.ControlStateInternal ToInternal(this ControlState state)
        {
            var comboBoxState = state as ComboBoxState;
            if (comboBoxState != null)
                return ToInternal(comboBoxState);
            var spinBoxState = state as SpinBoxState;
            if (spinBoxState != null)
                return ToInternal(spinBoxState);
            var sliderState = state as SliderState;
            if (sliderState != null)
                return ToInternal(sliderState);
            var galleryState = state as GalleryState;
            if (galleryState != null)
                return ToInternal(galleryState);
            throw Error.OperationFailed;
        }

        /// <summary>
        /// Unlike ToInternal, an unknown or null internal state gives null rather than throwing.
        /// </summary>
        public static ControlState ToExternal(this OblaLio.UICommands.ControlStateInternal stateInternal)
        {
            if (stateInternal == null)
                return null;

            var comboBoxStateInternal = stateInternal as OblaLio.UICommands.ComboBoxStateInternal;
            if (comboBoxStateInternal != null)
                return ToExternal(comboBoxStateInternal);
            var spinBoxStateInternal = stateInternal as OblaLio.UICommands.SpinBoxStateInternal;
            if (spinBoxStateInternal != null)
                return ToExternal(spinBoxStateInternal);
            var sliderStateInternal = stateInternal as OblaLio.UICommands.SliderStateInternal;
            if (sliderStateInternal != null)
                return ToExternal(sliderStateInternal);
            var galleryStateInternal = stateInternal as OblaLio.UICommands.GalleryStateInternal;
            if (galleryStateInternal != null)
                return ToExternal(galleryStateInternal);
            return null;
        }

        static ComboBoxState ToExternal(this OblaLio.UICommands.ComboBoxStateInternal stateInternal)
        {
            if (stateInternal == null)
                return null;
            // CreateFixed may throw if the internal index is out of range for the items.
            if (!stateInternal.IsEditable)
                return ComboBoxState.CreateFixed(stateInternal.Items, stateInternal.SelectedIndex);
            // The cast selects the base-class Text, which may differ from any member hidden on the
            // derived type.
            return ComboBoxState.CreateEditable(stateInternal.Items, ((OblaLio.UICommands.ControlStateInternal)stateInternal).Text);
        }

        static OblaLio.UICommands.ComboBoxStateInternal ToInternal(this ComboBoxState state)
        {
            if (state == null)
                return null;
            if (!state.IsEditable)
                return new OblaLio.UICommands.ComboBoxStateInternal(state.Items.ToArray(), state.SelectedIndex);
            return new OblaLio.UICommands.ComboBoxStateInternal(state.Items.ToArray(), state.Text);
        }

        static SpinBoxState ToExternal(this OblaLio.UICommands.SpinBoxStateInternal stateInternal)
        {
            if (stateInternal == null)
                return null;
            // The internal Increment becomes StepSize; Create revalidates the range, so
            // out-of-range internal values throw.
            return SpinBoxState.Create(stateInternal.Value, stateInternal.MinimumValue, stateInternal.MaximumValue,
                             stateInternal.Increment, stateInternal.DecimalPlaces);
        }

        static OblaLio.UICommands.SpinBoxStateInternal ToInternal(this SpinBoxState state)
        {
            if (state == null)
                return null;
            return new OblaLio.UICommands.SpinBoxStateInternal(state.Value,
                             state.MinimumValue, state.MaximumValue,
                             state.StepSize, state.DecimalPlaces);
        }

        static SliderState ToExternal(this OblaLio.UICommands.SliderStateInternal stateInternal)
        {
            if (stateInternal == null)
                return null;
            return SliderState.Create(stateInternal.Value, stateInternal.MinimumValue, stateInternal.MaximumValue,
                             stateInternal.Increment);
        }

        static OblaLio.UICommands.SliderStateInternal ToInternal(this SliderState state)
        {
            if (state == null)
                return null;
            return new OblaLio.UICommands.SliderStateInternal(state.Value, state.MinimumValue, state.MaximumValue,
                             state.StepSize);
        }

        static GalleryState ToExternal(this OblaLio.UICommands.GalleryStateInternal stateInternal)
        {
            if (stateInternal == null)
                return null;
            return GalleryState.Create(Command.Wrap(stateInternal.Commands));
        }

        static OblaLio.UICommands.GalleryStateInternal ToInternal(this GalleryState state)
        {
            if (state == null)
                return null;
            // "commands" is the argument name reported if unwrapping fails.
            return new OblaLio.UICommands.GalleryStateInternal(Command.Unwrap("commands", state.Commands).ToArray());
        }
    }
}
