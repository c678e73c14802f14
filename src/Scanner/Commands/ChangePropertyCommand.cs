using System.Linq;

namespace SelvaRa.Scanner.Commands
{
	/// <summary>A property of an object set from an old value to a new one.</summary>
	public class ChangePropertyCommand : Command
	{
		private readonly object component;
		private readonly string property;
		private readonly object newValue;
		private readonly object oldValue;

		public ChangePropertyCommand(object component, string property, object newValue, object oldValue)
		{
			this.component = component;
			this.property = property;
			this.newValue = newValue;
			this.oldValue = oldValue;
		}

		public override void Undo() => Set(oldValue);

		public override void Redo() => Set(newValue);

		private void Set(object value)
		{
			// The most derived property of that name wins (McPage hides Location and Size).
			component.GetType().GetProperties().First(p => p.Name == property).SetValue(component, value, null);
		}
	}
}
