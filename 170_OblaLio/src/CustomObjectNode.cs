/*
 * Tree node for a custom object, with no child nodes of its own. UpdateCore labels the node from
 * the object's caption and falls back to the decoration name when there is no caption; it also
 * sets the check state from visibility. The image is an index into the decoration's own image
 * list, and the object supplies separate indexes for when it is visible or hidden in the active
 * window. The static ShowNode lets callers skip objects whose chosen index has no image or that
 * have no name to display.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using System.Drawing;
	using OblaLio.Collections;
	using OblaLio.UserInterface;

	internal class CustomObjectNode : EvaluationNode<ICustomObject>
	{
		public CustomObjectNode(StructureTreeView treeView, ICustomObject obj) : base(treeView, obj)
		{
		}

		/// <summary>
		/// Returns a one-element collection holding this node's own evaluation, while
		/// CanHaveChildren stays false.
		/// </summary>
		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            return CollectionHelper.Collection((IEvaluation) Evaluation);
        }

		public override bool CanHaveChildren
		{
			get { return false; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, ICustomObject custom, IInteractionContext nativeContext)
		{
			// Stops without touching text or state when the base update reports failure, and
			// passes that failure on to the caller.
			if (!base.UpdateCore(updateChildren, custom, nativeContext))
			{
				return false;
			}

			ICaption caption = custom.GetCaption();
			Text = (caption != null) ? caption.Name : CustomObject.GetDecoration(custom).Name;
			State = TreeView.GetVisibilityOrLayerVisibility(custom);
			return true;
		}

		public override IList<Image> ImageList
		{
			get
			{
				return CustomObject.GetDecoration(Evaluation).Images;
			}
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return GetImageIndex(Evaluation);
		}

		/// <summary>
		/// Example: a visible object with ImageWhenVisible 2 and two decoration images is not
		/// shown, since 2 is not below the length 2. A negative index fails before the decoration
		/// is read at all.
		/// </summary>
		public static bool ShowNode(ICustomObject custom)
		{
			int imageIndex = GetImageIndex(custom);
			if (imageIndex < 0)
			{
				return false;
			}

			Decoration decoration = CustomObject.GetDecoration(custom);
			return (imageIndex < decoration.Images.Length) && (!string.IsNullOrEmpty(decoration.Name) || (custom.GetCaption() != null));
		}

		private static int GetImageIndex(ICustomObject custom)
		{
			// With no active window, null overrides are passed, so visibility is judged without
			// any window overrides.
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (!AppearanceHelper.IsVisible(custom, ((window != null) ? window.VisualOverrides : null)))
			{
				return custom.ImageWhenHidden;
			}
			return custom.ImageWhenVisible;
		}
	}
}
