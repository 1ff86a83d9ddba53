namespace OblaLio.Api.V17
{
   /// <summary>
   /// Base of the static service objects: returning null from InitializeLifetimeService gives
   /// them an infinite remoting lease, so their proxies never expire.
   /// </summary>
   internal class RemoteStatic : RemoteObject
   {
      protected RemoteStatic()
      {
      }

      public override object InitializeLifetimeService()
      {
         return null;
      }
   }
}
