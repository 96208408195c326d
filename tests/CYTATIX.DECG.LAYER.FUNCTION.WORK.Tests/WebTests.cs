/*
 * Drives the web helpers against an HttpListener on a free loopback port. The server records every
 * request and answers through a replaceable Reply function. Each test rewrites the app's config so
 * that ServerUrl, ServerUrlCeShi and ServerUrlCeShiSelf point at that server under different
 * paths, which makes the chosen key visible in the request URL. Token and expiry event are static
 * on WebUtils, so the constructor clears the token and subscribes a counter, and Dispose undoes
 * both. The tests check URL building, token placement, error replies, expiry detection, downloads
 * with progress, and multipart uploads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Web;
using Xunit;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    /// <summary> The system's web server, answered on 127.0.0.1 by a handler of the test's. </summary>
    public sealed class LoopbackServer : IDisposable
    {
        /// <summary>
        /// One recorded request, with its body read in full before the reply is written; Text
        /// decodes it as UTF-8.
        /// </summary>
        public class Request
        {
            public string Method, Url, ContentType;
            public byte[] Body;
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public readonly List<Request> Requests = new List<Request>();
        /// <summary> Status and body of the reply to each request. </summary>
        public Func<Request, (int, byte[])> Reply = request => (200, Encoding.UTF8.GetBytes("ok"));

        public LoopbackServer()
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so the
            // HttpListener can take that port for its prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Requests are served on a pool thread, so the test thread and Serve share Requests
            // and Reply.
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener the pending wait throws, and returning ends the
                // loop.
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                var request = new Request { Method = context.Request.HttpMethod, Url = context.Request.RawUrl, ContentType = context.Request.ContentType, Body = body.ToArray() };
                // Stored before Reply runs, under the same lock that Last takes, because the test
                // thread reads the list.
                lock (Requests) Requests.Add(request);
                var (status, reply) = Reply(request);
                context.Response.StatusCode = status;
                // Setting the length before writing sends the reply with a Content-Length rather
                // than chunked.
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The most recent request; like Enumerable.Last it throws if none has arrived yet.
        /// </summary>
        public Request Last { get { lock (Requests) return Requests.Last(); } }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class WebTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test has its own server, port, folder,
        /// messages and counter.
        /// </summary>
        private readonly LoopbackServer server = new LoopbackServer();
        private readonly string folder = Directory.CreateTempSubdirectory("decg-web-").FullName;
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Counts raises of the static webTokenExpired event during this test.
        /// </summary>
        private int expired;

        public WebTests()
        {
            // CeShi "1" selects ServerUrlCeShi, which is why requests below arrive under /test.
            Settings("1");
            // With an empty token no token parameter is added, as the /test/a request in the error
            // test shows.
            WebUtils.SetToken("");
            // Dispose unsubscribes, so a finished test's counter is not called by later tests.
            WebUtils.webTokenExpired += CountExpiry;
        }

        public void Dispose()
        {
            WebUtils.webTokenExpired -= CountExpiry;
            WebUtils.SetToken("");
            server.Dispose();
            Directory.Delete(folder, true);
            // HttpDownload's temp folder is named with a backslash, which is no separator here.
            if (Directory.Exists(folder + @"\temp")) Directory.Delete(folder + @"\temp", true);
        }

        private void CountExpiry() { expired++; }

        private WebUtils Web()
        {
            var web = new WebUtils();
            // Collects the messages the library would show a user, for the assertions.
            web.event_ShowMessage += (message, url) => messages.Add(message);
            return web;
        }

        /// <summary> Points every server setting at the loopback server; ceshi null leaves CeShi out. </summary>
        private void Settings(string ceshi)
        {
            // Saves into the test host's own config file; RefreshSection drops the cached
            // appSettings so WebUtils reads the new values.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            // Removing the keys first gives each call the same starting set, and a null ceshi
            // leaves CeShi absent.
            foreach (string key in new[] { "CeShi", "ServerUrl", "ServerUrlCeShi", "ServerUrlCeShiSelf" }) settings.Remove(key);
            if (ceshi != null) settings.Add("CeShi", ceshi);
            settings.Add("ServerUrl", server.Url + "rel");
            settings.Add("ServerUrlCeShi", server.Url + "test");
            settings.Add("ServerUrlCeShiSelf", server.Url + "self");
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static byte[] Bytes(string text) { return Encoding.UTF8.GetBytes(text); }

        [Fact]
        public void Requests_GetAndPostsReachTheConfiguredServerWithTheToken()
        {
            WebUtils web = Web();
            WebUtils.SetToken("tk");
            Assert.Equal("tk", WebUtils.GetToken());

            server.Reply = request => (200, Bytes("reply to " + request.Url));
            // A relative path is appended to ServerUrl, and the token is joined with & because the
            // path already has a query.
            Assert.Equal("reply to /test/a?x=1&token=tk", web.httpGet("/a?x=1"));
            Assert.Equal("GET", server.Last.Method);

            // httpPost form-encodes its fields, turning the space into +, and sends the token as
            // one more field instead of in the URL.
            Assert.Equal("reply to /test/p", web.httpPost("/p", new Dictionary<string, string> { { "v", "1 2" } }));
            Assert.Equal("v=1+2&token=tk", server.Last.Text);

            // PostHttp puts the token in the query and sends the body with the given content type;
            // the server decodes the non-ASCII text intact as UTF-8.
            Assert.Equal("reply to /test/b?token=tk", web.PostHttp("/b", "{\"名\":1}", "application/json"));
            Assert.Equal("application/json", server.Last.ContentType);
            Assert.Equal("{\"名\":1}", server.Last.Text);

            // http_Post takes an absolute address, still adds the token to its query, and returns
            // the raw reply bytes.
            Assert.Equal(Bytes("reply to /bin?token=tk"), web.http_Post(server.Url + "bin", "q=1"));
            Assert.Equal("q=1", server.Last.Text);
            Assert.Empty(messages);
        }

        [Fact]
        public void ServerUrl_PicksTheKeyForCeShi()
        {
            // "0" picks ServerUrl and "2" ServerUrlCeShiSelf; "1" and any other value, numeric or
            // not, pick ServerUrlCeShi.
            var expected = new Dictionary<string, string>
            {
                { "0", "rel" }, { "1", "test" }, { "2", "self" }, { "7", "test" }, { "abc", "test" },
            };
            foreach (var pair in expected)
            {
                Settings(pair.Key);
                // A fresh instance after each rewrite reads the new CeShi value.
                Assert.Equal(server.Url + pair.Value, new WebUtils().ServerUrl);
            }
            // With no CeShi key at all the test server is chosen too.
            Settings(null);
            Assert.Equal(server.Url + "test", new WebUtils().ServerUrl);
        }

        [Fact]
        public void Requests_WithoutTokenOnErrorsAndAbsoluteAddresses()
        {
            WebUtils web = Web();
            server.Reply = request => (200, Bytes("reply to " + request.Url));
            Assert.Equal("reply to /test/a", web.httpGet("/a"));
            // An absolute address is used as given, with no ServerUrl in front of it.
            Assert.Equal("reply to /elsewhere", web.httpPost(server.Url + "elsewhere", new Dictionary<string, string>(), false));
            Assert.Equal("reply to /elsewhere2", web.PostHttp(server.Url + "elsewhere2", "x", "text/plain", false));

            // An error status: httpGet gives "", httpPost the error page, PostHttp the error's message.
            server.Reply = request => (500, Bytes("broken"));
            Assert.Equal("", web.httpGet("/a"));
            Assert.Equal("broken", web.httpPost("/p", new Dictionary<string, string>()));
            Assert.Empty(messages);
            // Only PostHttp raises a message on the error status, and none of the error replies
            // counts as an expired token.
            string answer = web.PostHttp("/b", "x");
            Assert.Contains("500", answer);
            Assert.Single(messages);
            Assert.Equal(0, expired);
        }

        [Fact]
        public void TokenExpiry_NeedsBothTheWordAndTheCode()
        {
            WebUtils web = Web();
            // A reply holding both the expiry word and code 1305 raises webTokenExpired once.
            server.Reply = request => (200, Bytes("{\"msg\":\"token已过期\",\"code\":1305}"));
            web.httpGet("/a");
            Assert.Equal(1, expired);

            // Both parts are needed: of these three calls only the first returns the message and
            // raises the event, taking the count from 1 to 2.
            Assert.Equal("登录信息失效，请重新登录。", WebUtils.chargeTokenExpired("过期 1305"));
            Assert.Equal("", WebUtils.chargeTokenExpired("过期"));
            Assert.Equal("", WebUtils.chargeTokenExpired("1305"));
            Assert.Equal(2, expired);
        }

        /// <summary>
        /// 67 bytes of GB2312: the login-expired reply that the downloads check for. Its bytes are
        /// written out here, so that only the library itself makes GB2312 known to the process.
        /// </summary>
        private static byte[] ExpiryReply()
        {
            byte[] expiredInGb2312 = { 0xB5, 0xC7, 0xC2, 0xBC, 0xB9, 0xFD, 0xC6, 0xDA };   // 登录过期
            byte[] text = Bytes("{\"msg\":\"").Concat(expiredInGb2312).Concat(Bytes("\",\"code\":1305}")).ToArray();
            // Spaces pad the reply to exactly 67 bytes.
            return text.Concat(Enumerable.Repeat((byte)' ', 67 - text.Length)).ToArray();
        }

        [Fact]
        public void HttpDownload_WritesTheFileReplacingAnOldOne()
        {
            WebUtils web = Web();
            WebUtils.SetToken("tk");
            // 5000 bytes whose values wrap through 0..255. The file starts out as "old", so the
            // equality below proves it is replaced, not appended to.
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            server.Reply = request => (200, content);
            string path = Path.Combine(folder, "data.bin");
            File.WriteAllText(path, "old");

            Assert.True(web.HttpDownload(server.Url + "files/data.bin", path));
            Assert.Equal(content, File.ReadAllBytes(path));
            // HttpDownload also adds the token to an absolute address.
            Assert.Equal("/files/data.bin?token=tk", server.Last.Url);
        }

        [Fact]
        public void Downloads_ExpiryReplyIsWrittenAndReported()
        {
            WebUtils web = Web();
            byte[] reply = ExpiryReply();
            Assert.Equal(67, reply.Length);
            server.Reply = request => (200, reply);
            string path = Path.Combine(folder, "expired.txt");

            // The expiry reply still counts as a success and is saved; each of the three calls
            // raises the event once, taking the count to 1, 2 and 3.
            Assert.True(web.HttpDownload(server.Url + "expired", path));
            Assert.Equal(reply, File.ReadAllBytes(path));
            Assert.Equal(1, expired);

            Assert.True(web.DownloadFile(server.Url + "expired", "x", path, null));
            Assert.Equal(2, expired);
            Assert.Equal(reply, web.http_Post(server.Url + "expired", ""));
            Assert.Equal(3, expired);
        }

        /// <summary>
        /// Overrides the progress hooks to record the total, the latest downloaded count and how
        /// often the download loop yields.
        /// </summary>
        private class ProgressWebUtils : WebUtils
        {
            public int Total, Downloaded, Events;
            protected override void DowningDoEvents() { Events++; }
            protected override void SetTotalBytes(ref object prog, int totalNum) { Total = totalNum; }
            protected override void SetDownLoadBytes(ref object prog, int downloadNum) { Downloaded = downloadNum; }
        }

        [Fact]
        public void DownloadFile_PostsThePathWritesTheFileAndReportsProgress()
        {
            var web = new ProgressWebUtils();
            byte[] content = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            server.Reply = request => (200, content);
            string path = Path.Combine(folder, "saved.bin");

            Assert.True(web.DownloadFile(server.Url + "download", "ecg/2020/a.bin", path, null));
            Assert.Equal("POST", server.Last.Method);
            // DownloadFile posts the remote path URL-encoded as the filePath field and saves the
            // reply to the local path.
            Assert.Equal("filePath=ecg%2F2020%2Fa.bin", server.Last.Text);
            Assert.Equal(content, File.ReadAllBytes(path));
            Assert.Equal(2500, web.Total);
            Assert.Equal(2500, web.Downloaded);
            // Total and the last downloaded count both equal the 2500 bytes; the test allows
            // anywhere from 3 to 2500 yields.
            Assert.InRange(web.Events, 3, 2500);
        }

        [Fact]
        public void DownloadFile_ErrorStatusGivesFalseAndAMessage()
        {
            WebUtils web = Web();
            server.Reply = request => (404, Bytes("missing"));
            // A 404 gives false and one user message; HttpDownload fails the same way and adds a
            // second.
            Assert.False(web.DownloadFile(server.Url + "download", "nothing", Path.Combine(folder, "none.bin"), null));
            Assert.Equal(new[] { "文件不存在或服务器异常，请联系管理员！" }, messages);
            Assert.False(web.HttpDownload(server.Url + "download", Path.Combine(folder, "none2.bin")));
            Assert.Equal(2, messages.Count);
        }

        [Fact]
        public void Upload_SendsFieldsAndFilesAsMultipartParts()
        {
            string file = Path.Combine(folder, "report.ecg");
            byte[] content = { 0, 1, 2, 13, 10, 255 };
            File.WriteAllBytes(file, content);
            server.Reply = request => (200, Bytes("stored"));

            var upload = new WebUtils_UpLoad();
            // A text field is added first, then the file under the form name data, with its suffix
            // checked against ".ecg".
            upload.SetFieldValue("patient", "张三");
            Assert.True(upload.SetFieldValue_filebytes(file, ".ecg", "data"));
            string reply;
            Assert.True(upload.UploadPost(server.Url + "upload", out reply));
            Assert.Equal("stored", reply);

            LoopbackServer.Request request = server.Last;
            // The boundary is taken from the Content-Type header.
            string boundary = request.ContentType.Split("boundary=")[1];
            // Latin1 maps each byte to one char, so the binary bytes 13, 10 and 255 compare
            // exactly.
            string body = Encoding.Latin1.GetString(request.Body);
            string[] parts = body.Split("--" + boundary);
            // Splitting on the delimiter leaves an empty preamble, the field, the file and the
            // closing "--".
            Assert.Equal(4, parts.Length);
            Assert.Equal("--\r\n", parts[3]);
            // The field value arrives as its UTF-8 bytes; the file part gives only the file's
            // name, not its folder, and is typed application/octet-stream.
            Assert.Equal("\r\nContent-Disposition: form-data; name=\"patient\"\r\n\r\n" + Encoding.Latin1.GetString(Bytes("张三")) + "\r\n", parts[1]);
            Assert.Equal("\r\nContent-Disposition: form-data; name=\"data\"; filename=\"report.ecg\"\r\nContent-Type: application/octet-stream\r\n\r\n"
                + Encoding.Latin1.GetString(content) + "\r\n", parts[2]);
        }

        [Fact]
        public void Upload_RefusesAWrongSuffixAndAMissingFile()
        {
            string file = Path.Combine(folder, "report.txt");
            File.WriteAllText(file, "x");
            var upload = new WebUtils_UpLoad();
            var seen = new List<string>();
            upload.event_ShowMessage += (message, url) => seen.Add(message);

            // A suffix mismatch and a missing file each give false and one message, in that order,
            // and nothing reaches the server.
            Assert.False(upload.SetFieldValue_filebytes(file, ".ecg", "data"));
            Assert.False(upload.SetFieldValue_filebytes(Path.Combine(folder, "gone.ecg"), ".ecg", "data"));
            Assert.Equal(new[] { "上传文件" + file + "与后缀名\".ecg\"不符合", "上传文件不存在。" }, seen);
            Assert.Empty(server.Requests);

            string reply;
            server.Reply = request => (500, Bytes("no"));
            // On an error status UploadPost returns false and sets reply to a fixed message
            // instead of the server's body.
            Assert.False(upload.UploadPost(server.Url + "upload", out reply));
            Assert.Equal("网络错误，上传失败!", reply);
        }
    }
}
