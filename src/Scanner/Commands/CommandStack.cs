using System.Collections.Generic;

namespace SelvaRa.Scanner.Commands
{
	/// <summary>
	/// Undo history. Position counts the commands currently done; adding a command drops the ones
	/// that were undone. Save marks the position the file matches.
	/// </summary>
	public class CommandStack
	{
		private readonly List<Command> list = new List<Command>();
		private int saved;

		public int Position { get; private set; }

		public void Add(Command command)
		{
			list.RemoveRange(Position, list.Count - Position);
			if (saved > Position) saved = -1;
			list.Add(command);
			Position++;
		}

		public bool CanUndo() => Position > 0;

		public bool CanRedo() => Position < list.Count;

		public void Undo()
		{
			if (CanUndo()) list[--Position].Undo();
		}

		public void Redo()
		{
			if (CanRedo()) list[Position++].Redo();
		}

		public void Clear()
		{
			list.Clear();
			Position = saved = 0;
		}

		public bool IsModified() => Position != saved;

		public void Save()
		{
			saved = Position;
		}
	}
}
