/*
 * Holds optional ribbon overrides for style, color scheme, color generator and tint on top of user
 * settings. Each getter returns the override when one is set and otherwise falls back to user
 * settings. Set replaces all four overrides in one call, raises PresentationChanged only if at
 * least one actually changed, and reports whether it did. ForceUpdate raises the event
 * unconditionally. Reading ColorScheme with no override can write user settings through the OEM
 * branch of GetDefaultColorScheme.
 */
using System;
using System.Drawing;

namespace OblaLio.Components
{
    public class OblaLioRibbonPresentation : IRibbonPresentation
    {
        /// <summary>
        /// A null field means no override, so the matching user setting is used.
        /// </summary>
        private RibbonStyle? _style;
        private RibbonColorScheme? _colorScheme;
        private RibbonColorGenerator? _colorGenerator;
        private Color? _tint;

        public RibbonStyle Style
        {
            get => _style ?? UserSettings.Default.RibbonStyle;
        }
        public RibbonColorGenerator ColorGenerator
        {
            get => _colorGenerator ?? UserSettings.Default.RibbonColorGenerator;
        }

        public RibbonColorScheme ColorScheme
        {
            get
            {
                if (_colorScheme.HasValue)
                {
                    return _colorScheme.Value;
                }

                // Only the scheme is needed here; the base color output is discarded.
                GetDefaultColorScheme(out var colorScheme, out _);
                return colorScheme;
            }
        }

        public Color? Tint => _tint;

        /// <summary>
        /// Checks run in order. Parasolid forces Scheme1 and black without touching settings.
        /// Otherwise the OEM branch applies once: it persists Scheme1 and clears AdjustOEMSettings.
        /// Any other case casts the stored integer setting directly to the enum.
        /// </summary>
        private void GetDefaultColorScheme(out RibbonColorScheme colorScheme, out Color baseColor)
        {
            if (Modeler.DefaultModeler.IsParasolid)
            {
                colorScheme = RibbonColorScheme.Scheme1;
                baseColor = Color.Black;
                return;
            }

            if (License.Instance.IsSyreVex && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.ColorScheme = (int)RibbonColorScheme.Scheme1;
                colorScheme = RibbonColorScheme.Scheme1;
                baseColor = UserSettings.Default.ColorSchemeBaseColor;
                // With the flag cleared, later calls take the else branch, which reads back the
                // Scheme1 just stored.
                UserSettings.Default.AdjustOEMSettings = false;
            }
            else
            {
                colorScheme = (RibbonColorScheme)UserSettings.Default.ColorScheme;
                baseColor = UserSettings.Default.ColorSchemeBaseColor;
            }
        }

        /// <summary>
        /// Every argument replaces its override, and null clears it, so a caller that wants to keep
        /// an override must pass its current value again. For example, on a fresh instance
        /// Set(null, null, DarkBlue, null) changes only the generator, raises the event once and
        /// returns true.
        /// </summary>
        public bool Set(RibbonStyle? style, RibbonColorScheme? colorScheme, RibbonColorGenerator? colorGenerator, Color? tint)
        {
            var anyChanges = false;

            if (_colorGenerator != colorGenerator)
            {
                anyChanges = true;
                _colorGenerator = colorGenerator;
            }

            if (_style != style)
            {
                anyChanges = true;
                _style = style;
            }

            if (_colorScheme != colorScheme)
            {
                anyChanges = true;
                _colorScheme = colorScheme;
            }

            // White is normalized to Color.Empty, so passing White after Empty, or Empty after
            // White, counts as no tint change; a null tint stays null and still differs from
            // Empty.
            if (tint == Color.White)
            {
                tint = Color.Empty;
            }

            if (_tint != tint)
            {
                anyChanges = true;
                _tint = tint;
            }

            if (anyChanges)
            {
                PresentationChanged(this, EventArgs.Empty);
            }

            return anyChanges;
        }

        public void ForceUpdate()
        {
            PresentationChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialized with an empty handler so Set and ForceUpdate can raise it without a null
        /// check.
        /// </summary>
        public event EventHandler PresentationChanged = (a, b) => { };
    }
}
