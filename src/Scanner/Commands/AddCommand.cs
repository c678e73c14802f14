/*
 * Records an insertion already made: Undo removes the item from the list by value, and Redo
 * inserts it again at the recorded index.
 */
using System.Collections;

namespace SelvaRa.Scanner.Commands
{
	/// <summary>An object put into a list at an index.</summary>
	public class AddCommand : Command
	{
		private readonly object item;
		private readonly IList list;
		private readonly int index;

		public AddCommand(object item, IList list, int index)
		{
			this.item = item;
			this.list = list;
			this.index = index;
		}

		public override void Undo() => list.Remove(item);

		public override void Redo() => list.Insert(index, item);
	}
}
