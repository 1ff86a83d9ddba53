/*
 * Static callbacks that forward an edge-line comparison, always report true for a breakpoint hook,
 * turn the session's interrupted flag into 1 or 0, and split facets among zones without overlap.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio.UserInterface;

internal partial class Module1
{
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CompareEdgeLines(EdgeLineCompareStruct* comparer, EdgeLine* el1, EdgeLine* el2)
  {
    // The comparer argument is ignored; the result comes from EdgeLineCompare alone.
    return EdgeLineCompare(el1, el2);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool MshToVisualBreakpoint(MELMEDEX.Meshing.FM.TGKernel.Instance* instance)
  {
    return true;
  }

  /// <summary>
  /// Each facet goes to the first zone listing it, keyed by zone index; e.g. [1,2],[2,3] gives
  /// "0":[1,2], "1":[3]. Null or empty input returns an empty dictionary.
  /// </summary>
  internal static Dictionary<string, List<int>> DealWithOverlappingFaceZones(List<int[]> zoneFacets)
  {
    Dictionary<string, List<int>> zones = new Dictionary<string, List<int>>();
    if (zoneFacets != null && zoneFacets.Count > 0)
    {
      HashSet<int> seen = new HashSet<int>();
      for (int zone = 0; zone < zoneFacets.Count; ++zone)
      {
        if (zone == 0)
        {
          // Zone 0 is copied whole, so duplicates within it stay.
          zones.Add("0", new List<int>((IEnumerable<int>) zoneFacets[0]));
          if (zoneFacets.Count > 1)
            seen.UnionWith((IEnumerable<int>) zoneFacets[0]);
        }
        else
        {
          int[] facets = zoneFacets[zone];
          List<int> unique = new List<int>(facets.Length);
          foreach (int facet in facets)
          {
            // Later zones also drop repeats within themselves, since each kept facet joins seen.
            if (!seen.Contains(facet))
            {
              unique.Add(facet);
              seen.Add(facet);
            }
          }
          zones.Add(zone.ToString(), unique);
        }
      }
    }
    return zones;
  }

  internal static unsafe int TGIInterruptedNotify(tgrid* grid)
  {
    return Session.Current.Interrupted ? 1 : 0;
  }
}
