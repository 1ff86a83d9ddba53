/*
 * Evaluation side of a visualization tool. Frame, Visible and IsActive read and write straight
 * through to the definition, so every change lands in SrVisualizationToolDataDef and its rules
 * apply, such as skipping a frame with equal geometry. Copy makes a fresh definition under the
 * given solution's definition, shares this frame, and evaluates it in this evaluation's context.
 */
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public class SrVisualizationToolData : Evaluation, ISrVisualizationToolData
    {
        protected internal SrVisualizationToolData( IEvalContext context, ISrVisualizationToolDataDef def ) : base( context, def )
        {
        }

        public sealed override IOccurrence CreateOccurrence( IInstance instance )
        {
            // No occurrence is created for any instance; callers always get null.
            return null;
        }

        public IMoniker<ISrVisualizationToolData> GetTargetMoniker( IEvalContext sourceContext )
        {
            return GetMoniker<ISrVisualizationToolData>(sourceContext);
        }

        public IMoniker<ISrVisualizationToolData> Moniker => GetMoniker<ISrVisualizationToolData>( Context );

        public virtual ISrVisualizationToolData Copy( ISpecialResultsSolution parentSolution )
        {
            // parentSolution must be non-null, since its Definition is read before anything else.
            return new SrVisualizationToolDataDef( parentSolution.Definition, Frame ).GetEvaluation( Context );
        }

        public new ISrVisualizationToolDataDef Definition => (ISrVisualizationToolDataDef)base.Definition;

        /// <summary>
        /// Reads DefinitionEvenIfDeleted rather than Definition.
        /// </summary>
        public new ISrVisualizationToolDataDef DeletedDefinition => ( ISrVisualizationToolDataDef )base.DefinitionEvenIfDeleted;

        public new ISpecialResultsSolution Parent
        {
            get => (ISpecialResultsSolution)base.Parent;
            set => base.Parent = (IEvaluation)value;
        }

        public new IFrame Frame
        {
            get => Definition.Frame;
            set => Definition.Frame = value;
        }

        public bool Visible
        {
            get => Definition.Visible;
            set => Definition.Visible = value;
        }

        public bool IsActive
        {
            get => Definition.IsActive;
            set => Definition.IsActive = value;
        }

        public bool IsAlive() {
            return NominalHelper.IsAlive( this );
        }
    }
}
