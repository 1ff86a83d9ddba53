/*
 * Caches one System.Reflection.MethodInfo per field. The handles cover DCM2's public methods, its
 * Frustum and MathsFrustum property accessors, and the Invoke method of each of its public nested
 * delegate types. Most lookups give a name and a parameter-type list; ref and out parameters
 * appear through MakeByRefType, so each field selects one overload. Static fields are resolved
 * while DCM2 initializes its static state, and the instance fields from DimensionPointMethod to
 * ParametricExtensionEvaluatorMethod are resolved again for every new object. A method lookup with
 * no match leaves its field null, while a missing nested delegate type makes initialization throw.
 */
using System;
using System.IO;

namespace DraveVia
{


public partial class DCM2 : IDisposable, ILoggableProduct
{
    /*****************************************************************/
    /***              Reflection info for the public API           ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo AutodimensionMethod =
        typeof(DCM2).GetMethod("Autodimension", Type.EmptyTypes);

    /// <summary>
    /// Type.MakeByRefType turns AutodimOptions into its by-reference form, which is how reflection
    /// describes a ref or out parameter. Passing the plain type would not match this overload and
    /// would leave the field null. GetMethod without BindingFlags searches only public instance and
    /// static members, so a non-public Autodimension would not be found either.
    /// </summary>
    private static readonly System.Reflection.MethodInfo Autodimension2Method =
        typeof(DCM2).GetMethod("Autodimension",
            new Type[] { typeof(DCM2.AutodimOptions).MakeByRefType() });

    /// <summary>
    /// The eight entries must follow the declared parameter order of AddAutodimensionMask. The
    /// first two could trade places only because both are AutodimGType; moving any other entry
    /// makes the lookup return null. The three array parameters and the final object are all passed
    /// by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddAutodimensionMaskMethod =
        typeof(DCM2).GetMethod("AddAutodimensionMask",
            new Type[] { typeof(DCM2.AutodimGType), typeof(DCM2.AutodimGType), typeof(DCM2.AutodimDType),
                typeof(DCM2.AutodimMaskOption), typeof(object[]), typeof(object[]), typeof(double[]),
                typeof(object) });

    /// <summary>
    /// Selects the nine-parameter Autoconstrain: two doubles, an AutoconMask, then six object
    /// arrays. None of them uses MakeByRefType, so every parameter of the matched method must be by
    /// value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AutoconstrainMethod =
        typeof(DCM2).GetMethod("Autoconstrain",
            new Type[] { typeof(double), typeof(double), typeof(DCM2.AutoconMask),
                typeof(object[]), typeof(object[]), typeof(object[]),
                typeof(object[]), typeof(object[]), typeof(object[]) });

    /// <summary>
    /// Autoconstrain2 has a name of its own, so this field and AutoconstrainMethod can never
    /// resolve to the same method. That holds whatever happens to their parameter lists. Its single
    /// parameter is a by-reference AutoconOptions.
    /// </summary>
    private static readonly System.Reflection.MethodInfo Autoconstrain2Method =
        typeof(DCM2).GetMethod("Autoconstrain2",
            new Type[] { typeof(DCM2.AutoconOptions).MakeByRefType() });

    /// <summary>
    /// SetBehaviourVersion takes VersionInfo by value, while the getter in the next field takes it
    /// by reference. Reflection keeps the pair apart by their names and by the by-reference flag on
    /// the getter's parameter.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetBehaviourVersionMethod =
        typeof(DCM2).GetMethod("SetBehaviourVersion", new Type[] { typeof(DCM2.VersionInfo) });

    /// <summary>
    /// A by-reference type matches both ref and out parameters. Reflection does not tell them apart
    /// in the parameter type, so this lookup holds either form of GetBehaviourVersion.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetBehaviourVersionMethod =
        typeof(DCM2).GetMethod("GetBehaviourVersion",
            new Type[] { typeof(DCM2.VersionInfo).MakeByRefType() });

    /// <summary>
    /// Type.EmptyTypes asks for the overload with no parameters. This field therefore resolves to a
    /// different overload than GetAllBehaviourVersionsMethod2, even though both use the same name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetAllBehaviourVersionsMethod =
        typeof(DCM2).GetMethod("GetAllBehaviourVersions", Type.EmptyTypes);

    /// <summary>
    /// typeof(VersionInfo[]) builds the array type first, and MakeByRefType is then applied to the
    /// array. The matched overload therefore takes the whole array by reference, not its elements.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetAllBehaviourVersionsMethod2 =
        typeof(DCM2).GetMethod("GetAllBehaviourVersions",
            new Type[] { typeof(DCM2.VersionInfo[]).MakeByRefType() });

    /// <summary>
    /// The lookup takes an object first, then ConicData and ConicStatus, both by reference and in
    /// that order. Swapping the two by-reference entries makes the lookup return null.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddConicGMethod =
        typeof(DCM2).GetMethod("AddConicG",
            new Type[] { typeof(object), typeof(DCM2.ConicData).MakeByRefType(),
                typeof(DCM2.ConicStatus).MakeByRefType() });

    /// <summary>
    /// UpdateConic and EnquireConic (next field) have the same shape, an object and a by-reference
    /// ConicData. Only the method name tells these two lookups apart.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UpdateConicMethod =
        typeof(DCM2).GetMethod("UpdateConic",
            new Type[] { typeof(object), typeof(DCM2.ConicData).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo EnquireConicMethod =
        typeof(DCM2).GetMethod("EnquireConic",
            new Type[] { typeof(object), typeof(DCM2.ConicData).MakeByRefType() });

    /// <summary>
    /// TransformConic takes its double array by value, unlike the enquiry methods here that take
    /// arrays through by-reference parameters. TransformSplineMethod further down uses the same
    /// (object, double[]) shape.
    /// </summary>
    private static readonly System.Reflection.MethodInfo TransformConicMethod =
        typeof(DCM2).GetMethod("TransformConic", new Type[] { typeof(object), typeof(double[]) });

    /// <summary>
    /// The double and int are by value and the final double array is by reference. A lookup with a
    /// plain double[] in the last slot would find nothing, because the by-reference flag is part of
    /// the match.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ConicEvaluatorMethod =
        typeof(DCM2).GetMethod("ConicEvaluator",
            new Type[] { typeof(object), typeof(double), typeof(int), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// Type.EmptyTypes limits the match to the parameterless Dispose, the member that the
    /// IDisposable interface on this class requires.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DisposeMethod =
        typeof(DCM2).GetMethod("Dispose", Type.EmptyTypes);

    /// <summary>
    /// SetOption is overloaded. This lookup takes the overload with one Option argument, and
    /// SetOption2Method takes the one with two ints.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetOptionMethod =
        typeof(DCM2).GetMethod("SetOption", new Type[] { typeof(DCM2.Option) });

    /// <summary>
    /// The two-int SetOption is resolved on its own. If that overload were removed, only this field
    /// would become null; SetOptionMethod would still resolve.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetOption2Method =
        typeof(DCM2).GetMethod("SetOption", new Type[] { typeof(int), typeof(int) });

    /// <summary>
    /// OptionState and OptionDefault both take an int followed by a by-reference int. The same type
    /// array appears twice, and only the names differ.
    /// </summary>
    private static readonly System.Reflection.MethodInfo OptionStateMethod =
        typeof(DCM2).GetMethod("OptionState", new Type[] { typeof(int), typeof(int).MakeByRefType() });

    /// <summary>
    /// Like every GetMethod lookup here, a failed match yields null without throwing. Such a
    /// problem would show up only when the field is dereferenced, not during type initialization.
    /// </summary>
    private static readonly System.Reflection.MethodInfo OptionDefaultMethod =
        typeof(DCM2).GetMethod("OptionDefault", new Type[] { typeof(int), typeof(int).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo DebugXmitMethod =
        typeof(DCM2).GetMethod("DebugXmit", Type.EmptyTypes);

    /// <summary>
    /// DebugXmitOpts is matched on string, int and bool, in that order and all by value.
    /// DebugXmitMethod above is a separate parameterless lookup under a different name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DebugXmitOptsMethod =
        typeof(DCM2).GetMethod("DebugXmitOpts", new Type[] { typeof(string), typeof(int), typeof(bool) });

    /// <summary>
    /// Matches a string, a JournalOptions and an int, in that order.
    /// </summary>
    private static readonly System.Reflection.MethodInfo JournalByNameMethod =
        typeof(DCM2).GetMethod("JournalByName",
            new Type[] { typeof(string), typeof(DCM2.JournalOptions), typeof(int) });

    /// <summary>
    /// Differs from JournalByNameMethod only in the first parameter, a System.IO.TextWriter instead
    /// of a string. That type is the reason for the System.IO import at the top.
    /// </summary>
    private static readonly System.Reflection.MethodInfo JournalByTextWriterMethod =
        typeof(DCM2).GetMethod("JournalByTextWriter",
            new Type[] { typeof(TextWriter), typeof(DCM2.JournalOptions), typeof(int) });

    /// <summary>
    /// Seven parameters, in this order: an object array, a jagged double array, a double array and
    /// a DraggingTransformation array. Then come a by-reference DraggingResult, and DraggingOption
    /// and SolvingMode by value. Only DraggingResult carries MakeByRefType, so only that parameter
    /// may be ref or out.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DynamicEvaluateMethod =
        typeof(DCM2).GetMethod("DynamicEvaluate",
            new Type[] { typeof(object[]), typeof(double[][]), typeof(double[]),
                typeof(DCM2.DraggingTransformation[]), typeof(DCM2.DraggingResult).MakeByRefType(),
                typeof(DCM2.DraggingOption), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Differs from DynamicEvaluateMethod only by an extra object array at the front, eight entries
    /// against seven. That difference is enough for reflection to choose the other DynamicEvaluate
    /// overload.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DynamicEvaluateMethod2 =
        typeof(DCM2).GetMethod("DynamicEvaluate",
            new Type[] { typeof(object[]), typeof(object[]), typeof(double[][]), typeof(double[]),
                typeof(DCM2.DraggingTransformation[]), typeof(DCM2.DraggingResult).MakeByRefType(),
                typeof(DCM2.DraggingOption), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Takes VersionInfo by reference, the same parameter shape as GetBehaviourVersion, so the
    /// method name is the only distinction between the two lookups.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetVersionMethod =
        typeof(DCM2).GetMethod("GetVersion", new Type[] { typeof(DCM2.VersionInfo).MakeByRefType() });

    /// <summary>
    /// The six lookups from StatusGMethod to StatusPMethod each take a single object. Each is
    /// therefore identified only by its name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo StatusGMethod =
        typeof(DCM2).GetMethod("StatusG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo StatusDMethod =
        typeof(DCM2).GetMethod("StatusD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo StatusRMethod =
        typeof(DCM2).GetMethod("StatusR", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo StatusVMethod =
        typeof(DCM2).GetMethod("StatusV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo StatusEMethod =
        typeof(DCM2).GetMethod("StatusE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo StatusPMethod =
        typeof(DCM2).GetMethod("StatusP", new Type[] { typeof(object) });

    /// <summary>
    /// UnderdefinedStatus also takes a single object. Its name is the only thing separating it from
    /// the Status lookups above.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UnderdefinedStatusMethod =
        typeof(DCM2).GetMethod("UnderdefinedStatus", new Type[] { typeof(object) });

    /// <summary>
    /// Nine parameters: an object by value, then eight by-reference slots. Their order is int, int,
    /// bool, bool, DOFInfoType, double array, DOFInfoType, double array. Each entry after the first
    /// must keep MakeByRefType, or the overload will not match.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UnderdefinedDOFMethod =
        typeof(DCM2).GetMethod("UnderdefinedDOF",
            new Type[] { typeof(object), typeof(int).MakeByRefType(), typeof(int).MakeByRefType(),
                typeof(bool).MakeByRefType(), typeof(bool).MakeByRefType(),
                typeof(DCM2.DOFInfoType).MakeByRefType(), typeof(double[]).MakeByRefType(),
                typeof(DCM2.DOFInfoType).MakeByRefType(), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// EnquireTransform and EnquireTransformFromInitial share this (object, ref double[]) shape.
    /// The four-parameter variants below add two by-reference doubles at the end.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EnquireTransformMethod =
        typeof(DCM2).GetMethod("EnquireTransform",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// The InternalFreedoms and Scalable variants have the same parameter list: an object, a
    /// by-reference double array and two by-reference doubles. Reflection tells them apart only by
    /// name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EnquireTransformInternalFreedomsMethod =
        typeof(DCM2).GetMethod("EnquireTransformInternalFreedoms",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType(),
                typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo EnquireTransformScalableMethod =
        typeof(DCM2).GetMethod("EnquireTransformScalable",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType(),
                typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    /// <summary>
    /// The three FromInitial lookups mirror the three EnquireTransform lookups above one for one,
    /// with the same parameter shapes. Keeping their type arrays in step avoids one of a pair
    /// resolving while the other stays null.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EnquireTransformFromInitialMethod =
        typeof(DCM2).GetMethod("EnquireTransformFromInitial",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo EnquireTransformFromInitialInternalFreedomsMethod =
        typeof(DCM2).GetMethod("EnquireTransformFromInitialInternalFreedoms",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType(),
                typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo EnquireTransformFromInitialScalableMethod =
        typeof(DCM2).GetMethod("EnquireTransformFromInitialScalable",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType(),
                typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    /// <summary>
    /// Value takes a single object; no other Value overload is selected anywhere here.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ValueMethod =
        typeof(DCM2).GetMethod("Value", new Type[] { typeof(object) });

    /// <summary>
    /// HelpPoint takes two objects by value, then a by-reference double array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo HelpPointMethod =
        typeof(DCM2).GetMethod("HelpPoint",
            new Type[] { typeof(object), typeof(object), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// HelpParameter has the same two leading objects as HelpPoint but no array parameter.
    /// </summary>
    private static readonly System.Reflection.MethodInfo HelpParameterMethod =
        typeof(DCM2).GetMethod("HelpParameter", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// HelpParameters takes one object and a by-reference double array, so it has one object fewer
    /// than HelpPoint.
    /// </summary>
    private static readonly System.Reflection.MethodInfo HelpParametersMethod =
        typeof(DCM2).GetMethod("HelpParameters",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// EqualDistanceHelpPoint adds a third object before the by-reference double array that
    /// HelpPoint ends with.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EqualDistanceHelpPointMethod =
        typeof(DCM2).GetMethod("EqualDistanceHelpPoint",
            new Type[] { typeof(object), typeof(object), typeof(object), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// Ends with one by-reference double, where EqualDistanceHelpPoint ends with a by-reference
    /// double array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EqualDistanceHelpParameterMethod =
        typeof(DCM2).GetMethod("EqualDistanceHelpParameter",
            new Type[] { typeof(object), typeof(object), typeof(object), typeof(double).MakeByRefType() });

    /// <summary>
    /// ConstraintBalance takes three by-reference int parameters and nothing else.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ConstraintBalanceMethod =
        typeof(DCM2).GetMethod("ConstraintBalance",
            new Type[] { typeof(int).MakeByRefType(), typeof(int).MakeByRefType(), typeof(int).MakeByRefType() });

    /// <summary>
    /// The parameterless LastEvaluationType is selected with Type.EmptyTypes. It is kept apart from
    /// the six single-object lookups that follow, each under a different name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo LastEvaluationTypeMethod =
        typeof(DCM2).GetMethod("LastEvaluationType", Type.EmptyTypes);

    private static readonly System.Reflection.MethodInfo LastEvaluationTypeGMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo LastEvaluationTypeDMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo LastEvaluationTypeRMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeR", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo LastEvaluationTypeVMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo LastEvaluationTypeEMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo LastEvaluationTypePMethod =
        typeof(DCM2).GetMethod("LastEvaluationTypeP", new Type[] { typeof(object) });

    /// <summary>
    /// The first NextReEvaluateTypeMode overload takes only a SolvingMode.
    /// </summary>
    private static readonly System.Reflection.MethodInfo NextReEvaluateTypeModeMethod =
        typeof(DCM2).GetMethod("NextReEvaluateTypeMode", new Type[] { typeof(DCM2.SolvingMode) });

    /// <summary>
    /// The second NextReEvaluateTypeMode overload puts a by-reference object array before the
    /// SolvingMode. The two fields differ only in that leading entry.
    /// </summary>
    private static readonly System.Reflection.MethodInfo NextReEvaluateTypeModeMethod2 =
        typeof(DCM2).GetMethod("NextReEvaluateTypeMode",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// IsEvaluated is matched with Type.EmptyTypes, so only a parameterless public overload can
    /// fill this field.
    /// </summary>
    private static readonly System.Reflection.MethodInfo IsEvaluatedMethod =
        typeof(DCM2).GetMethod("IsEvaluated", Type.EmptyTypes);

    /// <summary>
    /// MeasuredValue takes an object and a by-reference double.
    /// </summary>
    private static readonly System.Reflection.MethodInfo MeasuredValueMethod =
        typeof(DCM2).GetMethod("MeasuredValue",
            new Type[] { typeof(object), typeof(double).MakeByRefType() });

    /// <summary>
    /// QueryOffsetDistance takes an object and a by-reference OffsetSide.
    /// </summary>
    private static readonly System.Reflection.MethodInfo QueryOffsetDistanceMethod =
        typeof(DCM2).GetMethod("QueryOffsetDistance",
            new Type[] { typeof(object), typeof(DCM2.OffsetSide).MakeByRefType() });

    /// <summary>
    /// QueryCopyTransform shares the (object, ref double[]) shape of EnquireTransform but is looked
    /// up under its own name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo QueryCopyTransformMethod =
        typeof(DCM2).GetMethod("QueryCopyTransform",
            new Type[] { typeof(object), typeof(double[]).MakeByRefType() });

    /// <summary>
    /// PatternValue takes only the object, while Pattern2DValue in the next field adds two
    /// by-reference doubles.
    /// </summary>
    private static readonly System.Reflection.MethodInfo PatternValueMethod =
        typeof(DCM2).GetMethod("PatternValue", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo Pattern2DValueMethod =
        typeof(DCM2).GetMethod("Pattern2DValue",
            new Type[] { typeof(object), typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    /// <summary>
    /// EnquireWindingAngle takes an object and a by-reference double, the same shape as
    /// MeasuredValue.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EnquireWindingAngleMethod =
        typeof(DCM2).GetMethod("EnquireWindingAngle",
            new Type[] { typeof(object), typeof(double).MakeByRefType() });

    /// <summary>
    /// ModelSatisfied is matched on a bool followed by two doubles. The DSatisfied, RSatisfied and
    /// ESatisfied lookups replace the bool with an object and keep the two doubles.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ModelSatisfiedMethod =
        typeof(DCM2).GetMethod("ModelSatisfied", new Type[] { typeof(bool), typeof(double), typeof(double) });

    private static readonly System.Reflection.MethodInfo DSatisfiedMethod =
        typeof(DCM2).GetMethod("DSatisfied", new Type[] { typeof(object), typeof(double), typeof(double) });

    private static readonly System.Reflection.MethodInfo RSatisfiedMethod =
        typeof(DCM2).GetMethod("RSatisfied", new Type[] { typeof(object), typeof(double), typeof(double) });

    private static readonly System.Reflection.MethodInfo ESatisfiedMethod =
        typeof(DCM2).GetMethod("ESatisfied", new Type[] { typeof(object), typeof(double), typeof(double) });

    /// <summary>
    /// DegreeOfSingularity takes one by-reference int.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DegreeOfSingularityMethod =
        typeof(DCM2).GetMethod("DegreeOfSingularity", new Type[] { typeof(int).MakeByRefType() });

    /// <summary>
    /// ListSingularDNodes, ListSingularRNodes and ListSingularENodes each have two lookups: one
    /// with a by-reference int and one with a by-reference object array. The fields without a
    /// number hold the int versions.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListSingularDNodesMethod =
        typeof(DCM2).GetMethod("ListSingularDNodes", new Type[] { typeof(int).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListSingularRNodesMethod =
        typeof(DCM2).GetMethod("ListSingularRNodes", new Type[] { typeof(int).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListSingularENodesMethod =
        typeof(DCM2).GetMethod("ListSingularENodes", new Type[] { typeof(int).MakeByRefType() });

    /// <summary>
    /// The Method2 fields for the three ListSingular names select the by-reference object array
    /// overloads instead.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListSingularDNodesMethod2 =
        typeof(DCM2).GetMethod("ListSingularDNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListSingularRNodesMethod2 =
        typeof(DCM2).GetMethod("ListSingularRNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListSingularENodesMethod2 =
        typeof(DCM2).GetMethod("ListSingularENodes", new Type[] { typeof(object[]).MakeByRefType() });

    /*****************************************************************/
    /***                Frustum handling                           ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo GetFrustumMethod =
        typeof(DCM2).GetMethod("get_Frustum");

    /// <summary>
    /// set_Frustum is the setter method of the Frustum property, named by the standard get_ and
    /// set_ accessor convention. When only a name is given, GetMethod throws
    /// AmbiguousMatchException if more than one public method has that name, rather than returning
    /// null.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetFrustumMethod =
        typeof(DCM2).GetMethod("set_Frustum");

    /*****************************************************************/
    /***         Reflection info for externally provided bits      ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo GIdentifyMethod =
        typeof(DCM2).GetNestedType("GIdentifyDelegate").GetMethod("Invoke");

    /// <summary>
    /// Each field in this section looks up a public nested delegate type by name and takes its
    /// Invoke method, whose parameters and return type are those of the delegate. GetNestedType
    /// returns null for an unknown or non-public name. The chained GetMethod call then throws
    /// NullReferenceException, so a renamed delegate fails DCM2's static initialization instead of
    /// leaving a null field.
    /// </summary>
    private static readonly System.Reflection.MethodInfo PointPointMethod =
        typeof(DCM2).GetNestedType("PointPointDelegate").GetMethod("Invoke");

    /// <summary>
    /// A name alone is enough for Invoke, because a delegate type declares a single Invoke method;
    /// BeginInvoke and EndInvoke have other names.
    /// </summary>
    private static readonly System.Reflection.MethodInfo LinePointMethod =
        typeof(DCM2).GetNestedType("LinePointDelegate").GetMethod("Invoke");

    /// <summary>
    /// Invoke on a delegate is a public instance method, which the default GetMethod search
    /// includes, so no BindingFlags are needed.
    /// </summary>
    private static readonly System.Reflection.MethodInfo LineDirectionMethod =
        typeof(DCM2).GetNestedType("LineDirectionDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo CircleCenterMethod =
        typeof(DCM2).GetNestedType("CircleCenterDelegate").GetMethod("Invoke");

    /// <summary>
    /// Each delegate lookup depends only on its own nested type. A failure in any static one still
    /// aborts the whole static initialization of DCM2, not just that field.
    /// </summary>
    private static readonly System.Reflection.MethodInfo CircleRadiusMethod =
        typeof(DCM2).GetNestedType("CircleRadiusDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EllipseCenterMethod =
        typeof(DCM2).GetNestedType("EllipseCenterDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EllipseDirectionMethod =
        typeof(DCM2).GetNestedType("EllipseDirectionDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EllipseMajorRadiusMethod =
        typeof(DCM2).GetNestedType("EllipseMajorRadiusDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EllipseMinorRadiusMethod =
        typeof(DCM2).GetNestedType("EllipseMinorRadiusDelegate").GetMethod("Invoke");

    /// <summary>
    /// Like the others, these CircleAllowZeroRadius and CircleAllowInversion lookups need the
    /// nested type to be public, because GetNestedType with a name alone searches only public
    /// nested types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo CircleAllowZeroRadiusMethod =
        typeof(DCM2).GetNestedType("CircleAllowZeroRadiusDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo CircleAllowInversionMethod =
        typeof(DCM2).GetNestedType("CircleAllowInversionDelegate").GetMethod("Invoke");

    /// <summary>
    /// The GTransformBias and VTransformBias lookups differ only in the nested type name; nothing
    /// else ties one to the other.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GTransformBiasMethod =
        typeof(DCM2).GetNestedType("GTransformBiasDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo VTransformBiasMethod =
        typeof(DCM2).GetNestedType("VTransformBiasDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo ScalingCentreMethod =
        typeof(DCM2).GetNestedType("ScalingCentreDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo ScalingDirectionMethod =
        typeof(DCM2).GetNestedType("ScalingDirectionDelegate").GetMethod("Invoke");

    /// <summary>
    /// RelativeTransformTransform is a single nested type name used exactly as spelled;
    /// GetNestedType matches names case-sensitively.
    /// </summary>
    private static readonly System.Reflection.MethodInfo RelativeTransformTransformMethod =
        typeof(DCM2).GetNestedType("RelativeTransformTransformDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo CopyTransformMethod =
        typeof(DCM2).GetNestedType("CopyTransformDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo PatternStartValueMethod =
        typeof(DCM2).GetNestedType("PatternStartValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo Pattern2DStartValueMethod =
        typeof(DCM2).GetNestedType("Pattern2DStartValueDelegate").GetMethod("Invoke");

    /// <summary>
    /// DimensionType and DimensionValue are the last static delegate lookups before the run of
    /// instance fields below.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DimensionTypeMethod =
        typeof(DCM2).GetNestedType("DimensionTypeDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo DimensionValueMethod =
        typeof(DCM2).GetNestedType("DimensionValueDelegate").GetMethod("Invoke");

    /// <summary>
    /// From here to ParametricExtensionEvaluatorMethod the fields lack static. Every DCM2
    /// construction repeats these lookups and stores its own references. A missing nested type in
    /// this run throws from each object creation instead of once during type initialization.
    /// </summary>
    private readonly System.Reflection.MethodInfo DimensionPointMethod =
        typeof(DCM2).GetNestedType("DimensionPointDelegate").GetMethod("Invoke");

    /// <summary>
    /// Instance field initializers such as this one run in textual order before any constructor
    /// body. These handles are therefore already set when constructor code runs.
    /// </summary>
    private readonly System.Reflection.MethodInfo EqualDistanceDimensionPointMethod =
        typeof(DCM2).GetNestedType("EqualDistanceDimensionPointDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo DimensionPointUpdateMethod =
        typeof(DCM2).GetNestedType("DimensionPointUpdateDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo EqualDistanceDimensionPointUpdateMethod =
        typeof(DCM2).GetNestedType("EqualDistanceDimensionPointUpdateDelegate").GetMethod("Invoke");

    /// <summary>
    /// DirectedDistance and DDAlignment are resolved per instance like their neighbours. Code that
    /// uses them needs an object and cannot reach them from a static method.
    /// </summary>
    private readonly System.Reflection.MethodInfo DirectedDistanceMethod =
        typeof(DCM2).GetNestedType("DirectedDistanceDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo DDAlignmentMethod =
        typeof(DCM2).GetNestedType("DDAlignmentDelegate").GetMethod("Invoke");

    /// <summary>
    /// PatternMultiplier and Pattern2DMultipliers come from two distinct nested types, so each has
    /// its own Invoke signature.
    /// </summary>
    private readonly System.Reflection.MethodInfo PatternMultiplierMethod =
        typeof(DCM2).GetNestedType("PatternMultiplierDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo Pattern2DMultipliersMethod =
        typeof(DCM2).GetNestedType("Pattern2DMultipliersDelegate").GetMethod("Invoke");

    /// <summary>
    /// ResolveZeroDiamond is an instance-level lookup like the rest of this run.
    /// </summary>
    private readonly System.Reflection.MethodInfo ResolveZeroDiamondMethod =
        typeof(DCM2).GetNestedType("ResolveZeroDiamondDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo EqualDerivativeAlignmentMethod =
        typeof(DCM2).GetNestedType("EqualDerivativeAlignmentDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo TangentAlignmentMethod =
        typeof(DCM2).GetNestedType("TangentAlignmentDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo DimensionAlignmentMethod =
        typeof(DCM2).GetNestedType("DimensionAlignmentDelegate").GetMethod("Invoke");

    /// <summary>
    /// DimensionHalfSpace and EqualDistanceHalfSpace are separate delegate types; each Invoke is
    /// looked up independently.
    /// </summary>
    private readonly System.Reflection.MethodInfo DimensionHalfSpaceMethod =
        typeof(DCM2).GetNestedType("DimensionHalfSpaceDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo EqualDistanceHalfSpaceMethod =
        typeof(DCM2).GetNestedType("EqualDistanceHalfSpaceDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo DimensionRigidMethod =
        typeof(DCM2).GetNestedType("DimensionRigidDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo WindingAngleStartValueMethod =
        typeof(DCM2).GetNestedType("WindingAngleStartValueDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo WindingAngleNewValueMethod =
        typeof(DCM2).GetNestedType("WindingAngleNewValueDelegate").GetMethod("Invoke");

    /// <summary>
    /// TransformDelegate, ScaleTransformDelegate and BiScaleTransformDelegate each need their own
    /// public nested type for these three lookups to succeed.
    /// </summary>
    private readonly System.Reflection.MethodInfo TransformMethod =
        typeof(DCM2).GetNestedType("TransformDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ScaleTransformMethod =
        typeof(DCM2).GetNestedType("ScaleTransformDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo BiScaleTransformMethod =
        typeof(DCM2).GetNestedType("BiScaleTransformDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo UpdateCopyTransformMethod =
        typeof(DCM2).GetNestedType("UpdateCopyTransformDelegate").GetMethod("Invoke");

    /// <summary>
    /// The three radius-setting delegate lookups follow the same per-instance pattern.
    /// </summary>
    private readonly System.Reflection.MethodInfo SetRadiusMethod =
        typeof(DCM2).GetNestedType("SetRadiusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo SetMajorRadiusMethod =
        typeof(DCM2).GetNestedType("SetMajorRadiusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo SetMinorRadiusMethod =
        typeof(DCM2).GetNestedType("SetMinorRadiusDelegate").GetMethod("Invoke");

    /// <summary>
    /// GStatus, NewUnderdefinedStatus and DStatus delegates are resolved per object, while PStatus,
    /// VStatus and EStatus further down are static.
    /// </summary>
    private readonly System.Reflection.MethodInfo GStatusMethod =
        typeof(DCM2).GetNestedType("GStatusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo NewUnderdefinedStatusMethod =
        typeof(DCM2).GetNestedType("NewUnderdefinedStatusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo DStatusMethod =
        typeof(DCM2).GetNestedType("DStatusDelegate").GetMethod("Invoke");

    /// <summary>
    /// CircleInverted and CircleJustInverted are distinct nested types despite the similar names.
    /// </summary>
    private readonly System.Reflection.MethodInfo CircleInvertedMethod =
        typeof(DCM2).GetNestedType("CircleInvertedDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo CircleJustInvertedMethod =
        typeof(DCM2).GetNestedType("CircleJustInvertedDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo PatternValueUpdateMethod =
        typeof(DCM2).GetNestedType("PatternValueUpdateDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo Pattern2DValueUpdateMethod =
        typeof(DCM2).GetNestedType("Pattern2DValueUpdateDelegate").GetMethod("Invoke");

    /// <summary>
    /// The three SatisfiedStatus delegate lookups mirror the DSatisfied, RSatisfied and ESatisfied
    /// method lookups by name only; reflection does not link them.
    /// </summary>
    private readonly System.Reflection.MethodInfo DSatisfiedStatusMethod =
        typeof(DCM2).GetNestedType("DSatisfiedStatusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo RSatisfiedStatusMethod =
        typeof(DCM2).GetNestedType("RSatisfiedStatusDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ESatisfiedStatusMethod =
        typeof(DCM2).GetNestedType("ESatisfiedStatusDelegate").GetMethod("Invoke");

    /// <summary>
    /// Nine Parametric delegate lookups run from here to ParametricExtensionEvaluatorMethod, all
    /// per instance. ParametricRegenerate and ParametricUndoRegenerate below are static.
    /// </summary>
    private readonly System.Reflection.MethodInfo ParametricLimitsMethod =
        typeof(DCM2).GetNestedType("ParametricLimitsDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricPeriodMethod =
        typeof(DCM2).GetNestedType("ParametricPeriodDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricDirectionMethod =
        typeof(DCM2).GetNestedType("ParametricDirectionDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricEvaluatorMethod =
        typeof(DCM2).GetNestedType("ParametricEvaluatorDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricNDisconsMethod =
        typeof(DCM2).GetNestedType("ParametricNDisconsDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricDisconDataMethod =
        typeof(DCM2).GetNestedType("ParametricDisconDataDelegate").GetMethod("Invoke");

    /// <summary>
    /// PNodeDisconSide sits among the Parametric lookups but is its own nested type.
    /// </summary>
    private readonly System.Reflection.MethodInfo PNodeDisconSideMethod =
        typeof(DCM2).GetNestedType("PNodeDisconSideDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricExtensionDataMethod =
        typeof(DCM2).GetNestedType("ParametricExtensionDataDelegate").GetMethod("Invoke");

    private readonly System.Reflection.MethodInfo ParametricExtensionParametersMethod =
        typeof(DCM2).GetNestedType("ParametricExtensionParametersDelegate").GetMethod("Invoke");

    /// <summary>
    /// Last instance field in the run. A new DCM2 completes these lookups before its constructor
    /// body starts.
    /// </summary>
    private readonly System.Reflection.MethodInfo ParametricExtensionEvaluatorMethod =
        typeof(DCM2).GetNestedType("ParametricExtensionEvaluatorDelegate").GetMethod("Invoke");

    /// <summary>
    /// The fields are static again from here, so the remaining delegate lookups run once with
    /// DCM2's static initialization.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ParametricRegenerateMethod =
        typeof(DCM2).GetNestedType("ParametricRegenerateDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo ParametricUndoRegenerateMethod =
        typeof(DCM2).GetNestedType("ParametricUndoRegenerateDelegate").GetMethod("Invoke");

    /// <summary>
    /// The Dimension parameter delegates come in singular and plural forms. They are distinct
    /// nested types with separate Invoke signatures.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DimensionParameterMethod =
        typeof(DCM2).GetNestedType("DimensionParameterDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo DimensionParametersMethod =
        typeof(DCM2).GetNestedType("DimensionParametersDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EqualDistanceDimensionParameterMethod =
        typeof(DCM2).GetNestedType("EqualDistanceDimensionParameterDelegate").GetMethod("Invoke");

    /// <summary>
    /// The update variants repeat the three parameter delegate names with Update appended; each
    /// needs its own nested type.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DimensionParameterUpdateMethod =
        typeof(DCM2).GetNestedType("DimensionParameterUpdateDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo DimensionParametersUpdateMethod =
        typeof(DCM2).GetNestedType("DimensionParametersUpdateDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EqualDistanceDimensionParameterUpdateMethod =
        typeof(DCM2).GetNestedType("EqualDistanceDimensionParameterUpdateDelegate").GetMethod("Invoke");

    /// <summary>
    /// EllipseDimensionParameter is a separate nested type from DimensionParameter.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EllipseDimensionParameterMethod =
        typeof(DCM2).GetNestedType("EllipseDimensionParameterDelegate").GetMethod("Invoke");

    /// <summary>
    /// PStatus is static, unlike GStatus and DStatus above; the only effect is when and how often
    /// its lookup runs.
    /// </summary>
    private static readonly System.Reflection.MethodInfo PStatusMethod =
        typeof(DCM2).GetNestedType("PStatusDelegate").GetMethod("Invoke");

    /// <summary>
    /// The spline delegate lookups follow; SplineStatus is a separate nested type from PStatus.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SplineUpdateMethod =
        typeof(DCM2).GetNestedType("SplineUpdateDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo SplineChangedMethod =
        typeof(DCM2).GetNestedType("SplineChangedDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo SplineStatusMethod =
        typeof(DCM2).GetNestedType("SplineStatusDelegate").GetMethod("Invoke");

    /// <summary>
    /// ConicUpdate and ConicChanged mirror SplineUpdate and SplineChanged as separate nested types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ConicUpdateMethod =
        typeof(DCM2).GetNestedType("ConicUpdateDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo ConicChangedMethod =
        typeof(DCM2).GetNestedType("ConicChangedDelegate").GetMethod("Invoke");

    /// <summary>
    /// The three Offset delegate lookups are independent of the QueryOffsetDistance method lookup
    /// above.
    /// </summary>
    private static readonly System.Reflection.MethodInfo OffsetOrientationMethod =
        typeof(DCM2).GetNestedType("OffsetOrientationDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo OffsetDistanceMethod =
        typeof(DCM2).GetNestedType("OffsetDistanceDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo UpdateOffsetDataMethod =
        typeof(DCM2).GetNestedType("UpdateOffsetDataDelegate").GetMethod("Invoke");

    /// <summary>
    /// The four Variable delegate lookups each need a public nested type of exactly that name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo VariableStartValueMethod =
        typeof(DCM2).GetNestedType("VariableStartValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo VariableDistStartSignMethod =
        typeof(DCM2).GetNestedType("VariableDistStartSignDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo VariableAngleValueMethod =
        typeof(DCM2).GetNestedType("VariableAngleValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo VariableNewValueMethod =
        typeof(DCM2).GetNestedType("VariableNewValueDelegate").GetMethod("Invoke");

    /// <summary>
    /// The Equation delegates from EquationType to EquationPNodeDerivativeValue are six separate
    /// nested types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EquationTypeMethod =
        typeof(DCM2).GetNestedType("EquationTypeDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EquationConstantValueMethod =
        typeof(DCM2).GetNestedType("EquationConstantValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EquationCoefficientValueMethod =
        typeof(DCM2).GetNestedType("EquationCoefficientValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EquationResidualMethod =
        typeof(DCM2).GetNestedType("EquationResidualDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EquationDerivativeValueMethod =
        typeof(DCM2).GetNestedType("EquationDerivativeValueDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EquationPNodeDerivativeValueMethod =
        typeof(DCM2).GetNestedType("EquationPNodeDerivativeValueDelegate").GetMethod("Invoke");

    /// <summary>
    /// InequalityMinimum and InequalityMaximum are two separate nested types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo InequalityMinimumMethod =
        typeof(DCM2).GetNestedType("InequalityMinimumDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo InequalityMaximumMethod =
        typeof(DCM2).GetNestedType("InequalityMaximumDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo VStatusMethod =
        typeof(DCM2).GetNestedType("VStatusDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo EStatusMethod =
        typeof(DCM2).GetNestedType("EStatusDelegate").GetMethod("Invoke");

    /// <summary>
    /// The Autodim and Automatic delegate lookups are unrelated to the Autodimension method lookups
    /// at the top; reflection ties them only through the names given.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AutodimWeightMethod =
        typeof(DCM2).GetNestedType("AutodimWeightDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutodimDirWeightMethod =
        typeof(DCM2).GetNestedType("AutodimDirWeightDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutomaticDimensionMethod =
        typeof(DCM2).GetNestedType("AutomaticDimensionDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutomaticDirDimensionMethod =
        typeof(DCM2).GetNestedType("AutomaticDirDimensionDelegate").GetMethod("Invoke");

    /// <summary>
    /// AutoconWeight and AutoconWeight3 are distinct nested types, as are AutomaticConstraint and
    /// AutomaticConstraint3. The digit is part of the type name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AutoconWeightMethod =
        typeof(DCM2).GetNestedType("AutoconWeightDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutoconWeight3Method =
        typeof(DCM2).GetNestedType("AutoconWeight3Delegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutomaticClassMethod =
        typeof(DCM2).GetNestedType("AutomaticClassDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutomaticConstraintMethod =
        typeof(DCM2).GetNestedType("AutomaticConstraintDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AutomaticConstraint3Method =
        typeof(DCM2).GetNestedType("AutomaticConstraint3Delegate").GetMethod("Invoke");

    /// <summary>
    /// DeducedConstraint and DeducedConstraint4 are likewise two distinct nested types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DeducedClassMethod =
        typeof(DCM2).GetNestedType("DeducedClassDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo DeducedConstraintMethod =
        typeof(DCM2).GetNestedType("DeducedConstraintDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo DeducedConstraint4Method =
        typeof(DCM2).GetNestedType("DeducedConstraint4Delegate").GetMethod("Invoke");

    /// <summary>
    /// AbortDCM and Abort are separate delegate types, both looked up below.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AbortDCMMethod =
        typeof(DCM2).GetNestedType("AbortDCMDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo ErasedNodeMethod =
        typeof(DCM2).GetNestedType("ErasedNodeDelegate").GetMethod("Invoke");

    /// <summary>
    /// RunMultipleTasks is a delegate lookup, unlike RunSingleTaskMethod in the Evaluation section,
    /// which is a method lookup with explicit parameter types.
    /// </summary>
    private static readonly System.Reflection.MethodInfo RunMultipleTasksMethod =
        typeof(DCM2).GetNestedType("RunMultipleTasksDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo IntegrationDebugMessageMethod =
        typeof(DCM2).GetNestedType("IntegrationDebugMessageDelegate").GetMethod("Invoke");

    private static readonly System.Reflection.MethodInfo AbortMethod =
        typeof(DCM2).GetNestedType("AbortDelegate").GetMethod("Invoke");

    /// <summary>
    /// Last delegate lookup. Like every static one here, it must succeed for DCM2's static
    /// initialization to complete.
    /// </summary>
    private static readonly System.Reflection.MethodInfo DebugMessageMethod =
        typeof(DCM2).GetNestedType("DebugMessageDelegate").GetMethod("Invoke");

    /*****************************************************************/
    /***                Maths frustum handling                     ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo GetMathsFrustumMethod =
        typeof(DCM2).GetMethod("get_MathsFrustum");

    /// <summary>
    /// set_MathsFrustum is the setter of the MathsFrustum property. Like SetFrustumMethod it is
    /// looked up by name alone and would throw AmbiguousMatchException if the name matched more
    /// than one public method.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetMathsFrustumMethod =
        typeof(DCM2).GetMethod("set_MathsFrustum");

    /*****************************************************************/
    /***                Model construction                         ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo AddGMethod =
        typeof(DCM2).GetMethod("AddG", new Type[] { typeof(object) });

    /// <summary>
    /// AddOffsetG and AddCopyG (next field) share the (object, object) shape, so the name alone
    /// selects between them.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddOffsetGMethod =
        typeof(DCM2).GetMethod("AddOffsetG", new Type[] { typeof(object), typeof(object) });

    private static readonly System.Reflection.MethodInfo AddCopyGMethod =
        typeof(DCM2).GetMethod("AddCopyG", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// AddR takes two objects by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddRMethod =
        typeof(DCM2).GetMethod("AddR", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// AddD has three overloads taking three, four or five objects, and the length of each type
    /// array selects one. AddDMethod2, with four object entries, gets the four-argument overload.
    /// If that overload did not exist, only that field would be null, while AddDMethod and
    /// AddDMethod3 still resolve.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddDMethod =
        typeof(DCM2).GetMethod("AddD", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// AddDV has the same three-object shape as the first AddD overload but a different name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddDVMethod =
        typeof(DCM2).GetMethod("AddDV", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// Four object entries select the four-parameter AddD overload.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddDMethod2 =
        typeof(DCM2).GetMethod("AddD",
            new Type[] { typeof(object), typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// Five object entries select the five-parameter AddD overload.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddDMethod3 =
        typeof(DCM2).GetMethod("AddD",
            new Type[] { typeof(object), typeof(object), typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// AddDP takes three objects, the same shape as AddDMethod.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddDPMethod =
        typeof(DCM2).GetMethod("AddDP", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// Fix, FixP and Freeze each take a single object and are told apart only by name.
    /// </summary>
    private static readonly System.Reflection.MethodInfo FixMethod =
        typeof(DCM2).GetMethod("Fix", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo FixPMethod =
        typeof(DCM2).GetMethod("FixP", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo FreezeMethod =
        typeof(DCM2).GetMethod("Freeze", new Type[] { typeof(object) });

    /// <summary>
    /// AddPattern takes two objects, and AddPattern2D in the next field takes three.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddPatternMethod =
        typeof(DCM2).GetMethod("AddPattern", new Type[] { typeof(object), typeof(object) });

    private static readonly System.Reflection.MethodInfo AddPattern2DMethod =
        typeof(DCM2).GetMethod("AddPattern2D", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// AddRelativeTransform takes one object.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddRelativeTransformMethod =
        typeof(DCM2).GetMethod("AddRelativeTransform", new Type[] { typeof(object) });

    /// <summary>
    /// MoveToSet takes two objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo MoveToSetMethod =
        typeof(DCM2).GetMethod("MoveToSet", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// AddP has two three-parameter overloads that differ only in the third entry: object here,
    /// ConstraintEnd in AddPMethod2. That third type is what decides which overload each field
    /// holds.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddPMethod =
        typeof(DCM2).GetMethod("AddP", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// The third entry is the ConstraintEnd type, so this field holds the ConstraintEnd overload of
    /// AddP rather than the all-object one.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddPMethod2 =
        typeof(DCM2).GetMethod("AddP",
            new Type[] { typeof(object), typeof(object), typeof(DCM2.ConstraintEnd) });

    /// <summary>
    /// The six Erase lookups from EraseGMethod to ErasePMethod each take a single object.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EraseGMethod =
        typeof(DCM2).GetMethod("EraseG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo EraseDMethod =
        typeof(DCM2).GetMethod("EraseD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo EraseRMethod =
        typeof(DCM2).GetMethod("EraseR", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo EraseVMethod =
        typeof(DCM2).GetMethod("EraseV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo EraseEMethod =
        typeof(DCM2).GetMethod("EraseE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ErasePMethod =
        typeof(DCM2).GetMethod("EraseP", new Type[] { typeof(object) });

    /// <summary>
    /// UpdateExtensions takes a single object.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UpdateExtensionsMethod =
        typeof(DCM2).GetMethod("UpdateExtensions", new Type[] { typeof(object) });

    /// <summary>
    /// The six SetLabel lookups take an object and a string, in that order.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SetGLabelMethod =
        typeof(DCM2).GetMethod("SetGLabel", new Type[] { typeof(object), typeof(string) });

    private static readonly System.Reflection.MethodInfo SetDLabelMethod =
        typeof(DCM2).GetMethod("SetDLabel", new Type[] { typeof(object), typeof(string) });

    private static readonly System.Reflection.MethodInfo SetRLabelMethod =
        typeof(DCM2).GetMethod("SetRLabel", new Type[] { typeof(object), typeof(string) });

    private static readonly System.Reflection.MethodInfo SetVLabelMethod =
        typeof(DCM2).GetMethod("SetVLabel", new Type[] { typeof(object), typeof(string) });

    private static readonly System.Reflection.MethodInfo SetELabelMethod =
        typeof(DCM2).GetMethod("SetELabel", new Type[] { typeof(object), typeof(string) });

    private static readonly System.Reflection.MethodInfo SetPLabelMethod =
        typeof(DCM2).GetMethod("SetPLabel", new Type[] { typeof(object), typeof(string) });

    /// <summary>
    /// ChangeObject takes two objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ChangeObjectMethod =
        typeof(DCM2).GetMethod("ChangeObject", new Type[] { typeof(object), typeof(object) });

    /*****************************************************************/
    /***                Model enquiry                              ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo ListGNodesMethod =
        typeof(DCM2).GetMethod("ListGNodes", Type.EmptyTypes);

    /// <summary>
    /// The six List lookups in this group are parameterless and use Type.EmptyTypes to pick the
    /// no-argument overloads.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListDNodesMethod =
        typeof(DCM2).GetMethod("ListDNodes", Type.EmptyTypes);

    private static readonly System.Reflection.MethodInfo ListRNodesMethod =
        typeof(DCM2).GetMethod("ListRNodes", Type.EmptyTypes);

    private static readonly System.Reflection.MethodInfo ListENodesMethod =
        typeof(DCM2).GetMethod("ListENodes", Type.EmptyTypes);

    private static readonly System.Reflection.MethodInfo ListVNodesMethod =
        typeof(DCM2).GetMethod("ListVNodes", Type.EmptyTypes);

    private static readonly System.Reflection.MethodInfo ListPNodesMethod =
        typeof(DCM2).GetMethod("ListPNodes", Type.EmptyTypes);

    /// <summary>
    /// The Method2 List fields select the overloads with one by-reference object array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListGNodesMethod2 =
        typeof(DCM2).GetMethod("ListGNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListDNodesMethod2 =
        typeof(DCM2).GetMethod("ListDNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListRNodesMethod2 =
        typeof(DCM2).GetMethod("ListRNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListENodesMethod2 =
        typeof(DCM2).GetMethod("ListENodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListVNodesMethod2 =
        typeof(DCM2).GetMethod("ListVNodes", new Type[] { typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ListPNodesMethod2 =
        typeof(DCM2).GetMethod("ListPNodes", new Type[] { typeof(object[]).MakeByRefType() });

    /// <summary>
    /// Only ListDNodes and ListRNodes have a third lookup, with two by-reference object arrays.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListDNodesMethod3 =
        typeof(DCM2).GetMethod("ListDNodes",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(object[]).MakeByRefType() });

    /// <summary>
    /// Both arrays here are by reference, matching the first array of ListRNodesMethod2 plus one
    /// more.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ListRNodesMethod3 =
        typeof(DCM2).GetMethod("ListRNodes",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(object[]).MakeByRefType() });

    /// <summary>
    /// Each GetXOfY name below has a single-object lookup. Most also have a Method2 lookup that
    /// adds a by-reference object array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetGOfGMethod =
        typeof(DCM2).GetMethod("GetGOfG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetGOfGMethod2 =
        typeof(DCM2).GetMethod("GetGOfG", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetDOfGMethod =
        typeof(DCM2).GetMethod("GetDOfG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetDOfGMethod2 =
        typeof(DCM2).GetMethod("GetDOfG", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetROfGMethod =
        typeof(DCM2).GetMethod("GetROfG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetROfGMethod2 =
        typeof(DCM2).GetMethod("GetROfG", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetEOfGMethod =
        typeof(DCM2).GetMethod("GetEOfG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetEOfGMethod2 =
        typeof(DCM2).GetMethod("GetEOfG", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetPOfGMethod =
        typeof(DCM2).GetMethod("GetPOfG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetPOfGMethod2 =
        typeof(DCM2).GetMethod("GetPOfG", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetSOfGMethod =
        typeof(DCM2).GetMethod("GetSOfG", new Type[] { typeof(object) });

    /// <summary>
    /// Unlike most Method2 lookups here, the second parameter is a by-reference object rather than
    /// an array; typeof(object[]) would not match.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetSOfGMethod2 =
        typeof(DCM2).GetMethod("GetSOfG", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetGOfDMethod =
        typeof(DCM2).GetMethod("GetGOfD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetGOfDMethod2 =
        typeof(DCM2).GetMethod("GetGOfD", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetVOfDMethod =
        typeof(DCM2).GetMethod("GetVOfD", new Type[] { typeof(object) });

    /// <summary>
    /// GetVOfD's second overload also takes a by-reference single object, not an array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetVOfDMethod2 =
        typeof(DCM2).GetMethod("GetVOfD", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetPOfDMethod =
        typeof(DCM2).GetMethod("GetPOfD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetPOfDMethod2 =
        typeof(DCM2).GetMethod("GetPOfD", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    /// <summary>
    /// GetGOfR has only this one lookup, and it already includes the by-reference object parameter.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetGOfRMethod =
        typeof(DCM2).GetMethod("GetGOfR", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetVOfRMethod =
        typeof(DCM2).GetMethod("GetVOfR", new Type[] { typeof(object) });

    /// <summary>
    /// GetVOfR's second overload takes a by-reference object, like GetVOfD's.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetVOfRMethod2 =
        typeof(DCM2).GetMethod("GetVOfR", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetGOfEMethod =
        typeof(DCM2).GetMethod("GetGOfE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetGOfEMethod2 =
        typeof(DCM2).GetMethod("GetGOfE", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetVOfEMethod =
        typeof(DCM2).GetMethod("GetVOfE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetVOfEMethod2 =
        typeof(DCM2).GetMethod("GetVOfE", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetPOfEMethod =
        typeof(DCM2).GetMethod("GetPOfE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetPOfEMethod2 =
        typeof(DCM2).GetMethod("GetPOfE", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetDOfVMethod =
        typeof(DCM2).GetMethod("GetDOfV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetDOfVMethod2 =
        typeof(DCM2).GetMethod("GetDOfV", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetROfVMethod =
        typeof(DCM2).GetMethod("GetROfV", new Type[] { typeof(object) });

    /// <summary>
    /// GetROfV's second overload takes a by-reference object, not an array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetROfVMethod2 =
        typeof(DCM2).GetMethod("GetROfV", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetEOfVMethod =
        typeof(DCM2).GetMethod("GetEOfV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetEOfVMethod2 =
        typeof(DCM2).GetMethod("GetEOfV", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetGOfPMethod =
        typeof(DCM2).GetMethod("GetGOfP", new Type[] { typeof(object) });

    /// <summary>
    /// GetGOfP's second overload takes a by-reference object as well.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetGOfPMethod2 =
        typeof(DCM2).GetMethod("GetGOfP", new Type[] { typeof(object), typeof(object).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetDOfPMethod =
        typeof(DCM2).GetMethod("GetDOfP", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo GetDOfPMethod2 =
        typeof(DCM2).GetMethod("GetDOfP", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo GetEOfPMethod =
        typeof(DCM2).GetMethod("GetEOfP", new Type[] { typeof(object) });

    /// <summary>
    /// GetEOfP's second overload takes a by-reference object array, like most of the Method2
    /// lookups here.
    /// </summary>
    private static readonly System.Reflection.MethodInfo GetEOfPMethod2 =
        typeof(DCM2).GetMethod("GetEOfP", new Type[] { typeof(object), typeof(object[]).MakeByRefType() });

    /*****************************************************************/
    /***                Evaluation                                 ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo EvaluateMethod =
        typeof(DCM2).GetMethod("Evaluate", new Type[] { typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Evaluate has three overloads: a SolvingMode alone, one by-reference object array before it,
    /// or two such arrays before it.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EvaluateMethod2 =
        typeof(DCM2).GetMethod("Evaluate",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Two by-reference object arrays come first, then the SolvingMode by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo EvaluateMethod3 =
        typeof(DCM2).GetMethod("Evaluate",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(object[]).MakeByRefType(),
                typeof(DCM2.SolvingMode) });

    /// <summary>
    /// ReEvaluate adds a bool before the SolvingMode. Its overloads otherwise follow the Evaluate
    /// pattern of zero, one or two leading by-reference arrays.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ReEvaluateMethod =
        typeof(DCM2).GetMethod("ReEvaluate", new Type[] { typeof(bool), typeof(DCM2.SolvingMode) });

    private static readonly System.Reflection.MethodInfo ReEvaluateMethod2 =
        typeof(DCM2).GetMethod("ReEvaluate",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(bool), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Four entries in total: two by-reference arrays, a bool and a SolvingMode.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ReEvaluateMethod3 =
        typeof(DCM2).GetMethod("ReEvaluate",
            new Type[] { typeof(object[]).MakeByRefType(), typeof(object[]).MakeByRefType(),
                typeof(bool), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// MoveAndEvaluate has three overloads that grow by one double array each. A (object[],
    /// double[][], SolvingMode) list gets this one, adding one double[] gets Method2, and adding
    /// two gets Method3. All arrays are by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo MoveAndEvaluateMethod =
        typeof(DCM2).GetMethod("MoveAndEvaluate",
            new Type[] { typeof(object[]), typeof(double[][]), typeof(DCM2.SolvingMode) });

    private static readonly System.Reflection.MethodInfo MoveAndEvaluateMethod2 =
        typeof(DCM2).GetMethod("MoveAndEvaluate",
            new Type[] { typeof(object[]), typeof(double[][]), typeof(double[]), typeof(DCM2.SolvingMode) });

    /// <summary>
    /// Two plain double arrays sit between the jagged array and the SolvingMode.
    /// </summary>
    private static readonly System.Reflection.MethodInfo MoveAndEvaluateMethod3 =
        typeof(DCM2).GetMethod("MoveAndEvaluate",
            new Type[] { typeof(object[]), typeof(double[][]), typeof(double[]), typeof(double[]),
                typeof(DCM2.SolvingMode) });

    /// <summary>
    /// UndoEvaluation takes only an UndoMode.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UndoEvaluationMethod =
        typeof(DCM2).GetMethod("UndoEvaluation", new Type[] { typeof(DCM2.UndoMode) });

    /// <summary>
    /// UndoEvaluationPartitions takes an object array by value before the UndoMode.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UndoEvaluationPartitionsMethod =
        typeof(DCM2).GetMethod("UndoEvaluationPartitions",
            new Type[] { typeof(object[]), typeof(DCM2.UndoMode) });

    /// <summary>
    /// The four Changed lookups take an object and a ChangedLongevity.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ChangedGMethod =
        typeof(DCM2).GetMethod("ChangedG", new Type[] { typeof(object), typeof(DCM2.ChangedLongevity) });

    private static readonly System.Reflection.MethodInfo ChangedDMethod =
        typeof(DCM2).GetMethod("ChangedD", new Type[] { typeof(object), typeof(DCM2.ChangedLongevity) });

    private static readonly System.Reflection.MethodInfo ChangedRMethod =
        typeof(DCM2).GetMethod("ChangedR", new Type[] { typeof(object), typeof(DCM2.ChangedLongevity) });

    private static readonly System.Reflection.MethodInfo ChangedEMethod =
        typeof(DCM2).GetMethod("ChangedE", new Type[] { typeof(object), typeof(DCM2.ChangedLongevity) });

    /// <summary>
    /// Reset takes a bool, while the ResetX lookups below each take a single object.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ResetMethod =
        typeof(DCM2).GetMethod("Reset", new Type[] { typeof(bool) });

    private static readonly System.Reflection.MethodInfo ResetGMethod =
        typeof(DCM2).GetMethod("ResetG", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ResetDMethod =
        typeof(DCM2).GetMethod("ResetD", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ResetRMethod =
        typeof(DCM2).GetMethod("ResetR", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ResetEMethod =
        typeof(DCM2).GetMethod("ResetE", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ResetVMethod =
        typeof(DCM2).GetMethod("ResetV", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ResetPMethod =
        typeof(DCM2).GetMethod("ResetP", new Type[] { typeof(object) });

    /// <summary>
    /// ChangeChirality has three overloads taking one, two or three objects; the array length picks
    /// among them.
    /// </summary>
    private static readonly System.Reflection.MethodInfo ChangeChiralityMethod =
        typeof(DCM2).GetMethod("ChangeChirality", new Type[] { typeof(object) });

    private static readonly System.Reflection.MethodInfo ChangeChiralityMethod2 =
        typeof(DCM2).GetMethod("ChangeChirality", new Type[] { typeof(object), typeof(object) });

    private static readonly System.Reflection.MethodInfo ChangeChiralityMethod3 =
        typeof(DCM2).GetMethod("ChangeChirality", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// RunSingleTask takes a TaskManager and an int, both by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo RunSingleTaskMethod =
        typeof(DCM2).GetMethod("RunSingleTask", new Type[] { typeof(DCM2.TaskManager), typeof(int) });

    /// <summary>
    /// CheckDimension takes five objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo CheckDimensionMethod =
        typeof(DCM2).GetMethod("CheckDimension",
            new Type[] { typeof(object), typeof(object), typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// CheckType replaces the first of CheckDimension's five objects with a DType.
    /// </summary>
    private static readonly System.Reflection.MethodInfo CheckTypeMethod =
        typeof(DCM2).GetMethod("CheckType",
            new Type[] { typeof(DCM2.DType), typeof(object), typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// CheckDirected takes two objects and a double array by value.
    /// </summary>
    private static readonly System.Reflection.MethodInfo CheckDirectedMethod =
        typeof(DCM2).GetMethod("CheckDirected", new Type[] { typeof(object), typeof(object), typeof(double[]) });

    /*****************************************************************/
    /***                Splines                                    ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo AddSplineGMethod =
        typeof(DCM2).GetMethod("AddSplineG",
            new Type[] { typeof(object), typeof(DCM2.BSData).MakeByRefType(),
                typeof(DCM2.BSStatus).MakeByRefType() });

    /// <summary>
    /// UpdateSpline, ReplaceSpline and EnquireSpline share the (object, ref BSData) shape, so only
    /// the names separate these three lookups.
    /// </summary>
    private static readonly System.Reflection.MethodInfo UpdateSplineMethod =
        typeof(DCM2).GetMethod("UpdateSpline",
            new Type[] { typeof(object), typeof(DCM2.BSData).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo ReplaceSplineMethod =
        typeof(DCM2).GetMethod("ReplaceSpline",
            new Type[] { typeof(object), typeof(DCM2.BSData).MakeByRefType() });

    private static readonly System.Reflection.MethodInfo EnquireSplineMethod =
        typeof(DCM2).GetMethod("EnquireSpline",
            new Type[] { typeof(object), typeof(DCM2.BSData).MakeByRefType() });

    /// <summary>
    /// TransformSpline has the same (object, double[]) shape as TransformConic.
    /// </summary>
    private static readonly System.Reflection.MethodInfo TransformSplineMethod =
        typeof(DCM2).GetMethod("TransformSpline", new Type[] { typeof(object), typeof(double[]) });

    /// <summary>
    /// SplineParameterLimits takes an object and two by-reference doubles.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SplineParameterLimitsMethod =
        typeof(DCM2).GetMethod("SplineParameterLimits",
            new Type[] { typeof(object), typeof(double).MakeByRefType(), typeof(double).MakeByRefType() });

    /// <summary>
    /// Compared with ConicEvaluator, a DiscontinuitySide is inserted before the final by-reference
    /// double array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SplineEvaluatorMethod =
        typeof(DCM2).GetMethod("SplineEvaluator",
            new Type[] { typeof(object), typeof(double), typeof(int), typeof(DCM2.DiscontinuitySide),
                typeof(double[]).MakeByRefType() });

    /// <summary>
    /// SplineDiscontinuities takes an object, an int by value and a by-reference double array.
    /// </summary>
    private static readonly System.Reflection.MethodInfo SplineDiscontinuitiesMethod =
        typeof(DCM2).GetMethod("SplineDiscontinuities",
            new Type[] { typeof(object), typeof(int), typeof(double[]).MakeByRefType() });

    /*****************************************************************/
    /***                Variables and equations                    ***/
    /*****************************************************************/

