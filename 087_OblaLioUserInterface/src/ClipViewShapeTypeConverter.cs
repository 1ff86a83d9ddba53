namespace OblaLio.UserInterface
{
    /// <summary>
    /// Shows the clip view shapes a user can choose (box, sphere, cylinder) by their names, and
    /// looks a shape up by its name or a name by its shape.
    /// </summary>
    public class ClipViewShapeTypeConverter : OblaLio.MappedEnumConverter
    {
        public ClipViewShapeTypeConverter()
        {
            AddMapping(ClipViewShape.Box, "Box");
            AddMapping(ClipViewShape.Sphere, "Sphere");
            AddMapping(ClipViewShape.Cylinder, "Cylinder");
        }

        public ClipViewShape this[string key]
        {
            get { return (ClipViewShape)ConvertFromString(key); }
        }

        public string this[ClipViewShape key]
        {
            get { return ConvertToString(key); }
        }
    }
}
