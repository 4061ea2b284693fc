// Stand-in for the NVelocity template engine, which no package registry serves here. It offers
// only the members that NVelocityHelp calls, and renders the Velocity forms the site's templates
// use: $ref, $!ref and ${ref} with properties and method calls ($tool.SubStr($art.Title, 20)),
// #foreach/#end (with $velocityCount), #if/#elseif/#else/#end, #set, #parse, ## and #* *# comments.
// Templates are read in utf-8 from the folder that file.resource.loader.path names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Commons.Collections;
using NVelocity.Context;
using NVelocity.Runtime.Resource;

namespace Commons.Collections
{
    public class ExtendedProperties
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void AddProperty(string key, object value) { values[key] = value; }

        public string GetString(string key, string fallback)
        {
            object value;
            return values.TryGetValue(key, out value) ? value.ToString() : fallback;
        }
    }
}

namespace NVelocity.Context
{
    public interface IContext
    {
        object Put(string key, object value);
        object Get(string key);
    }
}

namespace NVelocity.Runtime.Resource
{
    /// <summary>Reads template files from one folder.</summary>
    public class FileResourceLoader
    {
        readonly string path;
        readonly Encoding encoding;

        public FileResourceLoader(string path, Encoding encoding)
        {
            this.path = path;
            this.encoding = encoding;
        }

        public string Load(string name)
        {
            return File.ReadAllText(Path.Combine(path, name), encoding);
        }
    }
}

namespace NVelocity
{
    public class VelocityContext : IContext
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object Put(string key, object value)
        {
            object old = Get(key);
            values[key] = value;
            return old;
        }

