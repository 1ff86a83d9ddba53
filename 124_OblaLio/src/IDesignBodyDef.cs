using System;

namespace OblaLio
{
   /// <summary>
   /// Definition of the DesignBody object
   /// </summary>
   public interface IDesignBodyDef : IDefinition, ICloneable
   {
      /// <summary>
      /// Type of the body.
      /// </summary>
      ExtensibleEnum<DesignBodyType> Type { get; set; }
   }
}
