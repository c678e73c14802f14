using System;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Contins data for the PageOrder event
    /// </summary>
    internal sealed partial class PageOrderEventArgs : EventArgs
    {
        /// <summary>
        /// Creates new instance of the PageOrderEventargs class
        /// </summary>
        /// <param name="index">Page index</param>
        public PageOrderEventArgs(int index)
        {
            // The index is fixed when the event data is created and can only be read afterwards.
            this.index = index;
        }

        /// <summary>
        /// Gets the page index
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
        }

        private int index = 0;
    }
}