        public object Get(string key)
        {
            object value;
            return values.TryGetValue(key, out value) ? value : null;
        }
    }

    public class Template
    {
        readonly List<Node> nodes;
        readonly FileResourceLoader loader;

        internal Template(string text, FileResourceLoader loader)
        {
            this.loader = loader;
            nodes = new Parser(text).ParseBlock(false);
        }

        public void Merge(IContext context, TextWriter writer)
        {
            new Renderer(context, writer, loader).Render(nodes);
        }
    }

    namespace App
    {
        public class VelocityEngine
        {
            FileResourceLoader loader;

            /// <summary>
            /// Only input.encoding and file.resource.loader.path are read, and every other property
            /// is ignored, unlike NVelocity, which honours its full configuration.
            /// </summary>
            public void Init(ExtendedProperties properties)
            {
                Encoding encoding = Encoding.GetEncoding(properties.GetString("input.encoding", "utf-8"));
                loader = new FileResourceLoader(properties.GetString("file.resource.loader.path", "."), encoding);
            }

            public Template GetTemplate(string name)
            {
                return new Template(loader.Load(name), loader);
            }
        }
    }

    abstract class Node { }
    class TextNode : Node { public string Text; }
    class RefNode : Node { public Expr Ref; public bool Silent; public string Literal; }
    class SetNode : Node { public string Name; public Expr Value; }
    class IfNode : Node { public List<KeyValuePair<Expr, List<Node>>> Branches = new List<KeyValuePair<Expr, List<Node>>>(); public List<Node> Else; }
    class ForeachNode : Node { public string Name; public Expr Source; public List<Node> Body; }
    class ParseNode : Node { public Expr Name; }

    abstract class Expr { }
    class Literal : Expr { public object Value; }
    class Interpolated : Expr { public List<Node> Nodes; }
    class Reference : Expr { public string Name; public List<Segment> Segments = new List<Segment>(); }
    class Segment { public string Name; public List<Expr> Args; }
    class Unary : Expr { public string Op; public Expr Operand; }
    class Binary : Expr { public string Op; public Expr Left, Right; }

    class Parser
    {
        readonly string s;
        int pos;

        public Parser(string text) { s = text; }

        char At(int i) { return i < s.Length ? s[i] : '\0'; }
        bool IsIdentStart(char c) { return char.IsLetter(c) || c == '_'; }
        bool IsIdent(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '-'; }

        bool Directive(string name)
        {
            int p = pos + 1;
            bool braced = At(p) == '{';
            if (braced) p++;
            if (string.CompareOrdinal(s, p, name, 0, name.Length) != 0) return false;
            p += name.Length;
            if (braced) { if (At(p) != '}') return false; p++; }
            else if (IsIdent(At(p))) return false;
            pos = p;
            return true;
        }

        /// <summary>Parses nodes up to the end, or up to #end/#else/#elseif when nested.</summary>
        public List<Node> ParseBlock(bool nested)
        {
            List<Node> nodes = new List<Node>();
            StringBuilder text = new StringBuilder();
            while (pos < s.Length)
            {
                char c = s[pos];
                if (c == '#')
                {
                    if (At(pos + 1) == '#')
                    {
                        while (pos < s.Length && s[pos] != '\n') pos++;
                        continue;
                    }
                    if (At(pos + 1) == '*')
                    {
                        int end = s.IndexOf("*#", pos + 2, StringComparison.Ordinal);
                        pos = end < 0 ? s.Length : end + 2;
                        continue;
                    }
                    int start = pos;
                    if (nested && (Directive("end") || Directive("else") || IsElseIf()))
                    {
                        pos = start;
                        break;
                    }
                    Node node = ParseDirective();
                    if (node != null)
                    {
                        Flush(nodes, text);
                        nodes.Add(node);
                        continue;
                    }
                    pos = start;
                }
                else if (c == '$')
                {
                    int start = pos;
                    RefNode node = ParseRefNode();
                    if (node != null)
                    {
                        Flush(nodes, text);
                        nodes.Add(node);
                        continue;
                    }
                    pos = start;
                }
                text.Append(c);
                pos++;
            }
            Flush(nodes, text);
            return nodes;
        }

        bool IsElseIf()
        {
            int start = pos;
            bool found = Directive("elseif");
            pos = start;
            return found;
        }

        static void Flush(List<Node> nodes, StringBuilder text)
        {
            if (text.Length == 0) return;
            nodes.Add(new TextNode { Text = text.ToString() });
            text.Length = 0;
        }

        Node ParseDirective()
        {
            if (Directive("set"))
            {
                Open();
                SkipSpace();
                Expect('$');
                string name = Ident();
                SkipSpace();
                Expect('=');
                Expr value = ParseExpr();
                Close();
                return new SetNode { Name = name, Value = value };
            }
            if (Directive("if"))
            {
                IfNode node = new IfNode();
                Open();
                Expr cond = ParseExpr();
                Close();
                node.Branches.Add(new KeyValuePair<Expr, List<Node>>(cond, ParseBlock(true)));
                while (true)
                {
                    if (Directive("elseif"))
                    {
                        Open();
                        cond = ParseExpr();
                        Close();
                        node.Branches.Add(new KeyValuePair<Expr, List<Node>>(cond, ParseBlock(true)));
                    }
                    else if (Directive("else"))
                        node.Else = ParseBlock(true);
                    else if (Directive("end"))
                        return node;
                    else
                        throw Error("#end expected for #if");
                }
            }
            if (Directive("foreach"))
            {
                Open();
                SkipSpace();
                Expect('$');
                string name = Ident();
                SkipSpace();
                if (Ident() != "in") throw Error("'in' expected");
                Expr source = ParseExpr();
                Close();
                List<Node> body = ParseBlock(true);
                if (!Directive("end")) throw Error("#end expected for #foreach");
                return new ForeachNode { Name = name, Source = source, Body = body };
            }
            if (Directive("parse"))
            {
                Open();
                Expr name = ParseExpr();
                Close();
                return new ParseNode { Name = name };
            }
            // Any other directive, such as #macro or #stop, falls through and is written as plain
            // text, where NVelocity would run it.
            return null;
        }

        RefNode ParseRefNode()
        {
            int start = pos;
            pos++;
            bool silent = false;
            if (At(pos) == '!') { silent = true; pos++; }
            bool braced = At(pos) == '{';
            if (braced) pos++;
            if (!IsIdentStart(At(pos))) return null;
            Reference r = ParseReferenceBody(braced);
            if (r == null) return null;
            return new RefNode { Ref = r, Silent = silent, Literal = s.Substring(start, pos - start) };
        }

        Reference ParseReferenceBody(bool braced)
        {
            Reference r = new Reference { Name = Ident() };
            while (At(pos) == '.' && IsIdentStart(At(pos + 1)))
            {
                pos++;
                Segment seg = new Segment { Name = Ident() };
                if (At(pos) == '(')
                {
                    pos++;
                    seg.Args = new List<Expr>();
                    SkipSpace();
                    if (At(pos) != ')')
                    {
                        while (true)
                        {
                            seg.Args.Add(ParseExpr());
                            SkipSpace();
                            if (At(pos) == ',') { pos++; continue; }
                            break;
                        }
                    }
                    Expect(')');
                }
                r.Segments.Add(seg);
            }
            if (braced)
            {
                if (At(pos) != '}') return null;
                pos++;
            }
            return r;
        }

        string Ident()
        {
            int start = pos;
            while (IsIdent(At(pos))) pos++;
            return s.Substring(start, pos - start);
        }

        void SkipSpace() { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }
        void Open() { SkipSpace(); Expect('('); }
        void Close() { SkipSpace(); Expect(')'); }

        void Expect(char c)
        {
            SkipSpace();
            if (At(pos) != c) throw Error("'" + c + "' expected");
            pos++;
        }

        /// <summary>
        /// Parse errors come out as FormatException, whereas NVelocity throws ParseErrorException.
        /// </summary>
        Exception Error(string message)
        {
            int line = s.Take(Math.Min(pos, s.Length)).Count(ch => ch == '\n') + 1;
            return new FormatException("Template error at line " + line + ": " + message);
        }

        bool Take(string op)
        {
            SkipSpace();
            if (string.CompareOrdinal(s, pos, op, 0, op.Length) != 0) return false;
            if (char.IsLetter(op[0]) && IsIdent(At(pos + op.Length))) return false;
            pos += op.Length;
            return true;
        }

        Expr ParseExpr()
        {
            Expr left = ParseAnd();
            while (Take("||") || Take("or")) left = new Binary { Op = "||", Left = left, Right = ParseAnd() };
            return left;
        }

        Expr ParseAnd()
        {
            Expr left = ParseCompare();
            while (Take("&&") || Take("and")) left = new Binary { Op = "&&", Left = left, Right = ParseCompare() };
            return left;
        }

        Expr ParseCompare()
        {
            Expr left = ParseAdd();
            foreach (string op in new[] { "==", "!=", ">=", "<=", ">", "<" })
                if (Take(op)) return new Binary { Op = op, Left = left, Right = ParseAdd() };
            return left;
        }

        Expr ParseAdd()
        {
            Expr left = ParseMul();
            while (true)
            {
                if (Take("+")) left = new Binary { Op = "+", Left = left, Right = ParseMul() };
                else if (Take("-")) left = new Binary { Op = "-", Left = left, Right = ParseMul() };
                else return left;
            }
        }

        Expr ParseMul()
        {
            Expr left = ParseUnary();
            while (true)
            {
                if (Take("*")) left = new Binary { Op = "*", Left = left, Right = ParseUnary() };
                else if (Take("/")) left = new Binary { Op = "/", Left = left, Right = ParseUnary() };
                else if (Take("%")) left = new Binary { Op = "%", Left = left, Right = ParseUnary() };
                else return left;
            }
        }

        Expr ParseUnary()
        {
            if (Take("!")) return new Unary { Op = "!", Operand = ParseUnary() };
            if (Take("-")) return new Unary { Op = "-", Operand = ParseUnary() };
            return ParsePrimary();
        }

        Expr ParsePrimary()
        {
            SkipSpace();
            char c = At(pos);
            if (c == '(')
            {
                pos++;
                Expr inner = ParseExpr();
                Expect(')');
                return inner;
            }
            if (c == '"' || c == '\'')
            {
                int end = s.IndexOf(c, pos + 1);
                if (end < 0) throw Error("unterminated string");
                string text = s.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                if (c == '\'' || text.IndexOf('$') < 0) return new Literal { Value = text };
                return new Interpolated { Nodes = new Parser(text).ParseBlock(false) };
            }
            if (char.IsDigit(c))
            {
                int start = pos;
                while (char.IsDigit(At(pos))) pos++;
                return new Literal { Value = int.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture) };
            }
            if (c == '$')
            {
                pos++;
                if (At(pos) == '!') pos++;
                bool braced = At(pos) == '{';
                if (braced) pos++;
                Reference r = ParseReferenceBody(braced);
                if (r == null || r.Name.Length == 0) throw Error("reference expected");
                return r;
            }
            string word = Ident();
            if (word == "true") return new Literal { Value = true };
            if (word == "false") return new Literal { Value = false };
            if (word == "null") return new Literal { Value = null };
            throw Error("expression expected");
        }
    }

    class Renderer
    {
        readonly IContext context;
        readonly TextWriter writer;
        readonly FileResourceLoader loader;

        public Renderer(IContext context, TextWriter writer, FileResourceLoader loader)
        {
            this.context = context;
            this.writer = writer;
            this.loader = loader;
        }

        public void Render(List<Node> nodes)
        {
            foreach (Node node in nodes)
            {
                if (node is TextNode) writer.Write(((TextNode)node).Text);
                else if (node is RefNode)
                {
                    RefNode r = (RefNode)node;
                    object value = Eval(r.Ref);
                    writer.Write(value != null ? Text(value) : (r.Silent ? "" : r.Literal));
                }
                else if (node is SetNode) context.Put(((SetNode)node).Name, Eval(((SetNode)node).Value));
                else if (node is IfNode)
                {
                    IfNode n = (IfNode)node;
                    KeyValuePair<Expr, List<Node>> branch = n.Branches.FirstOrDefault(b => Truth(Eval(b.Key)));
                    if (branch.Value != null) Render(branch.Value);
                    else if (n.Else != null) Render(n.Else);
                }
                else if (node is ForeachNode) Foreach((ForeachNode)node);
                else if (node is ParseNode)
                {
                    // There is no depth limit on #parse, so a template that includes itself
                    // recurses until the stack overflows, where Velocity stops at its
                    // parse_directive.maxdepth.
                    string name = Text(Eval(((ParseNode)node).Name));
                    Render(new Parser(loader.Load(name)).ParseBlock(false));
                }
            }
        }

        void Foreach(ForeachNode n)
        {
            IEnumerable items = Eval(n.Source) as IEnumerable;
            if (items == null || items is string) return;
            object saved = context.Get(n.Name);
            object savedCount = context.Get("velocityCount");
            int count = 0;
            foreach (object item in items)
            {
                context.Put(n.Name, item);
                context.Put("velocityCount", ++count);
                Render(n.Body);
            }
            context.Put(n.Name, saved);
            context.Put("velocityCount", savedCount);
        }

        static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        static bool Truth(object value)
        {
            if (value is bool) return (bool)value;
            return value != null;
        }

        static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float;
        }

        object Eval(Expr e)
        {
            if (e is Literal) return ((Literal)e).Value;
            if (e is Interpolated)
            {
                StringWriter sw = new StringWriter();
                new Renderer(context, sw, loader).Render(((Interpolated)e).Nodes);
                return sw.ToString();
            }
            if (e is Reference) return Resolve((Reference)e);
            if (e is Unary)
            {
                Unary u = (Unary)e;
                object v = Eval(u.Operand);
                return u.Op == "!" ? (object)!Truth(v) : -Convert.ToDecimal(v);
            }
            Binary b = (Binary)e;
            if (b.Op == "&&") return Truth(Eval(b.Left)) && Truth(Eval(b.Right));
            if (b.Op == "||") return Truth(Eval(b.Left)) || Truth(Eval(b.Right));
            object l = Eval(b.Left), r = Eval(b.Right);
            switch (b.Op)
            {
                case "==": return AreEqual(l, r);
                case "!=": return !AreEqual(l, r);
            }
            if (b.Op == "+" && !(IsNumber(l) && IsNumber(r))) return Text(l) + Text(r);
            if (l == null || r == null) return null;
            decimal x = Convert.ToDecimal(l), y = Convert.ToDecimal(r);
            switch (b.Op)
            {
                case ">": return x > y;
                case "<": return x < y;
                case ">=": return x >= y;
                case "<=": return x <= y;
                case "+": return Integer(x + y);
                case "-": return Integer(x - y);
                case "*": return Integer(x * y);
                case "/": return y == 0 ? null : Integer(decimal.Truncate(x / y));
                default: return y == 0 ? null : Integer(x % y);
            }
        }

        static object Integer(decimal d)
        {
            return d == decimal.Truncate(d) && d >= int.MinValue && d <= int.MaxValue ? (object)(int)d : d;
        }

        static bool AreEqual(object l, object r)
        {
            if (l == null || r == null) return l == null && r == null;
            if (IsNumber(l) && IsNumber(r)) return Convert.ToDecimal(l) == Convert.ToDecimal(r);
            return l.Equals(r) || Text(l) == Text(r);
        }

        object Resolve(Reference r)
        {
            object value = context.Get(r.Name);
            foreach (Segment seg in r.Segments)
            {
                if (value == null) return null;
                value = seg.Args == null ? Property(value, seg.Name) : Call(value, seg.Name, seg.Args.Select(Eval).ToArray());
            }
            return value;
        }

        static object Property(object target, string name)
        {
            Type type = target.GetType();
            PropertyInfo prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop != null && prop.GetIndexParameters().Length == 0) return prop.GetValue(target, null);
            MethodInfo getter = type.GetMethod("get" + name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
            if (getter != null) return getter.Invoke(target, null);
            IDictionary dict = target as IDictionary;
            if (dict != null) return dict[name];
            return null;
        }

        static object Call(object target, string name, object[] args)
        {
            MethodInfo best = null;
            object[] bestArgs = null;
            int bestScore = -1;
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != args.Length) continue;
                object[] converted = new object[args.Length];
                int score = 0;
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    Type pt = ps[i].ParameterType;
                    if (args[i] == null) { ok = !pt.IsValueType; continue; }
                    if (pt.IsInstanceOfType(args[i])) { converted[i] = args[i]; score += 2; continue; }
                    try { converted[i] = Convert.ChangeType(args[i], pt, CultureInfo.InvariantCulture); score += 1; }
                    catch (Exception) { ok = false; }
                }
                if (ok && score > bestScore) { best = m; bestArgs = converted; bestScore = score; }
            }
            if (best == null) return null;
            // An exception thrown by the called method surfaces unwrapped, whereas NVelocity wraps
            // it in MethodInvocationException.
            try { return best.Invoke(target, bestArgs); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
    }
}
