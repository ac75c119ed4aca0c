// Stand-in for the UnityScript runtime's Array: a growable list that turns into a typed array.
// Only the members that the scripts call.
namespace UnityScript.Lang
{
    public class Array
    {
        readonly System.Collections.ArrayList items = new System.Collections.ArrayList();

        /// <summary>An array of that many empty slots.</summary>
        public Array(int length)
        {
            for (int i = 0; i < length; i++)
                items.Add(null);
        }

        public System.Array ToBuiltin(System.Type type)
        {
            return items.ToArray(type);
        }
    }
}
