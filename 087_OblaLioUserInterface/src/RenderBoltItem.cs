/*
 * Defines event data that carries a transform and an extra box for the scene bounds, which starts
 * empty. It also defines a bolt render record whose fill and wire colors are derived from one base
 * color.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
public class UpdateSceneBoxEventArgs : EventArgs
{
	public readonly Matrix Transform;
	public Box ExtraBox;

	private UpdateSceneBoxEventArgs() { }
	public UpdateSceneBoxEventArgs(Matrix trans)
	{
		this.Transform = trans;
		this.ExtraBox = Box.Empty;
	}
}

public class RenderBoltItem
{
	internal RenderPartItem item;
	internal IBolt bolt;
	internal IBolt boltMaster;
	internal Color color;
	internal Color wireColor;
	internal bool visible;

	public bool IsVisible { get { return this.visible; } }

	internal void SetColors(Color color, bool dim, bool adjustWireColor)
	{
		if (color.IsEmpty)
			color = Color.Black;
		ColorHls cHls = color;
		if (dim)
			cHls.Saturation /= GraphicsScene.desaturate;
		this.color = cHls;
		if (adjustWireColor)
		{
			// The wire color is the bitwise complement of the ARGB value, forced opaque, with its
			// hue turned 180 degrees. Without this step it is the possibly dimmed fill color at
			// full opacity.
			Color cInv = Color.FromArgb(~color.ToArgb());
			cHls = Color.FromArgb(255, cInv);
			cHls.Hue += 180;
		}
		this.wireColor = Color.FromArgb(255, cHls);
	}
}
}
