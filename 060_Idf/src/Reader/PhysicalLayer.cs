/*
 * PhysicalLayer describes one board layer (name, type, position, thickness, top and bottom values)
 * and keeps a list of nominal bodies. The public SubtractToolFromLayerBody cuts a set of tool
 * solids out of every body in that list through the private helper. The helper deletes bodies left
 * empty and collects a new nominal body for each disjoint piece, and both results are applied to
 * the list only after every body is processed. AddNominalBody and the second constructor add
 * bodies and skip null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class PhysicalLayer: Idf_BaseEntity
    {
        private String m_layerName;
        private PhysicalLayerType m_type;
        private int m_position;
        private Double m_thickness;
        private Double m_top;
        private Double m_bottom;
        
        private LazyList<INominalBody> m_nominalBodies;

        public PhysicalLayer()
        {
            m_layerName = null;
            m_type = PhysicalLayerType.CONDUCTIVE;
            m_position = -1;
            m_thickness = 0.0;
            m_top = 0.0;
            m_bottom = 0.0;
        }

        public PhysicalLayer(INominalBody nominalBody): this()
        {
            this.AddNominalBody(nominalBody);
        }

        public String LayerName
        {
            get { return m_layerName; }
            set { m_layerName = value; }
        }

        public PhysicalLayerType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public int Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public Double Thickness
        {
            get { return m_thickness; }
            set { m_thickness = value; }
        }

        public Double Bottom
        {
            get { return m_bottom; }
            set { m_bottom = value; }
        }

        public Double Top
        {
            get { return m_top; }
            set { m_top = value; }
        }
        
        /// <summary>
        /// Cuts the tools from one nominal body's form body. It returns early, leaving the body
        /// untouched, if the body is deleted, has no Form, or its form body is deleted. If the
        /// subtraction deletes or empties the form body, the nominal body is deleted and queued as
        /// killed. Otherwise each disjoint piece becomes a new nominal body queued as added, and
        /// NominalBody.LabelUpdateToAddedOrDeletedGeometry is called for the source body. The
        /// finally block disposes the tools on every path, so callers must pass tools they no
        /// longer need. The lists are passed by ref so the caller's own variables receive the
        /// additions.
        /// </summary>
        private static void SubtractToolFromLayerBody(INominalBody nomBody, IList<ISolidBody> solidBodies, ref LazyList<INominalBody> addedNomBodies, ref LazyList<INominalBody> killedNomBodies )
        {
            try
            {
                if (nomBody.IsDeleted)
                {
                    return;
                }

                if((nomBody.Form == null))
                {
                    return;
                }

                ISolidBody nomBodyCopy = nomBody.Form.Body;
                if (nomBodyCopy.IsDeleted)
                {
                    return;
                }
                PointStruct.SubtractToolFromBody(nomBodyCopy, solidBodies);
                if(nomBodyCopy.IsDeleted || nomBodyCopy.IsEmpty)
                {
                    (nomBody as IEvaluation).Delete();
                    killedNomBodies.Add(nomBody);
                    return;
                }
                var separatedSolids = nomBodyCopy.SeparateDisjoint(false);
                if(separatedSolids != null && separatedSolids.Count > 0)
                {
                    foreach(var solid in separatedSolids)
                    {
                        INominalBody nomBodyAdded = NominalBody.CreateComplete(nomBody, solid);
                        addedNomBodies.Add(nomBodyAdded);
                    }

                }

                NominalBody.LabelUpdateToAddedOrDeletedGeometry(nomBody);
            }
            finally
            {
                solidBodies.DisposeIfPossible();
            }

        }


        /// <summary>
        /// Walks the bodies from last to first. The helper disposes whatever tools it receives, so
        /// every body except index 0 gets fresh copies, and index 0, handled last, gets the
        /// original list. Going backwards means the originals are still intact when each copy is
        /// made. For example, with three bodies, indexes 2 and 1 get copies and index 0 uses
        /// solidBodies.
        /// </summary>
        public void SubtractToolFromLayerBody(IList<ISolidBody> solidBodies)
        {
            LazyList<INominalBody> addedNomBodies = default(LazyList<INominalBody>);
            LazyList<INominalBody> killedNomBodies = default(LazyList<INominalBody>);
            try
            {
                for (int i = m_nominalBodies.Count - 1; i >= 0; i--)
                {
                    var nomBody = m_nominalBodies[i];
                    IList<ISolidBody> cutBodies = null;
                    try
                    {
                        if (i == 0)
                        {
                            cutBodies = solidBodies;
                        }
                        else
                        {
                            cutBodies = new List<ISolidBody>(solidBodies.Count);
                            foreach (var solidBody in solidBodies)
                            {
                                cutBodies.Add(solidBody.Copy());
                            }
                        }
                        SubtractToolFromLayerBody(nomBody, cutBodies, ref addedNomBodies, ref killedNomBodies);
                    }
                    finally
                    {
                        cutBodies.DisposeIfPossible();
                    }
                }
                // Removals and additions wait until the loop ends so the indexes the loop uses
                // stay valid. Killed bodies are removed before the new pieces are added.
                foreach (var nomBody in killedNomBodies)
                {
                    m_nominalBodies.Remove(nomBody);
                }
                foreach (var nomBody in addedNomBodies)
                {
                    m_nominalBodies.Add(nomBody);
                }
            }
            finally
            {
                solidBodies.DisposeIfPossible();
            }
        }
        public void AddNominalBody(INominalBody nomBody)
        {
            if(nomBody == null)
            {
                return;
            }
            m_nominalBodies.Add(nomBody);
        }
    }
}
