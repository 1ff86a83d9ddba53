/*
 * Tree node for a feature control frame that draws its icon from its own image list instead of the
 * common structure view images. The static constructor builds one 16x16 image per
 * GeometricCharacteristicSymbol value and records each image's position in a lookup table.
 * GetImage and the static accessor read that table. UpdateCore copies the caption, font and
 * visibility state, and Text reads the evaluation's Name.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class FeatureControlFrameNode : EvaluationNode<IFeatureControlFrame>
	{
		private static List<Image> images;
		private static Dictionary<GeometricCharacteristicSymbol, int> imageTable;

		/// <summary>
		/// Runs once, before first use, so every node shares the same images and table.
		/// </summary>
		static FeatureControlFrameNode()
		{
			images = new List<Image>();
			imageTable = new Dictionary<GeometricCharacteristicSymbol, int>();
			Bitmap empty16 = Properties.Resources.Empty16;
			Assembly gDTResourceAssembly;
			if (ApplicationHelper.Instance.IsEmbedded)
			{
				// SingleOrDefault gives null when no loaded assembly has that name, and throws if
				// more than one has.
				gDTResourceAssembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault((a) => a.GetName().Name == "OblaLio");
			}
			else
			{
				gDTResourceAssembly = Assembly.GetEntryAssembly();
			}
			foreach (GeometricCharacteristicSymbol gdtSymbol in Enum.GetValues(typeof(GeometricCharacteristicSymbol)))
			{
				Image symbolImage;
				if (gDTResourceAssembly != null)
				{
					// The resource name is built from the first character of the symbol's GDT
					// string, as uppercase hex; for example, character code 0x41 gives
					// Symbol_41.png.
					symbolImage = ResourceHelper.LoadImage(gDTResourceAssembly, $"OblaLio.Resources.Symbols.Symbol_{((int)GDTSymbolUnicodeHelper.GetGDTString(gdtSymbol)[0]):X}.png");
				}
				else
				{
					// Without a resource assembly, every symbol gets the same blank source image,
					// but each still gets its own cropped copy and table entry.
					symbolImage = empty16;
				}
				Bitmap clonedImage = new Bitmap(symbolImage);
				// Cuts out the centred 16x16 square; a 32x32 png gives the rectangle (8, 8, 16,
				// 16). The source must be at least 16x16 for the rectangle to fit.
				Rectangle rect = new Rectangle((symbolImage.Width / 2) - 8, (symbolImage.Height / 2) - 8, 16, 16);            //to crop the specific 16x16 portion of the png
				Bitmap croppedImage = clonedImage.Clone(rect, clonedImage.PixelFormat);
				clonedImage.Dispose();
				images.Add(croppedImage);
				imageTable[gdtSymbol] = images.Count - 1;
			}
		}

		public static int GetGeometricCharacteristicSymbolImage(GeometricCharacteristicSymbol geometricCharacteristicSymbol)
		{
			// Throws KeyNotFoundException for a value that is not a defined enum member, because
			// only defined members were added to the table.
			return imageTable[geometricCharacteristicSymbol];
		}
		
		public FeatureControlFrameNode(StructureTreeView treeView, IFeatureControlFrame obj) : base(treeView, obj) { }

		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            return EmptyCollection<IEvaluation>.Default;
		}

		public override bool CanHaveChildren
		{
			get { return false; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index, "ShowFeatureControlFrameSymbol");
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.Cancel = (index == 0);
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IFeatureControlFrame evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IFeatureControlFrame featureControlFrame = evaluation;
			ICaption caption = featureControlFrame.GetCaption();
			Text = caption.Name;
			ToolTipText = caption.Description;
			NodeFont = StructureViewPanel.RegularFont;
			State = TreeView.GetVisibilityOrLayerVisibility(featureControlFrame);
			return true;
		}

		public override IList<Image> ImageList
		{
			get
			{
				// Indexes returned by GetImage refer to this shared list, not to the common
				// structure view images.
				return images;
			}
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = Evaluation.IsValid ? -1 : StructureViewImages.ErrorOverlay;
			return imageTable[Evaluation.GeometricCharacteristicSymbol];
		}

		public override string Text
		{
			get
			{
				return Evaluation.Name;
			}
			set
			{
				if (value != base.Text)
				{
					base.Text = value;
					Evaluation.Update();
				}
			}
		}
	}
}
