using System.Windows;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.ColorPicker;
using Melmedex.Toolkit.Wpf.Controls.DropSite;
using Melmedex.Toolkit.Wpf.Controls.HexMenu;
using Melmedex.Toolkit.Wpf.Controls.Progress;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Controls.Table;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Controls.Tree;
using Melmedex.Toolkit.Wpf.Guides.Overlay;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// To have better support for multi-targeting, as well as improving quality of code base, any value assigned to
    /// <see cref="Thickness"/> will need to be located here with the corresponding keys.
    /// </summary>
    [AssociatedValue(typeof(Thickness))]
    public static class ThicknessKeys
    {
        #region Button

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the content container Margin used on the
        /// MelmedexButton in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonContentContainerMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonContentContainerMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the content Margin used on the
        /// MelmedexButton in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonContentMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonContentMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the image Margin used on the
        /// MelmedexButton in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonImageMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonImageMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the Padding used on the
        /// MelmedexButton in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness for
        /// border Button, standard state Button and Ansysois Border Buttons in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the strong border thickness for
        /// border Button, standard state Button and Ansysois Border Buttons in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonStrongBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonStrongBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the default action
        /// border thickness for border Button, standard state Button and Ansysois Border Buttons in the
        /// Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexButton))]
        public static readonly ComponentResourceKey ButtonDefaultActionBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ButtonDefaultActionBorderThicknessKey");

        #endregion Button

        #region Comment, MelmedexThread and MelmedexRichTextBox

        // Comments
        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the comment text Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentTextMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentTextMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the comment update time Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentUpdateTimeMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentUpdateTimeMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the comment text Margin in the Melmedex.Toolkit.Wpf assembly for the first
        /// comment in a thread.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentFirstTextMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentFirstTextMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the comment update time Margin in the Melmedex.Toolkit.Wpf assembly for the first
        /// comment in a thread.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentFirstUpdateTimeMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentFirstUpdateTimeMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the comment editor Cancel Button and SendComment Button Borders in the
        /// Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComment))]
        public static readonly ComponentResourceKey CommentCancelOrSendCommentBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "CommentCancelOrSendCommentBorderThicknessKey");

        // RichTextBoxes
        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the number of mentions Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxMentionsCountTextMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RichTextBoxMentionsCountTextMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the 'No Mentions' text Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRichTextBox))]
        public static readonly ComponentResourceKey RichTextBoxNoMentionsMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RichTextBoxNoMentionsMarginKey");

        #endregion Comment, MelmedexThread and MelmedexRichTextBox

        #region SelectionButton

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the Border Thickness in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexSelectionButton))]
        public static readonly ComponentResourceKey SelectionButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SelectionButtonBorderThicknessKey");

        #endregion SelectionButton

        #region SelectionButtonItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the Border Thickness in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexSelectionButtonItem))]
        public static readonly ComponentResourceKey SelectionButtonItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SelectionButtonItemBorderThicknessKey");

        #endregion SelectionButtonItem

        #region StateButton

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the MouseOver Border Thickness used on the MelmedexStateButton in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexStateButton))]
        public static readonly ComponentResourceKey StateButtonMouseOverBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "StateButtonMouseOverBorderThicknessKey");

        #endregion StateButton

        #region Thread

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the author Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadAuthorMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadAuthorMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the thread Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the number of replies Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadNumberOfRepliesMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadNumberOfRepliesMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the selected border thickness in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadSelectedBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadSelectedBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the subject Margin in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadSubjectMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadSubjectMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the unselected border thickness in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThread))]
        public static readonly ComponentResourceKey ThreadUnselectedBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadUnselectedBorderThicknessKey");

        #endregion Thread

        #region ThreadList

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexThreadList))]
        public static readonly ComponentResourceKey ThreadListPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ThreadListPaddingKey");

        #endregion ThreadList

        #region DropdownButton

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for margin of the
        /// indicator used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropdownButton))]
        public static readonly ComponentResourceKey DropdownIndicatorMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropdownIndicatorMarginKey");

        #endregion DropdownButton

        #region HaloButton

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for border thickness of the
        /// button used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHaloButton))]
        public static readonly ComponentResourceKey HaloButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HaloButtonBorderThicknessKey");

        #endregion HaloButton

        #region ControlGuideGif

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for border thickness of the
        /// control used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideGif))]
        public static readonly ComponentResourceKey ControlGuideGifBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ControlGuideGifBorderThicknessKey");

        #endregion ControlGuideGif

        #region TabItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding including the close Button used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemInclClosePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemInclClosePaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding including the horizontal left slant amount
        /// used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemLeftSlantPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemLeftSlantPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding including the horizontal right slant amount
        /// used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemRightSlantPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemRightSlantPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// Margin used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly in the alt
        /// tab item style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemAltMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemAltMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly for
        /// the subtle tab item treatment style.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemSubtlePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemSubtlePaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly for
        /// the subtle tab item treatment style including close button.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemSubtleInclCloseRightPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemSubtleInclCloseRightPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly for
        /// the subtle tab item treatment style including close button.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemSubtleInclCloseLeftPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemSubtleInclCloseLeftPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly for
        /// the subtle tab item treatment.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemSubtleMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemSubtleMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexTabItem in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem for the adornment top right close button
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemTopRightCloseMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemTopRightCloseMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem for the adornment bottom right close button
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemBottomRightCloseMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemBottomRightCloseMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem for the adornment top left close button
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemTopLeftCloseMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemTopLeftCloseMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexTabItem for the adornment bottom left close button
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTabItem), typeof(MelmedexTabControl), typeof(MelmedexRibbon))]
        public static readonly ComponentResourceKey TabItemBottomLeftCloseMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TabItemBottomLeftCloseMarginKey");

        #endregion TabItem

        #region RibbonGroup

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the first "snap" of the RibbonGroup in the
        /// Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRibbonGroup))]
        public static readonly ComponentResourceKey RibbonTabGroupGroupPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RibbonTabGroupGroupPaddingKey");

        #endregion RibbonGroup

        #region ToolTipLayout

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexToolTipLayout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used on the MelmedexToolTipLayout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexToolTipLayout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the content margin used on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipContentMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipContentMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the footer border thickness on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipFooterBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipFooterBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the footer padding used on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipFooterPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipFooterPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the header border thickness on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipHeaderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipHeaderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the header padding used on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipHeaderPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipHeaderPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used
        /// for the image Margin on the MelmedexToolTipLayout in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexToolTipLayout))]
        public static readonly ComponentResourceKey ToolTipImageMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ToolTipImageMarginKey");

        #endregion ToolTipLayout

        #region RadialListLayout

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexRadialListLayout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialList))]
        public static readonly ComponentResourceKey RadialListBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RadialListBorderThicknessKey");

        #endregion RadialListLayout

        #region RadialPopupLayout

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexRadialPopupLayout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialPopupLayout))]
        public static readonly ComponentResourceKey RadialPopupBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RadialPopupBorderThicknessKey");

        #endregion RadialPopupLayout

        #region RadialPopupLayoutItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexRadialPopupLayoutItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialPopupLayoutItem))]
        public static readonly ComponentResourceKey RadialPopupItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RadialPopupItemBorderThicknessKey");

        #endregion RadialPopupLayoutItem

        #region RadialListLayoutItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexRadialListLayoutItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexRadialListItem))]
        public static readonly ComponentResourceKey RadialListItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "RadialListItemBorderThicknessKey");

        #endregion RadialListLayoutItem

        #region UtilityLayout

        #region InputBox

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the dropdown border thickness used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComboBox), typeof(MelmedexFilterBox), typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey InputDropdownBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputDropdownBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the dropdown padding used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComboBox), typeof(MelmedexFilterBox), typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey InputDropdownPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputDropdownPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox),
            typeof(MelmedexComboBox), typeof(MelmedexFilterBox), typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey InputBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the padding used in the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTextBox), typeof(MelmedexNumericTextBox),
            typeof(MelmedexComboBox), typeof(MelmedexFilterBox), typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey InputPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "InputPaddingKey");

        #endregion InputBox

        #region HudBracket

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexHudBracket in the Melmedex.Toolkit.Wpf.Styles
        /// assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHudBracket))]
        public static readonly ComponentResourceKey HudBracketBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HudBracketBorderThicknessKey");

        #endregion HudBracket

        #region ComboBox

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// padding used on the ComboBox in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComboBox))]
        public static readonly ComponentResourceKey ComboBoxPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ComboBoxPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// padding used on the MelmedexExpander in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexExpander))]
        public static readonly ComponentResourceKey ExpanderPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexExpander in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexExpander))]
        public static readonly ComponentResourceKey ExpanderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ExpanderBorderThicknessKey");

        #endregion ComboBox

        #region ComboBoxItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the ComboBoxItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComboBoxItem))]
        public static readonly ComponentResourceKey ComboBoxItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ComboBoxItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// Padding used on the ComboBoxItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexComboBoxItem))]
        public static readonly ComponentResourceKey ComboBoxItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ComboBoxItemPaddingKey");

        #endregion ComboBoxItem

        #region MelmedexWindow

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is associated
        /// to the MelmedexWindow in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WindowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is associated
        /// to the MelmedexWindow in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWindow))]
        public static readonly ComponentResourceKey WindowResizeBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WindowResizeBorderThicknessKey");

        #endregion MelmedexWindow

        #region Popup

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is associated
        /// to the padding of the border in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropdownButton), typeof(MelmedexDropdownSlider))]
        public static readonly ComponentResourceKey PopupPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PopupPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is associated
        /// to the thickness of the border in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropdownButton), typeof(MelmedexDropdownSlider))]
        public static readonly ComponentResourceKey PopupBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "PopupBorderThicknessKey");

        #endregion Popup

        #endregion UtilityLayout

        #region HexMenu

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenu in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenu))]
        public static readonly ComponentResourceKey HexMenuBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenu right flyout button
        /// in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenu))]
        public static readonly ComponentResourceKey HexMenuRightFlyoutBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuRightFlyoutBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenu left flyout button in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenu))]
        public static readonly ComponentResourceKey HexMenuLeftFlyoutBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuLeftFlyoutBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenu detail flyout button in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenu))]
        public static readonly ComponentResourceKey HexMenuDetailFlyoutBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuDetailFlyoutBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenuItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenuItem))]
        public static readonly ComponentResourceKey HexMenuItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenuDetailButton in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenuDetailButton))]
        public static readonly ComponentResourceKey HexMenuItemDetailButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuItemDetailButtonBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexHexagonClusterMenuFlyoutButton in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenuFlyoutButton))]
        public static readonly ComponentResourceKey HexMenuItemFlyoutButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuItemFlyoutButtonBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexHexagonClusterMenuSelectionButton
        /// in the Melmedex.Toolkit.Wpf.Styles assembly
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenuSelectionButton))]
        public static readonly ComponentResourceKey HexMenuItemSelectionButtonDefaultBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey)
                , "HexMenuItemSelectionButtonDefaultBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the MelmedexHexagonClusterMenuSelectionButton
        /// in the Melmedex.Toolkit.Wpf.Styles assembly
        /// </summary>
        [AssociatedControls(typeof(MelmedexHexagonClusterMenuSelectionButton))]
        public static readonly ComponentResourceKey HexMenuItemSelectionButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "HexMenuItemSelectionButtonBorderThicknessKey");

        #endregion HexMenu

        #region Progress

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexProgressBorder in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBorder))]
        public static readonly ComponentResourceKey ProgressBorderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBorderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// border thickness used on the MelmedexProgressBar in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// overlay border thickness used on the MelmedexProgressBar in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarOverlayBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarOverlayBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// working state border thickness used on the MelmedexProgressBar in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarIsWorkingBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarIsWorkingBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// padding used on the MelmedexOverlayTextBlock in the MelmedexProgressBar in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarOverlayTextPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarOverlayTextPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the
        /// min and max margin used on the MelmedexOverlayTextBlock in the MelmedexProgressBar in the Melmedex.Toolkit.Wpf.Styles
        /// assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexProgressBar))]
        public static readonly ComponentResourceKey ProgressBarOverlayMinMaxMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ProgressBarOverlayMinMaxMarginKey");

        #endregion Progress

        #region VanishingPointSlider

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexVanishingPointSlider in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVanishingPointSlider))]
        public static readonly ComponentResourceKey VPSliderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "VPSliderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// Thumb in the MelmedexVanishingPointSlider in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexVanishingPointSlider))]
        public static readonly ComponentResourceKey VPSliderThumbBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "VPSliderThumbBorderThicknessKey");

        #endregion VanishingPointSlider

        #region MelmedexLegendBoundsItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexLegendBoundsItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLegendBoundsItem))]
        public static readonly ComponentResourceKey LegendBoundsItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "LegendBoundsItemBorderThicknessKey");

        #endregion MelmedexLegendBoundsItem

        #region MelmedexDragDropTarget

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexDragDropTarget control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropTarget))]
        public static readonly ComponentResourceKey DragDropTargetBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropTargetBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexDragDropTarget control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropTarget))]
        public static readonly ComponentResourceKey DragDropTargetPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropTargetPaddingKey");

        #endregion MelmedexDragDropTarget

        #region MelmedexDragDropItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexDragDropItem control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItem))]
        public static readonly ComponentResourceKey DragDropItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemBorderThicknessKey");

        #endregion MelmedexDragDropItem

        #region MelmedexScrollBox

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the selection frame border thickness
        /// used on the MelmedexScrollBox control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey ScrollBoxSelectionFrameBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBoxSelectionFrameBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexScrollBox control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey ScrollBoxPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBoxPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// Dropdown of the MelmedexScrollBox control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBox))]
        public static readonly ComponentResourceKey ScrollBoxDropdownPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBoxDropdownPaddingKey");

        #endregion MelmedexScrollBox

        #region ScrollBoxItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexScrollBoxItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBoxItem))]
        public static readonly ComponentResourceKey ScrollBoxItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBoxItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexScrollBoxItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBoxItem))]
        public static readonly ComponentResourceKey ScrollBoxItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBoxItemPaddingKey");

        #endregion ScrollBoxItem

        #region MelmedexDataGrid

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the row header of the MelmedexDataGrid control in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridRowHeaderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridRowHeaderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// column header of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridColumnHeaderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridColumnHeaderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the margin used on the column
        /// header of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridColumnHeaderMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridColumnHeaderMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// row of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridRowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridRowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// alt rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridRowAltBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridRowAltBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// mouseover rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridMouseOverRowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridMouseOverRowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// mouseover alt rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridMouseOverRowAltBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridMouseOverRowAltBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// mouseover selected rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridSelectedMouseOverRowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey)
                , "MelmedexDataGridSelectedMouseOverRowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// mouseover selected alt rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridSelectedMouseOverRowAltBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey)
                , "MelmedexDataGridSelectedMouseOverRowAltBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used for the
        /// current rows of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridCurrentRowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridCurrentRowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used for the
        /// cells of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridCellBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridCellBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the margin used for
        /// the cells of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridCellMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridCellMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used for
        /// the cells of the MelmedexDataGrid control in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridCellPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridCellPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the select all button of the MelmedexDataGrid control in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridSelectAllButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridSelectAllButtonBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the selected row of the MelmedexDataGrid control in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridSelectedRowBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridSelectedRowBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the border thickness used on the alt selected row of the MelmedexDataGrid control in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDataGrid))]
        public static readonly ComponentResourceKey MelmedexDataGridSelectedRowAltBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridSelectedRowAltBorderThicknessKey");

        #endregion MelmedexDataGrid

        #region Slider

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the repeat button border thickness used on
        /// the MelmedexSlider in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider))]
        public static readonly ComponentResourceKey SliderRepeatButtonBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SliderRepeatButtonBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// Thumb in the MelmedexSlider in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexSlider))]
        public static readonly ComponentResourceKey SliderThumbBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "SliderThumbBorderThicknessKey");

        #endregion Slider

        #region ColorPaletteItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness outside of the selected
        /// border used in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexColorPaletteItem))]
        public static readonly ComponentResourceKey ColorPaletteItemSelectedOuterBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ColorPaletteItemSelectedOuterBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness inside of the selected
        /// border used in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexColorPaletteItem))]
        public static readonly ComponentResourceKey ColorPaletteItemSelectedInnerBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ColorPaletteItemSelectedInnerBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness when the mouse is hovering
        /// over the border used in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexColorPaletteItem))]
        public static readonly ComponentResourceKey ColorPaletteItemMouseoverBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ColorPaletteItemMouseoverBorderThicknessKey");

        #endregion ColorPaletteItem

        #region WelcomeScreenNavigator

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the LayoutPopup in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator), typeof(MelmedexWelcomeScreenNavigatorItem))]
        public static readonly ComponentResourceKey WelcomeScreenPopupBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenPopupBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the LayoutPopup in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexWelcomeScreenNavigator), typeof(MelmedexWelcomeScreenNavigatorItem))]
        public static readonly ComponentResourceKey WelcomeScreenPopupPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "WelcomeScreenPopupPaddingKey");

        #endregion WelcomeScreenNavigator

        #region MelmedexDragDropItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the text drag and drop items margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItem))]
        public static readonly ComponentResourceKey DragDropItemTextMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTextMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the tree drag and drop items margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItem))]
        public static readonly ComponentResourceKey DragDropItemTreeMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTreeMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the text drag and drop items padding used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItem))]
        public static readonly ComponentResourceKey DragDropItemTextPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTextPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the tree drag and drop items padding used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItem))]
        public static readonly ComponentResourceKey DragDropItemTreePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTreePaddingKey");

        #endregion MelmedexDragDropItem

        #region DragControl

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the text drag and drop items border thickness
        /// used in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragControl))]
        public static readonly ComponentResourceKey DragDropItemTextBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTextBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the tree drag and drop items border thickness
        /// used in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragControl))]
        public static readonly ComponentResourceKey DragDropItemTreeBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragDropItemTreeBorderThicknessKey");

        #endregion DragControl

        #region Geometry

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the line text margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLine))]
        public static readonly ComponentResourceKey MelmedexLineMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the line group text margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLineGroup))]
        public static readonly ComponentResourceKey MelmedexLineGroupMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineGroupMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the line group horizontal individual line margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLineGroup))]
        public static readonly ComponentResourceKey MelmedexLineGroupHorizontalIndivLineMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineGroupHorizontalIndivLineMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the line group vertical individual line margin used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLineGroup))]
        public static readonly ComponentResourceKey MelmedexLineGroupVerticalIndivLineMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineGroupVerticalIndivLineMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the line group padding used in
        /// the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexLineGroup))]
        public static readonly ComponentResourceKey MelmedexLineGroupIndivLinePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineGroupIndivLinePaddingKey");

        #endregion Geometry

        #region MelmedexUser

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image small margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageSmallMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageSmallMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image large margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageLargeMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageLargeMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the display name margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserDisplayNameMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserDisplayNameMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the email margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserEmailMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserEmailMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the items margin used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserItemsMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserItemsMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image border thickness used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image medium border thickness used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageMediumBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageMediumBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the image large border thickness used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexUser))]
        public static readonly ComponentResourceKey UserImageLargeBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "UserImageLargeBorderThicknessKey");

        #endregion MelmedexUser

        #region DragControl

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness of the
        /// MelmedexDragControl in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragControl))]
        public static readonly ComponentResourceKey DragControlBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DragControlBorderThicknessKey");

        #endregion DragControl

        #region Styles.Tree

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the header border thickness used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTreeGridHeader))]
        public static readonly ComponentResourceKey TreeGridHeaderBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TreeGridHeaderBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value for the Text border thickness used in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTreeNode))]
        public static readonly ComponentResourceKey TreeNodeTextBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TreeNodeTextBorderThicknessKey");

        #endregion Styles.Tree

        #region ScrollBar

        /// <summary>
        /// This key is to be used when accessing the Thickness used for the horizontal thumb control of the MelmedexScrollBar in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBar))]
        public static readonly ComponentResourceKey ScrollBarHorizontalThumbBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarHorizontalThumbBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness used for the vertical thumb control of the MelmedexScrollBar in
        /// the Melmedex.Toolkit.Wpf.Style assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexScrollBar))]
        public static readonly ComponentResourceKey ScrollBarVerticalThumbBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ScrollBarVerticalThumbBorderThicknessKey");

        #endregion ScrollBar

        #region MelmedexTileSelectorItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexTileSelectorItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileSelectorItem))]
        public static readonly ComponentResourceKey TileSelectorItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TileSelectorItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the MelmedexTileSelectorItem
        /// and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileSelectorItem))]
        public static readonly ComponentResourceKey TileSelectorItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TileSelectorItemPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the margin used on the MelmedexTileSelectorItem
        /// and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileSelectorItem))]
        public static readonly ComponentResourceKey TileSelectorItemMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "TileSelectorItemMarginKey");

        #endregion MelmedexTileSelectorItem

        #region MelmedexValidationFrame

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the image Margin used on the MelmedexValidationFrame
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexValidationFrame))]
        public static readonly ComponentResourceKey ValidationFrameImageMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ValidationFrameImageMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the Padding used on the MelmedexValidationFrame
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexValidationFrame))]
        public static readonly ComponentResourceKey ValidationFramePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ValidationFramePaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexValidationFrame in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexValidationFrame))]
        public static readonly ComponentResourceKey ValidationFrameBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ValidationFrameBorderThicknessKey");

        #endregion MelmedexValidationFrame

        #region MelmedexControlGuideNavigator

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexControlGuideNavigator in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideNavigator))]
        public static readonly ComponentResourceKey ControlGuideNavigatorBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ControlGuideNavigatorBorderThicknessKey");

        #endregion MelmedexControlGuideNavigator

        #region MelmedexControlGuideMask

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexControlGuideMask in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexControlGuideMask))]
        public static readonly ComponentResourceKey ControlGuideMaskBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ControlGuideMaskBorderThicknessKey");

        #endregion MelmedexControlGuideMask

        #region MelmedexFocusFrame

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexFocusFrame in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFocusFrame))]
        public static readonly ComponentResourceKey FocusFrameBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FocusFrameBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for
        /// the margin used on the MelmedexFocusFrame
        /// in the Melmedex.Toolkit.Wpf assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFocusFrame))]
        public static readonly ComponentResourceKey FocusFrameMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FocusFrameMarginKey");

        #endregion MelmedexFocusFrame

        #region Styles.Flyout

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border
        /// thickness used on the MelmedexFlyout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout), typeof(MelmedexRadialFlyout))]
        public static readonly ComponentResourceKey FlyoutBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FlyoutBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the outline border
        /// thickness used on the MelmedexFlyout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout), typeof(MelmedexRadialFlyout))]
        public static readonly ComponentResourceKey FlyoutOutlineBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FlyoutOutlineBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding
        /// used on the MelmedexFlyout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout), typeof(MelmedexRadialFlyout))]
        public static readonly ComponentResourceKey FlyoutPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FlyoutPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the outline padding
        /// used on the MelmedexFlyout in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexFlyoutLayout), typeof(MelmedexRadialFlyout))]
        public static readonly ComponentResourceKey FlyoutOutlinePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "FlyoutOutlinePaddingKey");

        #endregion Styles.Flyout

        #region MelmedexMenuItem

        /// <summary>
        /// This key is to be used when accessing the Thickness value associated with
        /// MenuItem InputGestureText margin used in the
        /// Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexMenuItem))]
        public static readonly ComponentResourceKey MenuItemInputGestureTextMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MenuItemInputGestureTextMarginKey");

        #endregion MelmedexMenuItem

        #region DropSite

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexDragDropItemsControl and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDragDropItemsControl))]
        public static readonly ComponentResourceKey DropSiteItemsControlPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemsControlPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexDropSiteItem and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the large padding used on the
        /// MelmedexDropSiteItem and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemLargePaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemLargePaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the margin used on the
        /// MelmedexDropSiteItem and its child controls in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem), typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemMarginKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexDropSiteItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemBorderThicknessKey =
           new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexDropSiteItem for large texts in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteItemLargeBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteItemLargeBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the image margin used on the
        /// MelmedexDropSiteItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey DropSiteImageMarginKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "DropSiteImageMarginKey");

        #endregion DropSite

        #region MelmedexTileGallery

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the border thickness used on the
        /// MelmedexTileGalleryItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryItemBorderThicknessKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGalleryItemBorderThicknessKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the padding used on the
        /// MelmedexTileGalleryItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryItemPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGalleryItemPaddingKey");

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the header padding used on the
        /// MelmedexTileGalleryItem in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexTileGallery), typeof(MelmedexTileGalleryItem))]
        public static readonly ComponentResourceKey MelmedexTileGalleryItemHeaderPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGalleryItemHeaderPaddingKey");

        #endregion MelmedexTileGallery

        #region MelmedexControlGuideMask

        /// <summary>
        /// This key is to be used when accessing the Thickness value that is used for the control guide text padding
        /// in the Melmedex.Toolkit.Wpf.Styles assembly.
        /// </summary>
        [AssociatedControls(typeof(MelmedexDropSiteItem))]
        public static readonly ComponentResourceKey ControlGuideTextPaddingKey =
            new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ControlGuideTextPaddingKey");

        #endregion MelmedexControlGuideMask
    }
}
