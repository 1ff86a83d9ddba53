namespace OblaLio.Api.V9
{
    using System;

    /// <summary>
    /// One property of a material: its id, the name shown for it, its value and its units.
    /// </summary>
    [Serializable]
    public struct MaterialProperty
    {
        private readonly string id;
        private readonly string displayName;
        private readonly double value;
        private readonly string units;

        public MaterialProperty(string id, string displayName, double value, string units)
        {
            // Id and DisplayName must be non-empty, and DisplayName must not be trimmable.
            Argument.StringIsNotEmpty("id", id);
            Argument.StringIsNotEmpty("displayName", displayName);
            Argument.StringIsNotTrimmable("displayName", displayName);
            this.id = id;
            this.displayName = displayName;
            this.value = value;
            this.units = units;
        }

        public string Id
        {
            get { return this.id; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
        }

        public double Value
        {
            get { return this.value; }
        }

        public string Units
        {
            // A null units string reads as empty, so callers never see null here.
            get { return this.units ?? string.Empty; }
        }
    }
}
