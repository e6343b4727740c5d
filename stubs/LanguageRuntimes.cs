// Stand-in for the language runtimes' helpers that the converted scripts call (Boo.Lang is not
// served by the registry): Boo's string joining and UnityScript's string length.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) => left + right;
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(string s) => s.Length;
	}
}
