// Stand-in for Unity's bundled script runtime UnityScript.Lang: the members the scripts call.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    // UnityScript's dynamic Array: an indexer that grows
    public class Array
    {
        readonly List<object> elementos = new List<object>();
        public Array(params object[] items) { elementos.AddRange(items); }
        public Array(System.Array items) { foreach (var o in items) elementos.Add(o); }
        public static implicit operator Array(System.Array a) => new Array(a);

        public object this[int i]
        {
            get => i < elementos.Count ? elementos[i] : null;
            set { while (elementos.Count <= i) elementos.Add(null); elementos[i] = value; }
        }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string s) => int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : (int)double.Parse(s, CultureInfo.InvariantCulture);
    }
}
