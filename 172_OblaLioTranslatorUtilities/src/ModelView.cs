/*
 * Pairs a view name with a matrix of doubles. XmlSerializer skips Matrix and writes its Matrix
 * element through MatrixString instead, as space-separated text made and parsed with XmlConvert,
 * so the numbers do not depend on the current culture.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio.TranslatorUtilities
{
    public struct ModelView
    {
        [XmlIgnore] public double[] Matrix;
        public string Name;

        public ModelView(string name,
            double[] matrix)
        {
            this.Name = name;
            this.Matrix = matrix;
        }

        [XmlElement("Matrix")]
        public string MatrixString
        {
            get
            {
                // Needs a matrix with at least one element, since element 0 is written before the
                // loop; {1, 0.5} becomes "1 0.5".
                var s = new StringBuilder();
                s.Append(XmlConvert.ToString(this.Matrix[0]));
                for (var i = 1; i < Matrix.Length; i++)
                {
                    s.Append(' ');
                    s.Append(XmlConvert.ToString(this.Matrix[i]));
                }
                return s.ToString();
            }
            set
            {
                var stringValues = value.Split(' ');
                this.Matrix = new double[stringValues.Length];
                var i = 0;
                foreach (var stringValue in stringValues)
                {
                    this.Matrix[i++] = XmlConvert.ToDouble(stringValue);
                }
            }
        }
    }
}
