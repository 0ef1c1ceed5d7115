// Stand-in for the UnityScript runtime: the Boo.Lang.Runtime namespace (only imported) and UnityScript.Lang.Array.
namespace Boo.Lang.Runtime {
}

namespace UnityScript.Lang {
	// UnityScript's dynamic array: Count and the indexer come from ArrayList
	public class Array : System.Collections.ArrayList {
	}
}
