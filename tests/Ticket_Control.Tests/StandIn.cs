using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The forms and MobileConfiguration.Settings are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ticket_Control.Tests
{
    /// <summary>
    /// Starts the stand-in server afresh for each test, and points the program's settings at it.
    /// </summary>
    public abstract class StandIn : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this copy holds the settings
        /// before the port entry is overwritten.
        /// </summary>
        readonly NameValueCollection saved = new NameValueCollection(MobileConfiguration.Settings);
        readonly NavServer.Server server;
        protected readonly int Port = FreePort();
        protected static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath);

        protected StandIn()
        {
            this.server = new NavServer.Server(this.Port, Path.Combine(Folder, "Data.xml"));
            MobileConfiguration.Settings["WebService.ServicePort"] = this.Port.ToString();
        }

        public void Dispose()
        {
            this.server.Dispose();
            // Replaces the whole collection with the earlier copy rather than undoing just the
            // port entry.
            MobileConfiguration.Settings = this.saved;
        }

        protected static int FreePort()
        {
            // Port 0 asks the operating system for any unused loopback port, and stopping the
            // listener releases it for the server.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
