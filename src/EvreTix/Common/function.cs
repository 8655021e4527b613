/*
 * Writes short messages to the current HTTP response. WriteErrMsg and WriteSuccessMsg both go
 * through WriteMsg, which replaces the page output with a small HTML page and ends the response;
 * Alert adds a script and lets the page go on; JsAlert replaces the output with an alert followed
 * by navigation.
 */
using System.Web;

namespace EvreTix.Common
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public static class function
    {
        public static void WriteErrMsg(string msg)
        {
            // Without a return URL the link sends the browser back one page.
            WriteErrMsg(msg, "javascript:history.back();");
        }

        public static void WriteErrMsg(string msg, string returnUrl)
        {
            WriteMsg("错误信息", msg, returnUrl);
        }

        public static void WriteSuccessMsg(string msg, string returnUrl)
        {
            WriteMsg("成功信息", msg, returnUrl);
        }

        private static void WriteMsg(string title, string msg, string returnUrl)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops output already buffered so only the message page is sent; End then stops
            // processing, so code after a call to WriteMsg does not run.
            response.Clear();
            response.Write("<html><head><title>" + title + "</title></head><body><h3>" + title + "</h3><p>" + msg + "</p><a href=\"" + returnUrl + "\">返回</a></body></html>");
            response.End();
        }

        public static void Alert(string msg)
        {
            // Nothing is cleared or ended, so the page renders after this script.
            HttpContext.Current.Response.Write("<script>alert('" + msg + "');</script>");
        }

        public static void JsAlert(string msg, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<script>alert('" + msg + "');location.href='" + url + "';</script>");
            response.End();
        }
    }
}
