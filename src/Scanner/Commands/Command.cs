namespace SelvaRa.Scanner.Commands
{
	/// <summary>
	/// One recorded edit. The edit is already done when the command is recorded; Undo reverts it
	/// and Redo does it again.
	/// </summary>
	public abstract class Command
	{
		public abstract void Undo();

		public abstract void Redo();
	}
}
