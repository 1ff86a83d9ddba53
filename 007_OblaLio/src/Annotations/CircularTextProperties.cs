/*
 * Holds the settings for text laid out along a circle: a type, a radius, a center point, a
 * bounding outline built up box by box, and a flat flag. One shared NotCircular instance stands
 * for "not circular". Every setter and mutator checks for that instance first and does nothing on
 * it, so the shared object keeps its defaults. Only type and radius are serialized; outline, flat
 * and center are NonSerialized.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    [Serializable]
    public sealed class CircularTextProperties : ICircularTextProperties
    {
        /// <summary>
        /// Shared sentinel. TextProperties stores null in its place and hands it out when no
        /// circular settings exist, so it must stay unchanged.
        /// </summary>
        private static readonly CircularTextProperties notCircular = new CircularTextProperties();

        public static ICircularTextProperties NotCircular { get { return notCircular; } }

        private ExtensibleEnum<CircularTextType> type = CircularTextType.None;

        private double radius =  0;
        
        [NonSerialized]
        Box outline;

        [NonSerialized]
        bool flat = false;

        [NonSerialized]
        Point3D center;

        public CircularTextProperties()
        {
        }

        public CircularTextProperties(CircularTextProperties other)
        {
            this.type = other.type;
            this.radius = other.radius;
            this.outline = other.outline;
            this.center = other.center;
        }

        /// <summary>
        /// Builds from any implementation, as TextProperties does when it copies settings that are
        /// not the sentinel. Flat is not copied and stays false.
        /// </summary>
        public CircularTextProperties(ICircularTextProperties other)
        {
            this.type = other.Type;
            this.radius = other.Radius;
            this.outline = other.BoxOutline;
            this.center = other.Center;
        }

        public CircularTextType Type
        {
            get { return this.type; }
            set
            {
                if (this != notCircular)
                {
                    this.type = value;
                    // Setting the type back to None also clears flat.
                    if (this.type == CircularTextType.None)
                    {
                        this.flat = false;
                    }
                }
            }
        }

        public double Radius
        {
            get { return this.radius; }
            set
            {
                if (this != notCircular)
                {
                    this.radius = value;
                }
            }
        }

        public void EraseBoxOutline()
        {
            if (this != notCircular)
            {
                this.outline = default(Box);
            }
        }

        public Box BoxOutline
        {
            get { return this.outline; }
        }

        public void AddToBoxOutline(Box box)
        {
            if (this != notCircular)
            {
                // Combines the box into the outline with Box's + operator. After EraseBoxOutline
                // the outline starts again from default(Box).
                this.outline += box;
            }
        }

        public bool Flat
        {
            get { return this.flat; }
            set
            {
                if (this != notCircular)
                {
                    if (this.flat != value)
                    {
                        this.flat = value;
                    }
                }
            }
        }

        public Point3D Center
        {
            get { return this.center; }
            set
            {
                if (this != notCircular)
                {
                    this.center = value;
                }
            }
        }



    }

}
