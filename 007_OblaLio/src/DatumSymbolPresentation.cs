using System;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio
{
    using Exception = System.Exception;
    using InvalidOperationException = System.InvalidOperationException;

    /// <summary>
    /// Evaluation for a datum symbol. Its settable properties write straight through to the
    /// definition.
    /// </summary>
    public class DatumSymbolPresentation : Evaluation, IDatumSymbolPresentation
    {
        public static IDatumSymbolPresentation Create(IEvaluation parent)
        {
            Argument.IsNotNull("parent", parent);

            // Dimension presentations are refused as parents. GetDatumSymbolPresentationParent
            // hands out the dimension instead for notes under one.
            if (parent is IDimensionPresentation)
                throw Error.UnexpectedCaseException(String.Format("desired parent {0} was an IDimensionPresentation", parent));

            // The new definition is built on the parent's definition and evaluated in the parent's
            // context.
            return new DatumSymbolPresentationDef(parent.Definition).GetEvaluation(parent.Context);
        }
        
        protected internal DatumSymbolPresentation(IEvalContext context, IDatumSymbolPresentationDef def) : base(context, def) { }

        /// <summary>
        /// Creates an IOccurrence for this IEvaluation. There is no specified IOccurrence class, so the return value is null.
        /// </summary>
        /// <param name="instance">The instance for which the Occurrence is to be created.</param>
        /// <returns>Always null.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) { return null; }

        /// <summary>
        /// Gets a target moniker for this IDatumSymbolPresentation object relative to context.
        /// </summary>
        /// <param name="sourceContext">
        /// The context for which the target moniker is being requested.
        /// </param>
        /// <returns>
        /// The moniker for the target object relative to the sourceContext.
        /// </returns>
        public IMoniker<IDatumSymbolPresentation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumSymbolPresentation>(sourceContext);
        }

        public IMoniker<IDatumSymbolPresentation> Moniker
        {
            get { return GetMoniker<IDatumSymbolPresentation>(this.Context); }
        }

        public new IDatumSymbolPresentationDef Definition
        {
            get { return (IDatumSymbolPresentationDef)base.Definition; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public bool FilledDatumTriangle
        {
            get { return Definition.FilledDatumTriangle; }
            set { Definition.FilledDatumTriangle = value; }
        }

        public string DatumIdentifier
        {
            get { return Definition.DatumIdentifier; }
            set { Definition.DatumIdentifier = value; }
        }

        /// <summary>
        /// Returns null for a null note. A note under a dimension presentation yields the
        /// dimension, so Create does not refuse it.
        /// </summary>
        public static IEvaluation GetDatumSymbolPresentationParent(INote note)
        {
            if (note == null)
                return null;

            // Throws InvalidCastException if the note is not also an IEvaluation.
            var parent = ((IEvaluation)note).Parent;
            if (parent is IDimensionPresentation)
                return (parent as IDimensionPresentation).Dimension;
            return parent;
        }

        /// <summary>
        /// Creates a datum symbol normal note with leader
        /// </summary>
        /// <param name="parent">parent for which note is created</param>
        /// <param name="geometry">geometry to which leader will point to </param>
        /// <param name="selPoint">point on geometry where leader will point to</param>
        /// <returns>note with leader created</returns>
        public static INote CreateDatumSymbolNormalNote(IFramedEvaluation parent, IGeometric geometry, Point3D selPoint)
        {
            var projectFrame = parent.Frame;
            var projectPlane = new Plane(parent.Frame.Origin, parent.Frame.DirX, parent.Frame.DirY);
            // we create a leader pointing to the selected point and offsetted other note direction for few places
            var pof = PointOnFace.TryCreate(geometry as IDesignFace, selPoint);
            if (pof == null)
            {
                return null;
            }

            Direction dirNormal;
            // With no normal at the picked point there is no direction to offset along, so no note
            // is made.
            if (!pof.TryGetNormal(parent.Context, out dirNormal)) return null;

            // remove normal frame z to get project normal to projectPlane. Projection works slightly different and we risk that note it placed in 2D plane
            var dirProject = dirNormal.RemoveComponent(projectPlane.DirZ);
            // The text origin starts from the picked point projected onto the parent's XY plane.
            var origin = projectPlane.ProjectPoint(selPoint).Point;
            IBoundedSpatialWithExtremePointsAndSpan spatial;
            if (!NominalBoundedSpatialHelper.TryGetBoundedSpatial((IEvaluation)geometry, out spatial))
            {
                return null;
            }
            // Matrix.Identity gives the box in the geometry's own coordinates.
            var bb = spatial.GetBoundingBox(Matrix.Identity);

            // An empty box gives no size for the offset, so no note is made.
            if (bb.IsEmpty)
                return null;

            // The offset is a fifth of the box diameter along the projected normal. For example, a
            // diameter of 50 puts the text origin 10 units from the projected point.
            var diameter = bb.Diameter / 5;
            var newOrigin = origin + diameter * dirProject;
            // The text frame keeps the parent's X and Y axes, so the note lies in the parent
            // plane.
            var projectTextFrame = new Frame(newOrigin, projectFrame.DirX, projectFrame.DirY);

            var note = Note.Create(parent, new FreeFrame(projectTextFrame));
            // -1 appends the symbol at the end of the note text.
            InsertDatumSymbol(note, -1, out var newDatumSymbolPresentation, out var newDatumSymbolTextReference);

            // The leader runs from the left middle of the top line at newOrigin to the picked
            // point on the face and ends in a dot.
            LeaderHelper.AddLeader(note,
                LeftMiddleOfTopLine.StandardTag, newOrigin,
                pof,
                new LeaderTerminatorStyle(LeaderTerminatorShape.StandardWithDot, default(LeaderTerminatorFillStyle)));

            return note;
        }

        /// <summary>
        /// Inserts a datum symbol into a note and returns true if it succeeds
        /// </summary>
        /// <param name="note">note to insert datum symbol into</param>
        /// <param name="position">position in note where datum symbol will be inserted. Pass -1 to insert at end.</param>
        /// <param name="newDatumSymbolPresentation">datum symbol presentation object created.</param>
        /// <param name="newDatumSymbolTextReference">text reference object representing datum symbol created.</param>
        /// <returns>true if successful</returns>
        public static bool InsertDatumSymbol(INote note, int position, out IDatumSymbolPresentation newDatumSymbolPresentation, out ITextReference newDatumSymbolTextReference)
        {
            newDatumSymbolPresentation = null;
            newDatumSymbolTextReference = null;

            // Stays false when the note has no parent, has no text, or the position is not valid
            // in the text. Both out values are then null.
            var retVal = false;

            var text = note.NoteText;
            var parent = GetDatumSymbolPresentationParent(note);
            if (parent != null && text != null && text.GetPosition(position).IsValid)
            {
                retVal = CreateDatumSymbolCommand.Execute(parent, text, position, out newDatumSymbolPresentation, out newDatumSymbolTextReference);
            }

            return retVal;
        }
    }
}
