using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of an <see cref="IBlock"/>, which is referred to as the 
    ///             master of the occurrence. Additional properties of the occurrence can be changed using the
    ///             occurrence object without changing the master. The settings include the <see cref="!:Parent"/>, the
    ///             transform, attachment preference, cosmetic space, and color.
    /// </summary>
    public class BlockOcc : SketchCurveContainerOccBase, IBlockOcc, IBlock, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBlock>, IEvalSpace, IHasMoniker<IEvalSpace>, ISketchCurveContainer, IHasMoniker<ISketchCurveContainer>, IBounded, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IOccurrence<IBlock>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IEvalSpaceOcc, IOccurrence<IEvalSpace>, ISketchCurveContainerOcc, IOccurrence<ISketchCurveContainer>
    {
        /// <summary>Create an occurrence of an <see cref="IBlock" />.  If you
        ///             directly create an occurrence, it is not automatically parented to
        ///             anything, and it is also not in the selection context in the same way
        ///             that a node-attached occurrence would be. <p>You can explicitly place
        ///             a part or component occurrence in a part by creating an occurrence,
        ///             setting the Parent and setting the transform.  For an example of this,
        ///             see <see cref="P:OblaLio.Api.V20.ComponentOcc.Transform" />.</p></summary>
        /// <param name="instance">Instance to create this occurrence in.</param>
        /// <param name="original">Master for this occurrence.</param>
        public BlockOcc(ITransformInstance instance, IBlock original) : base((ITransformInstance)instance, (ISketchCurveContainer)original)
        {
        }

        /// <summary>
        /// Gets or sets if this object should try to use the same anchor as its original/parent.
        /// </summary>
        public AttachmentMethod AttachmentPreference
        {
            get
            {
                // The getter and setter both go straight to Master, so a change made through any
                // occurrence is seen by every occurrence of the same master.
                return Master.AttachmentPreference;
            }
            set
            {
                Master.AttachmentPreference = value;
            }
        }

        /// <summary>
        /// The space on the part that this sketch belongs to.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return Master.CosmeticSpace;
            }
            // This writes to the master, not to this occurrence, so every other occurrence of that
            // master changes too.
            set
            {
                Master.CosmeticSpace = value;
            }
        }

        /// <summary>
        /// Use the color from the original.
        /// </summary>
        public bool UseOriginalColor
        {
            get
            {
                return Master.UseOriginalColor;
            }
            set
            {
                Master.UseOriginalColor = value;
            }
        }

        /// <summary>
        /// Returns whether the master of this occurrence has a custom RulerTextHeight.
        /// </summary>
        public bool HasRulerTextHeight
        {
            get
            {
                return Master.HasRulerTextHeight;
            }
        }

        /// <summary>
        /// Returns the cached RulerTextHeight if HasRulerTextHeight is true and throws an exception if HasRulerTextHeight is false.
        /// </summary>
        public double RulerTextHeight
        {
            get
            {
                return Master.RulerTextHeight;
            }
        }

        /// <summary>
        /// The value is passed to the master unchanged, so the ruler height is shared by all of the
        /// master's occurrences.
        /// </summary>
        public void SetRulerHeight(double? value)
        {
            Master.SetRulerHeight(value);
        }

        public IList<INote> VariableNoteOriginals
        {
            get
            {
                // This reads the notes from Original, not Master, and wraps each one as an
                // occurrence within this occurrence.
                return GetOccurrences<INote>(Original.VariableNoteOriginals);
            }
        }

        public new IBlock Original
        {
            get
            {
                return (IBlock)base.Original;
            }
        }

        public new IBlock Master
        {
            get
            {
                return (IBlock)base.Master;
            }
        }

        public new IPresentation Parent
        {
            get
            {
                return (IPresentation)base.Parent;
            }
            set
            {
                // The value is stored through the base parent, so a later read through
                // IEvalSpace.Parent casts it to IRootEvaluation and throws if it is not one.
                base.Parent = (IEvaluation)value;
            }
        }

        public new IMoniker<IBlock> Moniker
        {
            get
            {
                // This is resolved against this occurrence's own Context, while GetTargetMoniker
                // resolves against the caller's context.
                return GetMoniker<IBlock>(base.Context);
            }
        }

        public new IMoniker<IBlock> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlock>(sourceContext);
        }

        public new IBlockDef Definition
        {
            get
            {
                return (IBlockDef)base.Definition;
            }
        }

        /// <summary>
        /// Sealed so that nesting always produces a BlockOcc. The cast throws InvalidCastException
        /// if the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockOcc((ITransformInstance)instance, (IBlock)this);
        }

        IRootEvaluation IEvalSpace.Parent
        {
            get
            {
                // This is a hard cast, so it throws InvalidCastException when the parent is not an
                // IRootEvaluation.
                return (IRootEvaluation)base.Parent;
            }
            set
            {
                base.Parent = (IEvaluation)value;
            }
        }
        IEvalSpaceDef IEvalSpace.Definition
        {
            get
            {
                return Definition;
            }
        }
        IEvalSpace IEvalSpaceOcc.Original
        {
            get
            {
                return Original;
            }
        }
        IEvalSpace IEvalSpaceOcc.Master
        {
            get
            {
                return Master;
            }
        }
        IEvalSpace IOccurrence<IEvalSpace>.Original
        {
            get
            {
                return Original;
            }
        }
        IEvalSpace IOccurrence<IEvalSpace>.Master
        {
            get
            {
                return Master;
            }
        }

        public ITrimmedCurve[] ConnectPointLocations
        {
            get
            {
                // The array comes from the master and is returned as is. Assigning a new array
                // replaces the master's connect points for every occurrence.
                return Master.ConnectPointLocations;
            }
            set
            {
                Master.ConnectPointLocations = value;
            }
        }
        /// <summary>
        /// Each typed moniker is requested under its own interface type, so a reference obtained
        /// through one view resolves back to that same view.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(base.Context);
            }
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IFramedEvaluation>(base.Context);
            }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        public IFrame Frame
        {
            get
            {
                // The frame is rebuilt from the master's frame on every read, mapped through
                // TransformFromMaster. It therefore follows later changes to the master or the
                // transform.
                return ((IFramedEvaluation)Master).Frame.CreateTransformedCopy(TransformFromMaster);
            }
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>(base.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return GetMoniker<IPlanarEvaluation>(base.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        public IPlane Plane
        {
            get
            {
                // The master's plane is mapped through TransformFromMaster on every read, just as
                // Frame is.
                return ((IPlanarEvaluation)Master).Plane.CreateTransformedCopy(TransformFromMaster);
            }
        }
        public bool IsPlaneImmutable
        {
            get
            {
                // Always true, because the plane here is derived from the master and the transform
                // and cannot be set on the occurrence.
                return true;
            }
        }
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.Moniker
        {
            get
            {
                return GetMoniker<IEvalSpace>(base.Context);
            }
        }
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvalSpace>(sourceContext);
        }
        IMoniker<IEvalSpace> IEvalSpace.Moniker
        {
            get
            {
                return GetMoniker<IEvalSpace>(base.Context);
            }
        }
        IMoniker<IEvalSpace> IEvalSpace.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvalSpace>(sourceContext);
        }
    }
}
