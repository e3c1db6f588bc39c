using System;
using System.Security.Cryptography;
using System.Text;
namespace Selrevik.Library
{
    /// <summary>
    /// DES解密
    /// </summary>
    public class SelrevikDes
    {
        /// <summary>
        /// Decrypts Base64 text made by DES in CBC mode with PKCS7 padding, the key's UTF-8 bytes
        /// serving as both key and IV; the result is read as UTF-8.
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <param name="decryptKey">密钥，8个字符</param>
        public static string DecryptDES( string decryptString, string decryptKey )
        {
            byte[] key = Encoding.UTF8.GetBytes( decryptKey );
            byte[] input = Convert.FromBase64String( decryptString );
            using ( DESCryptoServiceProvider des = new DESCryptoServiceProvider() )
            using ( ICryptoTransform decryptor = des.CreateDecryptor( key, key ) )
            {
                return Encoding.UTF8.GetString( decryptor.TransformFinalBlock( input, 0, input.Length ) );
            }
        }
    }
}
