/*
 * Builds a multipart/form-data request body in memory and posts it with WebClient. Each
 * SetFieldValue call encodes one part, opened by the instance's boundary line, and appends its
 * bytes to a list in call order. SetFieldValue_filebytes reads a file from disk and adds it as a
 * file part. UploadPost then calls MergeContent, which appends the closing boundary and joins all
 * parts into one array. That array is sent with a Content-Type header naming the same boundary.
 * Failures are reported through event_ShowMessage, whose default handler writes to the log.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Log;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Web
{
    public class WebUtils_UpLoad
    {
        /// <summary>
        /// Holds one byte[] per part, in the order the parts were added; MergeContent reads them
        /// back as byte[].
        /// </summary>
        private ArrayList bytesArray;
        private Encoding encoding = Encoding.UTF8;
        private string boundary = string.Empty;
        public delegate void delegate_ShowMessage(string message, string url);
        public event delegate_ShowMessage event_ShowMessage;

        public WebUtils_UpLoad()
        {
            bytesArray = new ArrayList();
            string dateTimeString = DateTime.Now.Ticks.ToString("x");
            // The current tick count in hex gives each instance its own boundary: 27 dashes
            // followed by the hex digits. The same string opens each part and, with two trailing
            // dashes, closes the body.
            boundary = "---------------------------" + dateTimeString;
            this.event_ShowMessage += new delegate_ShowMessage(ShowMessage);
        }

        private void ShowMessage(string message, string url)
        {
            Common.LogWrite(message + url);
        }

        private void Touch_event_ShowMessage(string message, string url)
        {
            event_ShowMessage(message, url);

        }

        public void SetFieldValue(string fieldName, string fieldValue)
        {
            // The value is inserted unescaped, so it must not contain the boundary line. The part
            // ends with CRLF so that the next boundary starts on its own line.
            string itemFormat = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
            string item = string.Format(itemFormat, fieldName, fieldValue);
            bytesArray.Add(encoding.GetBytes(item));
        }

        public void SetFieldValue(string fieldName, string filename, string contentType, byte[] fileBytes)
        {
            string lineString = "\r\n";
            string headerFormat = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
            string headString = string.Format(headerFormat, fieldName, filename, contentType);

            byte[] bHead = encoding.GetBytes(headString);
            byte[] bLine = encoding.GetBytes(lineString);

            // Joins the header, the raw file bytes and a closing CRLF into one array. For example,
            // a 100-byte header and a 500-byte file give 602 bytes.
            byte[] itemBytes = new byte[bHead.Length + fileBytes.Length + bLine.Length];
            bHead.CopyTo(itemBytes, 0);
            fileBytes.CopyTo(itemBytes, bHead.Length);
            bLine.CopyTo(itemBytes, bHead.Length + fileBytes.Length);

            bytesArray.Add(itemBytes);
        }

        public bool SetFieldValue_filebytes(string filePath, string suffixName, string fieldname)
        {
            try
            {
                // The path must end with the suffix, in any letter case.
                if (!filePath.EndsWith(suffixName, StringComparison.OrdinalIgnoreCase))
                {
                    event_ShowMessage("上传文件" + filePath + "与后缀名\"" + suffixName + "\"不符合", "");
                    return false;
                }
                if (!File.Exists(filePath))
                {
                    event_ShowMessage("上传文件不存在。", "");
                    return false;
                }
                // Errors from here on, such as a locked or unreadable file, are caught below and
                // turned into an event and a false result.
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                byte[] bytes = new byte[fileStream.Length];
                // A single Read is trusted to fill the whole buffer; the part is sent as plain
                // binary data (application/octet-stream).
                fileStream.Read(bytes, 0, bytes.Length);
                fileStream.Close();
                fileStream.Dispose();
                // Only the file name, without its directory, goes into the part header.
                SetFieldValue(fieldname, Path.GetFileName(filePath), "application/octet-stream", bytes);
                return true;
            }
            catch (Exception ex)
            {
                event_ShowMessage("SetFieldValue_filebytes" + ex.Message, "");
                return false;
            }
        }

        public bool UploadPost(string requestUrl, out string responseText)
        {
            // Disposed when the method is left, on success or failure.
            using WebClient client = new WebClient();
            client.Headers.Add("Content-Type", "multipart/form-data; boundary=" + boundary);
            byte[] responseArray;
            // MergeContent appends the closing boundary to the part list, so an instance serves
            // one upload. A second call would send the body with a second terminator after the
            // first.
            byte[] postBytes = MergeContent();
            try
            {
                responseArray = client.UploadData(requestUrl, postBytes);
                // The response is decoded as UTF-8 whatever charset the server declares.
                responseText = Encoding.UTF8.GetString(responseArray);
                return true;
            }
            catch (WebException ex)
            {
                // Only WebException is caught here; any other exception from UploadData reaches
                // the caller.
                event_ShowMessage("网络错误，上传失败!" + ex.Message, requestUrl);

                responseText = "网络错误，上传失败!";
                return false;
            }
        }

        private byte[] MergeContent()
        {

            int length = 0;
            int readLength = 0;
            string endBoundary = "--" + boundary + "--\r\n";
            byte[] endBoundaryBytes = encoding.GetBytes(endBoundary);

            // The terminator is added last, after every part, so all SetFieldValue calls must come
            // before UploadPost.
            bytesArray.Add(endBoundaryBytes);
            foreach (byte[] itembyte in bytesArray)
            {
                length += itembyte.Length;
            }

            byte[] bytes = new byte[length];
            foreach (byte[] itembyte in bytesArray)
            {
                itembyte.CopyTo(bytes, readLength);
                readLength += itembyte.Length;
            }
            return bytes;
        }
    }
}
