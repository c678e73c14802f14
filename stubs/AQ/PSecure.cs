// Stand-in for the maker's licensing library (not available here): the second licence check
// always refuses and the remote support tool is not available.
using System.Windows.Forms;

namespace AQControl
{
    public static class PSecure
    {
        /// <summary>-1: the licence service is not there.</summary>
        public static int ValidateK(string productCode, string list) => -1;

        public static void RemoteControl(string name)
        {
            MessageBox.Show("Chức năng hỗ trợ từ xa không có trong bản này.", name);
        }
    }
}
