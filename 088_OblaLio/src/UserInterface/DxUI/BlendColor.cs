namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// A colour per control state that the current colour blends towards as the control changes
    /// state (hover, press, disable...), so a button fades rather than jumps.
    /// </summary>
    public class BlendColor
    {
        /// <summary>
        /// The target colour of each state, indexed by ControlState.
        /// </summary>
        public ColorValue[] States = new ColorValue[(int)ControlState.LastState + 1];

        /// <summary>
        /// The colour drawn now.
        /// </summary>
        public ColorValue Current;

        /// <summary>
        /// Sets every state to the default colour, the disabled and hidden states to their own,
        /// and starts from the hidden colour.
        /// </summary>
        public void Initialize(ColorValue defaultColor, ColorValue disabledColor, ColorValue hiddenColor)
        {
            for (int i = 0; i < States.Length; i++)
                States[i] = defaultColor;
            States[(int)ControlState.Disabled] = disabledColor;
            States[(int)ControlState.Hidden] = hiddenColor;
            Current = hiddenColor;
        }

        public void Initialize(ColorValue defaultColor)
        {
            Initialize(defaultColor, new ColorValue(0.75f, 0.5f, 0.5f, 0.5f), ColorValue.FromArgb(0));
        }

        /// <summary>
        /// Moves the current colour towards the state's colour. The rate is the share of the gap
        /// left after 1/30 s (0 jumps at once, 0.8 fades); a negative elapsed time jumps at once.
        /// </summary>
        public void Blend(ControlState state, double elapsedTime, float rate)
        {
            ColorValue target = States[(int)state];
            if (elapsedTime < 0)
            {
                Current = target;
                return;
            }
            float step = 1.0f - (float)System.Math.Pow(rate, 30 * elapsedTime);
            Current = ColorValue.Mix(Current, target, step);
        }

        public BlendColor Clone()
        {
            BlendColor copy = new BlendColor();
            copy.States = (ColorValue[])States.Clone();
            copy.Current = Current;
            return copy;
        }
    }
}
