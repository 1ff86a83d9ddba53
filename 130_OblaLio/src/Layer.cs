/*
 * Binds a layer definition to an evaluation context, reading and writing its visibility, lock
 * state, color, fill, line style, line weight and names through that definition. Create and Copy
 * build a definition under a presentation and evaluate it in that presentation's context. Reads
 * substitute defaults for a missing style or an invalid weight.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
	public sealed class Layer : Evaluation, ILayer
	{
		internal static ILayer Create( IPresentation parent, string name, Color color )
		{
			return ( ( ILayerDef )new LayerDef( parent.Definition, name, color ) ).GetEvaluation( parent.Context );
		}
		internal static ILayer Copy(IPresentation parent, string name, ILayer otherLayer)
		{
			// The copy gets the new name and the other layer's color when it is created, then
			// takes its visibility, lock, fill, line style and line weight; the invariant name is
			// not copied.
			ILayer layer = Create(parent, name, otherLayer.Color);
			layer.IsVisible = otherLayer.IsVisible;
			((IHasLayer)layer).IsLocked = ((IHasLayer)otherLayer).IsLocked;
			layer.FillStyle = otherLayer.FillStyle;
			((IHasLayer)layer).LineStyle = ((IHasLayer)otherLayer).LineStyle;
			((IHasLayer)layer).LineWeight = ((IHasLayer)otherLayer).LineWeight;
			return layer;
		}
		internal Layer( IEvalContext context, LayerDef def ) : base( context, def ) { }

		public override IOccurrence CreateOccurrence( IInstance instance ) { return null; }

		private ILayer ILayer { get { return this; } }

		public IMoniker<ILayer> GetTargetMoniker( IEvalContext sourceContext )
			{ return this.GetMoniker<ILayer>( sourceContext ); }
        public IMoniker<ILayer> Moniker
        {
            get
            {
                return this.GetMoniker<ILayer>(this.Context);
            }
        }

		ILayerDef ILayer.Definition { get { return ( ILayerDef )this.Definition; } }
		IPresentation ILayer.Parent { get { return ( IPresentation )this.Parent; } }

		/// <summary>
		/// Compares by reference against the parent presentation's default layer.
		/// </summary>
		bool ILayer.IsDefault { get { return this == ( ( IPresentation )this.Parent ).DefaultLayer; } }

		public bool IsLayerReadOnly { get { return true; } }
		/// <summary>
		/// A layer is its own layer, so assignments are ignored and IsLayerReadOnly reports true.
		/// </summary>
		ILayer IHasLayer.Layer { get { return this; } set { } }

		public bool IsVisible { get { return this.ILayer.Definition.IsVisible; } set { this.ILayer.Definition.IsVisible = value; } }

		bool IHasLayer.IsLocked { get { return ((IHasLayerDef)this.ILayer.Definition).IsLocked.Value; } set { ( ( IHasLayerDef )this.ILayer.Definition ).IsLocked = value; } }

		public Color Color { get { return this.ILayer.Definition.Color; } set { this.ILayer.Definition.Color = value; } }

		public FillStyle FillStyle { get { return this.ILayer.Definition.FillStyle; } set { this.ILayer.Definition.FillStyle = value; } }

		ILineStyle IHasLayer.LineStyle
		{
			get
			{
				LineStyleId id = ((IHasLayerDef)this.ILayer.Definition).LineStyleId;
				// When no style id is stored, the first default style is returned; the setter
				// stores null for a null style, so a cleared style reads back as this default.
				if (id == null)
					return LineStyle.GetDefaultStyles()[0];

				return LineStyle.GetSystemStyle(id);
			}
			set
			{
				if (value != null)
					((IHasLayerDef)this.ILayer.Definition).LineStyleId = value.StyleId;
				else
					((IHasLayerDef)this.ILayer.Definition).LineStyleId = null;
			}
		}

		LineWeight IHasLayer.LineWeight
		{
			get
			{
				LineWeight lineWeight = ((IHasLayerDef)this.ILayer.Definition).LineWeight;

				// An invalid stored weight reads as Thick, while the stored value itself is left
				// unchanged.
				if (!lineWeight.IsValid)
					return LineWeight.Thick;

				return lineWeight;
			}
			set { ((IHasLayerDef)this.ILayer.Definition).LineWeight = value; }
		}

		public string InvariantName { get { return this.ILayer.Definition.InvariantName; } set { this.ILayer.Definition.InvariantName = value; } }
		string IHasName.Name
		{
			get { return ((IHasName)this.ILayer.Definition).Name; }
			set
			{
				if (((IHasName)this.ILayer.Definition).Name == value)
					return;

				// MR7033806 - don't allow the name to be blank.
				value = value.Trim();
				// The check above compares the untrimmed value, so setting " Walls " on a layer
				// named Walls gets past it and then writes the same name again.
				if (value.Length == 0)
					return;

				// MR7033810 - don't create layers with the same name.
				foreach (ILayer layer in ((IPresentation)this.Parent).Layers)
				{
					// Names are compared with exact, case-sensitive equality, and a clash leaves
					// the name unchanged without raising an error.
					if (layer != this && ((IHasName)layer).Name == value)
						return;
				}

				((IHasName)this.ILayer.Definition).Name = value;
			}
		}
	}
}
