// Stand-in for the Boo and UnityScript runtimes that the converted scripts import: string addition only.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right) => left + right;
	}
}

namespace UnityScript.Lang
{
	public static class Runtime { }
}
