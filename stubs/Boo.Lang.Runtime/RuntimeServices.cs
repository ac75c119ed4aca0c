// Stand-in for the Boo runtime's RuntimeServices, which compiled UnityScript calls; NuGet serves no
// Boo.Lang. Only the members that the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's ==: numbers compare by value whatever their boxed type.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (lhs is System.IConvertible && rhs is System.IConvertible && !(lhs is string) && !(rhs is string) && !(lhs is bool) && !(rhs is bool))
                return System.Convert.ToDouble(lhs) == System.Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
