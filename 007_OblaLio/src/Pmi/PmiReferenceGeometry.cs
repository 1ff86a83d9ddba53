using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// Reference geometry passed with the annotations (planes, axes, points, coordinate systems):
    /// its id and name, whether it is hidden, whether its datum is shown and whether its layer is to
    /// be made visible.
    /// </summary>
    [Serializable]
    public abstract class PmiReferenceGeometry
    {
        protected PmiReferenceGeometry(int id, string name, bool hidden, bool datumIsChecked, bool layerIsVisible)
        {
            Id = id;
            Name = name;
            Hidden = hidden;
            DatumIsChecked = datumIsChecked;
            LayerIsVisible = layerIsVisible;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public bool Hidden { get; private set; }

        public bool DatumIsChecked { get; private set; }

        public bool LayerIsVisible { get; private set; }
    }
}
