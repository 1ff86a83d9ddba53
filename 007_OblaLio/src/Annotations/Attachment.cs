#pragma warning disable CS1591
using System.Collections.Generic;

using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// To define the point and direction of an annotation in a natural way
    /// </summary>
    public abstract class Attachment : Evaluation, IAttachment
    {
        CachedDataState cachedDataState;

        internal protected Attachment(IEvalContext context, IAttachmentDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Tries to compute the point at which the annotation is attached.
        /// </summary>
        /// <returns>
        /// Returns true if the point was successfully updated.
        /// </returns>
        public abstract bool TryUpdatePoint(out Point3D point);

        /// <summary>
        /// Gets a value that describes what types of direction are allowed to
        /// be evaluated for this attachment.
        /// </summary>
        public abstract AttachmentDirectionType NaturalDirectionType { get; }

        // Inherits its remarks from IAttachment
        public abstract bool TryUpdateDirection(out Direction direction);

        /// <summary>
        /// Gets the evaluations this attachment depends on.
        /// </summary>
        public abstract ICollection<IEvaluation> Determinants { get; }

        /// <summary>
        /// Gets whether this attachment is valid.
        /// </summary>
        public abstract bool IsValid { get; }

        /// <summary>
        /// Attachments do not create occurrences; always returns null.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Gets the <see cref="IMoniker{IAttachment}"/> representation of this instance
        /// retargeted to the specified context.
        /// </summary>
        /// <param name="sourceContext">
        /// Specifies the context at which this <see cref="IMoniker{IAttachment}"/>
        /// will be used to create a new <see cref="IAttachment"/>.
        /// </param>
        public IMoniker<IAttachment> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved against the given context rather than this evaluation's own
            // Context.
            return this.GetMoniker<IAttachment>(sourceContext);
        }

        /// <summary>
        /// Gets the <see cref="IMoniker{IAttachment}"/> representation of this instance.
        /// </summary>
        public IMoniker<IAttachment> Moniker
        {
            get { return this.GetMoniker<IAttachment>(Context); }
        }

        /// <summary>
        /// Gets the definition of this evaluated IAttachment.
        /// </summary>
        public new IAttachmentDef Definition
        {
            get { return (IAttachmentDef)base.Definition; }
        }

        /// <summary>
        /// Checks to see if this evaluation needs updated.
        /// This should be the first step of any method that returns data derived from the inputs of the evaluation.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Determines if this evaluation is dependent on a given evaluation.
        /// </summary>
        public virtual bool IsDependentOn(IEvaluation eval)
        {
            // A null evaluation is never a dependency.
            if (eval == null)
                return false;

            bool evalIsInstance = eval is IInstance;

            foreach (IEvaluation dependency in Determinants)
            {
                if (dependency == eval)
                    return true;
                // An instance also counts as a determinant when it lies on an occurrence's path to
                // its master, so changing that instance affects this attachment.
                if (evalIsInstance && dependency is IOccurrence)
                {
                    foreach (IInstance item in ((IOccurrence)dependency).PathToMaster)
                    {
                        if (item == eval)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Records the update-time state of this evaluation for quickly testing whether this
        /// evaluation is dependent on changes in its inputs.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IEvaluation itemDependant in Determinants)
            {
                // Each determinant's state is recorded, so a change in any input marks this
                // attachment as out of date.
                state.AddState(itemDependant.UpdateState);
            }
        }

        /// <summary>
        /// Marks the saved point and direction as out of date and updates this evaluation.
        /// </summary>
        public new void Update()
        {
            // The flags are cleared before updating, so the next read of Point or Direction
            // recomputes instead of returning values from before this update.
            SavedPointIsUpdated = false;
            SavedDirectionIsUpdated = false;
            base.Update();
        }

        /// <summary>
        /// Gets the attached point and updates it if needed.
        /// </summary>
        public Point3D Point
        {
            get
            {
                // The update check must come before the flag test, so the flags reflect the
                // current inputs.
                CheckUpdate();
                if (!SavedPointIsUpdated)
                {
                    Point3D p;
                    // A failed computation keeps the previous SavedPoint but still marks it
                    // updated, so TryUpdatePoint is not retried until the next Update.
                    if (TryUpdatePoint(out p))
                        SavedPoint = p;
                    SavedPointIsUpdated = true;
                }
                return SavedPoint;
            }
        }

        /// <summary>
        /// Gets the attached direction and updates it if needed.
        /// </summary>
        public Direction Direction
        {
            get
            {
                CheckUpdate();
                // Attachments without a natural direction always report Direction.Zero, and
                // TryUpdateDirection is never called for them.
                if (NaturalDirectionType == AttachmentDirectionType.None)
                    return Direction.Zero;
                if (!SavedDirectionIsUpdated)
                {
                    Direction d;
                    // As with the point, a failed computation keeps the previous SavedDirection
                    // and is not retried until the next Update.
                    if (TryUpdateDirection(out d))
                        SavedDirection = d;
                    SavedDirectionIsUpdated = true;
                }
                return SavedDirection;
            }
        }

        public virtual bool Equals(IAttachment other)
        {
            // Two attachments are equal when their definitions are equal, whatever their contexts.
            return ((other != null) && Definition.Equals(other.Definition));
        }

        /// <summary>
        /// The freshness flags and saved values belong to this evaluation, and the saved values
        /// outlast each update; they are also copied to the Definition.
        /// </summary>
        bool savedPointIsUpdated;
        Point3D savedPoint;
        protected Point3D SavedPoint
        {
            get { return savedPoint; }
            set { savedPoint = value; this.Definition.SavedPoint = value; }
        }
        bool SavedPointIsUpdated
        {
            get { return savedPointIsUpdated; }
            set { savedPointIsUpdated = value; }
        }
        bool savedDirectionIsUpdated;
        Direction savedDirection;
        protected Direction SavedDirection
        {
            get { return savedDirection; }
            set { savedDirection = value; this.Definition.SavedDirection = value; }
        }
        bool SavedDirectionIsUpdated
        {
            get { return savedDirectionIsUpdated; }
            set { savedDirectionIsUpdated = value; }
        }
    }
}
