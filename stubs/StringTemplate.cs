// Stand-in for the StringTemplate 3 C# library (Antlr.StringTemplate), which the package registry
// does not serve. It holds only what ModelGenerate and ErrorBuffer call, and renders only what the
// Model template uses: $name$, $name.Property$ and $list:{ ... $it.Property$ ... }$ over any
// IEnumerable. What it can't render goes to the group's ErrorListener.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Antlr.StringTemplate
{
    public interface IStringTemplateErrorListener
    {
        void Error(string msg, Exception e);

        void Warning(string msg);
    }

    public class StringTemplateGroup
    {
        /// <summary>
        /// The name identifies the group in the library; this stand-in keeps no group of templates.
        /// </summary>
        public StringTemplateGroup(string name)
        {
        }

        public IStringTemplateErrorListener ErrorListener { get; set; }
    }

    public class StringTemplate
    {
        private readonly StringTemplateGroup group;
        private readonly string template;
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public StringTemplate(StringTemplateGroup group, string template)
        {
            this.group = group;
            this.template = template;
        }

        public void SetAttribute(string name, object value)
        {
            // Setting a name again replaces its value in this stub, whereas the library adds the
            // new value to the old one, making the attribute multi-valued.
            attributes[name] = value;
        }

        public override string ToString()
        {
            StringBuilder output = new StringBuilder();
            Render(template, attributes, output);
            return output.ToString();
        }

        private void Render(string text, Dictionary<string, object> scope, StringBuilder output)
        {
            int position = 0;
            int start;
            while ((start = text.IndexOf('$', position)) >= 0)
            {
                output.Append(text, position, start - position);
                int end = start + 1;
                while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || text[end] == '.'))
                {
                    end++;
                }
                string expression = text.Substring(start + 1, end - start - 1);
                string body = null;
                if (end + 1 < text.Length && text[end] == ':' && text[end + 1] == '{')
                {
                    // The anonymous template runs to the brace that closes its opening one.
                    int depth = 0;
                    int close = end + 1;
                    for (; close < text.Length; close++)
                    {
                        if (text[close] == '{')
                        {
                            depth++;
                        }
                        else if (text[close] == '}' && --depth == 0)
                        {
                            break;
                        }
                    }
                    body = text.Substring(end + 2, close - end - 2);
                    end = close + 1;
                }
                if (expression.Length == 0 || end >= text.Length || text[end] != '$')
                {
                    Report("unterminated expression at " + start + ": " + text.Substring(start, Math.Min(40, text.Length - start)));
                    return;
                }
                object value = Evaluate(expression, scope);
                if (body == null)
                {
                    output.Append(value);
                }
                else if (value != null)
                {
                    IEnumerable items = (value is IEnumerable && !(value is string)) ? (IEnumerable) value : new object[] { value };
                    foreach (object item in items)
                    {
                        Dictionary<string, object> inner = new Dictionary<string, object>(scope);
                        // Only it is defined for each item in this stub; the library also defines
                        // i and i0, the item's one-based and zero-based index.
                        inner["it"] = item;
                        Render(body, inner, output);
                    }
                }
                position = end + 1;
            }
            output.Append(text, position, text.Length - position);
        }

        /// <summary>
        /// A missing attribute gives null, which renders as nothing; a missing property is an error.
        /// </summary>
        private object Evaluate(string expression, Dictionary<string, object> scope)
        {
            string[] names = expression.Split('.');
            object value;
            scope.TryGetValue(names[0], out value);
            for (int i = 1; i < names.Length && value != null; i++)
            {
                PropertyInfo property = value.GetType().GetProperty(names[i]);
                if (property == null)
                {
                    Report("no property " + names[i] + " on " + value.GetType().Name + " in $" + expression + "$");
                    return null;
                }
                value = property.GetValue(value, null);
            }
            return value;
        }

        private void Report(string msg)
        {
            if (group.ErrorListener != null)
            {
                group.ErrorListener.Error(msg, null);
            }
        }
    }
}
