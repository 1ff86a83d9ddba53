namespace OblaLio.Api.V13
{
    using OblaLio.Api.V13.Geometry;
    using System;

    [Serializable]
    public class SheetMetalFormPreview
    {
        /// <summary>
        /// The name must be non-empty and carry no leading or trailing whitespace, and the profile
        /// must be non-null.
        /// </summary>
        public SheetMetalFormPreview(string name, Profile profile)
        {
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("profile", profile);
            this.Name = name;
            this.Profile = profile;
        }

        public string Name { get; private set; }

        public Profile Profile { get; private set; }
    }
}
