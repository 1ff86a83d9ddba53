/*
 * Declares a disposable, versioned context for converting values to and from text within an XML
 * document. Each supported value type has a ToDataText formatter, a FromDataText parser and an
 * AddData method, while Parse and GetDoc work with XmlNode and XmlDocument. IdMap maps Guids to
 * ints and is settable.
 */
using System.Xml;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
    /// <summary>
    /// Because it extends IDisposable, an instance can be scoped with a using statement.
    /// </summary>
    public interface ISerializerContext : System.IDisposable {
        System.Collections.Generic.Dictionary<System.Guid, int> IdMap { get; set; }

        /// <summary>
        /// Every ToDataText overload has a FromDataText counterpart for the same type, eleven in
        /// all.
        /// </summary>
        string ToDataText(int data);
        string ToDataText(double data);
        string ToDataText(float data);
        string ToDataText(bool data);
        string ToDataText(string data);
        string ToDataText(System.Guid data);
        string ToDataText(ObjectId data);
        string ToDataText(Point3D data);
        string ToDataText(Direction data);
        string ToDataText(Plane data);
        string ToDataText(Matrix data);

        int  FromDataTextInt(string data);
        double  FromDataTextDouble(string data);
        float  FromDataTextFloat(string data);
        bool  FromDataTextBool(string data);
        string  FromDataTextString(string data);
        System.Guid  FromDataTextGuid(string data);
        Point3D  FromDataTextPoint(string data);
        Direction  FromDataTextDirection(string data);
        ObjectId  FromDataTextId(string data);
        Plane  FromDataTextPlane(string data);
        Matrix  FromDataTextMatrix(string data);

        void AddData(int data);
        void AddData(double data);
        void AddData(float data);
        void AddData(string data);
        void AddData(bool data);
        void AddData(System.Guid data);
        void AddData(Point3D data);
        void AddData(Direction data);
        void AddData(ObjectId data);
        void AddData(Plane data);
        void AddData(Matrix data);
        /// <summary>
        /// The string collection is the only AddData type with no ToDataText or FromDataText
        /// counterpart.
        /// </summary>
        void AddData(System.Collections.Generic.ICollection<string> data);

        object Parse(XmlNode nod);
        XmlDocument GetDoc();

        int Version { get; }
    }
}
