namespace OblaLio.Api.V23
{
    using System;
    using OblaLio.Collections;

    [Serializable]
    public struct MaterialProperty
    {
        private readonly string id;
        private string displayName;
        private double value;
        private string units;
        public MaterialProperty(string id, string displayName, double value, string units)
        {
            // Id must be non-empty. DisplayName must be non-empty and must pass the not-trimmable
            // check, the same rule the DisplayName setter enforces.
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

        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public string Units
        {
            // A null units string reads as empty, so callers never see null here.
            get { return this.units ?? string.Empty; }
            set { this.units = value; }
        }
    }
}
