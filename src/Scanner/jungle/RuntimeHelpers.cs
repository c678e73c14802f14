using System.Collections;

namespace jungle
{
	public static class RuntimeHelpers
	{
		/// <summary>Walks a list from its last item to its first.</summary>
		public class ListReverser : IEnumerable
		{
			private readonly IList list;

			public ListReverser(IList list)
			{
				this.list = list;
			}

			public IEnumerator GetEnumerator()
			{
				for (int i = list.Count - 1; i >= 0; i--)
					yield return list[i];
			}
		}
	}
}
