namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.SheetMetal;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    internal abstract class SmtBaseConvertHandler : AbstractSmtBaseHandler
    {
        #region Constructors and Destructors

        public SmtBaseConvertHandler(IInteractionWindow window)
            : base(window)
        {
        }

        #endregion

        #region Fields and Constants

        private IDictionary<INominalBody, SmtConvertBodyInfo> bodyInfoMap;

        #endregion

        #region Public Properties

        protected abstract SmtConvertHelper.BodyInfoType BodyInfoType { get; }

        public override bool IsEnabled
        {
            get => base.IsEnabled;

            set
            {
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;

                if (value)
                    Session.Current.Updated += Session_Updated;
                else
                    Session.Current.Updated -= Session_Updated;

                if (value)
                    DecacheBodyMap();
            }
        }

        #endregion

        #region Public Methods and Operators

        public override void StartClick(ILine cursorRay)
        {
            IInteractionWindow window = Window;

            IEvaluation preselection = CurrentContext.Preselection;
            if (preselection == null)
            {
                ResetState();
                window.HandleSelection(CurrentContext);
                return;
            }

            if (!IsValid(preselection))
                return;

            if (TrySquareUpEdge(window, preselection))
                return;

            TrySquareUpFace(window, preselection);
        }

        #endregion

        #region Methods

        private bool TrySquareUpEdge(IInteractionWindow window, IEvaluation preselection)
        {
            var nomEdge = preselection as INominalEdge;
            if (nomEdge == null)
                return false;

            // an edge can be directly squared up
            if (!IsNonSquaredUpEdge(nomEdge))
                return false;

            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, CollectionHelper.Collection(nomEdge), false, settings.Create2DCorners));
            return true;
        }

        private bool TrySquareUpFace(IInteractionWindow window, IEvaluation preselection)
        {
            var nomEdge = preselection as INominalFace;
            if (nomEdge == null)
                return false;

            SmtConvertBodyInfo bodyInfo;
            if (!BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                return false;

            var affectNomEdges = new List<INominalEdge>();
            foreach (INominalEdge face in nomEdge.Edges)
            {
                if (bodyInfo.NonSquaredUpEdges.Contains(face))
                    affectNomEdges.Add(face);
            }

            if (!affectNomEdges.Any())
                return false;

            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, affectNomEdges, false, settings.Create2DCorners));
            return true;
        }

        private bool IsNonSquaredUpEdge(INominalEdge nomEdge)
        {
            SmtConvertBodyInfo bodyInfo;
            return BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo)
                && bodyInfo.NonSquaredUpEdges.Contains(nomEdge);
        }

        public override bool IsValid(IEvaluation target, bool preselection = false, bool initializing = false)
        {
            var nomEdge = target as INominalEdge;
            if (nomEdge != null)
            {
                SmtConvertBodyInfo bodyInfo;
                if (!BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                    return false;

                if (bodyInfo.NonSquaredUpEdges.Contains(nomEdge))
                    return true;
            }

            var nomFace = target as INominalFace;
            if (nomFace != null)
            {
                SmtConvertBodyInfo bodyInfo;
                if (!BodyInfoMap.TryGetValue(nomFace.Parent, out bodyInfo))
                    return false;

                foreach (INominalEdge nomEdge2 in nomFace.Edges)
                {
                    if (bodyInfo.NonSquaredUpEdges.Contains(nomEdge2))
                        return true;
                }
            }

            return false;
        }

        public override string Hint => HintResources.SmtSharpEdgeSquareUpPlural;

        protected override void ResetState() => bodyInfoMap = null;

        private void DecacheBodyMap() => bodyInfoMap = null;

        public IDictionary<INominalBody, SmtConvertBodyInfo> BodyInfoMap
        {
            get
            {
                if (bodyInfoMap == null)
                {
                    IDesignContext context = Window.GetActiveContext<IDesignContext>();
                    if (context == null)
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;
                    try
                    {
                        bodyInfoMap = SmtConvertHelper.GetSheetMetalBodyInfo(Window, context.CurrentPart, BodyInfoType);
                    }
                    catch (CommandInterruptedException e)
                    {
#if TRACE
                        System.Diagnostics.Trace.WriteLine(e.Message);
#endif
                        return EmptyDictionary<INominalBody, SmtConvertBodyInfo>.Default;
                    }
                }

                return bodyInfoMap;
            }
        }

        #endregion

        #region Methods

        private void Session_Updated(object sender, EventArgs e) => DecacheBodyMap();

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e) => SheetMetalUpselector.HandlePreselectionHitListChanged(sender, e);

        #endregion
    }

    internal static class SmtConvertHelper
    {
        #region Enums

        [Flags]
        public enum BodyInfoType
        {
            None = 0,

            SharpEdges = 1,

            NonSquaredUpEdges = 2,

            UnidentifiedBends = 4,
            All = -1
        }

        #endregion

        #region Public Methods and Operators

        #region Shared

        public static IDictionary<INominalBody, SmtConvertBodyInfo> GetSheetMetalBodyInfo(IInteractionWindow window, IPart part, BodyInfoType bodyInfoType)
        {
            var map = new Dictionary<INominalBody, SmtConvertBodyInfo>();
            foreach (INominalBody nomBodyOcc in part.WalkAllBodies)
            {
                // occurrence sm body of a sm part
                if (nomBodyOcc.Parent.Type == PartType.SheetMetal)
                    continue;

                // visible bodies in RMB like sm bodies only.
                if (!AppearanceHelper.IsVisible(nomBodyOcc, window.VisualOverrides))
                    continue;

                // create helper before any GetOriginal() is called.
                var helper = new PartPathHelper();
                helper.StorePath(nomBodyOcc); // store occurrence path before make new changes.

                INominalBody nomBody = Occurrence.GetMaster(nomBodyOcc);
                IPart masterPart = nomBody.Parent;
                ISheetMetalBehavior smBehavior = SheetMetalBehavior.GetBehavior(masterPart);
                if (smBehavior == null)
                    continue;

                SmtConvertBodyInfo bodyInfo = DemandBodyInfo(nomBodyOcc, map);
                if (bodyInfoType != BodyInfoType.None)
                {
                    if ((bodyInfoType & BodyInfoType.SharpEdges) != 0)
                    {
                        foreach (INominalEdge nomEdge in nomBody.Edges)
                        {
                            if (SheetMetalGeometry.IsSharpEdge(nomEdge, true, masterPart)
                                && IsValidSharpEdge(nomEdge))
                            {
                                INominalEdge nomEdgeOcc = helper.GetOriginal(nomEdge);
                                bodyInfo.SharpEdges.Add(nomEdgeOcc);
                            }
                            else
                            {
                                if (SheetMetalGeometry.IsCreaseEdge(nomEdge, masterPart, out ICollection<INominalFace> nomFacesTangentBendFaces_unused))
                                {
                                    INominalEdge nomEdgeOcc = helper.GetOriginal(nomEdge);
                                    bodyInfo.SharpEdges.Add(nomEdgeOcc);
                                }
                            }
                        }
                    }

                    if ((bodyInfoType & BodyInfoType.NonSquaredUpEdges) != 0)
                    {
                        ICollection<INominalFace> nomFaces = new List<INominalFace>();
                        foreach (ISheetMetalForm form in masterPart.GetChildren<ISheetMetalForm>())
                        {
                            foreach (INominalFace nomFace in form.Faces)
                            {
                                if (nomFace.Parent == nomBody)
                                    nomFaces.Add(nomFace);
                            }
                        }

                        foreach (INominalEdge nomEdge in nomBody.Edges)
                        {
                            if (IsNonSquaredUpEdge(nomEdge, nomFaces))
                            {
                                INominalEdge originalNomEdge = helper.GetOriginal(nomEdge);
                                bodyInfo.NonSquaredUpEdges.Add(originalNomEdge);
                            }
                        }
                    }

                    if ((bodyInfoType & BodyInfoType.UnidentifiedBends) != 0)
                    {
                        // 1. error bend face pairs.
                        foreach (var bendPair in ConvertBodiesToSheetMetalCommand.FindBendFacePairsToRepair(smBehavior, nomBodyOcc.Faces))
                        {
                            INominalFace keyOcc = helper.GetOriginal(bendPair.Key);
                            if (keyOcc != null && bendPair.Value != null)
                            {
                                INominalFace valueOcc = helper.GetOriginal(bendPair.Value);
                                bodyInfo.ErrorBendFacePairs.Add(keyOcc, valueOcc);
                            }
                        }

                        // 2. unidentified bend faces
                        foreach (ICollection<INominalFace> faceList in ConvertBodiesToSheetMetalCommand.FindUnidentifiedBendSubMastrFaces(smBehavior, nomBodyOcc))
                        {
                            List<INominalFace> bumpedFaces = new List<INominalFace>();
                            foreach (INominalFace nomFace in faceList)
                            {
                                INominalFace nomFaceOcc = helper.GetOriginal(nomFace);
                                bumpedFaces.Add(nomFaceOcc);
                            }
                            bodyInfo.BumpedBendFacePairs.Add(bumpedFaces);

                            // remove any invalid nonsquare up faces as users are warned to use "check angle" sm command
                            Set<INominalEdge> removeNomEdges = new Set<INominalEdge>();
                            foreach (INominalEdge nomEdge in bodyInfo.NonSquaredUpEdges)
                            {
                                if (CollectionHelper.ContainsAll(bumpedFaces, nomEdge.Faces))
                                    removeNomEdges.Add(nomEdge);
                            }

                            bodyInfo.NonSquaredUpEdges.RemoveRange(removeNomEdges);
                        }
                    }
                }
            }

            return map;
        }

        public static bool IsValidSharpEdge(INominalEdge nomEdgeOcc)
        {
            INominalEdge nomEdge = Occurrence.GetMaster(nomEdgeOcc);
            var nomFaces = new Set<INominalFace>();
            foreach (INominalFace nomFace in nomEdge.Faces)
            {
                if (SheetMetalHelper.IsSheetFace(nomFace))
                    nomFaces.Add(nomFace);
            }

            if (CollectionHelper.IsEmpty(nomFaces))
                return false;

            IEdge edge = nomEdge.ModelerEdge;
            INominalBody nomBody = nomEdge.Parent;
            foreach (INominalFace nomFace in nomFaces)
            {
                IFace face = nomFace.ModelerFace;

                // Check to ensure that the concave edge is wrapped by one sheet face and the associated skin faces.
                IFin fin = EdgeHelper.GetFin(edge, face);
                if (fin == null)
                    return false;

                foreach (IFin curvFin in Walk.Over(fin.Previous, fin.Next))
                {
                    if (curvFin == null)
                        continue;

                    IEdge curvEdge = curvFin.Edge;
                    if (curvEdge == null)
                        continue;

                    INominalEdge nomCurvEdge = nomBody.Form.GetDesignEdge(curvEdge);
                    if (curvEdge.IsConcave
                        && !SheetMetalGeometry.IsSharpEdge(nomCurvEdge, false, null))
                    {
                        return false;
                    }
                }
            }

            // If there are two sheet faces sharing the edge from different walls in one body, ensure the edge is not incorrectly in one sheet face.
            if (CollectionHelper.TryGetMembers(nomFaces, out INominalFace firstFace, out INominalFace secondFace))
            {
                INominalFace firstOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(firstFace);
                INominalFace secondOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(secondFace);
                if (firstOffsetFace != null && secondOffsetFace != null)
                {
                    foreach (INominalEdge commonNomEdge in ConnectivityHelper.GetCommonEdges(firstOffsetFace, secondOffsetFace))
                    {
                        IEdge commonEdge = commonNomEdge.ModelerEdge;
                        if ((commonEdge.IsConcave && edge.IsConcave) || (!commonEdge.IsConcave && !edge.IsConcave))
                            return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Single

        private static SmtConvertBodyInfo DemandBodyInfo(INominalBody nomBody, IDictionary<INominalBody, SmtConvertBodyInfo> bodyInfoMap)
        {
            if (!bodyInfoMap.TryGetValue(nomBody, out SmtConvertBodyInfo bodyInfo))
            {
                bodyInfo = new SmtConvertBodyInfo { Body = nomBody };
                bodyInfoMap.Add(nomBody, bodyInfo);
            }

            return bodyInfo;
        }

        private static bool IsNonSquaredUpEdge(INominalEdge nomEdge, ICollection<INominalFace> excludeNomFaces)
        {
            if (!CollectionHelper.TryGetMembers(nomEdge.Faces, out INominalFace nomFace1, out INominalFace nomFace2))
                return false;

            if (excludeNomFaces.Contains(nomFace1) || excludeNomFaces.Contains(nomFace2))
                return false;

            IPlane plane1 = nomFace1.GetGeometry<IPlane>();
            IPlane plane2 = nomFace2.GetGeometry<IPlane>();
            if (plane1 == null && plane2 == null)
            {
                // planes needed to find the square up angle
                return false;
            }

            if (plane1 != null && plane2 != null)
            {
                // planar faces

                // Exclude the edges between coplanar neighbors (e.g. edge between two split plane faces).
                if (Plane.Equivalent(plane1, plane2))
                    return false;

                // Edges, if shared by a pair of sheet plane and slanted surface are excluded.
                Direction dir1 = plane1.Direction;
                Direction dir2 = plane2.Direction;
                if (dir1.IsParallelTo(dir2))
                    return false;

                double angle = Math.Acos(Vector.Dot(dir1, dir2));
                return !Accuracy.EqualAngles(angle, Math.PI / 2)
                       && SheetMetalGeometry.IsEndEdge(nomEdge);
            }

            return SheetMetalHelper.HasCylindricalOrSkinFaceAndSlanted(nomFace1, nomFace2, nomEdge);
        }

        #endregion

        #endregion
    }

    internal class SmtSquareUpEdgesHandler : SmtBaseConvertHandler
    {
        #region Constructors and Destructors

        public SmtSquareUpEdgesHandler(IInteractionWindow window)
            : base(window)
        {
        }

        #endregion

        #region Public Properties

        protected override SmtConvertHelper.BodyInfoType BodyInfoType => SmtConvertHelper.BodyInfoType.NonSquaredUpEdges;

        #endregion

        #region Public Methods and Operators

        public override void StartClick(ILine cursorRay)
        {
            IInteractionWindow window = Window;

            IEvaluation preselection = CurrentContext.Preselection;
            if (preselection == null)
            {
                ResetState();
                window.HandleSelection(CurrentContext);
                return;
            }

            if (!IsValid(preselection))
                return;

            if (TrySquareUpEdge(window, preselection))
                return;

            TrySquareUpFace(window, preselection);
        }

        public override bool IsValid(IEvaluation target, bool preselection = false, bool initializing = false)
        {
            var nomEdge = target as INominalEdge;
            if (nomEdge != null)
            {
                SmtConvertBodyInfo bodyInfo;
                if (!BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                    return false;

                if (bodyInfo.NonSquaredUpEdges.Contains(nomEdge))
                    return true;
            }

            var nomFace = target as INominalFace;
            if (nomFace != null)
            {
                SmtConvertBodyInfo bodyInfo;
                if (!BodyInfoMap.TryGetValue(nomFace.Parent, out bodyInfo))
                    return false;

                if (!SheetMetalHelper.IsSheetFace(nomFace))
                    return false;

                foreach (INominalEdge nomEdge2 in nomFace.Edges)
                {
                    if (bodyInfo.NonSquaredUpEdges.Contains(nomEdge2))
                        return true;
                }
            }

            return false;
        }

        public override string Hint
        {
            get
            {
                int value = BodyInfoMap.Values.Sum(bodyInfo => bodyInfo.NonSquaredUpEdges.Count());
                return string.Format(value == 1 ? HintResources.SmtSharpEdgeSquareUpSingular : HintResources.SmtSharpEdgeSquareUpPlural, value);
            }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            GraphicsScene graphicsScene = GraphicsScene.GetScene(graphics);
            if (graphicsScene == null)
                return true;

            Color edgeColor = Color.FromArgb(40, 180, 0, 0);
            Color nomBodyColor = Color.FromArgb(150, 255, 0, 0);

            var nomEdge = CurrentContext.Preselection as INominalEdge;
            var nomFace = CurrentContext.Preselection as INominalFace;

            var edgeSelArea = new SelectionStyle(SelectionType.Entire, edgeColor);
            var nomEdgesToRedraw = new List<INominalEdge>();
            foreach (SmtConvertBodyInfo bodyInfo in BodyInfoMap.Values)
            {
                // draw all in one color
                foreach (INominalEdge allNomEdge in bodyInfo.NonSquaredUpEdges)
                {
                    graphics.DrawEdge(allNomEdge, edgeSelArea);

                    // check if preselection is among the list of bodies
                    if (nomEdge != null && allNomEdge == nomEdge)
                        nomEdgesToRedraw.Add(allNomEdge);

                    if (nomFace != null && nomFace.Edges.Contains(allNomEdge))
                        nomEdgesToRedraw.Add(allNomEdge);
                }
            }

            // if any were preselected, redraw one more time to get the nice darker look
            if (nomEdgesToRedraw.Any())
            {
                int old = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                var nomBodySelArea = new SelectionStyle(SelectionType.Entire, nomBodyColor);
                foreach (INominalEdge nomEdgeToRedraw in nomEdgesToRedraw)
                {
                    graphicsScene.DrawObject(nomEdgeToRedraw, nomBodySelArea);
                }

                DxWrapper.Gx.Device.SetBlendState(old);
            }

            return true;
        }

        #endregion

        #region Methods

        private bool TrySquareUpEdge(IInteractionWindow window, IEvaluation preselection)
        {
            var nomEdge = preselection as INominalEdge;
            if (nomEdge == null)
                return false;

            // an edge can be directly squared up
            if (!IsNonSquaredUpEdge(nomEdge))
                return false;

            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, CollectionHelper.Collection(nomEdge), false, settings.Create2DCorners));
            return true;
        }

        private bool TrySquareUpFace(IInteractionWindow window, IEvaluation preselection)
        {
            var nomEdge = preselection as INominalFace;
            if (nomEdge == null)
                return false;

            SmtConvertBodyInfo bodyInfo;
            if (!BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo))
                return false;

            var affectNomEdges = new List<INominalEdge>();
            foreach (INominalEdge face in nomEdge.Edges)
            {
                if (bodyInfo.NonSquaredUpEdges.Contains(face))
                    affectNomEdges.Add(face);
            }

            if (!affectNomEdges.Any())
                return false;

            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            Session.Current.ExecuteCommand(new CheckAngleSheetMetalCommand(window, affectNomEdges, false, settings.Create2DCorners));
            return true;
        }

        private bool IsNonSquaredUpEdge(INominalEdge nomEdge)
        {
            SmtConvertBodyInfo bodyInfo;
            return BodyInfoMap.TryGetValue(nomEdge.Parent, out bodyInfo)
                && bodyInfo.NonSquaredUpEdges.Contains(nomEdge);
        }

        #endregion
    }
}
