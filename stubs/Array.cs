// Small working replacement for UnityScript.Lang.Array: a list made from a System.Array.
namespace UnityScript.Lang
{
	public class Array
	{
		private readonly object[] items;

		private Array(object[] items) { this.items = items; }

		public static explicit operator Array(System.Array source)
		{
			var items = new object[source.Length];
			source.CopyTo(items, 0);
			return new Array(items);
		}

		public int length { get { return items.Length; } }

		public object this[int index] { get { return items[index]; } }
	}
}
