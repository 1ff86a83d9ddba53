using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject.V2
{
    /// <summary>
    /// Writes script objects, smart variables and command infos into an XML document and reads them
    /// back. Each value is one element named after its kind, with its data text as content; an object
    /// is an element holding the values its Serialize call added, under its type name; a collection
    /// is a list element. Guids that stand in IdMap are written as their number in the map.
    /// </summary>
    public class ScriptObjectSerializer : IScriptObjectSerializerContext
    {
        const string RootName = "ScriptObjects";
        const string ObjectName = "Object";
        const string ListName = "List";
        const string TypeAttribute = "Type";

        static readonly Dictionary<string, Type> _customTypes = new Dictionary<string, Type>();

        readonly XmlDocument _doc = new XmlDocument();
        readonly Stack<XmlElement> _parents = new Stack<XmlElement>();

        public ScriptObjectSerializer()
        {
            XmlElement root = _doc.CreateElement(RootName);
            root.SetAttribute("Version", Version.ToString(CultureInfo.InvariantCulture));
            _doc.AppendChild(root);
            _parents.Push(root);
        }

        /// <summary>
        /// Lets characteristics that add-ins bring be read back: they are written under their
        /// serialize name, and that name is resolved to their type.
        /// </summary>
        public static void AddCustomCharacteristic(ICustomRefineCharacteristic characteristic)
        {
            if (characteristic == null)
            {
                return;
            }
            lock (_customTypes)
            {
                _customTypes[characteristic.SerializeName ?? characteristic.GetType().FullName] = characteristic.GetType();
            }
        }

        public Dictionary<Guid, int> IdMap { get; set; }

        public int Version => 2;

        #region Data text

        public string ToDataText(int data) => data.ToString(CultureInfo.InvariantCulture);

        public string ToDataText(double data) => data.ToString("R", CultureInfo.InvariantCulture);

        public string ToDataText(float data) => data.ToString("R", CultureInfo.InvariantCulture);

        public string ToDataText(bool data) => data ? "true" : "false";

        public string ToDataText(string data) => data ?? string.Empty;

        public string ToDataText(Guid data)
        {
            if (IdMap != null && IdMap.TryGetValue(data, out int index))
            {
                return ToDataText(index);
            }
            return data.ToString("D");
        }

        public string ToDataText(ObjectId data) => data.ToString(CultureInfo.InvariantCulture);

        public string ToDataText(Point3D data) => Join(data.X, data.Y, data.Z);

        public string ToDataText(Direction data) => Join(data.X, data.Y, data.Z);

        public string ToDataText(Plane data)
        {
            return Join(data.Origin.X, data.Origin.Y, data.Origin.Z,
                        data.DirX.X, data.DirX.Y, data.DirX.Z,
                        data.DirY.X, data.DirY.Y, data.DirY.Z);
        }

        public string ToDataText(Matrix data)
        {
            var values = new double[16];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    values[i * 4 + j] = data[i, j];
                }
            }
            return Join(values);
        }

        public int FromDataTextInt(string data) => int.Parse(data, CultureInfo.InvariantCulture);

        public double FromDataTextDouble(string data) => double.Parse(data, CultureInfo.InvariantCulture);

        public float FromDataTextFloat(string data) => float.Parse(data, CultureInfo.InvariantCulture);

        public bool FromDataTextBool(string data) => bool.Parse(data);

        public string FromDataTextString(string data) => data;

        public Guid FromDataTextGuid(string data)
        {
            data = data.Trim();
            if (IdMap != null && int.TryParse(data, NumberStyles.Integer, CultureInfo.InvariantCulture, out int index))
            {
                foreach (var pair in IdMap)
                {
                    if (pair.Value == index)
                    {
                        return pair.Key;
                    }
                }
            }
            return Guid.Parse(data);
        }

        public Point3D FromDataTextPoint(string data)
        {
            double[] v = Split(data, 3);
            return new Point3D(v[0], v[1], v[2]);
        }

        public Direction FromDataTextDirection(string data)
        {
            double[] v = Split(data, 3);
            return new Direction(v[0], v[1], v[2]);
        }

        public ObjectId FromDataTextId(string data)
        {
            string[] parts = data.Trim().Split(':');
            if (parts.Length == 1)
            {
                return new ObjectId(0, int.Parse(parts[0], CultureInfo.InvariantCulture));
            }
            return new ObjectId(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        public Plane FromDataTextPlane(string data)
        {
            double[] v = Split(data, 9);
            return new Plane(new Point3D(v[0], v[1], v[2]), new Direction(v[3], v[4], v[5]), new Direction(v[6], v[7], v[8]));
        }

        public Matrix FromDataTextMatrix(string data)
        {
            return Matrix.Create(Split(data, 16));
        }

        static string Join(params double[] values)
        {
            return string.Join(",", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        static double[] Split(string data, int count)
        {
            double[] values = data.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (values.Length != count)
            {
                throw new SerializationException($"Expected {count} numbers, found {values.Length}: {data}");
            }
            return values;
        }

        #endregion

        #region Writing

        void Add(string name, string text)
        {
            XmlElement element = _doc.CreateElement(name);
            element.InnerText = text;
            _parents.Peek().AppendChild(element);
        }

        public void AddData(int data) => Add("Int", ToDataText(data));

        public void AddData(double data) => Add("Double", ToDataText(data));

        public void AddData(float data) => Add("Float", ToDataText(data));

        public void AddData(string data)
        {
            if (data == null)
            {
                _parents.Peek().AppendChild(_doc.CreateElement("Null"));
                return;
            }
            Add("String", ToDataText(data));
        }

        public void AddData(bool data) => Add("Bool", ToDataText(data));

        public void AddData(Guid data) => Add("Guid", ToDataText(data));

        public void AddData(Point3D data) => Add("Point", ToDataText(data));

        public void AddData(Direction data) => Add("Direction", ToDataText(data));

        public void AddData(ObjectId data) => Add("Id", ToDataText(data));

        public void AddData(Plane data) => Add("Plane", ToDataText(data));

        public void AddData(Matrix data) => Add("Matrix", ToDataText(data));

        public void AddData(ICollection<string> data)
        {
            XmlElement list = _doc.CreateElement(ListName);
            _parents.Peek().AppendChild(list);
            _parents.Push(list);
            try
            {
                foreach (string item in data ?? Enumerable.Empty<string>())
                {
                    AddData(item);
                }
            }
            finally
            {
                _parents.Pop();
            }
        }

        public void AddData(IObjectSerializable data)
        {
            if (data == null)
            {
                _parents.Peek().AppendChild(_doc.CreateElement("Null"));
                return;
            }
            XmlElement element = _doc.CreateElement(ObjectName);
            element.SetAttribute(TypeAttribute, GetTypeName(data.GetType()));
            _parents.Peek().AppendChild(element);
            _parents.Push(element);
            try
            {
                data.Serialize(this);
            }
            finally
            {
                _parents.Pop();
            }
        }

        public void AddData(ICollection<IObjectSerializable> data)
        {
            XmlElement list = _doc.CreateElement(ListName);
            _parents.Peek().AppendChild(list);
            _parents.Push(list);
            try
            {
                foreach (IObjectSerializable item in data ?? Enumerable.Empty<IObjectSerializable>())
                {
                    AddData(item);
                }
            }
            finally
            {
                _parents.Pop();
            }
        }

        public XmlDocument GetDoc()
        {
            return _doc;
        }

        static string GetTypeName(Type type)
        {
            lock (_customTypes)
            {
                foreach (var pair in _customTypes)
                {
                    if (pair.Value == type)
                    {
                        return pair.Key;
                    }
                }
            }
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        static Type ResolveType(string name)
        {
            lock (_customTypes)
            {
                if (_customTypes.TryGetValue(name, out Type custom))
                {
                    return custom;
                }
            }
            Type type = Type.GetType(name, false);
            if (type != null)
            {
                return type;
            }
            string fullName = name.Split(',')[0].Trim();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }
            throw new SerializationException("Unknown script object type: " + name);
        }

        #endregion

        #region Reading

        /// <summary>
        /// Reads back one element written by AddData: a value of its kind, a list of the values it
        /// holds, or an object built from the values its Serialize call wrote, passed in that order to
        /// the constructor of its type that takes them.
        /// </summary>
        public object Parse(XmlNode nod)
        {
            if (nod == null)
            {
                throw new ArgumentNullException(nameof(nod));
            }
            if (nod.Name == RootName)
            {
                return ParseChildren(nod);
            }
            string text = nod.InnerText;
            switch (nod.Name)
            {
                case "Null":
                    return null;
                case "Int":
                    return FromDataTextInt(text);
                case "Double":
                    return FromDataTextDouble(text);
                case "Float":
                    return FromDataTextFloat(text);
                case "Bool":
                    return FromDataTextBool(text);
                case "String":
                    return FromDataTextString(text);
                case "Guid":
                    return FromDataTextGuid(text);
                case "Point":
                    return FromDataTextPoint(text);
                case "Direction":
                    return FromDataTextDirection(text);
                case "Id":
                    return FromDataTextId(text);
                case "Plane":
                    return FromDataTextPlane(text);
                case "Matrix":
                    return FromDataTextMatrix(text);
                case ListName:
                    return ParseChildren(nod);
                case ObjectName:
                    return ParseObject(nod);
                default:
                    throw new SerializationException("Unknown element: " + nod.Name);
            }
        }

        object ParseChildren(XmlNode nod)
        {
            List<object> items = nod.ChildNodes.OfType<XmlElement>().Select(child => Parse(child)).ToList();
            if (items.Count > 0 && items.All(item => item is IObjectSerializable))
            {
                return items.Cast<IObjectSerializable>().ToList();
            }
            if (items.Count > 0 && items.All(item => item is string))
            {
                return items.Cast<string>().ToList();
            }
            return items;
        }

        object ParseObject(XmlNode nod)
        {
            Type type = ResolveType(((XmlElement)nod).GetAttribute(TypeAttribute));
            object[] values = nod.ChildNodes.OfType<XmlElement>().Select(child => Parse(child)).ToArray();
            foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length != values.Length)
                {
                    continue;
                }
                bool fits = true;
                for (int i = 0; i < parameters.Length && fits; i++)
                {
                    Type parameterType = parameters[i].ParameterType;
                    fits = values[i] == null
                        ? !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null
                        : parameterType.IsInstanceOfType(values[i]);
                }
                if (fits)
                {
                    return constructor.Invoke(values);
                }
            }
            throw new SerializationException($"{type.FullName} has no constructor taking its {values.Length} serialized values");
        }

        #endregion

        public void Dispose()
        {
            _parents.Clear();
        }
    }
}
