/*
 * Describes a component definition. IdfComponent holds a part name, a type string, two Shape
 * values, properties, pins, annotations, units and a scale. The two subclasses fix CompType in
 * their constructors, to ELECTRICAL or MECHANICAL. A plain IdfComponent keeps the enum's default,
 * MECHANICAL, because it is the first member and has value 0.
 */
using System;
using System.Collections.Generic;

using Idf;

namespace Idf.Reader
{
    public class ElectricalPart : IdfComponent
    {
        public ElectricalPart()
        {
            // The base constructor runs first and leaves CompType at its default; this line then
            // overwrites it.
            CompType = ComponentType.ELECTRICAL;
        }
    }

    public class MechanicalPart : IdfComponent
    {
        public MechanicalPart()
        {
            CompType = ComponentType.MECHANICAL;
        }
    }

    public class IdfComponent : Idf_BaseEntity
    {
        public enum ComponentType
        {
            MECHANICAL,
            ELECTRICAL
        }
        /// <summary>
        /// Not set in the constructor, so it holds MECHANICAL (value 0) until a subclass or caller
        /// changes it.
        /// </summary>
        private ComponentType m_componentType;

        private string m_partName;
        private string m_type;
        private Shape m_mntShape;
        private Shape m_oppShape;
        private Properties m_properties;
        private IList<Pin> m_pins;
        private IList<Annotation> m_annos;
        private string m_units;
        /// <summary>
        /// m_properties and m_scale are also left out of the constructor, so they default to null
        /// and 0.0 like the other fields.
        /// </summary>
        private double m_scale;

        public IdfComponent()
        {
            m_partName = null;
            m_type = null;
            m_mntShape = null;
            m_oppShape = null;
            m_pins = null;
            m_annos = null;
            m_units = null;
        }

        public ComponentType CompType
        {
            get { return m_componentType; }
            set { m_componentType = value; }
        }
        public string PartName
        {
            get { return m_partName; }
            set { m_partName = value; }
        }
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// The property named Shape reads and writes the m_mntShape field; OppShape uses the
        /// separate m_oppShape field.
        /// </summary>
        public Shape Shape
        {
            get { return m_mntShape; }
            set { m_mntShape = value; }
        }
        public Shape OppShape
        {
            get { return m_oppShape; }
            set { m_oppShape = value; }
        }
        public Properties Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }
        public IList<Pin> Pins
        {
            get { return m_pins; }
            set { m_pins = value; }
        }
        public IList<Annotation> Annos
        {
            get { return m_annos; }
            set { m_annos = value; }
        }
        public string Units
        {
            get { return m_units; }
            set { m_units = value; }
        }
        public double Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }
    }
}
