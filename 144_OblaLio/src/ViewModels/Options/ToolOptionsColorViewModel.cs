/*
 * Supplies colour picking over a fixed palette of the named WPF colours. ColorHelper reflects over
 * the Colors class once, maps each distinct colour value to its names, and can order any colours
 * by hue band, then saturation band, then brightness. The view model's static constructor uses
 * that order to build one shared palette, and each instance copies it into its own Palette. The
 * Value setter does not store a new colour directly: it passes the colour as text to a journal
 * action, and that action's Execute handler parses it, stores it and raises notifications, but
 * only while the supplied IHasIsActive reports active.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;
using DrawingColor = System.Drawing.Color;
using WindowsColor = System.Windows.Media.Color;
using System.Windows.Media.Media3D;

namespace OblaLio.ViewModels.Options
{
    internal static class ColorHelper
    {
        /// <summary>
        /// Keyed by colour value, not by name, so property names that share one ARGB value end up
        /// in a single entry whose array holds all of them; only the static constructor fills it.
        /// </summary>
        private static readonly IDictionary<WindowsColor, string[]> _SystemColors;

        /// <summary>
        /// Gets the system colors that are recognized by WPF
        /// </summary>
        public static IEnumerable<WindowsColor> SystemColors { get; private set; }

        static ColorHelper()
        {
            // Reads every public static property of Colors whose type is Color, takes its value
            // and groups the property names by that value; because grouping has already merged
            // equal colours, ToDictionary never meets a duplicate key.
            _SystemColors = (from p in typeof(Colors).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                             where p.PropertyType == typeof(WindowsColor)
                             let value = (WindowsColor)p.GetValue(null, null)
                             group p by value into g
                             select new { g.Key, Names = (from p in g select p.Name).ToArray() }).ToDictionary(g => g.Key, g => g.Names);
            // Exposes only the distinct colour values, so a colour with several names appears
            // once.
            SystemColors = _SystemColors.Keys;
        }

        public static string[] GetNames(WindowsColor color)
        {
            // A colour with no WPF name yields null rather than an empty array, so callers must
            // check the result before using it.
            if (_SystemColors.ContainsKey(color))
                return _SystemColors[color];
            return null;
        }

        /// <summary>
        /// Each bucket helper scales a System.Drawing component into a band index by flooring. For
        /// example, saturation 0.5 with 3 buckets gives floor(1.5) = 1, while a fully saturated
        /// colour gives 3, one past the last band, so it sorts after the others. Hue is first
        /// divided by 360, so hue 200 with 12 buckets gives floor(6.67) = 6.
        /// </summary>
        private static int GetSaturationBucketNumber(DrawingColor color, int buckets)
            => (int)Math.Floor(color.GetSaturation() * buckets);

        private static int GetHueBucketNumber(DrawingColor color, int buckets)
            => (int)Math.Floor(color.GetHue() / 360.0 * buckets);

        private static int GetBrightnessBucketNumber(DrawingColor color, int buckets)
            => (int)Math.Floor(color.GetBrightness() * buckets);

        /// <summary>
        /// Converts to System.Drawing colours to use their hue, saturation and brightness. It
        /// groups by hue band in ascending order, splits each hue group by saturation band in
        /// ascending order, sorts within each band by brightness, then flattens and converts back.
        /// Alpha is carried through both conversions unchanged.
        /// </summary>
        public static IEnumerable<WindowsColor> Sort(IEnumerable<WindowsColor> colors, int hues, int saturations)
        {
            return (from c in colors
                    select DrawingColor.FromArgb(c.A, c.R, c.G, c.B)
                    into c
                    group c by GetHueBucketNumber(c, hues) into b
                    orderby b.Key
                    select from c in b group c by GetSaturationBucketNumber(c, saturations) into b2 orderby b2.Key select b2)
                    .SelectMany(b1 => b1.SelectMany(b2 => b2.OrderBy(c => c.GetBrightness())))
                    .Select(c => WindowsColor.FromArgb(c.A, c.R, c.G, c.B));
        }
    }

    /// <inheritdoc/>
    internal class ToolOptionsColorViewModel : ToolOptionsBaseViewModel, IToolOptionsColorViewModel, IColorOption
    {
        /// <summary>
        /// Initializes the static state of the <see cref="ToolOptionsColorViewModel"/> to set up the context to accomodate color generation
        /// </summary>
        static ToolOptionsColorViewModel()
        {
            // Transparent is left out of the palette; the remaining colours are sorted into 12 hue
            // bands and 3 saturation bands once, for all instances.
            paletteColors = ColorHelper.Sort(ColorHelper.SystemColors.Where(c => c != Colors.Transparent), 12, 3).ToArray();
        }

        private static readonly WindowsColor[] paletteColors;

        /// <summary>
        /// A colour pick over the shared palette: picks are journaled under journalActionName and
        /// replayed only while hasIsActive is active; customCommand, when given, is the Custom entry.
        /// </summary>
        public ToolOptionsColorViewModel(string journalActionName, UserInterface.IHasIsActive hasIsActive, OblaLio.UICommands.UICommand customCommand)
        {
            this.hasIsActive = hasIsActive;
            this.journalAction = new Journal.JournalExecutableAction(journalActionName);
            this.journalAction.Execute += JournalAction_Execute;
            // ObservableCollection copies the shared array, so adding to or removing from one
            // instance's Palette does not affect the others.
            Palette = new ObservableCollection<WindowsColor>(paletteColors);
            // Without a custom command Custom stays null; otherwise the command is wrapped in a
            // command view model.
            Custom = customCommand == null ? null : CommandViewModel.Create(customCommand);
        }

        private readonly Journal.JournalExecutableAction journalAction;

        private readonly UserInterface.IHasIsActive hasIsActive;

     
        /// <inheritdoc/>
        public event EventHandler ValueChanged;

        private WindowsColor _Value;

        /// <inheritdoc/>
        public WindowsColor Value
        {
            get { return _Value; }
            set
            {
                // An equal colour is ignored, so a no-op change writes no journal entry.
                if (_Value != value)
                {
                    if (journalAction != null)
                    {
                        // The colour goes out in its string form, which the Execute handler turns
                        // back into a Color with ColorConverter. _Value is assigned only in that
                        // handler, so while hasIsActive reports inactive the handler returns early
                        // and Value keeps its old colour.
                        journalAction.OnExecute(new string[] { value.ToString() });
                    }
                    else
                    {
                        _Value = value;
                        Notify(nameof(Value));
                        if (ValueChanged != null)
                        {
                            ValueChanged(this, new EventArgs());
                        }
                    }
                }
            }
        }

        private IToolOptionsLabelViewModel _Label;

        /// <inheritdoc/>
        public IToolOptionsLabelViewModel Label
        {
            get { return _Label; }
            set
            {
                if (_Label != value)
                {
                    _Label = value;
                    Notify(nameof(Label));
                }
            }
        }

        /// <inheritdoc/>
        public ObservableCollection<WindowsColor> Palette { get; private set; }

        private void JournalAction_Execute(object sender, Journal.JournalActionEventArgs e)
        {
            // Replays that arrive while the owner is inactive are dropped entirely, with no
            // notification.
            if (!hasIsActive.IsActive)
            {
                return;
            }
            // Only a single-parameter entry carries a colour; entries with any other parameter
            // count are ignored.
            if (e.Parameters.Length == 1)
            {
                string colorStr = e.Parameters[0];
                _Value = (WindowsColor)System.Windows.Media.ColorConverter.ConvertFromString(colorStr);
                Notify(nameof(Value));
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
            }

        }

        private ICommandViewModel _Custom;

        /// <inheritdoc/>
        public ICommandViewModel Custom
        {
            get { return _Custom; }
            set
            {
                if (_Custom != value)
                {
                    _Custom = value;
                    Notify(nameof(Custom));
                }
            }
        }

        /// <summary>
        /// Converts a <see cref="WindowsColor"/> to an <see cref="System.Drawing.Color"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DrawingColor Convert(WindowsColor value)
        {
            return DrawingColor.FromArgb(value.A, value.R, value.G, value.B);
        }


        /// <summary>
        /// Converts a <see cref="System.Drawing.Color"/> to a <see cref="WindowsColor"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static WindowsColor Convert(DrawingColor value)
        {
            return WindowsColor.FromArgb(value.A, value.R, value.G, value.B);
        }

        /// <inheritdoc/>
        DrawingColor IValueOption<DrawingColor>.Value
        {
            get { return Convert(_Value); }
            // This setter assigns directly, skipping the equality check, the journal and
            // ValueChanged; it notifies only the Value property change.
            set { _Value = Convert(value); Notify(nameof(Value)); }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Detaching the handler stops the journal action from calling into this instance after
            // disposal.
            journalAction.Execute -= JournalAction_Execute;
        }
    }
}
