// Stand-in for the ACIS modeler kernel's option lookup (find_option) and the setting of an option's int value (absq),
// which the glue calls to switch kernel options on and off. The kernel is not here: each option name gets one option
// record of the process heap on its first lookup, which keeps the int value last set.
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    private static readonly Dictionary<string, System.IntPtr> s_options = new Dictionary<string, System.IntPtr>();

    internal static option_header* find_option(sbyte* name)
    {
        string key = new string(name);
        lock (s_options)
        {
            System.IntPtr option;
            if (!s_options.TryGetValue(key, out option))
            {
                option = Marshal.AllocHGlobal(sizeof(option_header));
                *(int*)option = 0;
                s_options[key] = option;
            }
            return (option_header*)option;
        }
    }

    internal static void absq(option_header* option, int value)
    {
        if (option != null)
            *(int*)option = value;
    }
}

// The kernel's attribute lookup: the entities here are opaque and carry no attributes, so none is found. The
// simplify-aggregate attribute type id is one cell (0: no type registered), and acuc, which hands that attribute a
// setting, has no attribute to act on.
internal unsafe partial class Module1
{
    internal static int* __imp_ATTRIB_HH_AGGR_SIMPLIFY_TYPE = NewTypeCell();

    private static int* NewTypeCell()
    {
        int* cell = (int*)Marshal.AllocHGlobal(sizeof(int));
        *cell = 0;
        return cell;
    }

    internal static ATTRIB* find_leaf_attrib(ENTITY* entity, int type) { return null; }

    internal static void acuc(ATTRIB_HH_AGGR_SIMPLIFY* attrib, int setting) { }
}
