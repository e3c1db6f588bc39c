/*
 * Reads, writes and deletes keys in Windows INI files through the kernel32 private-profile
 * functions. Each public static method takes the section, key and file path on every call and
 * keeps no state, so the calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
namespace Selrevik.Library
{
    public class IniFile
    {
	    #region "读写INI文件"

        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        public static void WriteValue( string Section, string Key, string Value, string filepath )
        {
		    // Win32 creates the file, section or key as needed. The call's result is discarded, so
		    // a failed write goes unreported.
		    WritePrivateProfileString(Section, Key, Value, filepath);
        }
	
        /// <summary>
        /// 读取INI文件指定
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
	    /// <param name="FilePath">路径</param>
        /// <returns>返回键的值</returns>
        public static string ReadValue( string Section, string Key, string filepath )
        {
            StringBuilder sb = new StringBuilder( 1024 );
            // The empty default makes a missing key or section read as an empty string. Values
            // longer than the buffer come back truncated.
            GetPrivateProfileString( Section, Key, "", sb, 1024, filepath );
            return sb.ToString();
        }
	
        /// <summary>
        /// 删除ini文件中指定段落下的键
        /// </summary>
        /// FilePath 要写入的ini路径
        public static void RemoveKey( string Section, string key, string filepath )
        {
	        // A null value makes WritePrivateProfileString delete the key instead of writing it.
	        WritePrivateProfileString( Section, key, null, filepath );
        }
	
        /// <summary>
        /// 读取INI文件中指定段落下的键
        /// </summary>
	    /// <param name="section">指定段落</param>
	    /// FilePath 要写入的ini路径
        public static List<string> GetKeys( string Section, string filepath )
        {
            List<string> result = new List<string>();
            try
            {
		        Byte[] buffer = new Byte[1024];
		        // A null key makes the call list every key name in the section, each ending in a
		        // NUL, with one more NUL at the end. The size passed is 1023, the buffer's upper
		        // bound.
		        int bufLen = GetPrivateProfileString( Section, null, null, buffer, buffer.GetUpperBound(0), filepath );
                //对获取的字节信息进行解码。
                string s = Encoding.Default.GetString(buffer, 0, bufLen - 1);
                // Example: keys a and b fill the buffer with a\0b\0\0 and return 4. Dropping one
                // byte leaves a\0b, which splits into a and b.
                foreach (string t in s.Split(new char[] { '\0' }))
                {
                    result.Add(t);
                }
                return result;
            }
            catch
            {
                // An empty or missing section returns 0, so the decode length becomes -1 and
                // throws, and the empty list is returned here.
                return result;
            }
        }
	    #endregion

        [DllImport("kernel32")]
        static extern long WritePrivateProfileString( string section,
                                                      string key,
                                                      string value,
                                                      string filepath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString( string section,
                                                   string key,
                                                   string defaultValue,
                                                   StringBuilder returnedString,
                                                   int size,
                                                   string filepath );

        /// <summary>
        /// A byte array keeps the NUL-separated key list whole, where the StringBuilder overload
        /// would stop at the first NUL.
        /// </summary>
        [DllImport("Kernel32.dll")]
        static extern int GetPrivateProfileString(
                                           string section,
                                           string key,
                                           string defaultValue,
                                           byte[] returnedString,
                                           int size,
                                           string filepath );
    }
}
