using System;

namespace OblaLio
{
    /// <summary>
    /// Names the products that may use the marked type or member. One attribute lists one set of products; a type may
    /// carry several. It only states which product a feature belongs to: the licence checks still decide what runs.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ProductAccessAttribute : Attribute
    {
        public ProductAccessAttribute(params ProductType[] products)
        {
            Products = products ?? new ProductType[0];
        }

        public ProductType[] Products { get; }
    }
}
