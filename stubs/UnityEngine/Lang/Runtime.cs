// Stand-in for Unity's bundled script runtimes: Boo.Lang.Runtime and UnityScript.Lang, the members the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, object b) => a + b;
        public static object op_Addition(object a, object b) =>
            a is string || b is string ? string.Concat(a, b) : (object)(Convert.ToDouble(a) + Convert.ToDouble(b));

        static bool Numero(object o) => o is int || o is float || o is double || o is long || o is short || o is byte;

        public static bool EqualityOperator(object a, object b)
        {
            if (Numero(a) && Numero(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return Equals(a, b);
        }

        public static object Coerce(object valor, Type tipo) =>
            valor == null || tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
    }
}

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
