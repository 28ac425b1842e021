// Stand-in for the Boo.Lang runtime (the package is not served): only the operator that Level4
// calls, joining a number and a string as Boo's + does.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(int lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
