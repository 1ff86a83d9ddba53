using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The EditTool that will be used after the Hole Table is created
    /// </summary>
    class HoleTableEditTool : AnnotationsEditTool, IHasToolProperties, ITool, IHasToolHints, ICustomSelection
    {
        /// <summary>
        /// default constructor for this custom EditTool
        /// </summary>
        public HoleTableEditTool(IInteractionWindow window)
          : base(window, new HoleTableEditInteractionHandler(window))
        {
        }

        private DynamicPropertyList[] proxyProperties = new DynamicPropertyList[] { };
        /// <summary>
        /// Model properties that could be defined in this tool
        /// </summary>
        public DynamicPropertyList[] Properties
        {
            get
            {
                // The list is rebuilt on every read and is always empty, so this tool never shows
                // editable properties.
                UpdatePropertyPage();
                return this.proxyProperties;
            }
        }
        /// <summary>
        /// Event reationship for when some of that are specified in
        /// Properties change through user data entry
        /// </summary>
        public event EventHandler PropertiesChanged;
        /// <summary>
        /// Event for whein a property has been specified by the
        /// user
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnPropertiesChanged(EventArgs e)
        {
            // The event is read twice here, so a handler removed between the null test and the
            // call could still leave it null.
            if (this.PropertiesChanged != null)
                this.PropertiesChanged(this, e);
        }

        /// <summary>
        /// Ignores this, as it as no effect, so we want to 
        /// see the property
        /// </summary>
        public bool Ignore
        {
            get { return false; }
        }
        /// <summary>
        /// when a proeprty changes, allow it to propegate to
        /// other tools
        /// </summary>
        /// <param name="delegateList">List</param>
        /// <returns></returns>
        public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            // Returning false means property changes are never handled by this tool.
            return false;
        }
        /// <summary>
        /// gets the mini toolbar
        /// </summary>
        public override MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                // No mini toolbar is shown for this tool.
                return null;
            }
        }

        /// <summary>
        /// Sets this editTool to be in drag mode
        /// </summary>
        public override bool IsDragMode
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Sets this edit tool to not allow editing
        /// </summary>
        public override bool IsTextEditingAllowed
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// determines if a hole table can be used to create
        /// a new annotation using the geometry provided
        /// </summary>
        /// <param name="target">The target to check</param>
        /// <param name="preselection">Check for preselection</param>
        /// <returns></returns>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            // In datum-placement mode every non-null target is accepted, so no face checks run and
            // non-face targets pass too.
            if (DynamicDatumMode == true)
                return true;

            if (target is INominalFace)
            {
                INominalFace targetNominalFace = target as INominalFace;
                OblaLio.Geometry.IPlane annPlane = DynamicDatumTool.GetAnnotationPlane(Window);
                INominalFace topFace;
                INominalFace frontFace;
                IPattern pattern;
                List<IDatumFeature> datumFeatures;
                Point3D coordinateOrigin;
                // A face from which a hole-table origin can be found is accepted before the
                // annotation plane is checked, so this path still works when there is no
                // annotation plane.
                if (HoleTableHelper.TryGetHoleTableCoordinateOrigin(targetNominalFace, annPlane, out coordinateOrigin, out topFace, out frontFace, out pattern, out datumFeatures) == true)
                    return true;

                // The parallel test below needs the plane's Z direction, so without a plane only
                // the origin lookup can accept a face.
                if (annPlane == null)
                    return false;

                //the target nominal face must be planar and its normal parallel
                //to the Z direction of the annotation plane.
                if (Modeler.FaceGeometry.IsPlanar(targetNominalFace.ModelerFace) == true
                  && Modeler.FaceGeometry.Normal(targetNominalFace.ModelerFace).IsParallelTo(annPlane.DirZ) == true)
                    return true;
            }

            // Targets that are not nominal faces, and faces that fail both tests, are rejected.
            return false;
        }

        /// <summary>
        /// Gets the allow selection property for this selection type
        /// </summary>
        /// <param name="customSelectionType">the selection type specified</param>
        /// <returns>if the current selection type/mode supports the selection type specified; otherwise null</returns>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Returning null rather than false for other types states no preference, which differs
            // from refusing the selection.
            if (customSelectionType == CustomSelectionType.Annotations)
                return true;
            return null;
        }

        /// <summary>
        /// a specialized return method to determine 
        /// what the default hint is if some only wants to DynamicDatum
        /// different from the typical hole table scenario. This 
        /// preserves what is typically expected for a hole table.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                // The hint follows the current mode, so it changes whenever datum-placement mode
                // is switched.
                if (DynamicDatumMode == true)
                    return OblaLio.Properties.HintResources.DynamicDatumHunting;
                else
                    return OblaLio.Properties.HintResources.HoleTableCreation;
            }
        }
        /// <summary>
        /// updates the property list for this edit tool
        /// </summary>
        private void UpdatePropertyPage()
        {
            List<DynamicPropertyList> list = new List<DynamicPropertyList>();
            proxyProperties = list.ToArray();
        }
    }
}
