// Stand-in for the UnityScript runtime (Boo.Lang.Runtime and UnityScript.Lang) that scripts
// converted from UnityScript call: dynamic addition and coercion, and the dynamic Array with the
// enumeration that writes the loop variable back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The scripts add values to a string only, which joins their texts.</summary>
        public static object op_Addition(object left, object right) => string.Concat(left, right);

        public static object Coerce(object value, Type toType) =>
            toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items;

        Array(IEnumerable values) { items = values.Cast<object>().ToList(); }

        public int Count => items.Count;

        public static explicit operator Array(UnityEngine.Component[] values) => new Array(values);

        public IEnumerator GetEnumerator() => new Cursor { items = items };

        internal class Cursor : IEnumerator
        {
            internal List<object> items;
            internal int index = -1;

            public object Current => items[index];

            public bool MoveNext() => ++index < items.Count;

            public void Reset() => index = -1;
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

        /// <summary>Stores the loop variable back in the slot of the Array the enumeration stands on.</summary>
        public static void Update(IEnumerator enumerator, object newValue)
        {
            if (enumerator is Array.Cursor cursor)
                cursor.items[cursor.index] = newValue;
        }
    }
}
