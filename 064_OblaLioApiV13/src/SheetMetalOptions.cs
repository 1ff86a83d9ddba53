using ComponentModel = System.ComponentModel;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Defines the parameters for a specific geometry of bend tooling.
    /// </summary>
	[System.Serializable]
    public class BendTooling
    {
        /// <summary>
        /// Create a new BendTooling.
        /// </summary>
        /// <param name="dieWidth">The width of the die opening for a V-shaped bend.</param>
        /// <param name="toolRadius">The radius at the tip of the V punch.</param>
        public BendTooling(double dieWidth, double toolRadius)
        {
            // Both values must be positive lengths; zero or negative values throw before anything
            // is stored.
            Argument.LengthIsPositive("dieWidth", dieWidth);
            Argument.LengthIsPositive("toolRadius", toolRadius);

            DieWidth = dieWidth;
            ToolRadius = toolRadius;
        }

        /// <summary>
        /// The width of the die opening for a V-shaped bend.
        /// </summary>
        public double DieWidth { get; private set; }

        /// <summary>
        /// The radius at the tip of the V punch.
        /// </summary>
        public double ToolRadius { get; private set; }
    }

    /// <summary>
    /// Options related to Sheet Metal management.
    /// This controls the default sheet metal bend tooling, joggle height and bend mode settings.
    /// </summary>
    public class SheetMetalOptions : RemoteObject, IOptions
    {
        #region Constructors

        internal SheetMetalOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        /// <summary>
        /// Reads from the global SheetMetalManager, not from settings; the settings argument is
        /// carried only for the IOptions shape.
        /// </summary>
        internal SheetMetalOptions(UserSettings settings)
        {
            DefaultBendTooling = DefaultBendToolingSetting.GetValue(settings);
            DefaultJoggleHeight = DefaultJoggleHeightSetting.GetValue(settings);
            DefaultBendToolMode = DefaultBendToolModeSetting.GetValue(settings);
        }

        #endregion

        /// <summary>
        /// Each value is written straight to the global manager, so applying changes the
        /// application state at once.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            DefaultBendToolingSetting.SetValue(settings, DefaultBendTooling);
            DefaultJoggleHeightSetting.SetValue(settings, DefaultJoggleHeight);
            DefaultBendToolModeSetting.SetValue(settings, DefaultBendToolMode);
        }

        #region IOptions

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new SheetMetalOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }

        #endregion

        /// <summary>
        /// Gets or sets the default bend tooling settings, or null to prompt the user.
        /// </summary>
        [ComponentModel.DefaultValue(null)]
        public BendTooling DefaultBendTooling { get; set; }

        /// <summary>
        /// Gets or sets the default joggle height.
        /// </summary>
        [ComponentModel.DefaultValue(0.01)]
        public double DefaultJoggleHeight { get; set; }

        /// <summary>
        /// Gets or sets the default bend mode.
        /// </summary>
        [ComponentModel.DefaultValue(SheetMetalBendToolMode.Bend)]
        public SheetMetalBendToolMode DefaultBendToolMode { get; set; }

        static class DefaultBendToolingSetting
        {
            public static BendTooling GetValue(UserSettings settings)
            {
                var bendTooling = UserInterface.SheetMetalManager.DefaultBendTooling;
                if(bendTooling != null)
                {
                    // Copies the values into a new public object, which also re-runs the
                    // positive-length checks on the stored values.
                    return new BendTooling(bendTooling.VeeDieWidth, bendTooling.ToolRadius);
                }
                return null;
            }

            public static void SetValue(UserSettings settings, BendTooling value)
            {
                // Null clears the default, which the property comment describes as prompting the
                // user.
                UserInterface.SheetMetalManager.DefaultBendTooling = value == null ? null
                    : new UserInterface.BendTooling(value.DieWidth, value.ToolRadius);
            }
        }

        static class DefaultJoggleHeightSetting
        {
            public static double GetValue(UserSettings settings)
            {
                return UserInterface.SheetMetalManager.DefaultJoggleHeight;
            }

            public static void SetValue(UserSettings settings, double value)
            {
                UserInterface.SheetMetalManager.DefaultJoggleHeight = value;
            }
        }

        static class DefaultBendToolModeSetting
        {
            public static SheetMetalBendToolMode GetValue(UserSettings settings)
            {
                return UserInterface.SheetMetalManager.DefaultBendToolMode.ToExternal();
            }

            public static void SetValue(UserSettings settings, SheetMetalBendToolMode value)
            {
                UserInterface.SheetMetalManager.DefaultBendToolMode = value.ToInternal();
            }
        }
    }
}
