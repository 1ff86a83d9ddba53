/*
 * Wraps a script smart variable in a dynamic object, so scripts can use it both as a selection and
 * as the item it holds. The constructor reads the item's declared type and, for custom objects,
 * finds a generic CustomWrapper type, caching it in a static map keyed by type name. It also
 * registers synthetic properties taken from the master's first face or curve shape characteristic,
 * and a Volume property for bodies. Dynamic get, set and invoke calls are resolved against the
 * item in a fixed order: synthetic properties, custom-object fields, methods, document-namespace
 * extension methods, then properties. Selection operations build a fresh Selection from the
 * current item on every access.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using IronPython.Runtime.Types;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Scripting;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Api.V18.Scripting.Internal
{
  using Api = global::OblaLio.Api;
  public class SmartVariableWrapper : DynamicObject, ISelection, IScriptSelection, IScriptSelectionBase, ITypeResolver, IDynamicTypeResolver, ITypeWrapperResolver, ISmartVariableWrapper, IScriptEvaluationSelection
  {
    /// <summary>
    /// Item is read again on every member access, so the wrapper always reflects the variable's
    /// current value.
    /// </summary>
    private readonly IScriptSmartVariable _scriptSmartVariable;
    private readonly IDocumentNamespace _documentNamespace;
    /// <summary>
    /// Declared type of the Item member, as reported by the variable's own type resolver; the
    /// as-cast leaves it null if the resolver returns a member that is not a Type.
    /// </summary>
    private readonly Type _itemType;
    /// <summary>
    /// Set only during construction, and only for a custom object whose CLR type is found; GetItem
    /// and InnerTypes both behave differently when it is null.
    /// </summary>
    private Type _wrapperType;
    /// <summary>
    /// Filled once in the constructor with at most one face entry, one curve entry and Volume. The
    /// names in those groups never overlap, so none of the Add calls can collide.
    /// </summary>
    private readonly Dictionary<string, CustomProperty> _customProperties = new Dictionary<string, CustomProperty>();

    public SmartVariableWrapper(IScriptSmartVariable scriptSmartVariable, IDocumentNamespace documentNamespace)
    {
      _scriptSmartVariable = scriptSmartVariable;
      _documentNamespace = documentNamespace;
      // Later code needs this declared type even when Item is currently null.
      _itemType = ((ITypeResolver) _scriptSmartVariable).GetMemberType("Item") as Type;
      // A wrapper type is sought only if an item exists at construction; if the item is null then,
      // _wrapperType stays null for the life of this instance.
      if (typeof (ICustomObject).IsAssignableFrom(_itemType) && _scriptSmartVariable.Item != null)
        FindWrapperType(_scriptSmartVariable.Item);

      // Maps every refine characteristic to a face characteristic, unwrapping a proxy one level;
      // all others map to null. The FirstOrDefault below then selects the first non-null entry.
      var source = _scriptSmartVariable.OccurrenceSmartVariable.Master.RefineCharacteristics.Select(o =>
      {
        if (o is IFaceShapeCharacteristic faceShapeCharacteristic)
          return faceShapeCharacteristic;
        if (o is ICharacteristicProxy characteristicProxy && characteristicProxy.Inner is IFaceShapeCharacteristic inner)
          return inner;
        return null;
      });
      Func<IFaceShapeCharacteristic, bool> func = p => p != null;
      IFaceShapeCharacteristic faceShapeCharacteristic1 = source.FirstOrDefault(func);
      if (faceShapeCharacteristic1 != null)
      {
        // Only the first face characteristic decides the property. For example, a Cylinder adds
        // "Cylinder" with return type Cylinder, reflected on IDesignFace. Other adds nothing, and
        // an unlisted enum value throws, which aborts construction.
        switch (faceShapeCharacteristic1.SurfaceType)
        {
          case OblaLio.Geometry.SurfaceType.Plane:
            _customProperties.Add("Plane", new ShapePropertyInfo("Plane", typeof(Api.V18.Geometry.Plane), typeof (IDesignFace)));
            break;
          case OblaLio.Geometry.SurfaceType.Cylinder:
            _customProperties.Add("Cylinder", new ShapePropertyInfo("Cylinder", typeof(OblaLio.Geometry.Cylinder), typeof (IDesignFace)));
            break;
          case OblaLio.Geometry.SurfaceType.Cone:
            _customProperties.Add("Cone", new ShapePropertyInfo("Cone", typeof(OblaLio.Geometry.Cone), typeof (IDesignFace)));
            break;
          case OblaLio.Geometry.SurfaceType.Sphere:
            _customProperties.Add("Sphere", new ShapePropertyInfo("Sphere", typeof(OblaLio.Geometry.Sphere), typeof (IDesignFace)));
            break;
          case OblaLio.Geometry.SurfaceType.Torus:
            _customProperties.Add("Torus", new ShapePropertyInfo("Torus", typeof(OblaLio.Geometry.Torus), typeof (IDesignFace)));
            break;
          case OblaLio.Geometry.SurfaceType.Other:
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }

      var source1 = _scriptSmartVariable.OccurrenceSmartVariable.Master.RefineCharacteristics.Select(o =>
      {
        if (o is ICurveShapeCharacteristic curveShapeCharacteristic)
          return curveShapeCharacteristic;
        return o is ICharacteristicProxy characteristicProxy && characteristicProxy.Inner is ICurveShapeCharacteristic inner ? inner : null;
      });
      Func<ICurveShapeCharacteristic, bool> func1 = p => p != null;
      ICurveShapeCharacteristic curveShapeCharacteristic1 = source1.FirstOrDefault(func1);
      if (curveShapeCharacteristic1 != null)
      {
        // Procedural and Helix curves both register under the name "Curve"; they differ only in
        // the return type they report to type resolution.
        switch (curveShapeCharacteristic1.CurveType)
        {
          case OblaLio.Geometry.CurveType.Line:
            _customProperties.Add("Line", new ShapePropertyInfo("Line", typeof(OblaLio.Api.V18.Geometry.Line), typeof (IDesignEdge)));
            break;
          case OblaLio.Geometry.CurveType.Circle:
            _customProperties.Add("Circle", new ShapePropertyInfo("Circle", typeof(OblaLio.Api.V18.Geometry.Circle), typeof (IDesignEdge)));
            break;
          case OblaLio.Geometry.CurveType.Ellipse:
            _customProperties.Add("Ellipse", new ShapePropertyInfo("Ellipse", typeof(OblaLio.Api.V18.Geometry.Ellipse), typeof (IDesignEdge)));
            break;
          case OblaLio.Geometry.CurveType.Spline:
            _customProperties.Add("Spline", new ShapePropertyInfo("Spline", typeof(OblaLio.Api.V18.Geometry.NurbsCurve), typeof (IDesignEdge)));
            break;
          case OblaLio.Geometry.CurveType.Procedural:
            _customProperties.Add("Curve", new ShapePropertyInfo("Curve", typeof(OblaLio.Api.V18.Geometry.ProceduralCurve), typeof (IDesignEdge)));
            break;
          case OblaLio.Geometry.CurveType.Helix:
            _customProperties.Add("Curve", new ShapePropertyInfo("Curve", typeof(OblaLio.Api.V18.Geometry.Helix), typeof (IDesignEdge)));
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }

      // IsAssignableFrom returns false for a null type, so Volume is skipped when _itemType could
      // not be resolved.
      if (!typeof (IDesignBody).IsAssignableFrom(_itemType))
        return;
      _customProperties.Add("Volume", new VolumePropertyInfo("Volume", typeof(double), typeof (IDesignBody)));
    }

    /// <summary>
    /// A new selection is built on each access. A null item, or one that is neither a doc object
    /// nor a doc-object collection, throws EmptySelectionException, so Items, GetItems, SetActive
    /// and IsValid all throw in that case.
    /// </summary>
    public ISelection Selection
    {
      get
      {
        dynamic obj = _scriptSmartVariable.Item;
        if (obj == null)
          throw new EmptySelectionException();
        if (obj is IDocObject)
          return OblaLio.Api.V18.Scripting.Selection.Selection.Create(obj as IDocObject);
        if (obj is ICollection<IDocObject>)
          return OblaLio.Api.V18.Scripting.Selection.Selection.Create(obj as ICollection<IDocObject>);
        throw new EmptySelectionException();
      }
    }

    public IScriptSmartVariable SmartVariable => _scriptSmartVariable;

    public ICollection<IDocObject> Items => Selection.Items;

    public ICollection<T> GetItems<T>()
    {
      return Selection.GetItems<T>();
    }

    public void SetActive()
    {
      Selection.SetActive();
    }

    public void AddToActive()
    {
      // The read, merge and write-back all run in a single main-thread delegate. The HashSet keeps
      // the existing window selection and drops evaluations already present.
      UserInterface.ScriptHelper.ExecuteScriptOnMainThread((Task) (() =>
      {
        HashSet<IEvaluation> evaluationSet = new HashSet<IEvaluation>(UserInterface.InteractionWindow.ActiveWindow.RootContext.Selection);
        evaluationSet.UnionWith(SelectionMethods.GetEvaluations(this));
        UserInterface.InteractionWindow.ActiveWindow.RootContext.Selection = evaluationSet;
      }));
    }

    public bool IsValid()
    {
      return Selection.IsValid();
    }

    /// <summary>
    /// Returns the custom wrapper when one applies; otherwise the raw item. The raw item is also
    /// returned if GetWrapper is missing, returns null or throws.
    /// </summary>
    private dynamic GetItem()
    {
      dynamic obj = _scriptSmartVariable.Item;
      if (obj == null || _wrapperType == null)
        return obj;
      try
      {
        return _wrapperType.GetMethod("GetWrapper", BindingFlags.Static | BindingFlags.Public)?.Invoke(null, new object[] {obj}) ?? obj;
      }
      catch (Exception)
      {
        return obj;
      }
    }

    /// <summary>
    /// Cache hits skip the assembly scan. On a miss, each loaded assembly is asked for the type by
    /// name, errors from individual assemblies are ignored, and the first match is closed into
    /// CustomWrapper&lt;T&gt;. When nothing matches, nothing is cached, so the next construction
    /// scans again.
    /// </summary>
    private void FindWrapperType(ICustomObject obj)
    {
      Type type;
      if (_wrapperTypeMap.TryGetValue(obj.Type, out type))
      {
        _wrapperType = type;
      }
      else
      {
        foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
          try
          {
            Type type1 = assembly.GetType(obj.Type);
            if (type1 != null)
            {
              Type genericTypeDefinition = typeof (CustomWrapper<>);
              _wrapperType = genericTypeDefinition.MakeGenericType(type1);
              // The static cache is shared by every wrapper instance, so later variables holding
              // the same custom type reuse this result.
              _wrapperTypeMap[obj.Type] = _wrapperType;
              break;
            }
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Compares against the runtime type of the raw item, not the wrapper. For example, converting
    /// to IDocObject succeeds when the item implements it, and returns the item itself.
    /// </summary>
    public override bool TryConvert(ConvertBinder binder, out object result)
    {
      if (binder.Type.IsAssignableFrom(_scriptSmartVariable.Item.GetType()))
      {
        result = (object) _scriptSmartVariable.Item;
        return true;
      }

      result = null;
      return false;
    }

    /// <summary>
    /// Always returns two entries, with ISelection first. The second is the custom type wrapped by
    /// the wrapper type; or, with no wrapper, the item's runtime type when the state is Empty and
    /// an item exists; or else the declared item type, which may be null.
    /// </summary>
    public System.Type[] InnerTypes
    {
      get
      {
        List<System.Type> typeList = new List<System.Type> {typeof (ISelection)};
        if (_wrapperType != null)
        {
          typeList.Add(_wrapperType.GetGenericArguments().FirstOrDefault());
        }
        else
        {
          if (_scriptSmartVariable.State == SmartVariableState.Empty && _scriptSmartVariable.Item != null)
            typeList.Add(_scriptSmartVariable.Item.GetType());
          else
            typeList.Add(_itemType);
        }

        return typeList.ToArray();
      }
    }

    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      result = null;
      dynamic o = GetItem();
      if (o == null)
        return false;
      CustomProperty customProperty;
      // Synthetic properties apply only when the wrapped item is a doc object. A getter that
      // throws is reported as "member not found" rather than passed on.
      if (o is IDocObject && _customProperties.TryGetValue(binder.Name, out customProperty))
      {
        try
        {
          result = customProperty.GetValue(o);
        }
        catch (Exception ex)
        {
          return false;
        }

        return true;
      }

      var type = o.GetType() as Type;
      ICustomObject customObject1 = o as ICustomObject;
      if (customObject1 != null)
      {
        // A CustomObject is used directly, and a CustomObjectGeneral through its Master. Once
        // either exists, the field dictionary alone decides, so a missing field returns false
        // without falling through to methods or properties.
        CustomObject customObject2 = customObject1 as CustomObject ?? (customObject1 is CustomObjectGeneral ? (customObject1 as CustomObjectGeneral).Master : null);
        if (customObject2 != null)
          return customObject2.GetFields(string.Empty).TryGetValue(binder.Name, out result);
      }

      // Returns a callable instead of invoking, so the script can index it with type arguments
      // before calling. Both instance and static overloads are kept for trial.
      List<MethodInfo> methodInfoList = type?.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).Where((Func<MethodInfo, bool>) (m => m.Name == binder.Name)).ToList();
      if (methodInfoList != null && methodInfoList.Count > 0)
      {
        result = new MethodInvoker(methodInfoList, o);
        return true;
      }

      IDocumentNamespace documentNamespace = _documentNamespace;
      List<MethodInfo> extensionMethods;
      if (documentNamespace == null)
      {
        extensionMethods = null;
      }
      else
      {
        // Extension methods registered in the document namespace for the item's type are filtered
        // by name. The extension flag makes the invoker pass the item as the first argument.
        IDictionary<string, TypeDerivationContracts.Namespace.ExtensionMethodPair> methods = documentNamespace.GetExtensionMethods(type);
        extensionMethods = methods != null ? methods.Values
          .Select(e => e.Item2)
          .Where(m => m.Name == binder.Name)
          .ToList() : null;
      }

      List<MethodInfo> list = extensionMethods;
      if (list != null && list.Count > 0)
      {
        result = new MethodInvoker(list, o, true);
        return true;
      }

      // Only when no method or extension method matched are public properties consulted.
      var first = type?.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).FirstOrDefault(p => p.Name == binder.Name);
      if (first == null)
      {
        // When the item has no property of this name, the name "Item" still resolves to the raw
        // smart-variable item, so scripts can reach it even through a wrapper.
        if (base.TryGetMember(binder, out result))
          return true;
        if (binder.Name != "Item")
          return false;
        result = SmartVariable.Item;
        return true;
      }

      result = first.GetValue(o);
      return true;
    }

    /// <summary>
    /// Writes go to the wrapped item, the same object that member reads see.
    /// </summary>
    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
      dynamic smartVariableItem = GetItem();
      
      if (smartVariableItem == null)
        return base.TrySetMember(binder, value);
      ICustomObject customObject1 = smartVariableItem as ICustomObject;
      dynamic first;
      if (customObject1 != null)
      {
        CustomObject customObject2 = customObject1 as CustomObject ?? (customObject1 is CustomObjectGeneral ? (customObject1 as CustomObjectGeneral).Master : null);
        
        if (customObject2 != null)
        {
          var dict = customObject2.GetFields(string.Empty);
          // Only fields that already exist can be assigned. The whole dictionary is written back
          // through SetFields, because the change is made on the dictionary returned by GetFields.
          if (!dict.ContainsKey(binder.Name))
            return false;
          dict[binder.Name] = value;
          customObject2.SetFields(string.Empty, dict);
          return true;
        }
      }

      // Falls back to a public property setter. A missing property defers to the base class, so
      // the assignment is reported as unsupported.
      first = smartVariableItem.GetType().GetProperty(binder.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
      if (first == null)
        return base.TrySetMember(binder, value);
      first.SetValue(smartVariableItem, value);
      return true;
    }

    /// <summary>
    /// Works on the raw item, not on the custom wrapper that member gets use. An overloaded name is
    /// resolved by trying each overload in turn.
    /// </summary>
    public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
    {
      dynamic smartVariableItem = _scriptSmartVariable.Item;
      if (smartVariableItem == null)
        return base.TryInvokeMember(binder, args, out result);
      dynamic first;
      try
      {
        // GetMethod throws AmbiguousMatchException when several public methods share the name.
        // That case is handed to a MethodInvoker, which tries each overload.
        first = smartVariableItem.GetType().GetMethod(binder.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
      }
      catch (AmbiguousMatchException)
      {
        object item = smartVariableItem;
        List<MethodInfo> overloads = item.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).Where(m => m.Name == binder.Name).ToList();
        return new MethodInvoker(overloads, item).TryInvokeMember(binder, args, out result);
      }
      if (first == null)
        return base.TryInvokeMember(binder, args, out result);
      if (first.IsGenericMethod)
      {
        // The C# runtime binder exposes explicit generic type arguments only through this
        // interface property, read here by reflection. A binder without it leaves the generic
        // method unresolved, and the call falls back to the base class.
        IList<Type> diagnostic = binder.GetType().GetInterface("Microsoft.CSharp.RuntimeBinder.ICSharpInvokeOrInvokeMemberBinder")?.GetProperty("TypeArguments")?.GetValue(binder) as IList<Type>;

        if (diagnostic == null)
          return base.TryInvokeMember(binder, args, out result);
        first = first.MakeGenericMethod(((ICollection<Type>) diagnostic).ToArray());
      }

      // Exceptions thrown by the target arrive here wrapped by reflection in
      // TargetInvocationException, unlike the MethodInvoker path, which unwraps them.
      result = first.Invoke(smartVariableItem, args);
      return true;
    }

    /// <summary>
    /// Synthetic properties win over real members. Otherwise the first public member of that name
    /// on the wrapped item's runtime type is returned, or on the declared item type when there is
    /// no item.
    /// </summary>
    public System.Reflection.MemberInfo GetMemberType(string name)
    {
      CustomProperty customProperty;
      if (_customProperties.TryGetValue(name, out customProperty))
        return customProperty;
      Type type = GetItem()?.GetType() ?? _itemType;
      if (!(type != null))
        return null;
      return type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).FirstOrDefault(m => m.Name == name);
    }

    public bool HideOtherMembers => true;

    /// <summary>
    /// Only synthetic property names are listed; real item members are reached through
    /// GetMemberType.
    /// </summary>
    public ICollection<string> MemberNames => _customProperties.Keys;

    public ICollection<IEvaluation> Evaluations => SelectionMethods.GetEvaluations(this);

    /// <summary>
    /// Keyed by the custom object's type name; only successful lookups are stored.
    /// </summary>
    private static readonly Dictionary<string, Type> _wrapperTypeMap = new Dictionary<string, Type>();

    /// <summary>
    /// Callable returned for a method name. Indexing it (method[Type]) records generic type
    /// arguments from Python types; calling it tries each overload in order and returns the first
    /// whose arguments match.
    /// </summary>
    private class MethodInvoker : DynamicObject
    {
      private readonly IList<MethodInfo> _info;
      private readonly object _item;
      private readonly bool _extension;
      private List<System.Type> _typeArgs;

      public MethodInvoker(IList<MethodInfo> info, object item, bool extension = false)
      {
        _info = info;
        _item = item;
        _extension = extension;
      }

      /// <summary>
      /// Each indexing replaces any earlier type arguments. Only PythonType indexes are used; for
      /// example m[int] casts Python's int type to System.Type. Returning this lets the call follow
      /// the index.
      /// </summary>
      public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
      {
        _typeArgs = new List<System.Type>();
        foreach (object obj in indexes)
        {
          switch (obj)
          {
            case PythonType type:
              _typeArgs.Add((System.Type) type);
              break;
          }
        }

        result = this;
        return true;
      }

      public override bool TryInvoke(InvokeBinder binder, object[] args, out object result)
      {
        result = null;
        // Overloads are tried in the order reflection returned them. A failed match is swallowed,
        // while an exception thrown inside a method is passed on to the caller.
        foreach (MethodInfo methodInfo1 in _info)
        {
          MethodInfo methodInfo = methodInfo1;
          try
          {
            // Type arguments come from the most recent indexing. If that produces an exception
            // here, it is swallowed like any other mismatch, and the next overload is tried.
            if (methodInfo.IsGenericMethod)
              methodInfo = methodInfo.MakeGenericMethod(_typeArgs.ToArray());
            if (_extension)
            {
              List<object> objList = new List<object> {_item};
              objList.AddRange(args);
              result = methodInfo.Invoke(null, objList.ToArray());
            }
            else
              result = methodInfo.Invoke(_item, args);
            return true;
          }
          catch (TargetInvocationException ex) when (ex.InnerException != null)
          {
            // Rethrowing the inner exception keeps its original stack trace. An argument mismatch
            // raises ArgumentException instead, so it falls to the empty catch below.
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
          }
          catch (Exception ex)
          {
          }
        }

        return false;
      }

      /// <summary>
      /// Same trial order as TryInvoke. This path serves the wrapper's own TryInvokeMember when a
      /// method name is ambiguous.
      /// </summary>
      public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
      {
        result = null;
        foreach (MethodInfo methodInfo1 in _info)
        {
          MethodInfo methodInfo = methodInfo1;
          try
          {
            if (methodInfo.IsGenericMethod)
              methodInfo = methodInfo.MakeGenericMethod(_typeArgs.ToArray());
            if (_extension)
            {
              List<object> objList = new List<object> { _item };
              objList.AddRange(args);
              result = methodInfo.Invoke(null, objList.ToArray());
            }
            else
              result = methodInfo.Invoke(_item, args);
            return true;
          }
          catch (TargetInvocationException ex) when (ex.InnerException != null)
          {
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
          }
          catch (Exception ex)
          {
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Describes a synthetic property to type resolution as a read-only PropertyInfo whose
    /// declaring and reflected type are both the given interface. The reflection GetValue and
    /// SetValue do nothing, so the real value comes only from the one-argument GetValue.
    /// </summary>
    private abstract class CustomProperty : System.Reflection.PropertyInfo
    {
      private readonly string _name;
      private readonly System.Type _returnType;
      private readonly System.Type _reflectedType;

      public CustomProperty(string name, System.Type returnType, System.Type reflectedType)
      {
        _name = name;
        _returnType = returnType;
        _reflectedType = reflectedType;
      }

      public override object[] GetCustomAttributes(bool inherit)
      {
        return new object[0];
      }

      public override bool IsDefined(System.Type attributeType, bool inherit)
      {
        return false;
      }

      public override object GetValue(
        object obj,
        BindingFlags invokeAttr,
        Binder binder,
        object[] index,
        CultureInfo culture)
      {
        return null;
      }

      public override void SetValue(
        object obj,
        object value,
        BindingFlags invokeAttr,
        Binder binder,
        object[] index,
        CultureInfo culture)
      {
      }

      public override MethodInfo[] GetAccessors(bool nonPublic)
      {
        return new MethodInfo[0];
      }

      public override MethodInfo GetGetMethod(bool nonPublic)
      {
        return null;
      }

      public override MethodInfo GetSetMethod(bool nonPublic)
      {
        return null;
      }

      public override ParameterInfo[] GetIndexParameters()
      {
        return new ParameterInfo[0];
      }

      public override string Name => _name;

      public override System.Type DeclaringType => _reflectedType;

      public override System.Type ReflectedType => _reflectedType;

      public override System.Type PropertyType => _returnType;

      public override PropertyAttributes Attributes => PropertyAttributes.None;

      public override bool CanRead => true;

      public override bool CanWrite => false;

      public override object[] GetCustomAttributes(System.Type attributeType, bool inherit)
      {
        return new object[0];
      }

      public abstract object GetValue(object obj);
    }

    private class ShapePropertyInfo : CustomProperty
    {
      public ShapePropertyInfo(string name, System.Type returnType, System.Type reflectedType)
        : base(name, returnType, reflectedType)
      {
      }

      /// <summary>
      /// Reads Shape.Geometry dynamically and ignores the property name, so every registered shape
      /// name yields the same geometry object; its type is whatever the face or edge holds.
      /// </summary>
      public override object GetValue(object obj)
      {
        if (!(obj is IDocObject))
          return null;
        return (obj as dynamic).Shape.Geometry;
      }
    }

    private class VolumePropertyInfo : CustomProperty
    {
      public VolumePropertyInfo(string name, System.Type returnType, System.Type reflectedType)
        : base(name, returnType, reflectedType)
      {
      }

      public override object GetValue(object obj)
      {
        // Null-propagating: yields null when the object is not a body or has no master or shape;
        // otherwise the volume boxed as a double.
        return (obj as IDesignBody)?.Master?.Shape?.Volume;
      }
    }
  }
}
