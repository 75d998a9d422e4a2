using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TeamPlayer4.Helpers;
using TeamPlayer4.View;
using Xunit;

namespace TeamPlayer4.Tests
{
    public class HelperTests : IDisposable
    {
        HttpListener _listener = new HttpListener();
        Dictionary<string, string> _files = new Dictionary<string, string>
        {
            { "/tp.json", "{ \"app\": { \"version\": \"4.2.0.0\", \"mustupdate\": true, \"info\": \"Fixes\", \"filename\": \"tp.msi\" } }" },
            { "/broken.json", "{ \"app\": { \"version\": " },
        };

        /// <summary>
        /// Serves _files on a free port of 127.0.0.1, where UpdateChecker looks for them.
        /// </summary>
        public HelperTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            UpdateChecker.UpdateLocation = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(UpdateChecker.UpdateLocation);
            _listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    string text;
                    context.Response.StatusCode = _files.TryGetValue(context.Request.Url.AbsolutePath, out text) ? 200 : 404;
                    byte[] body = Encoding.UTF8.GetBytes(text ?? "");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        [Fact]
        public void UpdateCheckReadsTheApplicationsFile()
        {
            ApplicationVersionInfo info = UpdateChecker.GetVersionInfo("tp");

            Assert.Equal(new Version(4, 2, 0, 0), info.NewVersion);
            Assert.True(info.MustUpdate);
            Assert.Equal("Fixes", info.Info);
            Assert.Equal(UpdateChecker.UpdateLocation + "update?productcode=tp", info.DownloadLink);
        }

        [Fact]
        public void UpdateCheckGivesNullForAMissingOrMalformedFile()
        {
            Assert.Null(UpdateChecker.GetVersionInfo("missing"));
            Assert.Null(UpdateChecker.GetVersionInfo("broken"));
        }

        [Fact]
        public void ReverseRot13ReversesAndShiftsCapitalsAndUndoesItself()
        {
            Assert.Equal("ON", "AB".ReverseRot13());
            Assert.Equal("Hello, World 42", "Hello, World 42".ReverseRot13().ReverseRot13());
        }
    }
}
