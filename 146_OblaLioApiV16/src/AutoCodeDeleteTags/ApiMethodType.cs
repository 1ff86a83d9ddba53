namespace AutoCodeDeleteTags
{
    /// <summary>
    /// The kind of API method an [AutoAnnotationMethod] tag marks; the V16 sketch commands tag
    /// their curve-creating methods with Create.
    /// </summary>
    public enum ApiMethodType
    {
        Create = 0
    }
}
