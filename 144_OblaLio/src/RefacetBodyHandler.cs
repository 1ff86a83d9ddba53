/*
 * Re-tessellates a faceted stride body picked with the tool, using mesh limits from an options
 * group seeded by the user's mesh settings. InitializeToolOptions builds or disposes optionsGroup.
 * StartClick and IsValid accept a body, or an element whose parent is a body. ExecuteCommand reads
 * the options and runs a session command that refacets the master definition's body, swaps it in
 * and carries face and edge design ids across. Tool options must be enabled before ExecuteCommand
 * runs, because it reads optionsGroup.
 */
namespace OblaLio
{
    using System;
    using System.Linq;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    public class RefacetBodyHandler : BaseToolHandler
    {
        private const bool convertOptionsPanelEnable = true;
        /// <summary>
        /// Exists only between enabling and disabling tool options; on disable it is disposed and
        /// set to null.
        /// </summary>
        private RefacetBodyToolOptionsGroup optionsGroup;

        public RefacetBodyHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
            // Takes the preselected target if it is a body, otherwise its parent if that is one.
            // The null-conditional covers a missing target.
            INominalBody nominalBody = selectionPoint.Target as INominalBody ?? selectionPoint.Target?.Parent as INominalBody;
            if (nominalBody != null)
            {
                ExecuteCommand(nominalBody);
            }
            return;
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            var settings = UserSettings.Default.MeshSettings;
            if (enable)
            {
                optionsGroup = new RefacetBodyToolOptionsGroup(optionsPanel, this);
                optionsGroup.MaxDeviation.SetValue(settings.Deviation);
                // Settings keep the angle in degrees, while the option holds radians. The bounds
                // allow 1° to 90°.
                optionsGroup.MaxAngle.SetValue(Numeric.Angle.ToRadians(settings.Angle));
                optionsGroup.MaxAngle.MinimumValue = Numeric.Angle.ToRadians(1);
                optionsGroup.MaxAngle.MaximumValue = Numeric.Angle.ToRadians(90);
                // The setting's sign carries the check state. For example, -4 shows 4 unchecked, 4
                // shows 4 checked, and 0 shows 0 unchecked.
                optionsGroup.AspectRatio.SetValue(Math.Abs(settings.AspectRatio));
                optionsGroup.AspectRatio.Checked = settings.AspectRatio > 0;
                optionsGroup.AspectRatio.MinimumValue = 1;
                optionsGroup.AspectRatio.MaximumValue = 10;
                optionsGroup.MaxEdgeLength.SetValue(Math.Abs(settings.MaxEdgeLength));
                optionsGroup.MaxEdgeLength.Checked = settings.MaxEdgeLength > 0;
                return;
            }
            else
            {
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            var body = target as INominalBody ?? (target?.Parent) as INominalBody;

            if (body == null)
            {
                return false;
            }
            return true;
        }

        public bool ExecuteCommand(INominalBody body)
        {
            var deviation = optionsGroup.MaxDeviation.Value;
            // Converts radians back to degrees, so π/6 gives 30.
            var angle = 180 * optionsGroup.MaxAngle.Value / Math.PI;
            // Unchecked limits are passed as 0.
            var aspectRatio = optionsGroup.AspectRatio.Checked ? optionsGroup.AspectRatio.Value : 0;
            var maxEdgeLength = optionsGroup.MaxEdgeLength.Checked ? optionsGroup.MaxEdgeLength.Value : 0;

            var bodyDef = Occurrence.GetMaster(body).Definition;
            var oldRawFormTemplate = bodyDef.RawFormTemplate;

            // Only stride bodies can be refaceted; any other body returns false without running a
            // command.
            var oldStrideBody = oldRawFormTemplate.Body as IStrideBody;
            if (oldStrideBody == null)
            {
                return false;
            }

            Session.Current.ExecuteCommand("Refacet Body", new Task(()=>
            {
                // Old faces and edges are listed before the contents are replaced, so their design
                // ids can still be read from the old template.
                var oldFaces = ((IBodyWithFacesInternal)oldStrideBody).Faces.ToList();
                int oldFacesCount = oldFaces.Count;
                var oldEdges = ((IBodyWithEdgesInternal)oldStrideBody).Edges.ToList();
                int oldEdgesCount = oldEdges.Count;
                TessellationInfo tessellationInfo;
                if (optionsGroup.AspectRatio.Checked)
                {
                    tessellationInfo = new TessellationInfo(deviation, angle, aspectRatio, maxEdgeLength, false);
                }
                else
                { tessellationInfo = new TessellationInfo(deviation, angle, aspectRatio, maxEdgeLength, false); }

                var newStrideBody = StrideTranslator.Refacet(oldStrideBody, tessellationInfo);

                // A failed refacet throws a CommandException with the generic error text.
                if (newStrideBody == null)
                {
                    throw CommandException.Create(Properties.Resources.Error);
                }

                new RawFormTemplate(newStrideBody);
                // A temporary definition under the same part wraps the new body. Its contents go
                // into the existing definition, and then the temporary one is deleted.
                var newBodyDef = NominalBodyDef.Create((IPartDef)((IDefinition)bodyDef).Parent, newStrideBody);
                bodyDef.ReplaceContents(newBodyDef);
                ((IDefinition)newBodyDef).Delete();
                var newFaces = ((IBodyWithFacesInternal)newStrideBody).Faces.ToList();
                var newFacesCount = newFaces.Count;
                // Pairs faces by position, so new face i gets the design id of old face i. This
                // relies on the new body listing at least as many faces, in matching order.
                for (int i = 0; i < oldFacesCount; ++i)
                {
                    IFace oldFace = oldFaces[i];
                    IFace newFace = newFaces[i];
                    ObjectId designFaceId = oldRawFormTemplate.GetDesignFaceId(oldFace);
                    bodyDef.RawFormTemplate.LabelFace(newFace, designFaceId);
                }

                var newEdges = ((IBodyWithEdgesInternal)newStrideBody).Edges.ToList();
                var newEdgesCount = newEdges.Count;
                // Edges are relabelled in the same positional way.
                for (int i = 0; i < oldEdgesCount; ++i)
                {
                    IEdge oldEdge = oldEdges[i];
                    IEdge newEdge = newEdges[i];
                    ObjectId designEdgeId = oldRawFormTemplate.GetDesignEdgeId(oldEdge);
                    bodyDef.RawFormTemplate.LabelEdge(newEdge, designEdgeId);
                }
            }));

            return true;
        }

        public override string Hint
        {
            get
            {
                return "Beta - Refacet body";
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Setting the current value again skips the base setter.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
            }
        }
    }
}
