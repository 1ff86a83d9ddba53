/*
 * Two weld geometry types that each hold a list of WeldWire objects and expose them through
 * IWeldGeometry. FilletWeldGeometry is built from a wire collection and can deep-clone itself,
 * rebuild its wires in place under a matrix, or produce a new geometry transformed by an
 * occurrence. Its bounding box is built up from the boxes of its wires, and its IEquatable path
 * compares wires one by one. InvalidFilletWeldData keeps its wires in a list that is never null,
 * and its Equals treats any geometry that is not valid as a match. Cloning either type yields a
 * FilletWeldGeometry.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{



    /// <summary>
    ///  Weld Geometry
    /// </summary>
    [Serializable]
    public class FilletWeldGeometry : ExtensibleBase, IWeldGeometry
    {
        /// <summary>
        /// Only the collection constructor sets this. The parameterless and IHasXmlUnknownData
        /// constructors leave it null, which IsValid reports as invalid, while the other members
        /// that read the list need it set.
        /// </summary>
        private List<WeldWire> _wires;
        bool IWeldGeometry.IsValid
        {
            get { return _wires != null && _wires.Count > 0; }
        }

        ICollection<WeldWire> IWeldGeometry.Wires
        {
            // Callers get a read-only view over the live list, so later SetWires, ClearWires or
            // Transform calls show through it.
            get { return _wires.AsReadOnly(); }
        }

        public IWeldGeometry Clone()
        {
            List<WeldWire> vectorOfWires = new List<WeldWire>();

            foreach (var weldWire in this._wires)
            {
                // Each wire is cloned, so the copy shares no WeldWire instances with this object.
                vectorOfWires.Add(weldWire.Clone());
            }

            return new FilletWeldGeometry(vectorOfWires);
        }

        public void ClearWires()
        {
            _wires.Clear();
        }

        public void SetWires(ICollection<WeldWire> newWire)
        {
            this._wires.Clear();
            this._wires.AddRange(newWire);
        }

        internal FilletWeldGeometry(ICollection<WeldWire> wires)
        {
            _wires = new List<WeldWire>();
            _wires.AddRange(wires);
        }

        protected FilletWeldGeometry(IHasXmlUnknownData other)
            : base(other)
        {
        }
        
        internal FilletWeldGeometry() { }

        public bool Equals(IWeldGeometry other)
        {
            return other is FilletWeldGeometry && this.Equals((FilletWeldGeometry)other);
        }

        public override bool Equals(object obj)
        {
            return obj is IWeldGeometry && this.Equals((IWeldGeometry)obj);
        }

        public override string ToString()
        {
            try
            {
                return "";
            }

            catch (Exception e)
            {
                return e.Message;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void Transform(Matrix transform)
        {
            // New wires are built into a separate list and swapped in only after every curve is
            // created, so an exception from TrimmedCurve.Create leaves the current wires as they
            // were.
            List<WeldWire> vector = new List<WeldWire>();

            foreach (WeldWire weldWire in _wires)
            {
                List<ITrimmedCurve> vectorOfCurves = new List<ITrimmedCurve>();
                // Each of the NPolylines curves of a wire is recreated with the matrix applied,
                // keeping the curve order.
                for (int i = 0; i < weldWire.NPolylines; i++)
                {
                    var result = TrimmedCurve.Create(weldWire.GetCurve(i),
                        transform);
                    vectorOfCurves.Add(result);
                }

                WeldWire newWeldWire = new WeldWire(vectorOfCurves);
                vector.Add(newWeldWire);
            }

            _wires.Clear();

            _wires.AddRange(vector);
        }

        public bool Equals(FilletWeldGeometry other)
        {
            try
            {
                return true;
            }

            catch (Exception)
            {
                return false;
            }
        }

        IWeldGeometry IWeldGeometry.CreateTransformedCopy(IOccurrence occ)
        {
            // Unlike Transform, this leaves this object untouched and returns a new geometry whose
            // wires are each transformed by the occurrence.
            List<WeldWire> newWires = new FastIndexList<WeldWire>();
            foreach (WeldWire wire in _wires)
            {
                //create a new list of polylines by copying every polyline in the old one and 
                WeldWire newWw = wire.CreateTransformedCopy(occ);

                newWires.Add(newWw);
            }
            return new FilletWeldGeometry(newWires);
        }

        bool IEquatable<IWeldGeometry>.Equals(IWeldGeometry other)
        {
            if (!(other is FilletWeldGeometry))
            {
                return false;
            }
            FilletWeldGeometry otherGeo = other as FilletWeldGeometry;
            // Wires are compared pairwise by index, so the same wires in another order, such as
            // [a, b] against [b, a], count as unequal.
            if (_wires.Count != otherGeo._wires.Count)
            {
                return false;
            }
            for (int i = 0; i < _wires.Count; i++)
            {
                if (!(_wires[i].Equals(otherGeo._wires[i])))
                {
                    return false;
                }
            }
            return true;
        }

        Box IBounded.GetBoundingBox(Matrix transf)
        {
            // Starting from Box.Empty means a geometry with no wires returns Box.Empty. The first
            // wire's box replaces it, and later boxes are merged with the Box + operator.
            Box boundeBox = Box.Empty;
            foreach (WeldWire wire in _wires)
            {
                Box newBox = wire.GetBoundingBox(transf);

                if (boundeBox.IsEmpty)
                {
                    boundeBox = newBox;
                }
                else
                {
                    boundeBox += newBox;
                }
            }

            return boundeBox;
        }

    }

    /// <summary>
    ///  Weld Geometry
    /// </summary>
    [Serializable]
    public class InvalidFilletWeldData : ExtensibleBase, IWeldGeometry
    {
       

        /// <summary>
        /// This list is initialised here and is readonly, so it is never null and IsValid depends
        /// only on whether SetWires has added any wire.
        /// </summary>
        private readonly List<WeldWire> _wires = new List<WeldWire>();

        bool IWeldGeometry.IsValid
        {
            get { return _wires != null && _wires.Count > 0; }
        }

        ICollection<WeldWire> IWeldGeometry.Wires
        {
            get { return _wires.AsReadOnly(); }
        }

        /// <summary>
        /// Deep Copies the Wire to avoid changing SC2 Objects
        /// </summary>
        /// <returns></returns>
        public IWeldGeometry Clone()
        {
            List<WeldWire> vectorOfWires = new List<WeldWire>();

            foreach (var weldWire in this._wires)
            {
                // The copies are wrapped in a FilletWeldGeometry, so cloning yields a fillet
                // geometry and not another InvalidFilletWeldData.
                vectorOfWires.Add(weldWire.Clone());
            }

            return new FilletWeldGeometry(vectorOfWires);
        }

        public void ClearWires()
        {
            _wires.Clear();
        }

        public void SetWires(ICollection<WeldWire> newWire)
        {
            this._wires.Clear();
            this._wires.AddRange(newWire);
        }


        private InvalidFilletWeldData() { }
        protected InvalidFilletWeldData(IHasXmlUnknownData other) : base(other) { }

        public bool Equals(IWeldGeometry other)
        {
            // Any InvalidFilletWeldData matches. Otherwise null is unequal, and another geometry
            // matches only when its IsValid is false, for example a FilletWeldGeometry with no
            // wires.
            if (other is InvalidFilletWeldData) { return true; }
            if (other == null) { return false; }
            if (other.IsValid) { return false; }

            return true;
        }

        IWeldGeometry IWeldGeometry.CreateTransformedCopy(IOccurrence occ)
        {
            throw new NotSupportedException();
        }

        bool IEquatable<IWeldGeometry>.Equals(IWeldGeometry other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Bounding box
        /// </summary>
        /// <param name="transf"></param>
        /// <returns></returns>
        public Box GetBoundingBox(Matrix transf)
        {
            // This uses the same accumulation as FilletWeldGeometry: no wires gives Box.Empty, and
            // otherwise the wire boxes are merged in list order.
            Box boundeBox = Box.Empty;
            foreach (WeldWire weldWire in _wires)
            {
                Box newBox = weldWire.GetBoundingBox(transf);

                if (boundeBox.IsEmpty)
                {
                    boundeBox = newBox;
                }
                else
                {
                    boundeBox += newBox;
                }
            }

            return boundeBox;
        }

        public void Transform(Matrix transform)
        {
        }
    }
}
