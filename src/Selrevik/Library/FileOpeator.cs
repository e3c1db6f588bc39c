/*
 * Static helpers that read a whole file or write a whole file with a caller-chosen text encoding.
 */
using System.IO;
using System.Text;
namespace Selrevik.Library
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public class FileOpeator
    {
        /// <summary>
        /// 读取文件的全部内容
        /// </summary>
        public static string ReadFile( string filepath, Encoding encoding )
        {
            return File.ReadAllText( filepath, encoding );
        }

        /// <summary>
        /// 写入文件，已有的文件被覆盖
        /// </summary>
        public static void Write( string text, string filepath, Encoding encoding )
        {
            // The whole text is written at once, replacing an existing file rather than appending.
            File.WriteAllText( filepath, text, encoding );
        }
    }
}
