using System.Collections;
using System.Collections.Generic;
using Ans=OblaLio;
using SC = OblaLio;

using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;


namespace OblaLio.Api.V23
{
    // UNIQUE
    public class Weld : DocObject, IWeld
    {

        #region Construction
        /// <summary>
        /// Unique-level weld wrapper; its values are read straight from the subject's Parameters.
        /// </summary>
        internal Weld(IWeldObject subject) : base(subject) {}
        /// <summary>
        /// Every property access unwraps the wrapper again, so each access gets the current
        /// subject.
        /// </summary>
        private IWeldObject Subject { get { return Unwrap("this", this); } }
        #endregion

        #region Wrapper methods
        internal static new Weld Wrap(IWeldObject subject)
        {
            return (Weld)DocObject.Wrap(subject);
        }

        internal static new ICollection<Weld> Wrap(ICollection<IWeldObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IWeldObject, Weld>(subjects, Wrap);
        }
        
        internal static new IList<Weld> Wrap(IList<IWeldObject> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IWeldObject, Weld>(subjects, Wrap);
        }

        internal static new IWeldObject Unwrap(string argName, Weld wrapper)
        {
            return (IWeldObject)DocObject.Unwrap(argName, wrapper);
        }

        internal static new ICollection<IWeldObject> Unwrap(string argName, ICollection<Weld> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Weld, IWeldObject>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<IWeldObject> Unwrap(string argName, IList<Weld> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Weld, IWeldObject>(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        #endregion

        #region IWeld members


        /// <summary>
        /// The public moniker is typed as Weld; the explicit IWeld moniker below wraps the same
        /// subject.
        /// </summary>
        public new Moniker<Weld> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<Weld>.GetMoniker(Subject); }
        }
        /// <summary>
        /// Resolves this object to the companion appropriate for the level of the containing part.
        /// </summary>
        Moniker<IWeld> IWeld.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IWeld>.GetMoniker(Subject); }
        }

        /// <summary>
        /// In the unique level, the master always refers to the calling object.
        /// </summary>
        Weld IWeld.Master
        {
            get { return this; }
        }

        /// <summary>
        /// In the unique level the original does not exist.
        /// </summary>
        IWeld IWeld.Original
        {
            get { return null; }
        }


        public new IWeld GetOccurrence(IList<Instance> instancePath)
        {
            return (IWeld)base.GetOccurrence(instancePath);
        }

        public new IWeld GetOccurrence(Instance instance)
        {
            return (IWeld)base.GetOccurrence(instance);
        }

        public new IWeld GetOccurrence(IDocObject companionOcc)
        {
            return (IWeld)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Hides the base Parent with a Part-typed one; the explicit IWeld.Parent returns the same
        /// object.
        /// </summary>
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart IWeld.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Initializes a new instance of the Weld class
        /// </summary>
        internal Weld(Ans::IEvaluation eval) : base(eval) { }

        
        /// <summary>
        /// Geometry curves of the weld.  (read-only).
        /// </summary>
        public IList<IList<ITrimmedCurve>> Geometry
        {
            // Unlike the occurrence wrapper, this getter does not go through a read-access remote
            // call.
            get
            {
                return FilletWeldHelper.GetCurveChains(Subject);
            }
        }


        /// <summary>
        /// Sequence Id of the weld (read-only).
        /// </summary>
        public int SequenceId
        {
            get { return Subject.Parameters.SequenceId; }
        }


        /// <summary>
        /// Display name of the weld (read-only).
        /// </summary>
        /// <remarks>
        /// This is the name that appears in the structure tree, and varies based on
        /// the shape of the weld and whether is intermittent.
        /// </remarks>
        public string DisplayName
        {
            get { return Subject.Parameters.DisplayName; }
        }

        /// <summary>
        /// Size1 (read-only).
        /// </summary>
        /// <remarks>
        /// This is the leg length or throat depending on the shape.
        /// </remarks>
        public double Size1
        {
            get { return Subject.Parameters.Size1; }
        }

        /// <summary>
        /// Size2 (read-only).
        /// </summary>
        /// <remarks>
        /// This is the leg length or throat depending on the shape.
        /// </remarks>
        public double Size2
        {
            get { return Subject.Parameters.Size2; }
        }

        /// <summary>
        /// Length (read-only).
        /// </summary>
        public double Length
        {
            get { return Subject.Parameters.Length; }
        }

        /// <summary>
        /// Volume (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the leg length and material specified in the solver.
        /// </remarks>
        public double Volume
        {
            get { return Subject.Parameters.Volume; }
        }

        /// <summary>
        /// Mass (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the leg length and material specified in the solver.
        /// </remarks>
        public double Mass
        {
            get { return Subject.Parameters.Mass; }
        }

        /// <summary>
        /// Time (read-only).
        /// </summary>
        /// <remarks>
        /// Computed based on the weld specifications and material used.
        /// </remarks>
        public double Time
        {
            get { return Subject.Parameters.Time; }
        }

        /// <summary>
        /// Rod length (read-only).
        /// </summary>
        public double RodLength
        {
            get { return Subject.Parameters.RodLength; }
        }

        /// <summary>
        /// Indicates if the weld is intermittent (read-only).
        /// </summary>
        public bool IsIntermittent
        {
            get { return Subject.Parameters.IsIntermittent; }
        }

        /// <summary>
        /// Additional intermittent parameters (read-only).
        /// </summary>
        public WeldIntermittentParameters IntermittentParameters
        {
            // Builds a new struct copy on every read, so changes to the underlying data are not
            // shared with earlier results.
            get { return new WeldIntermittentParameters(Subject.Parameters.InterData); }
        }        
        #endregion IWeld members

        #region Creator
        [Extension(typeof(IWeldObject))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Both Creator classes register for IWeldObject; which one a subject gets depends
                // on how the extension registry resolves them.
                return new Weld((IWeldObject)subject);
            }
        }
        #endregion Creator
    }
}
