using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using SC = OblaLio.Api.V23;
using SCCS = OblaLio.Commands.SheetMetal;
using SCExtensibility = OblaLio.Api.V23.Extensibility;
using SCG = OblaLio.Geometry;
using SCM = OblaLio.Modeler;
using Matrix = OblaLio.Geometry.Matrix;

#pragma warning disable 1591

namespace OblaLio.Api.V23
{
  public class Part : DocObject, IPart, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable,
    IImageParent, ICustomObjectParent, IHasName, IHasMaterial, IDesignCurveParentMaster, IImageParentMaster,
    ICustomObjectParentMaster
  {
    [Extension(typeof(OblaLio.IPart))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Part((OblaLio.IPart) subject);
      }
    }

    private static PartStatic factory;

    internal Part(OblaLio.IPart subject)
      : base(subject)
    {
    }

    private OblaLio.IPart Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new Part Wrap(OblaLio.IPart subject)
    {
      return (Part) DocObject.Wrap(subject);
    }

    internal static ICollection<Part> Wrap(ICollection<OblaLio.IPart> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Part> Wrap(IList<OblaLio.IPart> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static OblaLio.IPart Unwrap(string argName, Part wrapper)
    {
      return (OblaLio.IPart) DocObject.Unwrap(argName, wrapper);
    }

    internal static ICollection<OblaLio.IPart> Unwrap(string argName, ICollection<Part> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.IPart> Unwrap(string argName, IList<Part> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    #region ---------- Moniker -----------------------------------------------

    /// <summary>Returns a moniker that references this object.</summary>
    public Moniker<Part> Moniker
    {
      get { return global::OblaLio.Api.V23.Moniker<Part>.GetMoniker(Subject); }
    }

    Moniker<IPart> IPart.Moniker
    {
      get { return global::OblaLio.Api.V23.Moniker<IPart>.GetMoniker(Subject); }
    }

    #endregion

    #region ---------- Occurrences -------------------------------------------

    Part IPart.Master
    {
      // A Part is its own master.
      get { return this; }
    }

    IPart IPart.Original
    {
      // A Part is always a master, so it has no original.
      get { return null; }
    }

    /// <summary>
    /// Gets the occurrence of this part that is referenced by a nested instance path.
    /// </summary>
    public IPart GetOccurrence(IList<Instance> instancePath)
    {
      return (IPart) base.GetOccurrence(instancePath);
    }

    /// <summary>
    /// Gets the occurrence of this part that is referenced by a nested instance path.
    /// </summary>
    public IPart GetOccurrence(Instance instance)
    {
      return (IPart) base.GetOccurrence(instance);
    }

    /// <summary>
    /// Gets the occurrence of the given master document object that has the same instance
    /// path as the companion part occurrence.
    /// </summary>
    public IPart GetOccurrence(IDocObject companionOcc)
    {
      return (IPart) base.GetOccurrence(companionOcc);
    }
    #endregion

    private static PartStatic Static
    {
      // The PartStatic factory is created on first use and then reused for every later call.
      get { return factory ?? (factory = SingleCall.Create<PartStatic>()); }
    }

    protected override List<IDocObject> Children
    {
      get { return DesignCurveHelper.GetChildren(this, base.Children); }
    }

    /// <summary>
    /// Each child interface type is sent to its own collection. The sheet metal kinds give an empty
    /// array when the part has no sheet metal aspect, so the caller never has to check for null.
    /// </summary>
    protected override IDocObject[] GetChildren(Type childType)
    {
      // The order of these checks matters only if one type satisfies more than one of them. The
      // first match wins.
      if (childType.IsType<IInstance>())
        return Components.Filter(childType);
      if (childType.IsType<IDesignBody>())
        return Bodies.Filter(childType);
      if (childType.IsType<IDesignMesh>())
        return Meshes.Filter(childType);
      if (childType.IsType<IDesignCurve>())
        return Curves.Filter(childType);
      if (childType.IsType<IDatumPlane>())
        return DatumPlanes.Filter(childType);
      if (childType.IsType<IDatumLine>())
        return DatumLines.Filter(childType);
      if (childType.IsType<IDatumPoint>())
        return DatumPoints.Filter(childType);
      if (childType.IsType<ICoordinateSystem>())
        return CoordinateSystems.Filter(childType);
      if (childType.IsType<ISpotWeldJoint>())
        return SpotWeldJoints.Filter(childType);
      if (childType.IsType<IBeam>())
        return Beams.Filter(childType);
      if (childType.IsType<IMatingCondition>())
        return MatingConditions.Filter(childType);
      if (childType.IsType<IImage>())
        return Images.Filter(childType);
      if (childType.IsType<ICustomObject>())
        return CustomObjects.Filter(childType);
      if (childType.IsType<IBend>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Bends.Filter(childType);
      if (childType.IsType<ISheetMetalForm>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Forms.Filter(childType);
      if (childType.IsType<IBead>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Beads.Filter(childType);
      if (childType.IsType<IGusset>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Gussets.Filter(childType);
      if (childType.IsType<IMarker>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Markers.Filter(childType);
      if (childType.IsType<ISheetMetalCorner>())
        return SheetMetal == null ? EmptyArray<IDocObject>.Default : SheetMetal.Corners.Filter(childType);
      if (childType.IsType<IAppearanceState>())
        return AppearanceStates.Filter(childType);
      return base.GetChildren(childType);
    }

    /// <summary>Creates an empty part object.</summary>
    /// <param name="doc">The document that will contain the part.</param>
    /// <param name="name">The part name.</param>
    public static Part Create(Document doc, string name)
    {
      return Static.Create(doc, name);
    }

    /// <summary>Creates a part containing a sketched beam profile.</summary>
    /// <param name="doc">The document that will contain the part.</param>
    /// <param name="name">The part name.</param>
    /// <param name="profile">The beam profile.</param>
    public static Part CreateBeamProfile(Document doc, string name, Profile profile)
    {
      return Static.CreateBeamProfile(doc, name, profile);
    }

    // ---------- Export ------------------------------

    /// <summary>
    /// Exports the geometry in the part to a file in the specified format.
    /// </summary>
    /// <param name="format">The desired file format.</param>
    /// <param name="path">The path of the file to write.</param>
    /// <param name="deepExport">
    /// True to export the entire part hierarchy; false to export
    /// only the geometry that was directly imported into the part.
    /// </param>
    /// <param name="options">Options that control how the export is performed.</param>
    /// <exception cref="LorneVanException">
    /// <para>Thrown if the path is not valid, 
    /// if the export license is not available,
    /// if an export option specified by the user is not a valid option,
    /// if an option value specified by the user is not valid or
    /// if the export operation fails.
    /// </para>
    /// </exception>
    public void Export(
        PartExportFormat format, string path, bool deepExport,
        ExportOptions options)
    {
      Argument.PathIsValid("path", path);
      
      RemoteObject.Execute(
              RemoteObject.Access.Write, RemoteObject.UseThread.Main,
              () => {
                // The options stay applied only inside this using block, so the extension change,
                // the license check and the export all run with them in effect.
                using(new ApplyOptions(options))
                {
                  // The extension is always replaced to match the format, so a path such as
                  // "out.txt" exported as Step is written as "out.stp". The license check and the
                  // export both see the changed path.
                  path = System.IO.Path.ChangeExtension(path, GetFileExtension(format));
                  TranslatorUtilities.ExportDataType exportDataType;
                  // Only the two PDF formats need their own export data type. Every other format
                  // uses Default and is told apart by the file extension set above.
                  switch (format)
                  {
                    case PartExportFormat.PdfGeometry:
                      exportDataType = TranslatorUtilities.ExportDataType.PdfGeometry;
                      break;
                    case PartExportFormat.PdfFacets:
                      exportDataType = TranslatorUtilities.ExportDataType.PdfFacets;
                      break;
                    default:
                      exportDataType = TranslatorUtilities.ExportDataType.Default;
                      break;
                  }
                  // The license is checked before anything is written, so an unlicensed export
                  // throws and never creates the file.
                  License.CheckLicenseToExport(path, exportDataType);
                  if (!ApplicationManager.Application.Export(
                    Subject, deepExport, path, exportDataType))
                  {
                    // The application reports failure by returning false, and that is turned into
                    // an exception here, so Export returns only after a successful write.
                    throw Error.OperationFailed;
                  }
                }
              });
    }

    private static string GetFileExtension(PartExportFormat format)
    {
      switch (format)
      {
        case PartExportFormat.CatiaV5Part:
          return ".CATPart";
        case PartExportFormat.CatiaV5Assembly:
          return ".CATProduct";
        case PartExportFormat.CatiaV5Graphics:
          return ".cgr";
        case PartExportFormat.Iges:
          return ".igs";
        case PartExportFormat.Step:
          return ".stp";
        case PartExportFormat.Vda:
          return ".vda";
        case PartExportFormat.JtOpen:
          return ".jt";
        case PartExportFormat.ParasolidText:
          return ".x_t";
        case PartExportFormat.ParasolidBinary:
          return ".x_b";
        case PartExportFormat.AcisText:
          return ".sat";
        case PartExportFormat.AcisBinary:
          return ".sab";
        case PartExportFormat.Rhino:
          return ".3dm";
        case PartExportFormat.PdfGeometry:
        case PartExportFormat.PdfFacets:
          return ".pdf";
        case PartExportFormat.SketchUp:
          return ".skp";
        default:
          // Any format not listed above falls back to the native OblaLio extension.
          return TranslatorUtilities.FileExtensions.OblaLio;
      }
    }

    // ---------- Sheet metal aspect ------------------------------
    
    /// <summary>
    /// Converts the part to a sheet metal part, suitable for bending and unfolding.
    /// If the part's shape is not already in the form of a sheet metal part, 
    /// you must provide faces so OblaLio knows how to interpret  the part.
    /// To use this method with no arguments, the part shape must take one of the 
    /// characteristic sheet metal forms, such as a constant-thickness closed body,
    /// a constant-thickness open body, or a mixture of both.
    /// </summary>
    /// <exception cref="LorneVanException">
    /// <para>Thrown if the part does not have a valid sheet metal interpretation.</para>
    /// </exception>
    public void ConvertToSheetMetal()
    {
      RemoteObject.Execute(
              RemoteObject.Access.Write, RemoteObject.UseThread.Any,
              () => {
                OblaLio.IPart masterPart = Subject;
                // Only a Standard part can be converted. A part that is already sheet metal or
                // flat sheet metal throws instead.
                if (masterPart.Type != OblaLio.PartType.Standard)
                  throw new InvalidOperationException(
                    "The part cannot be converted to a sheet metal part.");
                ExecuteCommand(new SCCS.SetPartSheetMetalCommand(masterPart, true));
              });
    }

    /// <summary>
    /// Converts the part to a sheet metal part, suitable for bending and unfolding.
    /// If the part's shape is not already in the form of a sheet metal part, 
    /// you must provide faces so OblaLio knows how to interpret  the part.
    /// You must provide exactly one face per body in the part.
    /// </summary>
    /// <exception cref="LorneVanException">
    /// <para>Thrown if the part does not have a valid sheet metal interpretation.</para>
    /// </exception>
    public void ConvertToSheetMetal(ICollection<DesignFace> desFaces)
    {
      RemoteObject.Execute(
              RemoteObject.Access.Write, RemoteObject.UseThread.Any,
              () => {
                OblaLio.IPart masterPart = Subject;
                if (masterPart.Type != OblaLio.PartType.Standard)
                  throw new InvalidOperationException(
                    "The part cannot be converted to a sheet metal part.");


                // Builds the set of bodies that own the given faces, so that two faces on the same
                // body are rejected.
                Set<INominalBody> nomBodies = new Set<INominalBody>();
                ICollection<INominalFace> nomFaces = DesignFace.Unwrap("desFaces", desFaces);
                foreach (INominalFace nomFace in nomFaces)
                {
                  INominalBody nomBody = nomFace.Parent;
                  if (nomBodies.Contains(nomBody))
                    throw new ArgumentException("Only one face should be specified per body.");
                  nomBodies.Add(nomBody);
                }
                // The owning bodies must match the part's bodies exactly. A part with three bodies
                // needs three faces, one on each body, and a missing body or a face from another
                // part fails here.
                if (!CollectionHelper.Equals<INominalBody>(nomBodies, Subject.Bodies))
                  throw new ArgumentException("One face must be specified for each body in the part.");
                ExecuteCommand(
                  new SCCS.SetPartSheetMetalCommand(masterPart, nomFaces, true));
              });
    }

    /// <summary>Returns the type of the part.</summary>
    public PartType Type
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return Subject.Type.ToExternal(); });
      }
    }

    ISheetMetalAspect IPart.SheetMetal
    {
      get { return SheetMetal; }
    }

    /// <summary>Returns the sheet metal aspect of this part, if it exists.</summary>
    public SheetMetalAspect SheetMetal
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return SheetMetalAspect.GetAspect(Subject); });
      }
    }

    /// <summary>
    /// Gets or sets whether a folded sheet metal part is in folded or flat state (suspended).
    /// </summary>
    public bool IsSheetMetalSuspended
    {
      get
      {
        // A part counts as suspended exactly when its type is FlatSheetMetal.
        return RemoteObject.Result(
                        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                         () => { return Subject.Type == OblaLio.PartType.FlatSheetMetal; });
      }
      set
      {
        // The setter reads Subject.Type outside a RemoteObject call, while the getter reads it
        // inside one.
        if (Subject.Type != OblaLio.PartType.SheetMetal && 
            Subject.Type != OblaLio.PartType.FlatSheetMetal)
          throw new InvalidOperationException(
            "Only a folded sheet metal part can be suspended.");
        // Setting the state the part is already in returns without running a command, so no undo
        // step is recorded.
        if ((Subject.Type == OblaLio.PartType.FlatSheetMetal) == value)
          return;
        RemoteObject.Execute(
                        RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                        () =>
                        {
                          ExecuteCommand(
                            new SCCS.SuspendSheetMetalCommand(Subject, value));
                        });
      }
    }

    /// <summary>Returns the flat pattern aspect of this part, if it exists.</summary>
    public FlatPatternAspect FlatPattern
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return FlatPatternAspect.GetAspect(Subject); });
      }
    }

    /// <summary>Returns the analysis aspect of this part.</summary>
    public AnalysisAspect Analysis
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return AnalysisAspect.GetAspect(Subject); });
      }
    }

    // ---------- Collision detection -----------------------------

    /// <summary>
    /// Determines whether the faces on this occurrence will intersect the faces on another
    /// occurrence, which is determined from the first face specified in desFacesA.
    /// </summary>
    public bool TryGetCollision(
      ICollection<IDesignFace> desFacesA, ICollection<IDesignFace> desFacesB,
      out IDesignFace desFaceA, out IDesignFace desFaceB)
    {
      // Both collections must be non-null and non-empty. With an empty side there would be nothing
      // to test, so the call throws rather than returning false.
      Argument.ObjectIsNotNull("desFacesA", desFacesA);
      Argument.CollectionIsNotEmpty("desFacesA", desFacesA);
      Argument.ObjectIsNotNull("desFacesB", desFacesB);
      Argument.CollectionIsNotEmpty("desFacesB", desFacesB);

      IDesignFace resultA = null;
      IDesignFace resultB = null;
      // resultA and resultB are filled in inside the remote lambda and copied to the out
      // parameters only when it returns true, because out parameters cannot be captured by a
      // lambda.
      if (RemoteObject.Result(
        RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () =>
        {
          IEnumerable<FaceGroup> groupsA = GroupByPart(DesignFaceGeneral.Unwrap("desFacesA", desFacesA));
          IEnumerable<FaceGroup> groupsB = GroupByPart(DesignFaceGeneral.Unwrap("desFacesB", desFacesB));

          // Every group of A is tested against every group of B, and the loop stops at the first
          // colliding pair. Which pair is reported depends on the order of the groups, and that
          // order follows the order in which parts first appear in the input collections.
          foreach (FaceGroup groupA in groupsA)
            foreach (FaceGroup groupB in groupsB)
            {
              // groupA.Transform maps faces of group A from master space into the shared
              // occurrence space, and the inverse of groupB.Transform maps that space back into
              // B's master space. The product places A's master faces in B's master frame, so the
              // modeler can test the two groups without moving B.
              Matrix relTrans = groupB.Transform.Inverse * groupA.Transform;

              // B's faces are already in their own master frame after relTrans is applied to A, so
              // no transform is passed for B.
              Matrix packTransB = null;

              SCM.IFace modelerFaceA;
              SCM.IFace modelerFaceB;

              if (SCM.DefaultModeler.Modeler.TryGetCollision(
                groupA.ModelerFaces, relTrans,
                groupB.ModelerFaces, packTransB,
                out modelerFaceA, out modelerFaceB))
              {
                // ModelerFaces was built from NominalFaces by Array.ConvertAll, so both arrays
                // share indexes. The index of the modeler face the modeler returns therefore picks
                // out the nominal face it came from, and that nominal face keeps the occurrence
                // the caller passed in.
                resultA = DesignFaceGeneral.Wrap(groupA.NominalFaces[Array.IndexOf(groupA.ModelerFaces, modelerFaceA)]);
                resultB = DesignFaceGeneral.Wrap(groupB.NominalFaces[Array.IndexOf(groupB.ModelerFaces, modelerFaceB)]);
                return true;
              }
            }
          return false;
        }))
      {
        desFaceA = resultA;
        desFaceB = resultB;
        return true;
      }
      else
      {
        // On no collision, both out faces are set through TryGetHelper.Failed and false is
        // returned.
        return TryGetHelper.Failed(out desFaceA, out desFaceB);
      }
    }

    /// <summary>
    /// Holds faces that share one parent occurrence, together with the transform from that
    /// occurrence's master. NominalFaces[i] and ModelerFaces[i] always refer to the same face.
    /// </summary>
    private struct FaceGroup
    {
      public readonly Matrix Transform;
      public readonly INominalFace[] NominalFaces;
      public readonly SCM.IFace[] ModelerFaces;
      public FaceGroup(Matrix trans, INominalFace[] nomFaces)
      {
        Transform = trans;
        NominalFaces = nomFaces;
        // The modeler face is taken from the master of each face, so its geometry is in master
        // coordinates. Transform is what places it in the occurrence.
        ModelerFaces = Array.ConvertAll(nomFaces, nomFace => ((OblaLio.IDesignFace) Occurrence.GetMaster(nomFace)).ModelerFace);
      }
    }

    /// <summary>
    /// Faces are grouped by nomFace.Parent.Parent, the owner of the face's body, so each group
    /// shares one transform from its master. For example, five faces spread over two body owners
    /// give two groups.
    /// </summary>
    private static FaceGroup[] GroupByPart(IEnumerable<INominalFace> nomFaces)
    {
      return nomFaces.GroupBy(nomFace => nomFace.Parent.Parent).Select(group =>
        new FaceGroup(TransformOcc.GetTransformFromMaster(group.Key), group.ToArray())).ToArray();
    }

    // ---------- Naming ------------------------------

    /// <summary>Gets the name of the part that is displayed to the user.</summary>
    public string DisplayName
    {
      get
      {
        return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () => { return OblaLio.Part.GetPartName(Subject, true); });
      }
    }

    public new IInstance Parent
    {
      get { return (IInstance) base.Parent; }
    }

    /// <summary>
    /// Returns the set of components that this part references, including instances
    /// in reference patterns.
    /// </summary>
    public ICollection<Component> Components
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return Component.Wrap(Subject.Components); });
      }
    }

    ICollection<IComponent> IPart.Components
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return ComponentGeneral.Wrap(Subject.Components); });
      }
    }

    ///<summary>Gets the collection of design bodies in this part.</summary>
    public ICollection<DesignBody> Bodies
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return DesignBody.Wrap(Subject.Bodies); });
      }
    }

    ICollection<IDesignBody> IPart.Bodies
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return DesignBodyGeneral.Wrap(Subject.Bodies); });
      }
    }

    ///<summary>Gets the collection of design meshes in this part.</summary>
    public ICollection<DesignMesh> Meshes
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return DesignMesh.Wrap(Subject.GetChildren<OblaLio.IMesh>()); });
      }
    }

    ICollection<IDesignMesh> IPart.Meshes
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return DesignMeshGeneral.Wrap(Subject.GetChildren<OblaLio.IMesh>()); });
      }
    }

    /// <summary>Gets the collection of datum planes in this part.</summary>
    public ICollection<DatumPlane> DatumPlanes
    {
      get
      {
        return RemoteObject.Result(
             RemoteObject.Access.Read, RemoteObject.UseThread.Any,
             () => { return DatumPlane.Wrap(Subject.Datums); });
      }
    }

    ICollection<IDatumPlane> IPart.DatumPlanes
    {
      get
      {
        return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => { return DatumPlaneGeneral.Wrap(Subject.Datums); });
      }
    }

    /// <summary>Gets the collection of datum lines in the part.</summary>
    public ICollection<DatumLine> DatumLines
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumLine.Wrap(Subject.GetChildren<OblaLio.IDatumLine>()); });
      }
    }

    ICollection<IDatumLine> IPart.DatumLines
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumLineGeneral.Wrap(Subject.GetChildren<OblaLio.IDatumLine>()); });
      }
    }

    /// <summary>Gets the collection of datum points in the part.</summary>
    public ICollection<DatumPoint> DatumPoints
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumPoint.Wrap(Subject.GetChildren<OblaLio.IDatumPoint>()); });
      }
    }

    ICollection<IDatumPoint> IPart.DatumPoints
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumPointGeneral.Wrap(Subject.GetChildren<OblaLio.IDatumPoint>()); });
      }
    }

    /// <summary>Gets the collection of datum features in this part.</summary>
    public ICollection<DatumFeature> DatumFeatures
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumFeature.Wrap(Subject.GetChildren<OblaLio.IDatumFeature>()); });
      }
    }

    ICollection<IDatumFeature> IPart.DatumFeatures
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return DatumFeatureGeneral.Wrap(Subject.GetChildren<OblaLio.IDatumFeature>()); });
      }
    }

    /// <summary>Gets the collection of coordinate systems in this part.</summary>
    public ICollection<CoordinateSystem> CoordinateSystems
    {
      get
      {
        return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () => { return CoordinateSystem.Wrap(PartHelper.GetCoordinateSystems(Subject)); });
      }
    }

    ICollection<ICoordinateSystem> IPart.CoordinateSystems
    {
      get
      {
        return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () => { return CoordinateSystemGeneral.Wrap(PartHelper.GetCoordinateSystems(Subject)); });
      }
    }

    /// <summary>Gets the collection of spot weld joints in this part.</summary>
    public ICollection<SpotWeldJoint> SpotWeldJoints
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return SpotWeldJoint.Wrap(Subject.GetChildren<OblaLio.ISpotWeld>()); });
      }
    }

    /// <summary>Gets the collection of fillet welds in this part.</summary>
    public ICollection<FilletWeld> FilletWelds
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return FilletWeld.Wrap(Subject.GetChildren<OblaLio.IFilletWeld>()); });
      }
    }

    ICollection<IFilletWeld> IPart.FilletWelds
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return FilletWeldGeneral.Wrap(Subject.GetChildren<OblaLio.IFilletWeld>()); });
      }
    }

    ICollection<ISpotWeldJoint> IPart.SpotWeldJoints
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return SpotWeldJointGeneral.Wrap(Subject.GetChildren<OblaLio.ISpotWeld>()); });
      }
    }

    /// <summary>Gets the collection of beams in this part.</summary>
    public ICollection<Beam> Beams
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return Beam.Wrap(Subject.GetChildren<OblaLio.IBeam>()); });
      }
    }

    ICollection<IBeam> IPart.Beams
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return BeamGeneral.Wrap(Subject.GetChildren<OblaLio.IBeam>()); });
      }
    }

    /// <summary>Gets the collection of mating conditions in this part.</summary>
    public ICollection<MatingCondition> MatingConditions
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return MatingCondition.Wrap(Subject.MatingConditions); });
      }
    }

    ICollection<IMatingCondition> IPart.MatingConditions
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return MatingConditionGeneral.Wrap(Subject.MatingConditions); });
      }
    }

    /// <summary>Gets the collection of appearance states in this part.</summary>
    public ICollection<AppearanceState> AppearanceStates
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return AppearanceState.Wrap(PartHelper.GetNamedViews(Subject)); });
      }
    }

    /// <summary>
    /// If plane is on planar geometry, returns design curves with the same plane.
    /// </summary>
    public ICollection<DesignCurve> GetDesignCurvesInPlane(Plane plane)
    {
      return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurve.Wrap(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane))); });
    }

    ICollection<IDesignCurve> IPart.GetDesignCurvesInPlane(Plane plane)
    {
      return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurvesInPlane(Subject, Plane.Unwrap("plane", plane))); });
    }

    /// <summary>
    /// Checks whether the specified design curve is a sketch curve owned by this part.
    /// </summary>
    /// 
    /// <exception cref="LorneVanException">
    /// <para>Thrown with <see cref="Error"/>.</para>
    /// </exception>
    public bool IsSketchCurve(DesignCurve desCurve)
    {
      // Goes through the explicit interface implementation, so both overloads share one null check
      // and one code path.
      return ((IPart) this).IsSketchCurve(desCurve);
    }

    bool IPart.IsSketchCurve(IDesignCurve desCurve)
    {
      Argument.ObjectIsNotNull("desCurve", desCurve);
      return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return PartHelper.IsSketchCurve(Subject, desCurve); });
    }

    /// <summary>
    /// Sets or removes a sketch curve on this part.
    /// </summary>
    /// 
    /// <remarks>
    /// Sketch curves are used as profiles by commands such as the 
    /// <see cref="SweepCommand"/> or <see cref="RevolveCommand"/>.
    /// </remarks>
    /// 
    /// <exception cref="LorneVanException">
    /// <para>Thrown with <see cref="Error.ObjectMustBeOnPart"/> if the object is 
    /// not owned by this part.</para>
    /// </exception>
    public void SetSketchCurve(DesignCurve desCurve, bool isSketchCurve)
    {
      ((IPart) this).SetSketchCurve(desCurve, isSketchCurve);
    }

    void IPart.SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve)
    {
      Argument.ObjectIsNotNull("desCurve", desCurve);
      RemoteObject.Execute(
                     RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                     () => { PartHelper.SetSketchCurve(Subject, desCurve, isSketchCurve); });
    }

    // ---------- Share topology ------------------------------

    /// <summary>
    /// Gets or sets how instances and patterns of this part will share
    /// geometry with one another.
    /// </summary>
    public ShareTopologyType ShareTopology
    {
      get
      {
        return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () =>
            {
              switch (Subject.ShareTopology)
              {
                case OblaLio.ShareTopologyType.Share:
                  return ShareTopologyType.Share;
                case OblaLio.ShareTopologyType.Merge:
                  return ShareTopologyType.Merge;
                case OblaLio.ShareTopologyType.Groups:
                  return ShareTopologyType.Groups;
                // Any type not listed here, including None, is reported as None.
                default:
                  return ShareTopologyType.None;
              }
            });
      }
      set
      {
        // A value that is not one of these four cases leaves ShareTopology unchanged and throws
        // nothing.
        RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          () =>
          {
            switch (value)
            {
              case ShareTopologyType.None:
                Subject.ShareTopology = OblaLio.ShareTopologyType.None;
                break;
              case ShareTopologyType.Share:
                Subject.ShareTopology = OblaLio.ShareTopologyType.Share;
                break;
              case ShareTopologyType.Merge:
                Subject.ShareTopology = OblaLio.ShareTopologyType.Merge;
                break;
              case ShareTopologyType.Groups:
                Subject.ShareTopology = OblaLio.ShareTopologyType.Groups;
                break;
            }
          });
      }
    }

    ///<summary>Returns true if the part is empty.</summary>
    public bool IsEmpty
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return OblaLio.PartHelper.IsEmpty(Subject); });
      }
    }

    // ---------- Find a docObject ------------------------------

    /// <summary>
    /// Finds an object referenced by unique ID. Note that this function is not
    /// very fast.
    /// </summary>
    public IDocObject Find(string id)
    {
      return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DocObject.Wrap(PartHelper.Find(Subject, id)); });
    }

    // ---------- Custom part properties ------------------------------

    /// <summary>
    /// Gets a dictionary of custom properties. This dictionary stores any custom properties
    /// that you set programmatically and contains the same information as the 
    /// ID Editor in the user interface.
    /// </summary>
    public CustomPartPropertyDictionary CustomProperties
    {
      get
      {
        return RemoteObject.Result(
                       RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                       () => { return new CustomPartPropertyDictionary(Subject); });
      }
    }

    #region ---------- Material -----------------------------------------------

    /// <summary>
    /// Gets or sets the material that is applied to all of the bodies, meshes,
    /// custom object, images, and so on in the part.
    /// </summary>
    /// 
    /// <remarks>
    /// This material is stored in the <see cref="Document"/> object that contains
    /// this part, so it must have been returned by this document.  For example, 
    /// use the <see cref="OblaLio.Api.V23.Document.RetrieveMaterial"/> method to reference 
    /// a material that is included with OblaLio.
    /// </remarks>
    /// 
    /// <exception cref="NullReferenceException">
    /// <para> Thrown by the setter if the value is <c>null</c>.</para>
    /// </exception>
    /// 
    /// <exception cref="LorneVanException">
    /// <para> Thrown by the setter with <see cref="Error.MaterialWrongDocument"/>
    /// if the material is from a different document
    /// (i.e. <see cref="DocumentMaterial.Document"/> does not match <see cref="Document"/>).
    /// </para>
    /// </exception>
    public DocumentMaterial Material
    {
      get
      {
        return RemoteObject.Result(
                 RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                 () => { return DocumentMaterial.Wrap(((OblaLio.IHasMaterial)Subject).OverrideMaterial); });
      }
      set
      {
        RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    () =>
                    {
                      OblaLio.IPart masterPart = Subject;
                      // The material is unwrapped and checked against this part's document before
                      // it is assigned, so a material from another document is rejected and the
                      // part keeps its old material.
                      IMaterial material = DocumentMaterial.Unwrap("value", value);
                      MaterialHelper.CheckContext(masterPart, material, "value");
                      ((OblaLio.IHasMaterial)masterPart).OverrideMaterial = material;
                    });
      }
    }
  
    #endregion

    // ---------- Name ------------------------------

    /// <summary>Gets or sets the part name specified in the design.</summary>
    public string Name
    {
      get
      {
        return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          () => { return NameHelper.GetName(Subject); });
      }
      set
      {
        RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          () => { NameHelper.SetName(Subject, value); });
      }
    }

    /// <summary>Deletes this object.</summary>
    /// <remarks>
    /// Attempting to delete the main part is not permitted.
    /// </remarks>
    ///
    /// <exception cref="InvalidOperationException">Thrown if you attempt to delete the main part.</exception>
    public new void Delete()
    {
      // The main part is compared by reference to Document.MainPart before anything is deleted.
      if (this == Document.MainPart)
        throw new InvalidOperationException("The main part cannot be deleted.");
      base.Delete();
    }

    /// <summary>
    /// Returns all the sketched curves on the part in the order the that curves were sketched.
    /// It does not include embedded curves.
    /// </summary>
    public ICollection<DesignCurve> Curves
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurve.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); });
      }
    }

    /// <summary>
    /// Returns all the curve groups that own sketch curves on the part.
    /// </summary>
    public ICollection<DesignCurveGroup> CurveGroups
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurveGroup.Wrap(DesignCurveHelper.GetSketchCurveGroups(Subject)); });
      }
    }

    IDesignCurveParentMaster IDesignCurveParent.Master
    {
      get { return this; }
    }

    ICollection<IDesignCurve> IDesignCurveParent.Curves
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); });
      }
    }

    ICollection<IDesignCurveGroup> IDesignCurveParent.CurveGroups
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return DesignCurveGroupGeneral.Wrap(DesignCurveHelper.GetSketchCurveGroups(Subject)); });
      }
    }

    /// <summary>Gets all embedded images in this part.</summary>
    public ICollection<Image> Images
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return Image.Wrap(Subject.GetChildren<OblaLio.IRefImage>()); });
      }
    }

    IImageParentMaster IImageParent.Master
    {
      get { return this; }
    }

    ICollection<IImage> IImageParent.Images
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return ImageGeneral.Wrap(Subject.GetChildren<OblaLio.IRefImage>()); });
      }
    }

    /// <summary>
    /// Gets all custom objects that are defined in this part.
    /// These objects are custom geometry that were defined via an add-in.
    /// </summary>
    public ICollection<CustomObject> CustomObjects
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return CustomObject.Wrap(Subject.GetChildren<OblaLio.ICustomObject>()); });
      }
    }

    ICustomObjectParentMaster ICustomObjectParent.Master
    {
      get { return this; }
    }

    ICollection<ICustomObject> ICustomObjectParent.CustomObjects
    {
      get
      {
        return RemoteObject.Result(
                     RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                     () => { return CustomObjectGeneral.Wrap(Subject.GetChildren<OblaLio.ICustomObject>()); });
      }
    }
  }
}
