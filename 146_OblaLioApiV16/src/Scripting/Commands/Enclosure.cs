using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;


namespace OblaLio.Api.V16.Scripting.Commands
{
  using EnclosureType = OblaLio.Api.V16.Scripting.Commands.CommandOptions.EnclosureType;

  /// <summary>
  /// A class used for creating an enclosure.
  /// </summary>
  public class Enclosure
  {
    private readonly ICollection<INominalBody> _nomBodies;
    private readonly ICollection<IMesh> _meshes;
    private readonly EnclosureOptions _options;
    public CommandOptions.IEnclosureCushion EnclosureCushion { get; set; }

    /// <summary>
    ///  Initializes a new instance of the <see cref="Enclosure"/> class.
    /// </summary>
    /// <param name="selection">The elements to generate the enclosure from.</param>
    /// <param name="options">The <see cref="EnclosureOptions">options</see> used to create the Enclosure</param>
    public Enclosure(ISelection selection, EnclosureOptions options = null)
    {
      if (options == null)
        options = new EnclosureOptions();

      _options = options;

      // Only designer bodies and meshes in the selection are used; faces, edges and other items
      // are dropped here before the empty check below.
      _nomBodies = DesignBodyGeneral.Unwrap("bodies", selection.Items.OfType<IDesignBody>().ToList());
      _meshes = DesignMeshGeneral.Unwrap("mesh", selection.Items.OfType<IDesignMesh>().ToList());

      // A selection with neither bodies nor meshes fails here at construction, so Execute never
      // runs on an empty set.
      if ((_nomBodies.Count == 0) && (_meshes.Count == 0))
        throw new ArgumentException("Invalid selection -- selection must contain at least on body or mesh.");

      //If a cushion was set, use the cushion
      if (options.EnclosureCushion != null)
        EnclosureCushion = options.EnclosureCushion;
      //If the EnclosureType is a CustomShape, there is no need to create the cushion
      else if (options.EnclosureType != EnclosureType.CustomShape)
      {
        // The cushion is computed on the main thread and then wrapped as a scripting cushion so a
        // script can read or change EnclosureCushion before Execute.
        var cushion = ScriptHelper.ExecuteAllOnMainThread
          (delegate
          {
            return GetEnclosure(_nomBodies, _meshes, options.EnclosureType, options.CushionProportion, options.EnclosureCushion, Geometry.Frame.Unwrap("Frame", options.Frame), options.CustomBody == null ? null : DesignBodyGeneral.Unwrap("body", options.CustomBody)).Cushion;
          });
        // Each Create is expected to return null when the cushion is not of its shape, so the
        // first matching shape wins.
        EnclosureCushion = CommandOptions.BoxEnclosureCushion.Create(cushion) ??
                           (CommandOptions.IEnclosureCushion)CommandOptions.CylinderEnclosureCushion.Create(cushion) ??
                           CommandOptions.SphereEnclosureCushion.Create(cushion);
      }
    }

    /// <summary>
    /// Executes the command.
    /// </summary>
    /// <param name="commandInfo">Command parameters.</param>
    /// <returns>The result of the command execution.</returns>
    public EnclosureResult Execute(ICommandInfo commandInfo = null)
    {
      
      // create enclosure
      var enclosure = ScriptHelper.ExecuteAllOnMainThread(delegate
      {
        // Execute builds the enclosure again from the current EnclosureCushion, so changes made to
        // the property after construction take effect.
        return GetEnclosure(_nomBodies, _meshes, _options.EnclosureType, _options.CushionProportion, EnclosureCushion, Geometry.Frame.Unwrap("Frame", _options.Frame),
          _options.CustomBody == null ? null : DesignBodyGeneral.Unwrap("body", _options.CustomBody));
      });

      // if this is executed from the UI, the CreateEnclosureCommandInitializer will potentially make multiple
      // enclsoures. the script API however, can only create one enclosure. 
      CreateEnclosureCommandInitializer initializer = new CreateEnclosureCommandInitializer(_nomBodies.Select(b => new SelectionPoint((IEvaluation)b, null)).ToList(),
          _meshes.Select(m => new SelectionPoint((IEvaluation)m, null)).ToList(), enclosure, _options.CushionProportion, _options.Subtract, false, commandInfo);
      // The initializer is given the enclosure already built, and only the bodies it reports as
      // created count as success.
      initializer.Execute();

      if (initializer.CreatedNomBodies.Any())
        return new EnclosureResult(true, initializer.CreatedNomBodies.Wrap());

      // An empty creation gives a false result with null bodies, not an empty list.
      return new EnclosureResult(false, null);
    }

