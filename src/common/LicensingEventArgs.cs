/*
 * Event payload carrying an integer type code, a server name and a port.
 */
using System;

namespace ValnoNo.common
{
    public class LicensingEventArgs : EventArgs
    {
        public int Type;
        public String Server;
        public int Port;
    }

}
