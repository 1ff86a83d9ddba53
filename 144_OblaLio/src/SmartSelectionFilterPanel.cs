/*
 * Sizes a pop-up selection panel to fit its items and refreshes its localized header texts.
 * UpdateLanguage and UpdateItemVisibility each change what the item panel shows and then call
 * SizePanelBasedOnContents. That method lays the items out before measuring them, so the panel
 * size follows every text or visibility change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
	sealed class SmartSelectionFilterPanel : UserControl
	{
		#region Interface

		public void SizePanelBasedOnContents()
		{
			// Layout runs first so the item sizes read in the loop are current.
			itemPanel.RecalcLayout();

			int horizontalMargin = itemPanel.Margin.Horizontal;
			int verticalMargin = itemPanel.Margin.Vertical;
			int spaceBetweenItems = itemPanel.ItemSpacing;

			int widestControlSize = 0;
			int totalHeight = 0;

			// Width is the widest item plus the horizontal margin. Height adds each item's height
			// plus the item spacing, so spacing is counted once per item, including the last one.
			foreach (BaseItem item in itemPanel.Items)
			{
				item.RecalcSize();
				int itemWidth = item.Size.Width + horizontalMargin;
				if (widestControlSize < itemWidth)
					widestControlSize = itemWidth;
				totalHeight += item.Size.Height + spaceBetweenItems;
			}

            // Extra right and top padding is added only when DpiScale is not exactly 1.
            int paddingRight = ApplicationHelper.Instance.DpiScale.Equals(1f) ? 0 : ApplicationHelper.Instance.ScaleDpiValue(16);
            int paddingTop = ApplicationHelper.Instance.DpiScale.Equals(1f) ? 0 : ApplicationHelper.Instance.ScaleDpiValue(8);

            // A measured width under minPanelWidth gives exactly 160, with no right padding: a
            // widest item of 120 gives 160, while 200 gives 200 plus paddingRight.
            Size = new Size(widestControlSize < minPanelWidth ? minPanelWidth : widestControlSize + paddingRight,
							totalHeight + verticalMargin + paddingTop);
		}

		public void UpdateLanguage()
		{
			headerLabel.Text = Resources.SelectionFilterHeader;
			headerLabel2.Text = Resources.SelectionSettingsHeader;
			methodHeaderLabel.Text = Resources.PickboxSelectionMethodLabel;
			SizePanelBasedOnContents();
		}

		private static ItemContainer AddIndentedCheckBox(ItemContainer container, string uiCommandName)
		{
			var itemContainer = DynamicControlHelper.CreateIndentedContainer(
									DynamicControlHelper.CreateCheckBox(uiCommandName, false));
			container.SubItems.Add(itemContainer);
			return itemContainer;
		}

		private static void AddIndentedRadioButton(ItemContainer container, string uiCommandName)
		{
			container.SubItems.Add(DynamicControlHelper.CreateIndentedContainer(
									DynamicControlHelper.CreateRadioButton(uiCommandName, false)));
		}

		public void UpdateItemVisibility(bool anyCustomObjects)
		{
			customObjectContainer.Visible = anyCustomObjects;

			SizePanelBasedOnContents();
		}

		#endregion

		#region Remarks

		private const int minPanelWidth = 160;

		readonly ItemPanel itemPanel;
		readonly LabelItem headerLabel;
		readonly LabelItem headerLabel2;
		readonly LabelItem methodHeaderLabel;

		ItemContainer customObjectContainer;

		#endregion
	}
}
