// Stand-in for the engine's UnityScript.Lang.Array: only what WaypointScript calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        // A single enumerable item supplies the items.
        public Array(params object[] items)
        {
            IEnumerable source = items.Length == 1 && items[0] is IEnumerable ? (IEnumerable)items[0] : items;
            foreach (object item in source)
                InnerList.Add(item);
        }

        public System.Array ToBuiltin(Type type)
        {
            System.Array builtin = System.Array.CreateInstance(type, Count);
            InnerList.CopyTo(builtin, 0);
            return builtin;
        }
    }
}
