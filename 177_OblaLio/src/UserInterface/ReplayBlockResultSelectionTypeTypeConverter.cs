/*
 * Two converters built on MappedEnumConverter, each registering one string per listed member of a
 * replay-block result enum: the selection kinds, and the created, modified or deleted modifier
 * kinds.
 */
namespace OblaLio.UserInterface
{
    public class ReplayBlockResultSelectionTypeTypeConverter : MappedEnumConverter
    {
        public ReplayBlockResultSelectionTypeTypeConverter()
        {
            // Each string repeats its member's name exactly; a member not listed here receives no
            // mapping from these constructors.
            base.AddMapping(ReplayBlockResultSelectionType.Edge, "Edge");
            base.AddMapping(ReplayBlockResultSelectionType.Face, "Face");
            base.AddMapping(ReplayBlockResultSelectionType.Body, "Body");
            base.AddMapping(ReplayBlockResultSelectionType.DatumLine, "DatumLine");
            base.AddMapping(ReplayBlockResultSelectionType.DatumPoint, "DatumPoint");
            base.AddMapping(ReplayBlockResultSelectionType.DatumPlane, "DatumPlane");
        }
    }

    public class ReplayBlockResultModifierTypeTypeConverter : MappedEnumConverter
    {
        public ReplayBlockResultModifierTypeTypeConverter()
        {
            base.AddMapping(ReplayBlockResultModifierType.Created, "Created");
            base.AddMapping(ReplayBlockResultModifierType.Modified, "Modified");
            base.AddMapping(ReplayBlockResultModifierType.Deleted, "Deleted");
        }
    }
}
