// Stand-in for the PowerShell hosting API (System.Management.Automation) with the Az and AzureAD
// modules installed. Only the types and members the wizard calls are here. A pipeline runs the
// small scripts and commands the wizard sends against StandInAzure, an in-memory Azure whose
// starting data comes from the stand-in data file (environment variable CAM_STANDIN_DATA).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Management.Automation
{
    /// <summary>
    /// Gives a host just enough to open a runspace, queue commands or simple scripts on a pipeline
    /// and run them. Each parsed call gets the previous call's output and is answered in memory by
    /// StandInAzure. Unlike PowerShell, no script is executed, and an object's members are fixed
    /// when it is built.
    /// </summary>
    public class PSMemberInfo
    {
        public PSMemberInfo(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>Members by name, looked up without regard to case as in PowerShell.</summary>
    public class PSMemberInfoCollection<T> where T : PSMemberInfo
    {
        readonly Dictionary<string, T> _members = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
        internal void Add(T member) { _members[member.Name] = member; }
        public T this[string name] { get { _members.TryGetValue(name, out var m); return m; } }
    }

    public class PSObject
    {
        readonly string _text;
        public PSObject(string text, params (string name, object value)[] members)
        {
            _text = text;
            Members = new PSMemberInfoCollection<PSMemberInfo>();
            foreach (var m in members)
                Members.Add(new PSMemberInfo(m.name, m.value));
        }
        public PSMemberInfoCollection<PSMemberInfo> Members { get; }
        public override string ToString() { return _text; }
    }

    /// <summary>A terminating error: Invoke throws it.</summary>
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class CommandNotFoundException : RuntimeException
    {
        public CommandNotFoundException(string message) : base(message) { }
    }

    /// <summary>A non-terminating error, written to the pipeline's error stream.</summary>
    public class ErrorRecord
    {
        public ErrorRecord(string message) { Message = message; }
        public string Message { get; }
        public override string ToString() { return Message; }
    }
}

namespace System.Management.Automation.Runspaces
{
    public class InitialSessionState
    {
        internal readonly List<string> Modules = new List<string>();
        public static InitialSessionState CreateDefault() { return new InitialSessionState(); }
        public void ImportPSModule(string[] name) { Modules.AddRange(name); }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState initialSessionState) { return new Runspace(initialSessionState); }
    }

    public class Runspace : IDisposable
    {
        internal readonly InitialSessionState State;
        internal bool Opened;
        internal Runspace(InitialSessionState state) { State = state ?? InitialSessionState.CreateDefault(); }
        public void Open()
        {
            // Importing a module that is not installed fails when the runspace opens.
            foreach (var module in State.Modules)
                StandInAzure.RequireModule(module);
            Opened = true;
        }
        public Pipeline CreatePipeline() { return new Pipeline(this); }
        public void Dispose() { Opened = false; }
    }

    public class CommandParameterCollection : List<KeyValuePair<string, object>>
    {
        public void Add(string name, object value) { Add(new KeyValuePair<string, object>(name, value)); }
    }

    public class Command
    {
        public Command(string command) : this(command, false) { }
        public Command(string command, bool isScript) { CommandText = command; IsScript = isScript; }
        public string CommandText { get; }
        public bool IsScript { get; }
        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public class CommandCollection : List<Command>
    {
        public void AddScript(string scriptContents) { Add(new Command(scriptContents, true)); }
    }

    public class PipelineReader<T>
    {
        readonly List<T> _items = new List<T>();
        internal void Write(T item) { _items.Add(item); }
        public Collection<T> ReadToEnd()
        {
            var all = new Collection<T>(_items.ToList());
            _items.Clear();
            return all;
        }
    }

    public class Pipeline
    {
        readonly Runspace _runspace;
        internal Pipeline(Runspace runspace) { _runspace = runspace; }
        public CommandCollection Commands { get; } = new CommandCollection();
        public PipelineReader<object> Error { get; } = new PipelineReader<object>();

        /// <summary>
        /// Runs the commands one after another, each one's output feeding the next. Terminating
        /// errors throw; others go to Error.
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            // Unlike PowerShell, where a pipeline can be invoked only once, Invoke here may be
            // called again and runs every queued command anew.
            if (!_runspace.Opened)
                throw new InvalidOperationException("The runspace is not open.");
            var calls = new List<ParsedCall>();
            foreach (var command in Commands)
            {
                if (command.IsScript)
                    calls.AddRange(ScriptParser.Parse(command.CommandText));
                else
                    calls.Add(new ParsedCall(command.CommandText, command.Parameters.Select(p => new KeyValuePair<string, object>(p.Key, p.Value)).ToList()));
            }
            List<PSObject> output = new List<PSObject>();
            foreach (var call in calls)
                output = StandInAzure.Run(call, output, _runspace.State.Modules, message => Error.Write(new ErrorRecord(message)));
            return new Collection<PSObject>(output);
        }
    }

    internal class ParsedCall
    {
        public ParsedCall(string name, List<KeyValuePair<string, object>> parameters) { Name = name; Parameters = parameters; }
        public string Name { get; }
        /// <summary>Named parameters; a positional value has an empty name.</summary>
        public List<KeyValuePair<string, object>> Parameters { get; }
        public object Raw(string name) { return Parameters.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value; }
        public string Get(string name) { return Raw(name)?.ToString(); }
        public IEnumerable<string> Positionals() { return Parameters.Where(p => p.Key == "").Select(p => p.Value.ToString()); }
        public string Positional(int index) { return Positionals().ElementAtOrDefault(index); }
    }

    /// <summary>Splits "A -Name value | B x" into calls, keeping double-quoted values whole.</summary>
    internal static class ScriptParser
    {
        internal static List<ParsedCall> Parse(string script)
        {
            var calls = new List<ParsedCall>();
            foreach (var segment in Tokenize(script))
            {
                if (segment.Count == 0)
                    continue;
                var parameters = new List<KeyValuePair<string, object>>();
                for (int i = 1; i < segment.Count; i++)
                {
                    var token = segment[i];
                    if (token.StartsWith("-") && !token.quoted)
                    {
                        bool hasValue = i + 1 < segment.Count && !(segment[i + 1].StartsWith("-") && !segment[i + 1].quoted);
                        parameters.Add(new KeyValuePair<string, object>(token.text.Substring(1), hasValue ? (object)segment[++i].text : true));
                    }
                    else
                        parameters.Add(new KeyValuePair<string, object>("", token.text));
                }
                calls.Add(new ParsedCall(segment[0].text, parameters));
            }
            return calls;
        }

        struct Token
        {
            public string text; public bool quoted;
            public bool StartsWith(string s) { return text.StartsWith(s); }
        }

        /// <summary>
        /// Unlike the PowerShell parser, only whitespace, pipes and quotes are recognized.
        /// Semicolons and newlines do not start a new statement, and backticks, variables and
        /// hashtable or array literals get no meaning. Single and double quotes both give the
        /// literal text between them, and every argument stays a string, so a value like 5 is
        /// passed as "5".
        /// </summary>
        static List<List<Token>> Tokenize(string script)
        {
            var segments = new List<List<Token>> { new List<Token>() };
            int i = 0;
            while (i < script.Length)
            {
                char c = script[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '|') { segments.Add(new List<Token>()); i++; continue; }
                if (c == '"' || c == '\'')
                {
                    int end = script.IndexOf(c, i + 1);
                    if (end < 0)
                        throw new RuntimeException("The string is missing the terminator: " + c + ".");
                    segments[segments.Count - 1].Add(new Token { text = script.Substring(i + 1, end - i - 1), quoted = true });
                    i = end + 1;
                    continue;
                }
                int start = i;
                while (i < script.Length && !char.IsWhiteSpace(script[i]) && script[i] != '|')
                    i++;
                segments[segments.Count - 1].Add(new Token { text = script.Substring(start, i - start) });
            }
            return segments;
        }
    }
}
