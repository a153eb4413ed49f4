using System.Web;

namespace Comman
{
    /// <summary>
    /// 向当前页面输出脚本. None of these ends the response; the page goes on after the script.
    /// </summary>
    public static class JScript
    {
        /// <summary>
        /// 弹出提示
        /// </summary>
        public static void Alert(string message)
        {
            Write("alert('" + Quote(message) + "');");
        }

        /// <summary>
        /// 弹出提示后按历史记录跳转 (go = -1 returns to the previous page)
        /// </summary>
        public static void Alert(string message, int go)
        {
            Write("alert('" + Quote(message) + "');history.go(" + go + ");");
        }

        /// <summary>
        /// 弹出提示后转到url
        /// </summary>
        public static void Alert(string message, string url)
        {
            Write("alert('" + Quote(message) + "');location.href='" + Quote(url) + "';");
        }

        /// <summary>
        /// 返回上一页
        /// </summary>
        public static void GoBack()
        {
            Write("history.back();");
        }

        // The callers write their messages as JavaScript string text (\n breaks the line); only a
        // quote that would end the literal is escaped.
        static string Quote(string text)
        {
            return text.Replace("'", "\\'");
        }

        static void Write(string script)
        {
            HttpContext.Current.Response.Write("<script language=\"javascript\">" + script + "</script>");
        }
    }
}
