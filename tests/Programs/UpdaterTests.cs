using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using OblaLio.Updater;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class UpdaterTests
    {
        const string UpdateList =
            "<updates><list>" +
            "<update id=\"1\"><name>Service Pack 1</name><type>New</type><published_date>3/1/2026</published_date>" +
            "<download_url md5=\"0123\">http://127.0.0.1/sp1.exe</download_url></update>" +
            "<update id=\"2\"><name>Hotfix 2</name><type>Critical</type><published_date>4/2/2026</published_date>" +
            "<installed_file_key size=\"3\">hotfix.dll</installed_file_key></update>" +
            "</list></updates>";

        /// <summary>Serves the update list on 127.0.0.1 and records each request's query.</summary>
        sealed class UpdateListServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly string Url;
            public string Query;

            public UpdateListServer()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/updates.xml";
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                listener.BeginGetContext(Answer, null);
            }

            void Answer(IAsyncResult result)
            {
                HttpListenerContext context;
                try { context = listener.EndGetContext(result); } catch (Exception) { return; }
                listener.BeginGetContext(Answer, null);
                Query = context.Request.Url.AbsolutePath + context.Request.Url.Query;
                var body = Encoding.UTF8.GetBytes(UpdateList);
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }

            public void Dispose() => listener.Close();
        }

        [Fact]
        public void TheTestUrlArgumentPointsTheUpdateCheckAtTheList()
        {
            using (var server = new UpdateListServer())
            using (var updater = ProgramProcess.Start("OblaLio.Updater.exe", "TestURL=" + server.Url, "TwoLetterISOLanguageName=de"))
            {
                try
                {
                    for (int i = 0; i < 600 && server.Query == null && !updater.HasExited; i++)
                        System.Threading.Thread.Sleep(100);
                }
                finally
                {
                    if (!updater.HasExited) updater.Kill();
                }
                Assert.NotNull(server.Query);
                Assert.StartsWith("/updates.xml?v=", server.Query);
                Assert.Contains("&lang=de&", server.Query);
            }
        }

        [Fact]
        public void TheUpdateCheckListsTheEntriesOfTheList()
        {
            var appFolder = ProgramRunner.NewFolder();
            using (var server = new UpdateListServer())
            {
                // What the TestURL= argument sets (Program.GetCommandLineArguments).
                UpdateManager.TestUrl = server.Url;
                UpdateManager.UseInternalWebServer = true;
                Update.ApplicationPath = appFolder;

                Assert.True(UpdateManager.GetUpdateInfo("en"));

                Assert.Equal(new[] { "Service Pack 1", "Hotfix 2" }, UpdateManager.Updates.Select(u => u.Name));
                var hotfix = UpdateManager.Updates[1];
                Assert.Equal(UpdateTypes.Critical, hotfix.Type);
                Assert.Equal(new DateTime(2026, 4, 2), hotfix.PublishedDate);
                Assert.Equal("0123", UpdateManager.Updates[0].DownloadUrlMD5);
                Assert.False(hotfix.IsInstalled);

                File.WriteAllText(Path.Combine(appFolder, "hotfix.dll"), "abc");
                Assert.True(hotfix.IsInstalled);
                Assert.False(hotfix.IsUpdateVisibleToUser);
            }
        }
    }
}
