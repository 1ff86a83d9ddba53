// Stand-in for the licence server that the activation web service client (VeltaLia.com.oblalio.activation.Activation,
// in 138_ZaltaVexLicensing) calls. It listens on 127.0.0.1 only and answers every request with a SOAP 1.1 fault: it
// grants no licence.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    public sealed class RefusingServer : IDisposable
    {
        const string Fault =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
            "<faultcode>soap:Server</faultcode><faultstring>Licence refused.</faultstring>" +
            "</soap:Fault></soap:Body></soap:Envelope>";

        readonly TcpListener listener;
        int refusals;

        /// <summary>Listens on 127.0.0.1 at <paramref name="port"/> (0: a free port).</summary>
        public RefusingServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The address to give the client (its VELTALIA_ACTIVATION_URL setting).</summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/Activation.asmx"; }
        }

        /// <summary>How many requests were refused.</summary>
        public int Refusals
        {
            get { return Volatile.Read(ref refusals); }
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; } // stopped between two accepts
                using (client)
                {
                    try { Refuse(client.GetStream()); }
                    catch (IOException) { }
                }
            }
        }

        void Refuse(NetworkStream stream)
        {
            // Reads the request's head, and its body as long as Content-Length says (after a 100 Continue where
            // the client waits for one), then answers with the fault.
            int length = 0;
            bool expectContinue = false;
            string line;
            while ((line = ReadLine(stream)).Length > 0)
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim());
                else if (line.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase) && line.IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
                    expectContinue = true;
            }
            if (expectContinue)
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            byte[] body = new byte[length];
            for (int read = 0, n; read < length && (n = stream.Read(body, read, length - read)) > 0; read += n) { }

            byte[] fault = Encoding.UTF8.GetBytes(Fault);
            Write(stream, "HTTP/1.1 500 Internal Server Error\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " +
                          fault.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(fault, 0, fault.Length);
            Interlocked.Increment(ref refusals);
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') line.Append((char)b);
            return line.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
