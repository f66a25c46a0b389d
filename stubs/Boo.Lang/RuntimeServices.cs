// Stand-in for Boo's runtime (Boo.Lang), which code compiled from UnityScript calls for its
// dynamic operators. Only the two operators that scoreKeeper uses are here.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            return Equals(lhs, rhs);
        }

        // UnityScript's "+" with a string on either side concatenates.
        public static object op_Addition(object lhs, object rhs)
        {
            return string.Concat(lhs, rhs);
        }
    }
}
