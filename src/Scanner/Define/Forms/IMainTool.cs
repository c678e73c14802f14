/*
 * Lets callers set status text and push a MainToolArgs update to the implementer.
 */
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	public interface IMainTool
	{
		void SetStatusText(string text);
		void UpdateTool(MainToolArgs arg);
	}
}
