// Stand-in for the UnityScript runtime: UnityScript.Lang.Array.
namespace UnityScript.Lang {
	// UnityScript's dynamic array: Count and the indexer come from ArrayList
	public class Array : System.Collections.ArrayList {
	}
}
