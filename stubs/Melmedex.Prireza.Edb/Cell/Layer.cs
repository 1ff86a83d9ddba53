// Stand-in for the electronics layout database library's Layer: a named layer of a layout (user or outline layers),
// with its type, color and top/bottom association, all as they were set.
using System;
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell
{
    public class Layer : ILayerReadOnly
    {
        private static int lastId;

        private readonly string name;
        private readonly LayerType type;
        private uint red, green, blue;
        private TopBottomAssociation topBottom = TopBottomAssociation.Invalid;

        public Layer(string name, LayerType type)
        {
            this.name = name;
            this.type = type;
            Id = ++lastId;
        }

        internal int Id { get; set; }

        public string GetName()
        {
            return name;
        }

        public int GetLayerId()
        {
            return Id;
        }

        public LayerType GetLayerType()
        {
            return type;
        }

        public virtual bool IsStackupLayer()
        {
            return false;
        }

        public Tuple<uint, uint, uint> GetColor()
        {
            return new Tuple<uint, uint, uint>(red, green, blue);
        }

        public void SetColor(byte r, byte g, byte b)
        {
            red = r;
            green = g;
            blue = b;
        }

        public TopBottomAssociation GetTopBottomAssociation()
        {
            return topBottom;
        }

        public void SetTopBottomAssociation(TopBottomAssociation association)
        {
            topBottom = association;
        }

        public bool IsNull()
        {
            return false;
        }

        public Layer Clone(bool keepId)
        {
            var copy = (Layer)MemberwiseClone();
            copy.CopyOwnedState();
            if (!keepId)
            {
                copy.Id = ++lastId;
            }
            return copy;
        }

        /// <summary>
        /// Makes what a copy holds by reference its own.
        /// </summary>
        protected virtual void CopyOwnedState()
        {
        }

        /// <summary>
        /// The layer of that name in the collection (names compare as the library compares them, exactly); a null
        /// layer when there is none.
        /// </summary>
        public static ILayerReadOnly FindByName(LayerCollection layers, string name)
        {
            return layers.Layers(LayerTypeSet.AllLayerSet).FirstOrDefault(l => l.GetName() == name) ?? NullLayer.Instance;
        }

        private sealed class NullLayer : ILayerReadOnly
        {
            internal static readonly NullLayer Instance = new NullLayer();

            public string GetName() => "";
            public int GetLayerId() => -1;
            public LayerType GetLayerType() => LayerType.InvalidLayer;
            public bool IsStackupLayer() => false;
            public Tuple<uint, uint, uint> GetColor() => new Tuple<uint, uint, uint>(0, 0, 0);
            public TopBottomAssociation GetTopBottomAssociation() => TopBottomAssociation.Invalid;
            public bool IsNull() => true;
            public Layer Clone(bool keepId) => null;
        }
    }
}
