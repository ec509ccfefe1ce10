// Stand-in for UnityScript's runtime Array, which no registry serves: a list built from its items.
namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
		public Array (params object[] items) : base (items)
		{
		}
	}
}
