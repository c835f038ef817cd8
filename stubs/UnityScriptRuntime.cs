// Stand-in for the UnityScript/Boo runtime helpers (Boo.Lang, UnityScript.Lang) that the decompiled
// scripts call: coercion, string concatenation, and list walking with write-back.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return new ListEnumerator((IList)obj);
		}

		/// <summary>Writes the value back at the enumerator's place in its list.</summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListEnumerator place = (ListEnumerator)enumerator;
			place.list[place.index] = newValue;
		}

		private sealed class ListEnumerator : IEnumerator
		{
			internal readonly IList list;
			internal int index = -1;

			internal ListEnumerator(IList list)
			{
				this.list = list;
			}

			public object Current { get { return list[index]; } }

			public bool MoveNext()
			{
				return ++index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}
		}
	}
}
