/*
 * Wraps a single int as an equatable state token whose default value of zero counts as empty, with
 * equality, hashing and text all taken from that int.
 */
namespace OblaLio
{
   public struct EvalContextUpdateState : System.IEquatable<EvalContextUpdateState>
   {
      private int value;

      internal EvalContextUpdateState(int value)
      {
         this.value = value;
      }

      /// <summary>
      /// The parameterless constructor leaves value at zero, so Empty equals
      /// default(EvalContextUpdateState) and reports IsEmpty.
      /// </summary>
      public static EvalContextUpdateState Empty => new EvalContextUpdateState();

      public bool IsEmpty => value == 0;

      public bool Equals(EvalContextUpdateState other)
      {
         return value == other.value;
      }

      // conceal the real value
      internal int Value
      {
         get { return value; }
      }

      public override string ToString()
      {
         return value.ToString();
      }

      // these are explicit to avoid friction when changing the value type
      public static bool operator ==(EvalContextUpdateState first, EvalContextUpdateState second)
      {
         return first.value == second.value;
      }

      public static bool operator !=(EvalContextUpdateState first, EvalContextUpdateState second)
      {
         // Defined through == so the two operators cannot disagree.
         return !(first == second);
      }

      public override bool Equals(object obj)
      {
         // Null and boxed values of other types compare unequal instead of throwing on the cast.
         return obj is EvalContextUpdateState && Equals((EvalContextUpdateState) obj);
      }

      public override int GetHashCode()
      {
         return value.GetHashCode();
      }
   }
}
