using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Add-in tool contract: it owns its problem areas and handles and is shown in one interaction
    /// window.
    /// </summary>
    public interface IAddInTool : IInteractionTool, IHasCurrentContext, IHandleSite
    {
        IInteractionWindow Window { get; }

        /// <summary>
        /// The name the add-in created the tool with; it titles the tool's options panel.
        /// </summary>
        string Name { get; }

        void Close();

        string StatusText { get; set; }

        Cursor CursorOverride { get; set; }

        bool Require3DContext { get; }

        /// <summary>
        /// Setter method paired with the read-only Require3DContext property.
        /// </summary>
        void SetRequire3DContext(bool value);

        bool IsDragging { get; }

        bool PickboxUpselectBodies { get; set; }

        /// <summary>
        /// Null means no override; true or false forces whether pickbox selection is smart.
        /// </summary>
        bool? PickboxOverrideIsSmart { get; set; }

        void SetMeshTexture(IMesh mesh, MeshTexture texture);

        void SetToolGuideLayout(ToolGuideLayout layout);

        void SetToolbarLayout(ToolbarLayout layout);
        /// <summary>
        /// Same as the overload above, but takes the layout as an XML string.
        /// </summary>
        void SetToolbarLayout(string layoutXml);

        ICollection<IProblemAreaBase> ProblemAreas { get; }
        IProblemAreaBase CreateProblemArea(Point3D position);
        /// <summary>
        /// The parameter is named nomEdges but takes faces; each overload picks its geometry by
        /// element type.
        /// </summary>
        IProblemAreaBase CreateProblemArea(ICollection<INominalFace> nomEdges);
        IProblemAreaBase CreateProblemArea(ICollection<INominalEdge> nomEdges);
        IProblemAreaBase CreateProblemArea(ICollection<ISketchCurve> nomEdges);

        /// <summary>
        /// Pass only areas created by this tool and found in ProblemAreas.
        /// </summary>
        void DeleteProblemArea(IProblemAreaBase problemArea);

        ICollection<IAddInHandle> Handles { get; }

        IAddInHandle CreateDirectionHandle(Color color, Point3D position, Direction dir);
        IAddInHandle CreateAxisHandle(Color color, Point3D position, Direction dir);

        /// <summary>
        /// Pass only handles created by this tool and found in Handles.
        /// </summary>
        void DeleteHandle(IAddInHandle handle);

        /// <summary>
        /// The interaction handler in use before this tool took over.
        /// </summary>
        IInteractionHandler OriginalHandler { get; }
        void CancelPickbox();

        /// <summary>
        /// Option XML for the AddInTool.  Should be overridden by classes that derive from this api.
        /// </summary>
        /// <remarks>
        /// The value of this string is saved and reloaded as part of the model in MelmedexDM.
        /// 
        /// The string is stored in the Pelridor options collection under the Key "AddInToolOptions" for "MelmedexDM".
        /// The root element is named "AddInToolOptions". It is is open for import and export of 
        /// a simple xml document with the format:
        /// <AddInToolOptions>
        ///     <AnyThing/>
        ///     <AnyThingElse/>
        /// </AddInToolOptions>
        /// </remarks>
        string OptionsXml { get; }

        /// <summary>
        /// Gets the ApiVersion of the XML options.  The version can be specified when the object is created. 
        /// The namespace will have the same version.
        /// </summary>
        ApiVersion OptionsXmlVersion { get; }
    }
}
