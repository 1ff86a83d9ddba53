namespace OblaLio.Api.V13
{
    using System;
    using ComponentModel = System.ComponentModel;

    /// <summary>
    /// Options that control behavior inside the Part and Assembly Modeler
    /// windows.
    /// </summary>
    public class DesignWindowOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// Gets or sets if sketch curves should be created when in the modeler
        /// windows.
        /// </summary>
        [ComponentModel.DefaultValue(true)]
        public bool CreateSketchCurves { get; set; }

        /// <summary>
        /// An event raised when <see cref="CreateSketchCurves"/> has changed.
        /// </summary>
        public static event EventHandler<EventArgs> CreateSketchCurvesChanged
        {
            // Hooks the CreateLayout command's Executed event, so the handler fires whenever that
            // command runs, not only when this value changes; Drawing shares the same command.
            add { Command.GetCommand("CreateLayout").Executed += value; }
            remove { Command.GetCommand("CreateLayout").Executed -= value; }
        }

        #region Constructors

        internal DesignWindowOptions()
        {
            // Fills properties from their DefaultValue attributes without touching the application
            // settings.
            OptionsHelper.SetDefaults(this);
        }

        internal DesignWindowOptions(UserSettings settings)
        {
            // The value comes from global application state, not from the settings argument.
            CreateSketchCurves = CreateSketchCurvesSetting.GetValue(settings);
        }

        #endregion

        internal void Apply(UserSettings settings)
        {
            CreateSketchCurvesSetting.SetValue(settings, CreateSketchCurves);
        }

        #region IOptions

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new DesignWindowOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }

        #endregion

        private static class CreateSketchCurvesSetting
        {
            public static bool GetValue(UserSettings settings)
            {
                // The application flag has the opposite sense (create layout means no sketch
                // curves), hence the negation; false selects the modeler-window setting and true
                // the drawing one.
                return !ApplicationManager.Application.GetCreateLayout(false);
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                // Writes straight to the application, so applying options takes effect at once and
                // ignores settings.
                ApplicationManager.Application.SetCreateLayout(false, !value);
            }
        }
    }

    /// <summary>
    /// Options that control behavior inside the Drawing Modeler window.
    /// </summary>
    public class DrawingWindowOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// Gets or sets if sketch curves should be create in the drawing window.
        /// </summary>
        [ComponentModel.DefaultValue(true)]
        public bool CreateSketchCurves { get; set; }

        /// <summary>
        /// An event raised when <see cref="CreateSketchCurves"/> has changed.
        /// </summary>
        public static event EventHandler<EventArgs> CreateSketchCurvesChanged
        {
            add { Command.GetCommand("CreateLayout").Executed += value; }
            remove { Command.GetCommand("CreateLayout").Executed -= value; }
        }

        /// <summary>
        /// Gets and sets if the view should be allowed to rotate. This 
        /// applies only to the drawing window.
        /// </summary>
        [ComponentModel.DefaultValue(true)]
        public bool AllowRotation { get; set; }

        /// <summary>
        /// An event raised when <see cref="AllowRotation"/> has changed.
        /// </summary>
        public static event EventHandler<EventArgs> AllowRotationChanged
        {
            // A new shim is made for each add and remove, so removal only works if the shim
            // compares equal by the wrapped delegate.
            add { OptionsStatic.Instance.Add_SettingChanged(AllowRotationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(AllowRotationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        #region Constructors

        internal DrawingWindowOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        internal DrawingWindowOptions(UserSettings settings)
        {
            CreateSketchCurves = CreateSketchCurvesSetting.GetValue(settings);
            AllowRotation = AllowRotationSetting.GetValue(settings);
        }

        #endregion

        internal void Apply(UserSettings settings)
        {
            CreateSketchCurvesSetting.SetValue(settings, CreateSketchCurves);
            AllowRotationSetting.SetValue(settings, AllowRotation);
        }

        #region IOptions

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new DrawingWindowOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }

        #endregion

        private static class CreateSketchCurvesSetting
        {
            public static bool GetValue(UserSettings settings)
            {
                return !ApplicationManager.Application.GetCreateLayout(true);
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                // Passing true selects the drawing window's flag, which is separate from the
                // modeler windows' flag.
                ApplicationManager.Application.SetCreateLayout(true, !value);
            }
        }

        private static class AllowRotationSetting
        {
            /// <summary>
            /// Must match the UserSettings property name, since change events are keyed by this
            /// string.
            /// </summary>
            public const string Name = "LockSpinInDrawings";
            
            public static bool GetValue(UserSettings settings)
            {
                // The stored setting locks spin, so allowing rotation is its negation; both
                // directions must invert.
                return !settings.LockSpinInDrawings;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                settings.LockSpinInDrawings = !value;
            }
        }
    }
}
