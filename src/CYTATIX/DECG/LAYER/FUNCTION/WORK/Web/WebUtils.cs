/*
 * Wraps HTTP calls to a backend whose base address is chosen from the application settings. Each
 * request method first appends the static token, when one is set, as a query parameter or form
 * field, and then sends the request. httpGet, httpPost and PostHttp return the response body as a
 * string and pass it to chargeTokenExpired, which raises the static webTokenExpired event when the
 * reply carries the expiry markers. HttpDownload and DownloadFile write the body to a file and
 * return whether they succeeded, and http_Post returns the raw bytes. These three pass a reply to
 * the expiry check only when it is 67 bytes long. DownloadFile reports its progress through three
 * virtual hooks that a subclass can override.
 */
using System;
using System.Net.Http;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.TYPE;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Log;
using System.Net.Http.Headers;
using CYTATIX.DECG.LAYER.TYPE.Web;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Configuration;
using System.Text;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Web
{
    public class WebUtils
    {
        public delegate void delegate_ShowMessage(string message, string url);
        /// <summary>
        /// Raised by httpPost, PostHttp, HttpDownload and DownloadFile on failure, with a message
        /// and the URL. The constructor subscribes the empty ShowMessage, so raising the event
        /// never meets a null delegate.
        /// </summary>
        public event delegate_ShowMessage event_ShowMessage;

        public WebUtils()
        {
            // GB2312, which the 67-byte expiry check decodes, is a code page that net10.0 only
            // finds once this provider is registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            this.event_ShowMessage += new delegate_ShowMessage(ShowMessage);
            // Each new instance adds one more handler to this static event. Once any instance
            // exists, the event is non-null, so chargeTokenExpired can invoke it.
            webTokenExpired += new tokenExpired(tokenExpiredFunc);
        }

        //访问token
        static string token = "";

        #region 显示错误信息
        private void ShowMessage(string message, string url)
        {
        }
        #endregion

        #region 访问地址
        /// <summary>
        /// R(运行环境),D（调试、测试环境），X(内部测试服务器)
        /// </summary>

        public string ServerUrl
        {
            get
            {
               
                // The settings key is picked by targetServer. If the key is absent, the built-in
                // default address for that target is returned. Request methods that use ServerUrl
                // prepend it directly to a relative path.
                switch (targetServer)
                {
                    //外网正式
                    case Enum_Type.TargetServer.Rel:
                        return System.Configuration.ConfigurationManager.AppSettings["ServerUrl"] ?? "https://server.example:8091/api";
                    //外网测试
                    case Enum_Type.TargetServer.Test:
                        return System.Configuration.ConfigurationManager.AppSettings["ServerUrlCeShi"] ?? "http://203.0.113.10:8090/api";
                    //内网
                    case Enum_Type.TargetServer.X:
                        return System.Configuration.ConfigurationManager.AppSettings["ServerUrlCeShiSelf"] ?? "http://203.0.113.20:8090/api";
                    default:
                        return System.Configuration.ConfigurationManager.AppSettings["ServerUrlCeShiSelf"] ?? "http://203.0.113.20:8090/api";
                }
            }
        }
        private static Enum_Type.TargetServer targetServer
        {
            get {
                try
                {
                    // If the CeShi setting is missing or not a number, int.Parse throws, and the
                    // catch below logs the error and falls back to Test. Any number other than 0,
                    // 1 or 2 also gives Test.
                    switch (int.Parse(ConfigurationManager.AppSettings["CeShi"]))
                    {
                        case 0:
                            return Enum_Type.TargetServer.Rel;
                        case 1:

                            return Enum_Type.TargetServer.Test;
                        case 2:

                            return Enum_Type.TargetServer.X;
                        default:
                            return Enum_Type.TargetServer.Test;
                    }
                }
                catch (Exception ex)
                {
                    Common.LogWrite("Ceshi:" + ex.Message);

                    return Enum_Type.TargetServer.Test;
                }
            }
        }
        #endregion

        #region token过期判断,过期事件定义
        /// <summary>
        /// token过期事件
        /// </summary>
        public delegate void tokenExpired();
        public static event tokenExpired webTokenExpired = null;

        static void tokenExpiredFunc()
        {
        }

        /// <summary>
        /// 超出token 时间触发tokenExpired事件 
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string chargeTokenExpired(string result)
        {
            // Both markers must be present. The returned text is ignored by the methods here; the
            // effect that matters is raising webTokenExpired.
            if (result.Contains("过期") && result.Contains("1305"))
            {
                webTokenExpired();
                return "登录信息失效，请重新登录。";
            }

            return "";
           
        }
        #endregion

        /// <summary>
        /// The token is static, so one value is shared by every instance. While it is non-empty,
        /// each request method attaches it; setting it to an empty string stops that.
        /// </summary>
        public static void SetToken(string P)
        {
            token = P;
        }
        public static string GetToken() { return token; }
        /// <summary>
        ///  http get请求
        /// </summary>
        /// <param name="url">GET请求URL</param>
        public string httpGet(string url)
        {
            //token不为空是带上token
            if (token != "")
            {
                // Picks the separator according to whether the URL already has a query, e.g.
                // "/a?x=1" becomes "/a?x=1&token=T" and "/a" becomes "/a?token=T".
                if (url.Contains("?"))
                {
                    url = url + "&token=" + token;
                }
                else
                {
                    url = url + "?token=" + token;
                }
            }

            int timeout = 10000;
            using (HttpClient client = new HttpClient())
            {
                var response = ""; 
                try
                {
                    var fullUrl = ServerUrl + url;
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // TimeSpan(long) takes ticks of 100 ns. 10000 × 1000 × 10 = 100,000,000 ticks,
                    // which is 10 seconds.
                    client.Timeout = new TimeSpan(timeout * 1000 * 10);
                    // .Result blocks the calling thread until the response headers arrive or the
                    // timeout expires.
                    HttpResponseMessage re = client.GetAsync(fullUrl).Result;
               
                        // A non-success status throws here, and the empty catch swallows it.
                        // Unlike the other methods, httpGet raises no event and writes no log; the
                        // caller just receives an empty string.
                        if (re.IsSuccessStatusCode)
                            response = re.Content.ReadAsStringAsync().Result;
                        else
                        {
                           throw new Exception("网络连接错误！");
                          
                        }
                  
                }

                catch (Exception)
                {
               }
                //判断token过期
                chargeTokenExpired(response);
                // Returns "" on any failure, so callers can only tell a failure by the empty
                // result.
                return response;
            }
           
        }

        /// <summary>
        /// HTTP POST请求
        /// </summary>
        /// <param name="url">POST请求URL</param>
        /// <param name="param">POST请求数据字典</param>
        /// <returns></returns>
        public string httpPost(string url, Dictionary<string,string> param, bool useServerUrl = true)
        {
            //token不为空是带上token
            if (token != "")
            {
                // The token goes into a copy, so the caller's dictionary stays as it was and can be
                // passed again.
                param = new Dictionary<string, string>(param);
                param["token"] = token;
            }
            int timeout = 10000;
            using (HttpClient client = new HttpClient())
            {
                String responseString = "";
                try
                {

                    // Same 10-second timeout as in httpGet, counted in 100 ns ticks.
                    client.Timeout = new TimeSpan(timeout * 1000 * 10);
                    if (useServerUrl)//判断是否使用主路径，默认true使用
                    {
                        // The status code is not checked, so the body of an error response is
                        // returned just like a successful one.
                        HttpResponseMessage response = client.PostAsync(ServerUrl + url, new FormUrlEncodedContent(param)).Result;
                        responseString = response.Content.ReadAsStringAsync().Result;

                    }
                    else
                    {
                        HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(param)).Result;
                        responseString = response.Content.ReadAsStringAsync().Result;

                    }


                }
                catch (Exception ex)
                {
                    // On failure responseString stays "", and that empty string is logged and
                    // returned.
                    event_ShowMessage("HTTP POST请求失败，请检查网络或联系管理员查看服务器状态，错误消息：" + ex.Message, url + "接口");

                }
                // The token travels in the form data rather than in url, so it does not appear in
                // this log line.
                Common.LogWrite("url="+url+"                 response=" + responseString);

                //判断是否token过期
                chargeTokenExpired(responseString);
                return responseString;
            }
        }

        /// <summary>
        /// 像服务器发送POST请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="body">请求服务器体内容</param>
        /// <param name="contenttype">请求头[application/xml 或者 application/json 或者 application/x-www-form-urlencoded]</param>
        public string PostHttp(string url, string body, string contenttype = "application/json;charset=UTF-8", bool isUseServerUrl = true)
        {
            // Keeps the URL as it was before the token is added, so the log line below does not
            // contain the token.
            string logUrl = url;
            //token不为空是带上token
            if (token != "")
            {
                if (url.Contains("?"))
                {
                    url = url + "&token=" + token;
                }
                else
                {
                    url = url + "?token=" + token;
                }
            }
            //时间设置成5分钟
            int timeout = 300000;//建议设置300000 或者25000 至少15000 
            string respcontent = "";
            try
            {
                // When isUseServerUrl is false, url must already be an absolute address.
                HttpWebRequest webrequest = WebRequest.Create(isUseServerUrl ? ServerUrl + url : url) as HttpWebRequest;
                webrequest.Method = "POST";
                webrequest.ContentType = contenttype;
                webrequest.Timeout = timeout;
                byte[] bs = Encoding.UTF8.GetBytes(body);
                // The length is the UTF-8 byte count, not the string length. For example, a single
                // Chinese character counts as 3 bytes.
                webrequest.ContentLength = bs.Length; //设置发送长度，跟bs同样长度
                using Stream requestStream = webrequest.GetRequestStream();
                requestStream.Write(bs, 0, bs.Length);
                // 发送请求并获取相应回应数据  
                // Disposed when the try block is left, also by an exception, which closes the
                // reader's stream.
                using HttpWebResponse response = webrequest.GetResponse() as HttpWebResponse;
                // 直到request.GetResponse()程序才开始向目标网页发送Post请求  
                StreamReader sr = new StreamReader(response.GetResponseStream());
                respcontent = sr.ReadToEnd();
                response.Close();
                sr.Close();

                webrequest.Abort();
                response.Close();
            }
            catch (Exception ex)
            {
                // On failure the exception message becomes the return value. Callers therefore get
                // non-empty text even when the request failed, and that text also goes through the
                // expiry check.
                respcontent = ex.Message;
                event_ShowMessage("POST HTTP请求失败，请检查网络或联系管理员查看服务器状态，错误消息：" + ex.Message, url + "接口");
            }
            Common.LogWrite("url=" + logUrl + "                 response=" + respcontent);

            chargeTokenExpired(respcontent);
            return respcontent;
        }

        /// <summary>
        /// 下载文档
        /// </summary>
        /// <param name="urlPath">下载文件地址</param>
        /// <param name="path">存放文件地址</param>
        /// <returns></returns>
        public bool HttpDownload(string urlPath, string path)
        {
            string logPath = urlPath;
            //token不为空是带上token
            if (token != "")
            {
                if (urlPath.Contains("?"))
                {
                    urlPath = urlPath + "&token=" + token;
                }
                else
                {
                    urlPath = urlPath + "?token=" + token;
                }
            }
            int timeout = 300000;
            // A "temp" folder beside the target file holds the partial download. CreateDirectory
            // does nothing if the folder already exists.
            string tempPath = Path.GetDirectoryName(path) + @"\temp"; //创建临时文件目录
            Directory.CreateDirectory(tempPath);
            string tempFile = tempPath + @"\" + Path.GetFileName(path) + ".temp"; //临时文件
            // The temp file is removed first, as the stream opens in Append mode. An old file at
            // path is removed only when the download is complete, because File.Move throws if
            // the target already exists.
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);    //存在则删除
            }
            try
            {
                using (FileStream fs = new FileStream(tempFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    // urlPath is used as given, without ServerUrl, so it must be a full address.
                    HttpWebRequest httpRequest = WebRequest.Create(urlPath) as HttpWebRequest;
                    httpRequest.Timeout = timeout;
                    // Disposed when the block is left, also by an exception, which closes its stream.
                    using HttpWebResponse httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                    Stream responseStream = httpResponse.GetResponseStream();
                    try
                    {
                        // Streams that do not support ReadTimeout throw here. The catch ignores
                        // that, and only the request timeout then applies.
                        responseStream.ReadTimeout = timeout;
                    }
                    catch (Exception) { }
                    long totalDownloadedByte = 0;
                    byte[] by = new byte[1024];
                    var length = httpResponse.ContentLength;
                    int osize = responseStream.Read(by, 0, by.Length);
                    // When both the declared length and the first read are 67 bytes, the whole
                    // 1024-byte buffer is decoded, including the trailing zero bytes, and checked
                    // for expiry. The same bytes are still written to the file, and the download
                    // carries on.
                    if (length == 67)
                    {
                        if (osize == 67)
                        {
                            Encoding gb2312Encoding = Encoding.GetEncoding("GB2312");
                            string message = gb2312Encoding.GetString(by);
                            chargeTokenExpired(message);
                        }
                    }
                    // Reads 1024-byte chunks until Read returns 0. A body shorter than the declared
                    // length is a failure, and the temp file is not renamed.
                    while (osize > 0)
                    {
                        totalDownloadedByte = osize + totalDownloadedByte;

                        fs.Write(by, 0, osize);
                        osize = responseStream.Read(by, 0, by.Length);
                    }
                    fs.Close();
                    responseStream.Close();
                    // A ContentLength of -1 means the server sent no length, and then this check
                    // is skipped.
                    if (length > 0 && totalDownloadedByte < length)
                        throw new IOException("下载不完全");
                    if (File.Exists(path))
                    {
                        File.Delete(path);    //存在则删除
                    }
                    //更名
                    File.Move(tempFile, path);
                    Common.LogWrite("下载" + logPath + "文件成功");
                    return true;

                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the temp file behind; the next call for the same path deletes
                // it before starting.
                Common.LogWrite("下载" + logPath + "文件失败");
                event_ShowMessage("下载(" + urlPath + ")时报错：" + ex.Message, urlPath);
                return false;
            }

        }

        /// <summary>
        /// 下载文件，
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="filePath">文件在服务器中的路径，是从文件URL进行拆分后的路径</param>
        /// <param name="savePath">文件保存路径，可不与filePath一致</param>
        /// <param name="prog"></param>
        /// <returns></returns>
        public bool DownloadFile(string URL, string filePath, string savePath, object prog)
        {
            //token不为空是带上token
            if (token != "")
            {
                if (URL.Contains("?"))
                {
                    URL = URL + "&token=" + token;
                }
                else
                {
                    URL = URL + "?token=" + token;
                }
            }
            // 10 seconds, for both the request and each read on the response stream where the
            // stream supports a read timeout.
            int timeout = 10000;
            Stream fs = null;
            Stream st = null;
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            try
            {
                // filePath is URL-encoded, so characters such as "&" or "+" in it stay in the field.
                string param = "filePath=" + Uri.EscapeDataString(filePath);
                // URL is used as given, without ServerUrl.
                httpRequest = WebRequest.Create(URL) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.KeepAlive = true;
                httpRequest.Timeout = timeout;
                byte[] bs = Encoding.UTF8.GetBytes(param);
                httpRequest.ContentLength = bs.Length; //设置发送长度，跟bs同样长度
                httpRequest.GetRequestStream().Write(bs, 0, bs.Length);
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                st = httpResponse.GetResponseStream();
                // Some streams (the response stream on net10.0 among them) do not support
                // ReadTimeout and throw; there the request timeout alone applies, as in HttpDownload.
                if (st.CanTimeout)
                    st.ReadTimeout = timeout;
                long totalBytes = httpResponse.ContentLength;
                // ContentLength is -1 when the server sends no length; then the progress total is
                // -1 and only the end of the stream ends the download.
                SetTotalBytes(ref prog, (int)totalBytes);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                // The same 67-byte expiry check as in HttpDownload. The file at savePath is only
                // opened after this check.
                if (totalBytes == 67)
                {
                    if (osize == 67)
                    {
                        Encoding gb2312Encoding = Encoding.GetEncoding("GB2312");
                        string message = gb2312Encoding.GetString(by);
                        chargeTokenExpired(message);
                    }
                }

                // FileMode.Create truncates any existing file at savePath.
                fs = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite);
                // Example: with ContentLength 3000, the reads return 1024, 1024 and 952 bytes,
                // giving totals of 1024, 2048 and 3000. The next read returns 0, and since 3000 is
                // not less than 3000 the loop ends. If the stream stops at 2048 bytes instead, the
                // loop runs once more with osize 0 and breaks, and the method returns false below.
                while (osize > 0 || totalDownloadedByte < totalBytes)
                {
                    totalDownloadedByte += osize;
                    // Each pass calls DowningDoEvents before writing and SetDownLoadBytes after
                    // writing, so subclasses see the running total once per chunk.
                    DowningDoEvents();
                    fs.Write(by, 0, osize);
                    // The long total is cast to int for the progress hook.
                    SetDownLoadBytes(ref prog, (int)totalDownloadedByte);
                    if (osize > 0)
                        osize = st.Read(by, 0, by.Length);
                    else
                    {
                        break;
                    }
                }
                fs.Close();
                st.Close();
                httpRequest.Abort();
                httpResponse.Close();
                // The result is true only when the byte count matches ContentLength, or when none
                // was sent; short and long downloads both leave the written file in place and
                // return false.
                if (totalDownloadedByte < totalBytes)
                {
                    event_ShowMessage("下载不完全，请重新下载！", URL);
                    return false;
                }
                else if (totalBytes >= 0 && totalDownloadedByte > totalBytes)
                {
                    event_ShowMessage("下载数据多于声称大小，请重新下载！", URL);
                    return false;
                }
                return true;
            }
            catch (WebException ex)
            {
                // Only WebException is caught here. Other exceptions, such as an IOException when
                // opening savePath, go to the caller.
                if (fs != null)
                    fs.Close();
                if (st != null)
                    st.Close();
                if (httpRequest != null)
                    httpRequest.Abort();
                if (httpResponse != null)
                    httpResponse.Close();

                // ex.Response is null when no reply arrived at all, as with a timeout or an
                // unreachable host; that case gets the network-error message.
                HttpWebResponse resp = (HttpWebResponse)ex.Response;
                if (resp != null)
                {
                    if (resp.StatusCode.Equals(HttpStatusCode.OK))
                        event_ShowMessage("服务器繁忙，请联系管理员！", URL);
                    else
                        event_ShowMessage("文件不存在或服务器异常，请联系管理员！", URL);
                }
                else
                    event_ShowMessage("网络异常：" + ex.Message, URL);

                return false;
            }
        }

        /// <summary>
        /// 下载文件时候回调函数，主要执行控件RefreshProgress相关函数
        /// </summary>
        protected virtual void DowningDoEvents()
        {

        }
        /// <summary>
        /// 下载文件时候回调函数，主要执行控件RefreshProgress中TotalBytes属性的设置函数
        /// </summary>
        protected virtual void SetTotalBytes(ref object prog, int totalNum)
        {
        }
        /// <summary>
        /// 下载文件时候回调函数，主要执行控件RefreshProgress中DownloadedBytes属性的设置函数
        /// </summary>
        protected virtual void SetDownLoadBytes(ref object prog, int downloadNum)
        {
        }

        /// <summary>
        /// 返回服务器二进制数据
        /// </summary>
        /// <returns></returns>
        public byte[] http_Post(string URL, string content)
        {
            //token不为空是带上token
            if (token != "")
            {
                // Same token appending as the other methods. URL is used as given, without
                // ServerUrl.
                if (URL.Contains("?"))
                {
                    URL = URL + "&token=" + token;
                }
                else
                {
                    URL = URL + "?token=" + token;
                }
            }

            // content is sent unchanged as form-urlencoded data, so the caller must encode it
            // beforehand.
            byte[] postData = Encoding.UTF8.GetBytes(content);

            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(URL);  //创建Web访问对象
            // 6,000,000 ms, which is 100 minutes.
            http.Timeout = 6000000;
            http.Method = "POST";
            http.KeepAlive = true;
            http.ContentType = "application/x-www-form-urlencoded";
            http.ContentLength = postData.Length;
            // Both are disposed when the method is left, also by an exception.
            using Stream newStream = http.GetRequestStream();
            newStream.Write(postData, 0, postData.Length);
            newStream.Close();
            using HttpWebResponse hp = (HttpWebResponse)http.GetResponse();
            long length = hp.ContentLength;
            Stream s = hp.GetResponseStream();
            // The buffer is sized from ContentLength; when the server sends no length, the whole
            // body is read first and its size is taken. An empty body gives an empty array.
            if (length < 0)
            {
                MemoryStream body = new MemoryStream();
                s.CopyTo(body);
                s.Close();
                length = body.Length;
                body.Position = 0;
                s = body;
            }
            // No try/catch surrounds this method, so network and stream errors reach the caller.
            byte[] downBytes = new byte[length];
            if (length != 0)
            {
                int osize = s.Read(downBytes, 0, downBytes.Length);
                // As in the download methods, a 67-byte reply is decoded and checked for expiry,
                // and the bytes are still returned.
                if (length == 67)
                {
                    if (osize == 67)
                    {
                        Encoding gb2312Encoding = Encoding.GetEncoding("GB2312");
                        string message = gb2312Encoding.GetString(downBytes);
                        chargeTokenExpired(message);
                    }
                }
                int readTotal = osize;
                // Fills the array across several reads. For example, 5000 bytes arriving in
                // 1024-byte reads stop once readTotal reaches 5000. If the stream ends early, a
                // read returns 0, the loop stops, and the rest of the array stays zero.
                while (osize > 0 && readTotal < downBytes.Length)
                {
                    osize = s.Read(downBytes, readTotal, downBytes.Length - readTotal);
                    readTotal += osize;
                }
            }

            s.Close();
            newStream.Close();
            hp.Close();
            return downBytes;

        }
    }//END 公共使用库------------------------------------------------------------------------------------------
}