    private static readonly System.Reflection.MethodInfo AddVMethod =
        typeof(DCM2).GetMethod("AddV", new Type[] { typeof(object) });

    /// <summary>
    /// AddVD has two overloads. This one takes two objects, and AddVDMethod2 takes one.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddVDMethod =
        typeof(DCM2).GetMethod("AddVD", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// Method2 here is the shorter overload, with a single object.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddVDMethod2 =
        typeof(DCM2).GetMethod("AddVD", new Type[] { typeof(object) });

    /// <summary>
    /// AddVR takes two objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddVRMethod =
        typeof(DCM2).GetMethod("AddVR", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// AddE has three overloads: one object, one double, or an object and a double.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddEMethod =
        typeof(DCM2).GetMethod("AddE", new Type[] { typeof(object) });

    /// <summary>
    /// A single double entry selects the AddE overload that takes a double.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddEMethod2 =
        typeof(DCM2).GetMethod("AddE", new Type[] { typeof(double) });

    /// <summary>
    /// An object followed by a double selects the two-parameter AddE.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddEMethod3 =
        typeof(DCM2).GetMethod("AddE", new Type[] { typeof(object), typeof(double) });

    /// <summary>
    /// AddVToE has three overloads: three objects, two objects, or a double and two objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddVToEMethod =
        typeof(DCM2).GetMethod("AddVToE", new Type[] { typeof(object), typeof(object), typeof(object) });

    private static readonly System.Reflection.MethodInfo AddVToEMethod2 =
        typeof(DCM2).GetMethod("AddVToE", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// The leading double sets this overload apart from the three-object one.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddVToEMethod3 =
        typeof(DCM2).GetMethod("AddVToE", new Type[] { typeof(double), typeof(object), typeof(object) });

    /// <summary>
    /// AddGToE takes two objects.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddGToEMethod =
        typeof(DCM2).GetMethod("AddGToE", new Type[] { typeof(object), typeof(object) });

    /// <summary>
    /// AddPToE has two overloads, with three objects here and two in AddPToEMethod2.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddPToEMethod =
        typeof(DCM2).GetMethod("AddPToE", new Type[] { typeof(object), typeof(object), typeof(object) });

    /// <summary>
    /// Two object entries select the shorter AddPToE overload, the last lookup in the class.
    /// </summary>
    private static readonly System.Reflection.MethodInfo AddPToEMethod2 =
        typeof(DCM2).GetMethod("AddPToE", new Type[] { typeof(object), typeof(object) });
}

}
