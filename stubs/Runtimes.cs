// Stand-ins for the two script runtimes that no registry serves: Boo's + on two values, and
// UnityScript's length of an array. Written from their callers; not those runtimes' own code.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's + where either side is text: the two joined as text.</summary>
        public static object op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
    }
}

namespace UnityScript.Lang
{
    public static class ArrayExtensions
    {
        public static int get_length(this System.Array array) => array.Length;
    }
}
