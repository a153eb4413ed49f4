using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Comman
{
    /// <summary>
    /// 字符串验证与处理
    /// </summary>
    public static class strValid
    {
        static readonly Random dice = new Random();
        static readonly string[] images = { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };
        static readonly string[] media = { ".flv", ".mp3", ".wma", ".wmv", ".avi" };
        static readonly string[] archives = { ".rar", ".zip" };
        static readonly string[] documents = { ".txt", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx" };

        /// <summary>
        /// 去除非法字符并清空Html: drops every tag, encodes any stray angle bracket and turns the
        /// single quote into a typographic one, so the value is safe inside a quoted SQL literal
        /// and as page text. A null value gives an empty string.
        /// </summary>
        public static string strfiller(string str)
        {
            str = Regex.Replace(str ?? string.Empty, "</?[a-zA-Z!][^>]*>", string.Empty);
            return strfiller2(str.Replace("<", "&lt;").Replace(">", "&gt;"));
        }

        /// <summary>
        /// 去除非法字符: only the SQL part of strfiller, for values that may keep their markup.
        /// </summary>
        public static string strfiller2(string str)
        {
            return (str ?? string.Empty).Replace("'", "’");
        }

        /// <summary>
        /// Splits like string.Split, keeping empty elements, so "3,7," gives "3", "7" and "".
        /// </summary>
        public static string[] ToSplit(string str, char separator)
        {
            return str.Split(separator);
        }

        /// <summary>
        /// MD5 of the UTF-8 bytes as 32 upper-case hex digits, the form stored for passwords.
        /// </summary>
        public static string ToMD5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Turns an application-relative upload path ("~/UploadFile/...") into one that works from
        /// the front-end pages, which sit one folder below the site root.
        /// </summary>
        public static string ReplacePath(string path)
        {
            if (path != null && path.StartsWith("~/"))
                return ".." + path.Substring(1);
            return path;
        }

        /// <summary>
        /// As T-SQL STUFF with a 0-based start: replaces length characters at start with value.
        /// </summary>
        public static string Stuff(string str, int start, int length, string value)
        {
            length = Math.Min(length, str.Length - start);
            return str.Remove(start, length).Insert(start, value);
        }

        /// <summary>
        /// As T-SQL REPLICATE: str repeated count times; none when count is not positive.
        /// </summary>
        public static string Replicate(string str, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
                sb.Append(str);
            return sb.ToString();
        }

        /// <summary>
        /// 是否图片 (the extension with its dot, any case)
        /// </summary>
        public static bool Validimg(string extension)
        {
            return Array.IndexOf(images, extension.ToLower()) >= 0;
        }

        /// <summary>
        /// 是否Flash
        /// </summary>
        public static bool ValidFlash(string extension)
        {
            return extension.ToLower() == ".swf";
        }

        /// <summary>
        /// 允许上传的文件类型
        /// </summary>
        public static bool ValidfileExtension(string extension)
        {
            return FileKind(extension) != "file" && extension != "dir";
        }

        /// <summary>
        /// True for a file, false for a folder (or nothing at that path).
        /// </summary>
        public static bool ValiddirORfile(string fullName)
        {
            return File.Exists(fullName);
        }

        /// <summary>
        /// 文件图标: "dir" for a folder, otherwise the lower-case extension with its dot.
        /// </summary>
        public static string ChangeImg(string extension)
        {
            return "~/Admin/Images/file/" + FileKind(extension) + ".gif";
        }

        /// <summary>
        /// 文件类型说明: "dir" for a folder, otherwise the extension with its dot.
        /// </summary>
        public static string GetFileType(string extension)
        {
            switch (FileKind(extension))
            {
                case "dir": return "文件夹";
                case "img": return "图片文件";
                case "swf": return "Flash文件";
                case "media": return "媒体文件";
                case "zip": return "压缩文件";
                case "doc": return "文档文件";
                default: return extension.TrimStart('.').ToUpper() + "文件";
            }
        }

        static string FileKind(string extension)
        {
            string ext = extension.ToLower();
            if (ext == "dir") return "dir";
            if (Validimg(ext)) return "img";
            if (ValidFlash(ext)) return "swf";
            if (Array.IndexOf(media, ext) >= 0) return "media";
            if (Array.IndexOf(archives, ext) >= 0) return "zip";
            if (Array.IndexOf(documents, ext) >= 0) return "doc";
            return "file";
        }

        /// <summary>
        /// count random digits, to make an uploaded file's new name unique.
        /// </summary>
        public static string RollDice(int count)
        {
            StringBuilder sb = new StringBuilder();
            lock (dice)
            {
                for (int i = 0; i < count; i++)
                    sb.Append(dice.Next(10));
            }
            return sb.ToString();
        }

        /// <summary>
        /// True when the text is null, empty or only white space.
        /// </summary>
        public static bool isBlankVid(string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }
    }
}
