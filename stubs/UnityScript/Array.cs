// Stand-in for Unity's script runtime (not its code): the UnityScript Array and the Boo runtime
// helpers that the converted scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
	/// <summary>A growable list of any items; XmlSerializer keeps each item's type, so ints round-trip.</summary>
	public class Array : CollectionBase
	{
		public int length { get { return Count; } }
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int Add(object item) { return List.Add(item); }
		public void push(object item) { List.Add(item); }
		public void Push(object item) { List.Add(item); }
		public void clear() { Clear(); }

		public void Sort(Comparison<object> comparison)
		{
			List<object> items = InnerList.Cast<object>().ToList();
			items.Sort(comparison);
			InnerList.Clear();
			InnerList.AddRange(items);
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }
		/// <summary>Writes a changed value-type item back; the items used here are objects, so nothing to do.</summary>
		public static void Update(IEnumerator enumerator, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) { return left + Convert.ToString(right, System.Globalization.CultureInfo.InvariantCulture); }
		public static object Coerce(object value, Type toType) { return Convert.ChangeType(value, toType); }
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		public static bool EqualityOperator(object left, object right) { return Equals(left, right); }
	}
}
