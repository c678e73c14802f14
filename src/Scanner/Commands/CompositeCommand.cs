using System.Collections.Generic;

namespace SelvaRa.Scanner.Commands
{
	/// <summary>Several commands undone (last first) and redone as one step.</summary>
	public class CompositeCommand : Command
	{
		public List<Command> Commands { get; } = new List<Command>();

		public override void Undo()
		{
			for (int i = Commands.Count - 1; i >= 0; i--)
				Commands[i].Undo();
		}

		public override void Redo()
		{
			foreach (Command c in Commands)
				c.Redo();
		}
	}
}
