/*
 * Each holder instance creates and privately keeps its own DotNetBar ButtonItem.
 */
using DevComponents.DotNetBar;

public class RotateButtonHolder
{
    private DevComponents.DotNetBar.ButtonItem rotateButtonItem = new DevComponents.DotNetBar.ButtonItem();
}
