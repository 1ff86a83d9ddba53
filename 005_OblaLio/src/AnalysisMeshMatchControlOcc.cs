/*
 * Represents a mesh match control as seen through one instance of its part in an assembly. Face,
 * low-face, axis and vertex queries take the original control's results and map them to
 * occurrences under this instance. Edits and parameter reads and writes are forwarded unchanged to
 * the original, so they act on data it holds. Match data is built by the same routine the master
 * uses, but from these occurrence collections.
 */
using System.Collections.Generic;
using BriveVik.MeshModeler;
using OblaLio.ElroNia;

namespace OblaLio
{
    public partial interface IAnalysisMeshMatchControlOcc : IAnalysisMeshMatchControl, IOccurrence<IAnalysisMeshMatchControl>, IObjectWithFlexibleParametersOcc<AnalysisMeshMatchControlParameterType>
    {
        new IAnalysisMeshMatchControl Original { get; }

        new IAnalysisMeshMatchControl Master { get; }

    }

    public class AnalysisMeshMatchControlOcc : ObjectWithFlexibleParametersOcc<AnalysisMeshMatchControlParameterType>, BriveVik.MeshModeler.IMelmedexMeshMatchControlParameters, IAnalysisMeshMatchControlOcc
    {
        /// <summary>
        /// The original may itself be an occurrence, as when CreateOccurrence below wraps this
        /// object, so occurrences can nest.
        /// </summary>
        public AnalysisMeshMatchControlOcc(ITransformInstance instance, IAnalysisMeshMatchControl original)
          : base(instance, (IObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>)original)
        {}

        public IAnalysisMeshMatchControl Original
        {
            get
            {
                return (IAnalysisMeshMatchControl)base.Original;
            }
        }

        public IAnalysisMeshMatchControl Master
        {
            get
            {
                return (IAnalysisMeshMatchControl)base.Master;
            }
        }


        public IMoniker<IAnalysisMeshMatchControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshMatchControl>(sourceContext);
        }

        public IMoniker<IAnalysisMeshMatchControl> Moniker
        {
            get
            {
                return this.GetMoniker<IAnalysisMeshMatchControl>(this.Context);
            }
        }

        public IAnalysisMeshMatchControlDef Definition
        {

            get
            {
                return (IAnalysisMeshMatchControlDef)base.Definition;
            }
        }

        public IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                // The parent of an occurrence cannot be reassigned; only the master control
                // accepts a new parent.
                throw Occurrence.ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AnalysisMeshMatchControlOcc((ITransformInstance)instance, (IAnalysisMeshMatchControl)this);
        }

        #region IAnalysisMeshMatchControl Members

        public System.Collections.Generic.ICollection<INominalFace> Faces
        {
            get
            {
                // Read from the original and mapped into this instance, so the results are
                // occurrences rather than masters.
                return this.GetOccurrences<INominalFace>(Original.Faces);
            }
        }

        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            // Forwarded as given; the master's RemoveFaces reduces the faces to masters itself.
            Original.RemoveFaces(nomFaces);
        }

        public ICollection<INominalFace> LowFaces
        {
            get
            {
                return this.GetOccurrences<INominalFace>(Original.LowFaces);
            }
        }

        #endregion

        public ICollection<IEvaluation> AxisCollection
        {
            get
            {
                return this.GetOccurrences<IEvaluation>(Original.AxisCollection);
            }
        }

        public ICollection<IEvaluation> VertexCollection
        {
            get
            {
                return this.GetOccurrences<IEvaluation>(Original.VertexCollection);
            }
        }

        #region IAnalysisMeshMatchControl Members


        public void Update(ICollection<INominalFace> lowFaces, ICollection<IEvaluation> axisEvals, ICollection<IEvaluation> vertexEvals)
        {
            // Forwarded unchanged; the master turns the inputs into master monikers.
            Original.Update(lowFaces, axisEvals, vertexEvals);
        }
        #endregion

        #region IMelmedexMeshMatchControlParameters Members

        public void GetMatchControlCollection(ILorlaLin ansModeler, IMatchControlCollection mapMatchColl)
        {
            // Same routine as the master, fed with the faces and axis selections as occurrences
            // under this instance.
            AnalysisMeshMatchControl.CommonGetMatchControlCollection(ansModeler, mapMatchColl, Faces, LowFaces, AxisCollection);
        }
        #endregion


        public MatchTransformationOptions Transformation
        {
            get
            {
                // Parameters are not held per instance: reads and writes go to the original, so
                // setting one here changes what the original and every other occurrence of it
                // return.
                return Original.Transformation;
            }
            set
            {
                Original.Transformation = value;
            }
        }

        public double? DefaultTolerance
        {
            get
            {
                return Original.DefaultTolerance;
            }
            set
            {
                Original.DefaultTolerance = value;
            }
        }

        public double? RotationAngle
        {
            get
            {
                return Original.RotationAngle;
            }
            set
            {
                Original.RotationAngle = value;
            }
        }
    }
}
