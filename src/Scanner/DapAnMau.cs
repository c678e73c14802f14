/*
 * Holds two public string fields; the empty constructor leaves both null.
 */
namespace SelvaRa.Scanner
{
	public class DapAnMau
	{
		public string made;
		public string traloi;
		
		public DapAnMau()
		{
		}
	} 
}