    /// <summary>
    /// Creates an enclosure.
    /// </summary>
    /// <param name="selection">The elements to generate the enclosure around.</param>
    /// <param name="options">The <see cref="EnclosureOptions"/> used to create the enclosure.</param>
    /// <param name="commandInfo">Command info.</param>
    /// <returns>The Enclosure created from the objects.</returns>
    public static EnclosureResult Create(ISelection selection, EnclosureOptions options, ICommandInfo commandInfo = null)
    {
      var enclosure = new Enclosure(selection, options);
      return enclosure.Execute(commandInfo);
    }

    /// <summary>
    /// Creates an enclosure.
    /// </summary>
    /// <param name="selection">The elements to generate the enclosure around.</param>
    /// <param name="commandInfo">Command info.</param>
    /// <returns>The Enclosure created from the objects.</returns>
    public static EnclosureResult Create(ISelection selection, ICommandInfo commandInfo = null)
    {
      return Create(selection, new EnclosureOptions(), commandInfo);
    }

    private static IEnclosure GetEnclosure(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes,
      EnclosureType enclosureType, double cushionProportion, CommandOptions.IEnclosureCushion enclosureCushion, OblaLio.Geometry.IFrame frame = null, INominalBody customBody = null)
    {
      // Stays unassigned until the switch; every branch either sets it or returns.
      IEnclosure enclosure;

      IEnclosureCushion myCushion = null;

      //If a cushion was set, convert to an IEnclosureCushion
      if (enclosureCushion as CommandOptions.BoxEnclosureCushion != null)
      {
        myCushion = ((CommandOptions.BoxEnclosureCushion)enclosureCushion).GetConvertedCushion();
      }

      if (enclosureCushion as CommandOptions.CylinderEnclosureCushion != null)
      {
        myCushion = ((CommandOptions.CylinderEnclosureCushion)enclosureCushion).GetConvertedCushion();
      }

      if (enclosureCushion as CommandOptions.SphereEnclosureCushion != null)
      {
        myCushion = ((CommandOptions.SphereEnclosureCushion)enclosureCushion).GetConvertedCushion();
      }


      // Without a frame, box orientation and cylinder axis follow the world frame.
      if (frame == null)
        frame = OblaLio.Geometry.Frame.World;

      if (nomBodies.Count == 0 && meshes.Count == 0)
        return null;

      switch (enclosureType)
      {
        //Call Create appropriately for each enclosure type
        case EnclosureType.Box:
          enclosure = BoxEnclosure.Create(nomBodies, meshes, myCushion as BoxEnclosureCushion,
              cushionProportion, frame);
          break;
        case EnclosureType.Cylinder:
          // The cylinder axis is the frame's Z axis through its origin.
          var axis = new OblaLio.Geometry.Line(frame.Origin, frame.DirZ);
          enclosure = CylinderEnclosure.Create(nomBodies, meshes,
              myCushion as CylinderEnclosureCushion, cushionProportion, axis);
          break;
        case EnclosureType.Sphere:
          // Only the sphere ignores the frame.
          enclosure = SphereEnclosure.Create(nomBodies, meshes,
              myCushion as SphereEnclosureCushion, cushionProportion);
          break;
        case EnclosureType.CustomShape:
          // A custom shape without a custom body yields a null enclosure.
          enclosure = customBody != null ? CustomShapeEnclosure.Create(nomBodies, meshes, customBody) : null;
          break;
        default:
          return null;
      }

      return enclosure;
    }

  }
}
