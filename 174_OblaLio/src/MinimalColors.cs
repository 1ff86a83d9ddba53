/*
 * Holds the application's colour palette as public static Color fields and picks a readable text
 * colour for a given background. GetForeColor chooses black or white from the background's HSL
 * brightness. Many fields are initialised from fields above them, and since Color is a struct
 * those copies take the value at type initialisation. The fields are writable, so any code can
 * replace a colour at run time, but values already copied into other fields do not follow.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    public static class MinimalColors
    {
        /// <summary>
        /// Uses Color.GetBrightness, the HSL lightness from 0 to 1: Background (220,220,220) gives
        /// about 0.86 and gets black, while FormBackground (10,10,10) gives about 0.04 and gets
        /// white. A value of exactly 0.5 returns white.
        /// </summary>
        public static Color GetForeColor(Color backColor)
        {
            if (backColor.GetBrightness() > 0.5f)
            {
                return Color.Black;
            }
            else
            {
                return Color.White;
            }
        }

        #region Colors

        /// <summary>
        /// Not a Color but a text fragment with the attribute name and quotes included, ready to
        /// insert into markup.
        /// </summary>
        public static string BcTreeNodeColor = "color=\"#FF7519\"";

        /// <summary>
        /// Has no initialiser, so it holds the default of its type until something assigns it.
        /// </summary>
        public static ColorHelper.MenuColors DiscoMenuColors;

        /// <summary>
        /// Colours built with the three-argument FromArgb are fully opaque.
        /// </summary>
        public static Color OblaLioBlue = Color.FromArgb(0, 101, 164);
        public static Color OblaLioPurple = Color.FromArgb(38, 8, 89);
        public static Color OblaLioOrange = Color.FromArgb(244, 121, 32);
        public static Color OblaLioBlue2 = Color.FromArgb(64, 132, 186);
        public static Color OblaLioBlue3 = Color.FromArgb(114, 158, 202);
        public static Color OblaLioBlue4 = Color.FromArgb(165, 190, 220);
        public static Color OblaLioBlue5 = Color.FromArgb(205, 217, 235);
        public static Color OblaLioOrange2 = Color.FromArgb(247, 160, 15);
        public static Color OblaLioGreen = Color.FromArgb(73, 184, 152);
        public static Color OblaLioYellow = Color.FromArgb(253, 219, 0);
        public static Color OblaLioRed = Color.FromArgb(237, 28, 36);
        public static Color OblaLioGray = Color.FromArgb(128, 128, 128);
        public static Color OblaLioPurple2 = Color.FromArgb(98, 85, 138);

        public static Color Background = Color.FromArgb(220, 220, 220);
        public static Color BackgroundGradient1 = Color.FromArgb(75, 75, 75);
        public static Color BackgroundGradient2 = Color.FromArgb(205, 205, 205);
        public static Color DesignGridLine = Color.Black;
        public static Color DesignRulerDimension = Color.Black;

        public static Color Tab = Color.FromArgb(20, 20, 20);
        public static Color TabText = Color.FromArgb(220, 220, 220);

        public static Color TreeBackgroud = Color.FromArgb(60, 60, 60);

        public static Color FormBackground = Color.FromArgb(10, 10, 10);
        public static Color ControlBackground = Color.FromArgb(40, 40, 40);
        public static Color ControlText = Color.FromArgb(240, 240, 240);

        public static Color StatusBalloonBackground = Color.FromArgb(5, 5, 5);
        public static Color StatusBalloonBorder = Color.FromArgb(30, 30, 30);
        public static Color StatusBarItemSeparator = Color.Magenta;
        public static Color PreselectionStatusBarLabelText = Color.FromArgb(225, 140, 41);

        public static Color MenuBorder = Color.Black;
        public static Color MenuSideStart = Color.FromArgb(60, 60, 60);
        public static Color MenuBackground = Color.FromArgb(30, 30, 30);

        public static Color PanelTop = Color.FromArgb(80, 80, 80);
        public static Color PanelBottom = Color.FromArgb(30, 30, 30);
        public static Color PanelBackground = Color.FromArgb(30, 30, 30);

        public static Color RibbonBarBackground = Color.FromArgb(60, 60, 60);
        public static Color MetroBase = Color.FromArgb(50, 50, 50);
        public static Color MetroCanvas = Color.FromArgb(40, 40, 40);
        public static Color RibbonTabText = Color.FromArgb(230, 230, 230);
        public static Color RibbonMouseOverTabText = Color.FromArgb(225, 140, 41);
        public static Color RibbonBarDefaultInnerBorderStart = Color.FromArgb(80, 80, 80);
        public static Color RibbonBarDefaultInnerBorderEnd = Color.FromArgb(50, 50, 50);
        public static Color RibbonBarDefaultOuterBorderStart = Color.FromArgb(40, 40, 40);
        public static Color RibbonBarDefaultOuterBorderEnd = Color.FromArgb(10, 10, 10);
        /// <summary>
        /// These copy the default border colours when the class initialises; changing the default
        /// fields later leaves the mouse-over ones unchanged.
        /// </summary>
        public static Color RibbonBarMouseOverInnerBorderStart = RibbonBarDefaultInnerBorderStart;
        public static Color RibbonBarMouseOverInnerBorderEnd = RibbonBarDefaultInnerBorderEnd;
        public static Color RibbonBarMouseOverOuterBorderStart = RibbonBarDefaultOuterBorderStart;
        public static Color RibbonBarMouseOverOuterBorderEnd = RibbonBarDefaultOuterBorderEnd;
        public static Color RibbonBarDefaultTitleText = Color.FromArgb(230, 230, 230);
        public static Color RibbonBarMouseOverTitleText = RibbonBarDefaultTitleText;
        public static Color ExplorerBarTitle1 = Color.FromArgb(25, 25, 25);
        public static Color ExplorerBarTitle2 = ExplorerBarTitle1;
        public static Color ExplorerBarBg1 = Color.FromArgb(30, 30, 30);
        public static Color ExplorerBarBg2 = ExplorerBarBg1;

        public static Color SuperTooltipBackgroundStart = Color.FromArgb(60, 60, 60);
        public static Color SuperTooltipBackgroundEnd = Color.FromArgb(40, 40, 40);
        public static Color SuperTooltipText = Color.FromArgb(220, 220, 220);

        public static Color DocumentWindowBorder = Color.Black;

        /// <summary>
        /// Transparent has alpha 0; several border and background fields below are initialised from
        /// it and start fully transparent too.
        /// </summary>
        public static Color DocumentTabBorder = Color.Transparent;
        public static Color DocumentTabBorderDark = DocumentTabBorder;
        public static Color DocumentTabBorderLight = DocumentTabBorder;
        public static Color DocumentTabBackground = DocumentTabBorder;
        public static Color DocumentTabBackground2 = DocumentTabBorder;
        /// <summary>
        /// Static initialisers run in textual order, so a field like this must stay below its
        /// source; moved above TabText, it would read Color.Empty.
        /// </summary>
        public static Color DocumentTabText = TabText;

        public static Color DocumentTabSelectedBorder = Color.FromArgb(50, 50, 50);
        public static Color DocumentTabSelectedBorderDark = DocumentTabBorder;
        public static Color DocumentTabSelectedBorderLight = DocumentTabBorder;
        public static Color DocumentTabSelectedText = Color.FromArgb(206, 128, 39);

        public static Color DocumentTabItemHotBackground = Color.Black;
        public static Color DocumentTabHotBorder = Tab;
        public static Color DocumentTabHotBorderDark = DocumentTabBorder;
        public static Color DocumentTabHotBorderLight = DocumentTabBorder;
        public static Color DocumentTabHotText = TabText;
        public static Color Frame = Color.FromArgb(20, 20, 20);
        public static Color Frame2 = Frame;

        public static Color RadialMenuText = Color.White;
        public static Color RadialMenuDisabledText = Color.Gray;
        public static Color RadialMenuHighlight1 = Color.FromArgb(0, 80, 80);
        public static Color RadialMenuHighlight2 = RadialMenuHighlight1;
        public static Color RadialMenuBg1 = Color.FromArgb(100, 100, 100);
        public static Color RadialMenuBg2 = RadialMenuBg1;
        /// <summary>
        /// The two-argument FromArgb keeps White's RGB and sets alpha to 80 of 255; the surround
        /// colour below uses alpha 15.
        /// </summary>
        public static Color RadialMenuCenter = Color.FromArgb(80, Color.White);
        public static Color RadialMenuSurroundColor = Color.FromArgb(15, Color.White);

        public static Color ToolguideButtonHover = Color.Cyan;

        public static Color TreeTextDark = Color.FromArgb(16, 16, 16);
        public static Color ActiveTreeNodeText = Color.FromArgb(250, 65, 0);
        public static Color PanelToolbar = Color.FromArgb(27, 27, 27);
        public static Color PanelControlText = Color.White;
        public static Color TreeNodeText = Color.White;
        public static Color TreeNodeColumnText = Color.FromArgb(220, 220, 220);
        public static Color TreeNodeConnector = Color.White;
        public static Color BcTreeNodeSelectedBg = Color.FromArgb(127, 60, 0);
        public static Color TreeNodeSelectedBg = Color.FromArgb(70, 70, 70);
        public static Color TreeNodeHotBg = Color.FromArgb(80, 80, 80);
        public static Color TreeNodeColumnBg = Color.FromArgb(50, 50, 50);

        public static Color LayersColorControlText = Color.White;
        public static Color LayersColorControlHotText = Color.Black;
        /// <summary>
        /// The four-argument form takes alpha first, so 255 here is full opacity and the RGB part
        /// is 10,10,10.
        /// </summary>
        public static Color LayersColorControlBg = Color.FromArgb(255, 10, 10, 10);

        public static Color LayersListItemBg1 = Color.FromArgb(100, 100, 100);
        public static Color LayersListItemBg2 = LayersListItemBg1;

        public static Color FirstLayerColor = Color.FromArgb(128, 128, 255);

        public static Color GridBackColor = Color.Gainsboro;
        public static Color GridLineColor = Color.DarkGray;
        /// <summary>
        /// Starts equal to GridBackColor but is a separate field, so either can be changed alone.
        /// </summary>
        public static Color GridHelpBackColor = Color.Gainsboro;

        #endregion
    }
}
