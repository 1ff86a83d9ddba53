// Stand-in for the electronics layout database library's ILayerReadOnly: what a layer of a layer collection answers.
using System;

namespace Melmedex.Prireza.Edb.Cell
{
    public interface ILayerReadOnly
    {
        string GetName();

        int GetLayerId();

        LayerType GetLayerType();

        bool IsStackupLayer();

        Tuple<uint, uint, uint> GetColor();

        TopBottomAssociation GetTopBottomAssociation();

        bool IsNull();

        /// <summary>
        /// A copy of the layer that can be changed and put into a new collection; with keepId it keeps the layer id.
        /// </summary>
        Layer Clone(bool keepId);
    }
}
