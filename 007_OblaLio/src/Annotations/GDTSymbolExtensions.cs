using System.Collections.Generic;

namespace OblaLio.Annotations
{
  static public class GDTSymbolExtensions
  {
    // return true if presentation type is supported, false if type not supported, representation will be set to the appropriate IEvaluation or null
    static public bool TryFindGDTRepresentation(this IEvaluation presentation, out IEvaluation representation)
    {
      // default to null
      representation = null;

      // For a datum symbol the result is true even if it has no datum feature. In that case
      // representation stays null.
      var datumSymbol = presentation as IDatumFeatureSymbol;
      if (datumSymbol != null)
      {
        if (datumSymbol.DatumFeature != null)
          representation = datumSymbol.DatumFeature;
        return true;
      }

      // A feature control frame is also found when only the presentation's parent is one.
      var fcfSymbol = presentation as IFeatureControlFrameSymbol ?? presentation.Parent as IFeatureControlFrameSymbol;
      if (fcfSymbol != null)
      {
        if (fcfSymbol.FeatureControlFrame != null)
          representation = fcfSymbol.FeatureControlFrame;
        return true;
      }

      var note = presentation as INote;
      if (note != null)
      {
        var dimPres = note.Parent as IDimensionPresentation;
        if (dimPres != null)
        {
          var dimRepresentation = dimPres.Dimension.DimensionRepresentation;
          if (dimRepresentation != null)
          {
            // this case is where there is a note on a tolerance label.
            // the original representation may change by first looking for an
            // occurrence in any slave note.
            representation = dimRepresentation;

            // The first slave whose frame or datum feature is an occurrence decides the result. It
            // maps the dimension representation to the equivalent occurrence.
            foreach (var slave in note.Slaves)
            {
              var fcfSlave = slave as IFeatureControlFrameSymbol;
              if (fcfSlave != null)
              {
                var fcfOccurrence = fcfSlave.FeatureControlFrame as IOccurrence;
                if (fcfOccurrence != null)
                {
                  representation = OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation>(fcfSlave.FeatureControlFrame, representation);
                  return true;
                }
              }

              var datumSlave = slave as IDatumFeatureSymbol;
              if (datumSlave != null)
              {
                var datumOccurrence = datumSlave.DatumFeature as IOccurrence;
                if (datumOccurrence != null)
                {
                  representation = OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation>(datumSlave.DatumFeature, representation);
                  return true;
                }
              }
            }

            // When no slave gives an occurrence, the first occurrence among the dimension's curve
            // determinants is used. If none is found, the plain dimension representation is kept.
            foreach (var dctCurve in dimPres.Dimension.Items)
            {
              foreach (var determinant in dctCurve.Determinants(dimPres.Context))
              {
                // first occurrence determinant wins (the others do not matter)
                var determinantOcc = determinant as IOccurrence;
                if (determinantOcc != null)
                {

                  representation = OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation>(determinant, representation);
                  return true;
                }
              }
            }

            return true;
          }
          else
          {
            // When there is no dimension representation, the dimension presentation's parent is
            // used.
            representation = dimPres.Parent;
            return true;
          }
        }
      }

      // Only datum symbols, frame symbols and notes on a dimension presentation are supported.
      return false;
    }

    /// <summary>
    /// Stably sort an array of feature control frame symbols by descending tolerance value.
    /// </summary>
    public static void SortByToleranceValueDescendingStably(
      this List<IFeatureControlFrameSymbol> featureControlFrameSymbols)
    {
      // Insertion sort. The comparison uses strict <, so equal tolerances keep their order, which
      // makes the sort stable. For example, 0.1, 0.5, 0.1 becomes 0.5, 0.1, 0.1 with the two 0.1
      // entries in their original order. ToleranceValue.Value throws when it has no value.
      for (int i = 1; i < featureControlFrameSymbols.Count; ++i)
      {
        var feature = featureControlFrameSymbols[i];
        double tolerance = feature.FeatureControlFrame.ToleranceValue.Value;

        var j = i;
        while (j > 0 && featureControlFrameSymbols[j - 1].FeatureControlFrame.ToleranceValue.Value < tolerance)
        {
          featureControlFrameSymbols[j] = featureControlFrameSymbols[j - 1];
          --j;
        }

        featureControlFrameSymbols[j] = feature;
      }
    }
  }
}
