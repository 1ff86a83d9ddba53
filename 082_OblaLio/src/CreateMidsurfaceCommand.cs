using System.Collections.Generic;
using System.Drawing;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes midsurface bodies between the face pairs of bodies: for each pair that is kept, the
    /// baseline face is copied into a sheet and moved half the pair's offset towards the other
    /// face, and the sheet becomes a midsurface body of the pair's thickness, in the body's own
    /// component or the active one.
    /// </summary>
    public class CreateMidsurfaceCommand : ICommand
    {
        /// <summary>
        /// Where the midsurface bodies go: into the active component, or into the component of the
        /// body they are made from. The other spellings the tools and API versions use are aliases
        /// of these two, so that a cast from an API version's CreationLocation (0, 1) keeps its
        /// meaning.
        /// </summary>
        public enum CreationLocation
        {
            ActiveComponent = 0,
            SameComponent = 1,
            InActivePart = ActiveComponent,
            ActivePart = ActiveComponent,
            OwnerComponent = ActiveComponent,
            NewBody = ActiveComponent,
            ReplaceOriginal = ActiveComponent,
            InsertBeforeCurrent = ActiveComponent,
            InSamePart = SameComponent,
            SamePart = SameComponent,
            SourceFace = SameComponent,
            OriginalBody = SameComponent,
            WithinGroup = SameComponent,
            MidSurface = SameComponent
        }

        /// <summary>
        /// The color of the faces on the first side of a pair.
        /// </summary>
        public static readonly Color ColorA = Color.DodgerBlue;

        /// <summary>
        /// The color of the faces on the second side of a pair.
        /// </summary>
        public static readonly Color ColorB = Color.Orange;

        /// <summary>
        /// The color midsurface bodies are shown in while the tool runs.
        /// </summary>
        public static readonly Color MidsurfaceDisplayColor = Color.Green;
        readonly IInteractionWindow window;
        readonly ICollection<MidsurfaceBodyItem> bodyItems;
        readonly bool allowNonManifold;
        readonly bool extendSurfaces;
        readonly bool trimSurfaces;
        readonly bool createContainerPart;
        readonly CreationLocation location;
        readonly bool group;
        readonly IEvaluation selectedBody;
        readonly double maxThickness;
        readonly bool useRange;
        readonly double minRange;
        readonly double maxRange;
        readonly MidSurfaceOffsetType offsetType;
        readonly List<INominalBody> createdBodies = new List<INominalBody>();
        readonly List<INominalBody> affectedBodies = new List<INominalBody>();
        readonly List<IEvaluation> problemAreas = new List<IEvaluation>();

        public CreateMidsurfaceCommand(IInteractionWindow window, ICollection<MidsurfaceBodyItem> bodyItems, bool allowNonManifold, bool extendSurfaces, bool trimSurfaces,
            bool createContainerPart, CreationLocation location, bool group, IEvaluation selectedBody, double maxThickness, bool useRange, double minRange, double maxRange,
            MidSurfaceOffsetType offsetType)
        {
            this.window = window;
            this.bodyItems = bodyItems;
            this.allowNonManifold = allowNonManifold;
            this.extendSurfaces = extendSurfaces;
            this.trimSurfaces = trimSurfaces;
            this.createContainerPart = createContainerPart;
            this.location = location;
            this.group = group;
            this.selectedBody = selectedBody;
            this.maxThickness = maxThickness;
            this.useRange = useRange;
            this.minRange = minRange;
            this.maxRange = maxRange;
            this.offsetType = offsetType;
        }

        public static CreateMidsurfaceCommand Create(IInteractionWindow window, ICollection<MidsurfaceBodyItem> bodyItems, bool allowNonManifold, bool extendSurfaces, bool trimSurfaces,
            bool createContainerPart, CreationLocation location, bool group, IEvaluation selectedBody, double maxThickness, bool useRange, double minRange, double maxRange,
            MidSurfaceOffsetType offsetType)
        {
            return new CreateMidsurfaceCommand(window, bodyItems, allowNonManifold, extendSurfaces, trimSurfaces, createContainerPart, location, group, selectedBody,
                maxThickness, useRange, minRange, maxRange, offsetType);
        }

        /// <summary>
        /// The bodies that midsurfaces were made from.
        /// </summary>
        public ICollection<INominalBody> AffectedBodies
        {
            get { return this.affectedBodies; }
        }

        /// <summary>
        /// The midsurface bodies made.
        /// </summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return this.createdBodies; }
        }

        /// <summary>
        /// The faces of the face pairs whose midsurface could not be made.
        /// </summary>
        public ICollection<IEvaluation> ProblemAreas
        {
            get { return this.problemAreas; }
        }

        public string Name
        {
            get { return "Midsurface"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (MidsurfaceBodyItem bodyItem in this.bodyItems)
            {
                INominalBody body = bodyItem.Body;
                if (body == null || body.IsDeleted)
                {
                    continue;
                }
                IPart part = this.location == CreationLocation.SameComponent ? body.Parent : CurrentPartHelper.GetCurrentPart(this.window.RootContext);
                bool made = false;
                foreach (MidsurfaceFaceItem faceItem in bodyItem.FaceItems)
                {
                    if (faceItem.Ignore || faceItem.FirstFace == null || faceItem.SecondFace == null)
                    {
                        continue;
                    }
                    double thickness = System.Math.Abs(faceItem.Offset);
                    if (this.useRange && (thickness < this.minRange || thickness > this.maxRange))
                    {
                        continue;
                    }
                    INominalFace baseline = faceItem.BaselineFace ?? faceItem.FirstFace;
                    ISolidBody sheet = body.Form.Body.CopyFacesIntoNewBody(new List<IFace> { baseline.ModelerFace });
                    var faceOffsets = new List<KeyValuePair<IFace, double>>();
                    foreach (IFace sheetFace in sheet.Faces)
                    {
                        faceOffsets.Add(new KeyValuePair<IFace, double>(sheetFace, -0.5 * thickness));
                    }
                    if (!sheet.OffsetFaces(faceOffsets, this.allowNonManifold, false, null, null))
                    {
                        this.problemAreas.Add(faceItem.FirstFace);
                        this.problemAreas.Add(faceItem.SecondFace);
                        continue;
                    }
                    INominalMidsurfaceBody midsurface = NominalMidsurfaceBody.Create(part, sheet);
                    midsurface.BodyThickness = thickness;
                    midsurface.BodyOffsetType = this.offsetType;
                    this.createdBodies.Add(midsurface);
                    made = true;
                }
                if (made)
                {
                    this.affectedBodies.Add(body);
                }
            }
            if (this.createdBodies.Count == 0)
            {
                throw CommandException.Create("No midsurface could be made from the face pairs");
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
