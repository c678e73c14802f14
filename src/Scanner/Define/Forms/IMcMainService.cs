/*
 * Service contract that adds the current template, page and report control to service lookup and
 * measure units. It also takes change notifications, where binding changes carry string values and
 * property changes carry object values.
 */
using System;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;

namespace SelvaRa.Scanner.Define.Forms
{
	public interface IMcMainService : IServiceProvider, IMeasureUnitService
	{
		McTemplate Document { get; }
		McPage CurrentPage { get; }
		McControl ReportControl { get; }
		void ObjectBindingChanged(object component, string name, string oldValue, string newValue);
		void ObjectPropertyChanged(object component, string name, object oldValue, object newValue);
	}
}
