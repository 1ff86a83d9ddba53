using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// A collection of classes and methods that assist <see cref="LayerDefinition"/>
    /// and <see cref="Layer"/>.
    /// </summary>
    public static class LayerHelper
    {
        /// <summary>
        /// Returns a layer in the given <paramref name="presentation"/> with the specified
        /// <paramref name="name"/>. <b>null</b> is returned if no layer of that name exists.
        /// </summary>
        public static ILayer GetLayer(IPresentation presentation, string name)
        {
            // The first layer whose Name matches exactly is returned, and the comparison is
            // case-sensitive.
            foreach (ILayer layer in presentation.Layers)
                if (layer.Name == name)
                    return layer;
            return null;
        }

        /// <summary>
        /// Returns a layer in the given <paramref name="presentation"/> with the specified
        /// <paramref name="invariantName"/>. <b>null</b> is returned if no layer of that name exists.
        /// </summary>
        public static ILayer GetLayerByInvariantName(IPresentation presentation, string invariantName)
        {
            foreach (ILayer layer in presentation.Layers)
                if (layer.InvariantName == invariantName)
                    return layer;
            return null;
        }

        /// <summary>
        /// Returns a layer in the given <paramref name="presentation"/> with the specified
        /// <paramref name="name"/>. If no such layer exists, one will be created. But if
        /// <paramref name="name"/> is an empty string, <see cref="IPresentation.DefaultLayer"/>
        /// is returned.
        /// </summary>
        public static ILayer DemandLayer(IPresentation presentation, string name, Color color)
        {
            bool unused;
            return DemandLayer(presentation, name, color, out unused);
        }

        /// <summary>
        /// Returns a layer in the given <paramref name="presentation"/> with the specified
        /// <paramref name="name"/> and <paramref name="color"/>. If no such layer exists,
        /// one will be created. But if <paramref name="name"/> is an empty string,
        /// <see cref="IPresentation.DefaultLayer"/> is returned.
        /// </summary>
        /// <param name="created">Is set to true, if the layer has to be created</param>
        public static ILayer DemandLayer(IPresentation presentation, string name, Color color, out bool created)
        {
            created = false;

            // Look for the default layer
            if (string.IsNullOrEmpty(name))
                return presentation.DefaultLayer;

            // Look for an existing layer
            ILayer layer = GetLayer(presentation, name);
            if (layer != null)
                return layer;

            // No appropriate layer exists - create new one
            created = true;

            // An empty colour gets a generated colour. A fully transparent colour is made opaque
            // while its RGB is kept.
            if (color.IsEmpty)
                color = presentation.GenerateLayerColor();
            else if (color.A == 0) 
                color = Color.FromArgb(255, color);

            return Layer.Create(presentation, name, color);
        }

        /// <summary>
        /// Create a new layer in the parent with a new name and random color
        /// </summary>
        /// <param name="parent">The <see cref="IPresentation"/> that owns this layer.</param>
        public static ILayer CreateNewLayer(IPresentation parent)
        {
            string layerName = CaptionHelper.GetUniqueName<ILayer>(parent.Layers, Properties.Resources.LayerName, false);
            return Layer.Create(parent, layerName, parent.GenerateLayerColor());
        }

        /// <summary>
        /// This method returns the caller's layer if it is already in the <paramref name="presentation"/>;
        /// otherwise this method acts like <see cref="DemandLayer"/>.
        /// </summary>
        public static ILayer DemandEquivalentLayer(IPresentation presentation, ILayer other)
        {
            // A layer that already belongs to this presentation is returned as is. Otherwise a
            // layer with the same name is reused, and a copy is made only when none exists.
            if (other.Parent == presentation)
                return other;
            ILayer layer = GetLayer(presentation, other.Name);
            if (layer != null)
                return layer;
            return Layer.Copy(presentation, other.Name, other);
        }

        /// <summary>
        /// Always create a new copy of template<br/>
        /// Note that the given <paramref name="name"/> is used, and will not be changed even if
        /// a layer with that name already exists.
        /// </summary>
        public static ILayer CopyLayer(IPresentation presentation, string name, ILayer other)
        {
            return Layer.Copy(presentation, name, other);
        }

        /// <summary>
        /// Given a cached layer and a layered node, this method returns an up-to-date layer for the node.
        /// </summary>
        /// <param name="cachedLayer">The layer possibly returned from the cache.</param>
        /// <param name="layered">A node that has a layer definition id.</param>
        public static ILayer GetUpdatedLayer(ILayer cachedLayer, IHasLayer layered)
        {
            // A deleted cached layer is discarded so it is never returned.
            if (cachedLayer != null && cachedLayer.IsDeleted)
                cachedLayer = null;
            ObjectId layerId = ((IHasLayerDef)layered.Definition).LayerId;
            // The cached layer is still valid when the ids match, or when the id is empty.
            if (cachedLayer != null)
                if (layerId == cachedLayer.Id || layerId.IsEmpty)
                    return cachedLayer;
            IPresentation presentation = Presentation.GetPresentation(layered);
            if (presentation == null)
                return null;
            if (layerId.IsEmpty)
                return presentation.DefaultLayer;
            else
                return presentation.Context.GetEvaluation(layerId) as ILayer ?? presentation.DefaultLayer;
        }

        /// <summary>
        /// Assign the given <paramref name="layer"/> to the given <paramref name="layered"/>
        /// object.<br />
        /// To retrieve the layer of a node, see <see cref="GetUpdatedLayer(ILayer,IHasLayer)"/>.
        /// </summary>
        public static ILayer AssignLayer(ILayer layer, IHasLayer layered)
        {
            // The layer is always assigned on the master, so every occurrence shares it.
            layered = (IHasLayer)Occurrence.GetMaster<IEvaluation>(layered);
            IPresentation presentation = Presentation.GetPresentation(layered);
            // A null layer means the default layer. A layer from another presentation is mapped or
            // copied into this one first.
            layer = layer == null ? presentation.DefaultLayer : LayerHelper.DemandEquivalentLayer(presentation, layer);
            ((IHasLayerDef)layered.Definition).LayerId = layer.Id;
            return layer;
        }
    }
}
