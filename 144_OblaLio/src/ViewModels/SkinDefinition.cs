/*
 * Defines the fixed set of application skins and the lookups that choose among them. Each
 * SkinDefinition pairs a skin id with a ribbon style and either a color scheme or a color
 * generator, and some also name a toolkit theme. Every constructor adds the new definition to a
 * shared list in declaration order. Find matches ribbon settings or an id against that list, and
 * the first match wins. OverrideAppearanceManagerViewModel presents one chosen definition as an
 * appearance manager whose skin does not follow the ribbon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels
{
    /// <summary>
    /// SkinId and ToolkitSkinId read straight from the definition given to the constructor, so the
    /// reported skin stays fixed for the life of the object. Colors is a ColorResourceDictionary
    /// made for each instance.
    /// </summary>
    internal class OverrideAppearanceManagerViewModel : BaseViewModel, IAppearanceManagerViewModel
    {
        private readonly SkinDefinition definition;
        private readonly System.Windows.ResourceDictionary _Colors = new ColorResourceDictionary();

        public OverrideAppearanceManagerViewModel(SkinDefinition definition)
        {
            this.definition = definition;
        }

        public System.Windows.ResourceDictionary Colors
        {
            get
            {
                return _Colors;
            }
        }

        public AppearanceSkinKey SkinId
        {
            get
            {
                return definition.Id;
            }
            private set
            {
                if (SkinIdChanged != null)
                {
                    SkinIdChanged(this, new EventArgs());
                }
            }
        }

        public System.Windows.ComponentResourceKey ToolkitSkinId
        {
            get
            {
                return definition.toolkitStyle;
            }
        }

        public event EventHandler SkinIdChanged;
    }

    public sealed partial class SkinDefinition
    {
        public readonly AppearanceSkinKey Id;

        /// <summary>
        /// All three are nullable. Scheme-based definitions leave Color null, generator-based ones
        /// leave scheme null, and MinimalGlass and SpecialResults have no style, so Find by ribbon
        /// settings can never return those two.
        /// </summary>
        public readonly RibbonStyle? Style;
        public readonly RibbonColorGenerator? Color;
        public readonly RibbonColorScheme? scheme;

        /// <summary>
        /// This is null for every 2007, 2012, 2015 and 2016 definition and for MinimalGlass; only
        /// the 2018 definitions and SpecialResults name a toolkit theme.
        /// </summary>
        public readonly System.Windows.ComponentResourceKey toolkitStyle;
        
        /// <summary>
        /// This must stay declared above the static definitions. Static fields are initialized in
        /// text order and each constructor adds to this list, so it has to exist first or the type
        /// initializer fails. List order is declaration order, which decides what Find returns.
        /// </summary>
        private static readonly List<SkinDefinition> all = new List<SkinDefinition>();

        /// <summary>A skin of a ribbon style in one of its color schemes.</summary>
        private SkinDefinition(AppearanceSkinKey id, RibbonStyle style, RibbonColorScheme scheme)
        {
            Id = id;
            Style = style;
            this.scheme = scheme;
            all.Add(this);
        }

        /// <summary>A skin of a ribbon style with a color generator, and the toolkit theme its WPF views take.</summary>
        private SkinDefinition(AppearanceSkinKey id, RibbonStyle? style, RibbonColorGenerator? color, System.Windows.ComponentResourceKey toolkitStyle)
        {
            Id = id;
            Style = style;
            Color = color;
            this.toolkitStyle = toolkitStyle;
            all.Add(this);
        }

        public static readonly SkinDefinition OblaLio2007Silver = new SkinDefinition(AppearanceSkinKey.OblaLio2007Silver, RibbonStyle.Office2007, RibbonColorScheme.Silver);
        public static readonly SkinDefinition OblaLio2007Blue = new SkinDefinition(AppearanceSkinKey.OblaLio2007Blue, RibbonStyle.Office2007, RibbonColorScheme.Blue);
        public static readonly SkinDefinition OblaLio2007Black = new SkinDefinition(AppearanceSkinKey.OblaLio2007Black, RibbonStyle.Office2007, RibbonColorScheme.Black);

        public static readonly SkinDefinition OblaLio2012Silver = new SkinDefinition(AppearanceSkinKey.OblaLio2012Silver, RibbonStyle.Office2010, RibbonColorScheme.Silver);
        public static readonly SkinDefinition OblaLio2012Blue = new SkinDefinition(AppearanceSkinKey.OblaLio2012Blue, RibbonStyle.Office2010, RibbonColorScheme.Blue);
        public static readonly SkinDefinition OblaLio2012Black = new SkinDefinition(AppearanceSkinKey.OblaLio2012Black, RibbonStyle.Office2010, RibbonColorScheme.Black);

        public static readonly SkinDefinition OblaLio2015Blue = new SkinDefinition(AppearanceSkinKey.OblaLio2015Blue, RibbonStyle.Office2013, RibbonColorGenerator.OblaLioBlue, null);
        public static readonly SkinDefinition OblaLio2015Purple = new SkinDefinition(AppearanceSkinKey.OblaLio2015Purple, RibbonStyle.Office2013, RibbonColorGenerator.OblaLioPurple, null);
        public static readonly SkinDefinition OblaLio2015DarkGray = new SkinDefinition(AppearanceSkinKey.OblaLio2015DarkGray, RibbonStyle.Office2013, RibbonColorGenerator.DarkGrey, null);
        public static readonly SkinDefinition OblaLio2015Charcoal = new SkinDefinition(AppearanceSkinKey.OblaLio2015Charcoal, RibbonStyle.Office2013, RibbonColorGenerator.Charcoal, null);
        public static readonly SkinDefinition OblaLio2015FadedBlue = new SkinDefinition(AppearanceSkinKey.OblaLio2015FadedBlue, RibbonStyle.Office2013, RibbonColorGenerator.FadedBlue, null);

        public static readonly SkinDefinition OblaLio2016Blue = new SkinDefinition(AppearanceSkinKey.OblaLio2016Blue, RibbonStyle.Office2016, RibbonColorGenerator.OblaLioBlue, null);
        public static readonly SkinDefinition OblaLio2016Purple = new SkinDefinition(AppearanceSkinKey.OblaLio2016Purple, RibbonStyle.Office2016, RibbonColorGenerator.OblaLioPurple, null);
        public static readonly SkinDefinition OblaLio2016DarkGray = new SkinDefinition(AppearanceSkinKey.OblaLio2016DarkGray, RibbonStyle.Office2016, RibbonColorGenerator.DarkGrey, null);
        public static readonly SkinDefinition OblaLio2016Charcoal = new SkinDefinition(AppearanceSkinKey.OblaLio2016Charcoal, RibbonStyle.Office2016, RibbonColorGenerator.Charcoal, null);
        public static readonly SkinDefinition OblaLio2016FadedBlue = new SkinDefinition(AppearanceSkinKey.OblaLio2016FadedBlue, RibbonStyle.Office2016, RibbonColorGenerator.FadedBlue, null);

        public static readonly SkinDefinition OblaLio2018Blue = new SkinDefinition(AppearanceSkinKey.OblaLio2018Blue, RibbonStyle.OblaLio2018, RibbonColorGenerator.OblaLioBlue, ThemeKeys.MelmedexDarkTheme);
        public static readonly SkinDefinition OblaLio2018Purple = new SkinDefinition(AppearanceSkinKey.OblaLio2018Purple, RibbonStyle.OblaLio2018, RibbonColorGenerator.OblaLioPurple, ThemeKeys.MelmedexMediumTheme);
        public static readonly SkinDefinition OblaLio2018DarkGray = new SkinDefinition(AppearanceSkinKey.OblaLio2018DarkGray, RibbonStyle.OblaLio2018, RibbonColorGenerator.DarkGrey, ThemeKeys.MelmedexMediumTheme);
        public static readonly SkinDefinition OblaLio2018Charcoal = new SkinDefinition(AppearanceSkinKey.OblaLio2018Charcoal, RibbonStyle.OblaLio2018, RibbonColorGenerator.Charcoal, ThemeKeys.MelmedexMediumTheme);
        public static readonly SkinDefinition OblaLio2018FadedBlue = new SkinDefinition(AppearanceSkinKey.OblaLio2018FadedBlue, RibbonStyle.OblaLio2018, RibbonColorGenerator.FadedBlue, ThemeKeys.MelmedexLightTheme);

        /// <summary>
        /// With no style, generator, scheme or theme, this definition can only be reached through
        /// Find by id.
        /// </summary>
        public static readonly SkinDefinition MinimalGlass = new SkinDefinition(AppearanceSkinKey.MinimalGlass, null, null, null);
        public static readonly SkinDefinition SpecialResults = new SkinDefinition(AppearanceSkinKey.SpecialResults,null,null,ThemeKeys.MelmedexMediumTheme);

        /// <summary>
        /// Tries an exact match first, then falls back to the first definition with the same style,
        /// so it returns null only when no definition has that style. With no color generator the
        /// scheme is compared, as for the 2007 and 2012 sets; with a generator, the generator is
        /// compared and the scheme is ignored. Example: the style of the OblaLio2016 set with the
        /// Charcoal generator gives OblaLio2016Charcoal. That style with no generator finds no
        /// scheme match, since those definitions have no scheme, and falls back to OblaLio2016Blue,
        /// the first declared.
        /// </summary>
        public static SkinDefinition Find(RibbonStyle style, RibbonColorGenerator? color, RibbonColorScheme scheme)
        {
            if (color is null)
                return all.FirstOrDefault(d => d.Style == style && d.scheme == scheme) ?? all.FirstOrDefault(d => d.Style == style);
            else
                return all.FirstOrDefault(d => d.Style == style && d.Color == color) ?? all.FirstOrDefault(d => d.Style == style);
        }
        /// <summary>
        /// Uses First, so an id with no definition throws InvalidOperationException instead of
        /// returning null; the ids above are all distinct, so at most one definition matches.
        /// </summary>
        public static SkinDefinition Find(AppearanceSkinKey id)
        {
            return all.First(d => d.Id == id);
        }
    }
}
