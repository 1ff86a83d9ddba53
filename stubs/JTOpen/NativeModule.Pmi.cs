// Stand-in for the JT Open toolkit's PMI entity calls that 099's PmiDimensionHelper makes when it writes an annotation
// and reads one back: the entity's name and id, its attribute properties (key and value strings), its visual frame
// (the annotation plane's origin and X and Y directions), its references to model entities, its polylines and its
// text heights. The toolkit is not here and its entities are zeroed native blocks (JtkEntity.Create) that keep
// nothing: the setters store nothing, an entity has no attribute properties to read back (an empty dictionary), and
// a text height is added as the first of the entity's heights (index 0), and an entity read back has no polylines
// and no leaders (empty lists). It also stands in for the toolkit's part made
// from a Parasolid transmit file (099 Writer.CreateJktPartFromXT): a zeroed native block of JtkPart's size, as
// NativeModule.NewPoint makes a point; no file is read and the part holds no body.
using System.Collections.Generic;

internal static unsafe partial class NativeModule
{
    internal static void SetPmiName(JtkPMIGenericEntity* entity, string name)
    {
    }

    internal static void SetPmiId(JtkPMIGenericEntity* entity, int id)
    {
    }

    internal static void AddPmiAttributeProperty(JtkPMIGenericEntity* entity, string key, string value)
    {
    }

    internal static IDictionary<string, string> GetPmiAttributeProperties(JtkPMIGenericEntity* entity)
    {
        return new Dictionary<string, string>();
    }

    internal static void SetPmiVisualFrame(JtkPMIVisualEntity* entity, double[] origin, double[] xDirection, double[] yDirection)
    {
    }

    internal static void AddPmiReference(JtkPMIVisualEntity* entity, string entityId)
    {
    }

    internal static void AddPmiPolyline(JtkPMIVisualEntity* entity, int type, double[] points)
    {
    }

    internal static int AddPmiTextHeight(JtkPMIVisualEntity* entity, float height)
    {
        return 0;
    }

    internal static JtkPart* NewPartFromXT(string xtFile, string partName)
    {
        JtkPart* part = (JtkPart*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(JtkPart));
        *part = default(JtkPart);
        return part;
    }

    /// <summary>The entity's polylines: each its type and its points as x, y, z triples.</summary>
    internal static IList<KeyValuePair<int, double[]>> GetPmiPolylines(JtkPMIVisualEntity* entity)
    {
        return new List<KeyValuePair<int, double[]>>();
    }

    /// <summary>The annotation's leaders: each its points as x, y, z triples.</summary>
    internal static IList<double[]> GetPmiLeaders(JtkPMIAnnotation* annotation)
    {
        return new List<double[]>();
    }
}
