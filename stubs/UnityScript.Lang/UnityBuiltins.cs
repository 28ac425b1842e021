// Stand-in for UnityScript.Lang: the scripts only name the namespace, and nothing in it is called.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
    }
}
