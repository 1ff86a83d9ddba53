/*
 * Provides extension helpers on parts. Sketch curves are classified and moved between drafting and
 * normal sketch containers. Coordinate systems and named views are listed, and named views are
 * filtered so that internal ones stay hidden. Find turns a string id into an object id, first as a
 * decimal integer and then through invariant string conversion. It then searches components,
 * bodies and their children, sketch curves, meshes and datums in that order, comparing master ids
 * and returning the first match, or null if nothing matches or the id cannot be parsed.
 */
using System;
using SC = OblaLio;
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

using OblaLio.Collections;



namespace OblaLio.Api.V23
{
    internal static class PartHelper
    {

        #region Sketching

        public static bool IsSketchCurve(this SC.IPart subject,IDesignCurve desCurve)
        {
            // The curve's parent must be a part sketch container; otherwise the as-cast gives null
            // and the check below throws ArgumentException.
            Sketch.IPartSketchCurveContainer scc = DesignCurveGeneral.Unwrap("desCurve", desCurve).Parent as Sketch.IPartSketchCurveContainer; 
            // The null test comes first and short-circuits, so the parent of a null container is
            // never read; a container that belongs to a different part is rejected too.
            if (scc == null || scc.Parent != subject )
                throw DesignCurveDoesNotBelongToPart("desCurve");

            // A curve counts as a sketch curve exactly when its container is not a drafting
            // sketch.
            return ! scc.IsDraftingSketch ;
        }

        public static void SetSketchCurve(this SC.IPart subject,IDesignCurve desCurve, bool isSketchCurve)
        {
            
            Sketch.ISketchCurve scurve = DesignCurveGeneral.Unwrap("desCurve", desCurve);
            Sketch.IPartSketchCurveContainer scc = scurve.Parent as Sketch.IPartSketchCurveContainer;
            if (scc == null || scc.Parent != subject)
                throw DesignCurveDoesNotBelongToPart("desCurve");

            // Turns the request into the kind of container wanted; for example, isSketchCurve
            // false gives isDrafting true.
            bool isDrafting = !isSketchCurve;

            // If the curve already sits in the requested kind of container, nothing is moved; for
            // example, a request for a sketch curve whose container is not drafting returns here.
            if (scc.IsDraftingSketch == isDrafting)  // thats the wish
                return;
            
            SC.Sketch.SketchCurveContainerType type = ( isDrafting) ?  SC.Sketch.SketchCurveContainerType.Drafting: SC.Sketch.SketchCurveContainerType.Normal ; 
            // The curve is moved by reparenting it into the container that DemandSketch returns
            // for this part and the chosen type.
            scurve.Parent = OblaLio.Sketch.SketchHelper.DemandSketch(subject, null, type);
        }

        private static Exception DesignCurveDoesNotBelongToPart(string argName)
        {
            return new ArgumentException("The design curve does not belong to this part.", argName);
        }
        #endregion Sketching


        #region CoordinateSystem

        public static ICollection<OblaLio.ICoordinateSystem> GetCoordinateSystems(this SC.IPart subject)
        {
            // Every coordinate-system child is copied, and IsDummyObject is not applied here, so
            // default coordinate systems are included.
            LazyList<OblaLio.ICoordinateSystem> temp = new LazyList<OblaLio.ICoordinateSystem>();
            foreach (var cs in ((IEvaluation)subject).GetChildren<OblaLio.ICoordinateSystem>())
                temp.Add(cs);
            return temp.List; // writable
        }

        /// quick check whether csys is a internal object, that should not be exposed.
        public static bool IsDummyObject(SC.ICoordinateSystem csys)
        {
            // A default coordinate system counts as internal.
            return  // do not expose internal objects
                csys.IsDefault ; 
        }
            
        #endregion CoordinateSystem


        #region NamedView
        public static ICollection<INamedView> GetNamedViews(this SC.IPart subject)
        {
            LazyList<INamedView> temp = new LazyList<INamedView>();
            // Unlike coordinate systems, named views are filtered, and only those that pass
            // IsDummyObject are copied.
            foreach (INamedView v in ((IEvaluation)subject).GetChildren<INamedView>())
                if (!IsDummyObject(v))
                    temp.Add(v);
            return temp.List; // writable
        }

