// Small working replacement for UnityScript.Lang.Array, Unity's own dynamic array: the members
// that the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;
        public void Add(object value) => items.Add(value);
        public void Push(object value) => items.Add(value);
        public void Clear() => items.Clear();

        public object Pop()
        {
            object last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }

        public override string ToString() => string.Join(",", items);
    }
}
