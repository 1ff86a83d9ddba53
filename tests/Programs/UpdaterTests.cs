using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using OblaLio.Updater;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class UpdaterTests
    {
        const string UpdateList =
            "<updates><list>" +
            "<update id=\"1\"><name>Service Pack 1</name><type>New</type><published_date>3/1/2026</published_date>" +
            "<download_url md5=\"0123\">http://127.0.0.1/sp1.exe</download_url>" +
            "<installed_file_key size=\"5\">sp1.dll</installed_file_key></update>" +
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

        [Fact]
        public void TheUpdatesFormListsBothUpdatesInColumnsItsListViewShows()
        {
            var appFolder = ProgramRunner.NewFolder();
            // An older hotfix.dll (the list's key file is 3 bytes): the hotfix is offered, as is the new service pack.
            File.WriteAllText(Path.Combine(appFolder, "hotfix.dll"), "ab");
            using (var server = new UpdateListServer())
            {
                // As Program.Main makes the form after reading TestURL= (GetCommandLineArguments).
                UpdateManager.TestUrl = server.Url;
                UpdateManager.UseInternalWebServer = true;
                var formType = typeof(UpdateManager).Assembly.GetType("OblaLio.Updater.UpdatesForm", true);
                using (var form = (Form)Activator.CreateInstance(formType, true))
                {
                    formType.GetProperty("TwoLetterISOLanguageName").SetValue(form, "en");
                    formType.GetProperty("ApplicationPath").SetValue(form, appFolder);
                    form.Show();

                    var list = (ListView)form.Controls["listViewEx1"];
                    var texts = new ResourceManager("OblaLio.Properties.Resources", formType.Assembly);
                    Assert.Equal(new[]
                    {
                        new[] { "Service Pack 1", texts.GetString("UpdateType_Optional"), new DateTime(2026, 3, 1).ToShortDateString(), "" },
                        new[] { "Hotfix 2", texts.GetString("UpdateType_Critical"), new DateTime(2026, 4, 2).ToShortDateString(), "" },
                    }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));

                    // Readable: the list view lies inside the form, its columns side by side inside the list view,
                    // each as wide as its header and entries.
                    Assert.True(form.ClientRectangle.Contains(list.Bounds), list.Bounds + " in " + form.ClientSize);
                    Assert.True(list.Columns.Cast<ColumnHeader>().Sum(c => c.Width) <= list.ClientSize.Width, "columns wider than " + list.ClientSize);
                    foreach (ColumnHeader column in list.Columns)
                        foreach (var text in list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column.Index].Text).Concat(new[] { column.Text }))
                            Assert.True(TextRenderer.MeasureText(text, list.Font).Width <= column.Width, text + " in " + column.Width);
                }
            }
        }
    }
}
