/*
 * Event data carrying two integer counts, downloaded and total, each freely settable through a
 * backing field.
 */
using System;

namespace Shops
{
        public class ByteArgs : EventArgs
    {
        private int _downloaded;
        public int downloaded
        {
            get { return this._downloaded; }
            set { _downloaded = value; }
        }

        private int _total;
        public int total
        {
            get { return this._total; }
            set { this._total = value; }
        }
    }
}
