using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The polylines of an annotation that share one type (the exporters write 0 for leaders,
    /// symbols and borders, 5 for block geometry, 8 for the strokes of texts; the importer makes
    /// block geometry only of type 5).
    /// </summary>
    [System.Serializable]
    public class PmiPolylineList : List<PmiPolyline>
    {
        private readonly int type;

        public PmiPolylineList(int type)
        {
            this.type = type;
        }

        public int Type
        {
            get { return type; }
        }
    }
}
