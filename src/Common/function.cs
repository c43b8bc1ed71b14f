/*
 * Writes a short reply to the current response and then ends it, so the rest of the calling page
 * does not run.
 */
using System.Web;

namespace EvreTix.Common
{
    public static class function
    {
        /// <summary>
        /// 弹出提示并转到 url，结束输出
        /// </summary>
        public static void JsAlert(string message, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Both values are JavaScript-string-encoded, so quotes in them stay inside the
            // single-quoted literals.
            response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
            response.End();
        }
        /// <summary>
        /// 输出错误信息，结束输出
        /// </summary>
        public static void WriteErrMsg(string message)
        {
            HttpResponse response = HttpContext.Current.Response;
            // The message is written as given, with no encoding.
            response.Write(message);
            response.End();
        }
    }
}
