/*
 * Fills a datum target annotation from its display data, taking its two text labels and its first
 * leader, then marks it valid.
 */
using System.Xml.Serialization;
using OblaLio.Pmi;
using OblaLio.Collections;


namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        private void ImportDatumTarget(DatumTargetDefinitionBaseType datumTargetDef, PMIDisplay pmiDisplay, PmiAnnotationDatumTarget datumTarget)
        {
            // Texts are copied only when exactly two exist; with any other count both labels stay
            // unchanged.
            if (pmiDisplay.Texts.Count == 2)
            {
                datumTarget.LowerText = pmiDisplay.Texts.GetFirstMember().Data;
                datumTarget.UpperText = pmiDisplay.Texts.GetLastMember().Data;
            }
            if (pmiDisplay.Leaders != null && !pmiDisplay.Leaders.IsEmpty())
            {
                var leaderSc = pmiDisplay.Leaders.GetFirstMember();
                var pmiLeader = new PmiLeader();
                // The leader's end point is added before its start point.
                pmiLeader.Add(new double[3] { leaderSc.EndPoint.X, leaderSc.EndPoint.Y, leaderSc.EndPoint.Z });
                pmiLeader.Add(new double[3] { leaderSc.StartPoint.X, leaderSc.StartPoint.Y, leaderSc.StartPoint.Z });
                datumTarget.Leaders.Add(pmiLeader);
            }
            // Set even when no text or leader was copied.
            datumTarget.IsValid = true;
        }
    }
}
