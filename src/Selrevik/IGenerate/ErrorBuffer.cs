/*
 * Collects StringTemplate error and warning messages into one growing text buffer, one message per
 * line, and exposes the text through ToString. Error and Warning share a single counter that
 * decides whether a newline separator is written. Equals and GetHashCode both work on that
 * accumulated text.
 */
using System;
using System.Text;

using Antlr.StringTemplate;

namespace Selrevik.IGenerate
{
    /// <summary>
    /// 错误日志
    /// </summary>
    public class ErrorBuffer : IStringTemplateErrorListener
    {
        StringBuilder buf = new StringBuilder(500);
        int numErrors = 0;

        public ErrorBuffer()
        {
        }

        /// <summary>
        /// Each error or warning counts toward numErrors and is placed on its own line; the first
        /// message gets no leading newline.
        /// </summary>
        public virtual void Error(String msg, Exception e)
        {
            numErrors++;
            if (numErrors > 1)
            {
                buf.Append('\n');
            }
            if (e != null)
            {
                // The message, a comma, the exception's text and its stack trace are joined with
                // no spacing added between them.
                buf.Append(msg + "," + e + e.StackTrace);
            }
            else
            {
                buf.Append(msg);
            }
        }

        public virtual void Warning(String msg)
        {
            numErrors++;
            if (numErrors > 1)
            {
                buf.Append('\n');
            }
            buf.Append(msg);
        }

        /// <summary>
        /// Two buffers holding the same messages are equal, and so is any other object whose
        /// ToString gives the same text.
        /// </summary>
        public override bool Equals(Object o)
        {
            return o != null && ToString().Equals(o.ToString());
        }

        public override string ToString()
        {
            return buf.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
