/*
 * Is the live evaluation of a parameter study, and most of its members forward to the
 * ISrParameterStudyDef behind it: parameters, design points, results, thumbnails, the sweep flag,
 * the name and the chart axis selections. Create builds a new definition under the parent
 * solution's definition and returns that definition's evaluation in the parent's context. The
 * chart selections are stored in the definition as monikers and resolved again in the document's
 * context on each read. The set of dirty design points is the only state kept on the evaluation
 * itself rather than on the definition.
 */
#region Using directives


using System.Collections.Generic;

using OblaLio.Serialization;

using OblaLio.Collections;

using System.Collections;

#endregion

namespace OblaLio
{
    public class SrParameterStudy : Evaluation, ISrParameterStudy
    {
        // Static Functions //////////////////////////////////////////////////
        public static ISrParameterStudy Create(ISpecialResultsSolution parent, string name)
        {
            // The parent is checked before its Definition and Context are read.
            Argument.IsNotNull(nameof(parent), parent);

            var definition = new SrParameterStudyDef(parent.Definition, name);
            return definition.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Held only by this evaluation, not by the definition, so it is not part of the
        /// definition's stored state.
        /// </summary>
        private ICollection<int> dirtyDesignPoints = new Set<int>();
        protected internal SrParameterStudy(IEvalContext context, ISrParameterStudyDef def)
            : base(context, def)
        {
   
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // No occurrence is created for any instance.
            return null;
        }

        /// <summary>
        /// Same moniker lookup as Moniker, but relative to the given context instead of this
        /// evaluation's own.
        /// </summary>
        public IMoniker<ISrParameterStudy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISrParameterStudy>(sourceContext);
        }

        public IMoniker<ISrParameterStudy> Moniker
        {
            get
            {
                return this.GetMoniker<ISrParameterStudy>(this.Context);
            }
        }

        public new ISrParameterStudyDef Definition
        {
            get { return (ISrParameterStudyDef)base.Definition; }
        }

        public new ISrParameterStudyDef DeletedDefinition
        {
            // Reads the base's DefinitionEvenIfDeleted rather than Definition.
            get { return (ISrParameterStudyDef)base.DefinitionEvenIfDeleted; }
        }

        public new ISpecialResultsSolution Parent
        {
            get { return (ISpecialResultsSolution)base.Parent; }
            set { base.Parent = value; }
        }

        public IList<ISrDesignParameter> Parameters
        {
            get { return this.Definition.Parameters; }
        }

        /// <summary>
        /// Maps each design point number to pairs of a parameter and an int; RebuildDesignPoints
        /// regenerates the map in the definition.
        /// </summary>
        public IDictionary<int, ICollection<Pair<ISrDesignParameter, int>>> DesignPoints
        {
            get
            {
                return this.Definition.DesignPoints;
            }
        }

        public ICollection<int> DirtyDesignPoints
        {
            get
            {
                return dirtyDesignPoints;
            }
        }

        public IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> Results
        {
            get { return this.Definition.Results; }
        }

        public IDictionary<int, byte[]> Thumbnails
        {
            // Callers get a read-only view; use SetThumbnail, RemoveThumbnail and ClearThumbnails
            // to make changes.
            get { return this.Definition.Thumbnails.AsReadOnly(); }
        }

        public void SetThumbnail(int designPoint, byte[] image)
        {
            byte[] oldImage;
            // Adds the image for a new design point and replaces the image for an existing one.
            if (this.Definition.Thumbnails.TryGetValue(designPoint, out oldImage) == false)
            {
                this.Definition.Thumbnails.Add(designPoint, image);
            }
            else
            {
                this.Definition.Thumbnails[designPoint] = image;
            }
        }

        public void RemoveThumbnail(int designPoint)
        {
            this.Definition.Thumbnails.Remove(designPoint); 
        }

        public byte[] GetThumbnail(int designPoint)
        {
            byte[] oldImage;
            // A missing design point yields null instead of throwing.
            if (this.Definition.Thumbnails.TryGetValue(designPoint, out oldImage))
            {
                return oldImage;
            }

            return null;
        }

        public void ClearThumbnails()
        {
            this.Definition.Thumbnails.Clear();
        }

        public bool MultiDimensionalSweep
        {
            get
            {
                return this.Definition.MultiDimensionalSweep;
            }
            set
            {
                this.Definition.MultiDimensionalSweep = value;
            }
        }

        public IEvaluation ChartXAxisSelectedItem
        {
            get
            {
                // Returns null when the document has no context or nothing has been selected;
                // otherwise the stored moniker is resolved in that context.
                var context = DocManager.Instance.GetContext(this.Definition.Document);
                if (context == null || this.Definition.ChartXAxisSelectedItem == null)
                {
                    return null;
                }

                return this.Definition.ChartXAxisSelectedItem.Resolve(context);
            }
            set
            {
                // Only the moniker is stored, and a null value throws NullReferenceException; the
                // Y-axis and color-by setters behave the same way.
                this.Definition.ChartXAxisSelectedItem = value.Moniker;
            }
        }

        public IEvaluation ChartYAxisSelectedItem
        {
            get
            {
                var context = DocManager.Instance.GetContext(this.Definition.Document);
                if (context == null || this.Definition.ChartYAxisSelectedItem == null)
                {
                    return null;
                }

                return this.Definition.ChartYAxisSelectedItem.Resolve(context);
            }
            set
            {
                this.Definition.ChartYAxisSelectedItem = value.Moniker;
            }
        }

        public IEvaluation ChartColorBySelectedItem
        {
            get
            {
                var context = DocManager.Instance.GetContext(this.Definition.Document);
                if (context == null || this.Definition.ChartColorBySelectedItem == null)
                {
                    return null;
                }

                return this.Definition.ChartColorBySelectedItem.Resolve(context);
            }
            set
            {
                this.Definition.ChartColorBySelectedItem = value.Moniker;
            }
        }

        public void RebuildDesignPoints()
        {
            // Regenerates the design points in the definition; DesignPoints reads that map
            // straight from the definition, so it shows the result at once.
            this.Definition.RebuildDesignPoints();
        }

        public string Name
        {
            get
            {
                return this.Definition.Name;
            }
            set
            {
                this.Definition.Name = value;
            }
        }
    }
}
