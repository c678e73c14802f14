using System.Collections;

namespace SelvaRa.Scanner.Commands
{
	/// <summary>An object taken out of a list from an index.</summary>
	public class DeleteCommand : Command
	{
		private readonly object item;
		private readonly IList list;
		private readonly int index;

		public DeleteCommand(object item, IList list, int index)
		{
			this.item = item;
			this.list = list;
			this.index = index;
		}

		public override void Undo() => list.Insert(index, item);

		public override void Redo() => list.Remove(item);
	}
}