        /// quick check whether a named view is a internal object, that should not be exposed.
        public static bool IsDummyObject(INamedView namedView)
        {
            // Only a custom view that is not an occurrence is exposed; a non-custom view or any
            // occurrence view counts as internal.
            return !namedView.IsCustom ||
                   namedView is IOccurrence ;
        }
        #endregion NamedView




        #region Find

        public static IEvaluation Find(this SC.IPart part, string id)
        {
            // objId stays Empty until one of the parses below succeeds.
            ObjectId objId = ObjectId.Empty;
            bool success = false;

            // The order in which we search will favor master over occ
            // To avoid problems with joins, we will use instance id
            try
            {
                // A decimal id maps to an ObjectId with a first part of 0; for example, "42" gives
                // ObjectId(0, 42). Non-numeric or out-of-range text throws and is caught, and a
                // null id converts to 0 without throwing.
                objId = new ObjectId(0,Convert.ToInt32(id));
                success = true;
            }
            catch (Exception )
            {
            }

            if (!success)
            {
                try
                {
                    // Sometimes we need to find an object by its guid 
                    object e =StringHelper.ConvertFromInvariantString(typeof(ObjectId), id);
                    // If this conversion also fails, Find returns null without searching.
                    objId = (ObjectId)e;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            //Search for components first
            foreach (SC.IComponent comp in part.Components)
            {
                // The match is made on the master's id, but the component as enumerated is what
                // gets returned.
                if (Occurrence.GetMaster<SC.IComponent>(comp).Id == objId)
                    return comp;
            }

            // Now search for bodies in the part
            foreach (SC.INominalBody nbody in part.WalkAllBodies)
            {
                SC.INominalBody nbodyMaster = Occurrence.GetMaster<SC.INominalBody>(nbody);
                if (nbodyMaster.Id == objId)
                    return nbody;
                // Each body's children are checked in turn, and an exception from any child is
                // swallowed so that the search goes on.
                foreach (IEvaluation iBody in nbody.GetChildren<IEvaluation>())
                {
                    try
                    {
                        IEvaluation iBodyMaster = Occurrence.GetMaster<IEvaluation>(iBody);
                        // The body's own id is also checked before the loop over its children, so
                        // a body with no children is still matched by its id.
                        if (nbodyMaster .Id == objId)
                            return nbody;
                        if (iBodyMaster.Id == objId)
                            return iBody;
                    }
                    catch (Exception)
                    {
                    }
                }
            }


            // if we are still looking, it must be top-level sketch items
            foreach (SC.Sketch.ISketchCurveContainer scurve_container in part.WalkChildren<SC.Sketch.ISketchCurveContainer>())
            {
                // A container whose curves throw while being enumerated is skipped, and the search
                // moves on to the next one.
                try
                {
                    foreach (SC.Sketch.ISketchCurve scurve in scurve_container.SketchCurves)
                    {                        
                        if (Occurrence.GetMaster<SC.Sketch.ISketchCurve>(scurve).Id == objId)
                            return scurve;
                    }
                }
                catch (Exception)
                {
                }
            }


            // Next try Meshes
            foreach (SC.IMesh mesh in part.Meshes)
            {
                try
                {
                    // Meshes are searched only after sketch curves, so a sketch curve with the
                    // same id would be found first.
                    if (Occurrence.GetMaster<SC.IMesh>(mesh).Id == objId)
                        return mesh;
                }
                catch (Exception)
                {
                }
            }


            // Now datum plane objects
            foreach (SC.IDatumBase datum in part.WalkChildren<SC.IDatumBase>())
            {
                try
                {
                    if (Occurrence.GetMaster<SC.IDatumBase>(datum).Id == objId)
                        return datum;
                }
                catch (Exception)
                {
                }
            }


            // Nothing in any category matched the id.
            return null;
        }
        #endregion Find
        
   }
}
