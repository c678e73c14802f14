using System.ComponentModel;
using SelvaRa.Scanner.Tools;

namespace SelvaRa.Scanner.Define.Objects
{
	/// <summary>
	/// Base of every template object: a name and a change notification.
	/// </summary>
	public class McComponent : Atom, INotifyPropertyChanged
	{
		private string name = "";

		public event PropertyChangedEventHandler PropertyChanged;

		[Stored(StoredModes.Value)]
		[DefaultValue("")]
		[Category("Tên mẫu")]
		[DisplayName("Tên")]
		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					RaisePropertyChanged("Name");
				}
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
