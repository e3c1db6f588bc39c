/*
 * Decodes Base64 text into a string read as UTF-16 little-endian bytes.
 */
using System;

internal class ProtectionHelper
{
  internal static string DecodeBase64Unicode(string text)
  {
    byte[] bytes = Convert.FromBase64String(text);
    return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
  }
}
