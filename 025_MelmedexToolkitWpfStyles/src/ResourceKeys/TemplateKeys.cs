using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Defines the <see cref="ComponentResourceKey"/> types for the control templates contained in this assembly.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class TemplateKeys
    {
        /// <summary>
        /// The MelmedexButtonContentAndImageKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonContentAndImageKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonContentAndImageKey");

        /// <summary>
        /// The MelmedexButtonContentOnlyKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonContentOnlyKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonContentOnlyKey");

        /// <summary>
        /// The MelmedexButtonDefaultKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonDefaultKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonDefaultKey");

        /// <summary>
        /// The MelmedexButtonImageContentKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonImageContentKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonImageContentKey");

        /// <summary>
        /// The MelmedexButtonShapedKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonShapedKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonShapedKey");

        /// <summary>
        /// The MelmedexButtonShapedWithClippedBordersKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonShapedWithClippedBordersKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonShapedWithClippedBordersKey");

        /// <summary>
        /// The MelmedexButtonCalculatedShapeKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonCalculatedShapeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonCalculatedShapeKey");

        /// <summary>
        /// The MelmedexButtonCalculatedShapeWithClippedBordersKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexButtonCalculatedShapeWithClippedBordersKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexButtonCalculatedShapeWithClippedBordersKey");

        /// <summary>
        /// The MelmedexRevelationButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRevelationButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRevelationButtonKey");

        /// <summary>
        /// The MelmedexThreeStateButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexThreeStateButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexThreeStateButtonKey");

        /// <summary>
        /// The BackgroundAnimationLayerKey.
        /// </summary>
        public static readonly ComponentResourceKey BackgroundAnimationLayerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "BackgroundAnimationLayerKey");

        /// <summary>
        /// The BackgroundPulseAnimationKey.
        /// </summary>
        public static readonly ComponentResourceKey BackgroundPulseAnimationKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "BackgroundPulseAnimationKey");

        /// <summary>
        /// The MelmedexCommentKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexCommentKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexCommentKey");

        /// <summary>
        /// The MelmedexThreadKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexThreadKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexThreadKey");

        /// <summary>
        /// The MelmedexThreadListKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexThreadListKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexThreadListKey");

        /// <summary>
        /// The MelmedexThreadListResizableKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexThreadListResizableKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexThreadListResizableKey");

        /// <summary>
        /// The MelmedexUserKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexUserKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexUserKey");

        /// <summary>
        /// The MelmedexUserBorderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexUserBorderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexUserBorderKey");

        /// <summary>
        /// The MelmedexUsersControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexUsersControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexUsersControlKey");

        /// <summary>
        /// The MelmedexReviewersControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexReviewersControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexReviewersControlKey");

        /// <summary>
        /// The MelmedexReviewerFlyoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexReviewerFlyoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexReviewerFlyoutKey");

        /// <summary>
        /// The MelmedexReviewerFlyoutsControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexReviewerFlyoutsControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexReviewerFlyoutsControlKey");

        /// <summary>
        /// The MelmedexCollaborationControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexCollaborationControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexCollaborationControlKey");

        /// <summary>
        /// The MelmedexUserButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexUserButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexUserButtonKey");

        /// <summary>
        /// The MelmedexDropdownButtonDefaultKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDropdownButtonDefaultKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDropdownButtonDefaultKey");

        /// <summary>
        /// The MelmedexDropdownButtonShapedKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDropdownButtonShapedKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDropdownButtonShapedKey");

        /// <summary>
        /// The MelmedexFlyoutButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFlyoutButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFlyoutButtonKey");

        /// <summary>
        /// The MelmedexFlyoutButtonUserKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFlyoutButtonUserKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFlyoutButtonUserKey");

        /// <summary>
        /// The MelmedexFlyoutLayoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFlyoutLayoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFlyoutLayoutKey");

        /// <summary>
        /// The MelmedexHaloButtonWindowKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHaloButtonWindowKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHaloButtonWindowKey");

        /// <summary>
        /// The MelmedexHaloStalkerControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHaloStalkerControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHaloStalkerControlKey");

        /// <summary>
        /// The MelmedexSelectionButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSelectionButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSelectionButtonKey");

        /// <summary>
        /// The MelmedexSelectionButtonItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSelectionButtonItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSelectionButtonItemKey");

        /// <summary>
        /// The MelmedexSplitButtonDefaultKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSplitButtonDefaultKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSplitButtonDefaultKey");

        /// <summary>
        /// The MelmedexSplitButtonShapedKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSplitButtonShapedKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSplitButtonShapedKey");

        /// <summary>
        /// The MelmedexSplitButtonToggleKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSplitButtonToggleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSplitButtonToggleKey");

        /// <summary>
        /// The MelmedexRadialListBaseKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialListBaseKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialListBaseKey");

        /// <summary>
        /// The MelmedexRadialListItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialListItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialListItemKey");

        /// <summary>
        /// The MelmedexRadialFlyoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialFlyoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialFlyoutKey");

        /// <summary>
        /// The MelmedexRadialFlyoutListKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialFlyoutListKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialFlyoutListKey");

        /// <summary>
        /// The MelmedexRadialButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialButtonKey");

        /// <summary>
        /// The MelmedexRadialCornerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialCornerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialCornerKey");

        /// <summary>
        /// The MelmedexRadialProgressBarKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadialProgressBarKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadialProgressBarKey");

        /// <summary>
        /// The MelmedexRibbonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRibbonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRibbonKey");

        /// <summary>
        /// The MelmedexRibbonGroupKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRibbonGroupKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRibbonGroupKey");

        /// <summary>
        /// The MelmedexTabItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTabItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTabItemKey");

        /// <summary>
        /// The MelmedexTabControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTabControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTabControlKey");

        /// <summary>
        /// The MelmedexToolTipKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexToolTipKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexToolTipKey");

        /// <summary>
        /// The MelmedexToolTipLayoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexToolTipLayoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexToolTipLayoutKey");

        /// <summary>
        /// The MelmedexTextBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTextBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTextBoxKey");

        /// <summary>
        /// The MelmedexNumericTextBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexNumericTextBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexNumericTextBoxKey");

        /// <summary>
        /// The MelmedexSpecializedTextBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSpecializedTextBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSpecializedTextBoxKey");

        /// <summary>
        /// The MelmedexNumericComboBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexNumericComboBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexNumericComboBoxKey");

        /// <summary>
        /// The MelmedexSpinBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSpinBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSpinBoxKey");

        /// <summary>
        /// The MelmedexEmailTextBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexEmailTextBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexEmailTextBoxKey");

        /// <summary>
        /// The MelmedexRichTextBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRichTextBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRichTextBoxKey");

        /// <summary>
        /// The MelmedexHudLocatorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudLocatorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHudLocatorKey");

        /// <summary>
        /// The MelmedexHudBracketKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHudBracketKey");

        /// <summary>
        /// The MelmedexSliderHorizontalKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSliderHorizontalKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSliderHorizontalKey");

        /// <summary>
        /// The MelmedexSliderVerticalKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSliderVerticalKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSliderVerticalKey");

        /// <summary>
        /// The MelmedexRangeSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRangeSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRangeSliderKey");

        /// <summary>
        /// The MelmedexDropdownSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDropdownSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDropdownSliderKey");

        /// <summary>
        /// The MelmedexVanishingPointSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexVanishingPointSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexVanishingPointSliderKey");

        /// <summary>
        /// The MelmedexCheckBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexCheckBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexCheckBoxKey");

        /// <summary>
        /// The MelmedexRadioButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRadioButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRadioButtonKey");

        /// <summary>
        /// The MelmedexComboBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexComboBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexComboBoxKey");

        /// <summary>
        /// The MelmedexComboBoxItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexComboBoxItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexComboBoxItemKey");

        /// <summary>
        /// The MelmedexFilterBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFilterBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFilterBoxKey");

        /// <summary>
        /// The MelmedexFilterBoxItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFilterBoxItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFilterBoxItemKey");

        /// <summary>
        /// The MelmedexFilterBoxResultListKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFilterBoxResultListKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFilterBoxResultListKey");

        /// <summary>
        /// The MelmedexExpanderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexExpanderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexExpanderKey");

        /// <summary>
        /// The MelmedexInlinePopupKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexInlinePopupKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexInlinePopupKey");

        /// <summary>
        /// The MelmedexWindowKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexWindowKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexWindowKey");

        /// <summary>
        /// The MelmedexStackedMenuKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexStackedMenuKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexStackedMenuKey");

        /// <summary>
        /// The MelmedexStackedMenuItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexStackedMenuItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexStackedMenuItemKey");

        /// <summary>
        /// The MelmedexStackedMenuItemLinkKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexStackedMenuItemLinkKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexStackedMenuItemLinkKey");

        /// <summary>
        /// The MelmedexContextMenuKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexContextMenuKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexContextMenuKey");

        /// <summary>
        /// The MelmedexMenuKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMenuKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMenuKey");

        /// <summary>
        /// The MelmedexMenuItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMenuItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMenuItemKey");

        /// <summary>
        /// The MelmedexColorBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorBoxKey");

        /// <summary>
        /// The MelmedexColorPaletteKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorPaletteKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorPaletteKey");

        /// <summary>
        /// The MelmedexColorPaletteItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorPaletteItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorPaletteItemKey");

        /// <summary>
        /// The MelmedexGalleryNavigatorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGalleryNavigatorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexGalleryNavigatorKey");

        /// <summary>
        /// The MelmedexGalleryNavigatorNoTitleKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGalleryNavigatorNoTitleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexGalleryNavigatorNoTitleKey");

        /// <summary>
        /// The MelmedexGalleryNavigatorItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGalleryNavigatorItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexGalleryNavigatorItemKey");

        /// <summary>
        /// The MelmedexWelcomeScreenNavigatorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexWelcomeScreenNavigatorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexWelcomeScreenNavigatorKey");

        /// <summary>
        /// The MelmedexWelcomeScreenNavigatorItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexWelcomeScreenNavigatorItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexWelcomeScreenNavigatorItemKey");

        /// <summary>
        /// The MelmedexMediaControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMediaControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMediaControlKey");

        /// <summary>
        /// The MelmedexTreeNodeKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTreeNodeKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTreeNodeKey");

        /// <summary>
        /// The MelmedexVirtualizedTreeViewLazyDataKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexVirtualizedTreeViewLazyDataKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexVirtualizedTreeViewLazyDataKey");

        /// <summary>
        /// The MelmedexVirtualizedTreeViewIteratedDataKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexVirtualizedTreeViewIteratedDataKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexVirtualizedTreeViewIteratedDataKey");

        /// <summary>
        /// The MelmedexVirtualizedTreeViewSearchDataKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexVirtualizedTreeViewSearchDataKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexVirtualizedTreeViewSearchDataKey");

        /// <summary>
        /// The MelmedexListBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexListBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexListBoxKey");

        /// <summary>
        /// The MelmedexListBoxItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexListBoxItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexListBoxItemKey");

        /// <summary>
        /// The MelmedexControlGuideMaskKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideMaskKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideMaskKey");

        /// <summary>
        /// The MelmedexControlGuideCaptionKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideCaptionKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideCaptionKey");

        /// <summary>
        /// The MelmedexControlGuidePresenterKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuidePresenterKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuidePresenterKey");

        /// <summary>
        /// The MelmedexControlGuideGifKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideGifKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideGifKey");

        /// <summary>
        /// The MelmedexControlGuideTextKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideTextKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideTextKey");

        /// <summary>
        /// The MelmedexControlGuideNavigatorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideNavigatorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideNavigatorKey");

        /// <summary>
        /// The MelmedexControlGuideItemsControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideItemsControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideItemsControlKey");

        /// <summary>
        /// The MelmedexControlGuideProgressKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexControlGuideProgressKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexControlGuideProgressKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuItemKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuDetailItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuDetailItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuDetailItemKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuFlyoutItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuFlyoutItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuFlyoutItemKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuFlyoutAndDetailItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuFlyoutAndDetailItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuFlyoutAndDetailItemKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuDetailLayoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuDetailLayoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuDetailLayoutKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuFlyoutLayoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuFlyoutLayoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuFlyoutLayoutKey");

        /// <summary>
        /// The MelmedexHexagonClusterMenuSelectionButtonItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHexagonClusterMenuSelectionButtonItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHexagonClusterMenuSelectionButtonItemKey");

        /// <summary>
        /// The MelmedexProgressBorderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBorderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexProgressBorderKey");

        /// <summary>
        /// The MelmedexProgressBarKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBarKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexProgressBarKey");

        /// <summary>
        /// The MelmedexLegendKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLegendKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLegendKey");

        /// <summary>
        /// The MelmedexLegendItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLegendItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLegendItemKey");

        /// <summary>
        /// The MelmedexLegendMaskItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLegendMaskItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLegendMaskItemKey");

        /// <summary>
        /// The MelmedexLegendBoundsItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLegendBoundsItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLegendBoundsItemKey");

        /// <summary>
        /// The MelmedexStageNavigatorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexStageNavigatorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexStageNavigatorKey");

        /// <summary>
        /// The MelmedexScrollBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexScrollBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexScrollBoxKey");

        /// <summary>
        /// The MelmedexScrollBoxItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexScrollBoxItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexScrollBoxItemKey");

        /// <summary>
        /// The MelmedexTreeGridItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTreeGridItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTreeGridItemKey");

        /// <summary>
        /// The MelmedexTreeGridHeaderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTreeGridHeaderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTreeGridHeaderKey");

        /// <summary>
        /// The MelmedexTreeGridButtonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTreeGridButtonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTreeGridButtonKey");

        /// <summary>
        /// The MelmedexGalleryKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGalleryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexGalleryKey");

        /// <summary>
        /// The MelmedexGalleryItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGalleryItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexGalleryItemKey");

        /// <summary>
        /// The MelmedexDragDropItemDropsiteKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropItemDropsiteKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropItemDropsiteKey");

        /// <summary>
        /// The MelmedexDragDropItemDefaultKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropItemDefaultKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropItemDefaultKey");

        /// <summary>
        /// The MelmedexDragDropItemAlternateDropsiteKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropItemAlternateDropsiteKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropItemAlternateDropsiteKey");

        /// <summary>
        /// The MelmedexDragDropItemAlternateKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropItemAlternateKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropItemAlternateKey");

        /// <summary>
        /// The MelmedexDragDropItemsControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropItemsControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropItemsControlKey");

        /// <summary>
        /// The MelmedexDragDropTargetKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragDropTargetKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragDropTargetKey");

        /// <summary>
        /// The MelmedexTabularInputKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTabularInputKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTabularInputKey");

        /// <summary>
        /// The MelmedexDragControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDragControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDragControlKey");

        /// <summary>
        /// The MelmedexPageListKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexPageListKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexPageListKey");

        /// <summary>
        /// The MelmedexImageKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexImageKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexImageKey");

        /// <summary>
        /// The ErrorTemplateKey.
        /// </summary>
        public static readonly ComponentResourceKey ErrorTemplateKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "ErrorTemplateKey");

        /// <summary>
        /// The MelmedexScrollBarKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexScrollBarKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexScrollBarKey");

        /// <summary>
        /// The MelmedexScrollViewerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexScrollViewerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexScrollViewerKey");

        /// <summary>
        /// The MelmedexTileSelectorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTileSelectorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileSelectorKey");

        /// <summary>
        /// The MelmedexTileSelectorItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTileSelectorItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileSelectorItemKey");

        /// <summary>
        /// The MelmedexValidationFrameKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexValidationFrameKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexValidationFrameKey");

        /// <summary>
        /// The MelmedexResizeControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexResizeControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexResizeControlKey");

        /// <summary>
        /// The MelmedexFocusFrameKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexFocusFrameKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexFocusFrameKey");

        /// <summary>
        /// The MelmedexSaturationBrightnessPickerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSaturationBrightnessPickerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSaturationBrightnessPickerKey");

        /// <summary>
        /// The MelmedexHuePickerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHuePickerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHuePickerKey");

        /// <summary>
        /// The MelmedexHueSaturationBrightnessPickerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHueSaturationBrightnessPickerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexHueSaturationBrightnessPickerKey");

        /// <summary>
        /// The MelmedexRedGreenBluePickerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRedGreenBluePickerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRedGreenBluePickerKey");

        /// <summary>
        /// The MelmedexRedGreenBluePickerFrameKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRedGreenBluePickerFrameKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRedGreenBluePickerFrameKey");

        /// <summary>
        /// The MelmedexRedGreenBluePickerFaceKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRedGreenBluePickerFaceKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRedGreenBluePickerFaceKey");

        /// <summary>
        /// The MelmedexRedGreenBluePickerHexagonKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRedGreenBluePickerHexagonKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRedGreenBluePickerHexagonKey");

        /// <summary>
        /// The MelmedexRedGreenBluePickerSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRedGreenBluePickerSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRedGreenBluePickerSliderKey");

        /// <summary>
        /// The MelmedexColorThumbKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorThumbKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorThumbKey");

        /// <summary>
        /// The MelmedexTopicContainerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTopicContainerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTopicContainerKey");

        /// <summary>
        /// The MelmedexColorComponentSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorComponentSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorComponentSliderKey");

        /// <summary>
        /// The MelmedexColorComponentEditorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorComponentEditorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorComponentEditorKey");

        /// <summary>
        /// The MelmedexColorSwatchKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorSwatchKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorSwatchKey");

        /// <summary>
        /// The MelmedexColorPickerKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorPickerKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorPickerKey");

        /// <summary>
        /// The MelmedexColorPickerDialogKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexColorPickerDialogKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexColorPickerDialogKey");

        /// <summary>
        /// The MelmedexDataGridKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDataGridKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridKey");

        /// <summary>
        /// The MelmedexDataGridRowKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDataGridRowKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridRowKey");

        /// <summary>
        /// The MelmedexDataGridColumnHeadersPresenterKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDataGridColumnHeadersPresenterKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridColumnHeadersPresenterKey");

        /// <summary>
        /// The MelmedexDataGridCellKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDataGridCellKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDataGridCellKey");

        /// <summary>
        /// The MelmedexMessageBoxKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMessageBoxKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMessageBoxKey");

        /// <summary>
        /// The MelmedexMessageBoxLayoutKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMessageBoxLayoutKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMessageBoxLayoutKey");

        /// <summary>
        /// The MelmedexMessageBoxLayoutItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMessageBoxLayoutItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMessageBoxLayoutItemKey");

        /// <summary>
        /// The MelmedexMessageBoxBackgroundKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexMessageBoxBackgroundKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexMessageBoxBackgroundKey");

        /// <summary>
        /// The MelmedexSelectorKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSelectorKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSelectorKey");

        /// <summary>
        /// The MelmedexArcBallVisualizationKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexArcBallVisualizationKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexArcBallVisualizationKey");

        /// <summary>
        /// The MelmedexSphericalHeatmapOverlayKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSphericalHeatmapOverlayKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSphericalHeatmapOverlayKey");

        /// <summary>
        /// The MelmedexRectangularHeatmapKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexRectangularHeatmapKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexRectangularHeatmapKey");

        /// <summary>
        /// The MelmedexBarycentricTriangleKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexBarycentricTriangleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexBarycentricTriangleKey");

        /// <summary>
        /// The MelmedexSparklineSliderKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSparklineSliderKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSparklineSliderKey");

        /// <summary>
        /// The MelmedexSparklineSliderMarkItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexSparklineSliderMarkItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexSparklineSliderMarkItemKey");

        /// <summary>
        /// The MelmedexDropSiteItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDropSiteItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDropSiteItemKey");

        /// <summary>
        /// The MelmedexDropSiteItemsControlKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexDropSiteItemsControlKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexDropSiteItemsControlKey");

        /// <summary>
        /// The MelmedexPolarBaseChartKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexPolarBaseChartKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexPolarBaseChartKey");

        /// <summary>
        /// The MelmedexTileGalleryKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTileGalleryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGalleryKey");

        /// <summary>
        /// The MelmedexTileGalleryItemKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexTileGalleryItemKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexTileGalleryItemKey");

        /// <summary>
        /// The MelmedexLineKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLineKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineKey");

        /// <summary>
        /// The MelmedexLineGroupKey.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexLineGroupKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), "MelmedexLineGroupKey");
    }
}
