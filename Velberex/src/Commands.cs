namespace Velberex;

/// <summary>
/// Named commands that other parts of the application, or another copy of it through <see cref="Channels"/>, can run.
/// </summary>
public class Commands : FrameworkSubObject
{
    /// <summary>Where a command runs.</summary>
    public enum ExecutionContext { CurrentThread, MainThreadSafeDelegate }

    public class Command
    {
        public string Identifier { get; set; } = "";

        public Func<CommandResult>? Action { get; set; }

        public ExecutionContext Context { get; set; }
    }

    public class CommandResult
    {
        public static CommandResult Successful { get; } = new(true, null);

        public CommandResult(bool success, string? message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; }

        public string? Message { get; }
    }

    /// <summary>Whether commands are registered and run. Default: True</summary>
    [DefaultValue(true)]
    public bool Enabled { get; set; } = true;

    private readonly Dictionary<string, Command> items = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Registers the framework's commands; the list starts anew.</summary>
    public virtual void PopulateFrameworkCommands() => items.Clear();

    public void AddCommand(string identifier, Func<CommandResult> action, ExecutionContext context = ExecutionContext.MainThreadSafeDelegate)
        => items[identifier] = new Command { Identifier = identifier, Action = action, Context = context };

    /// <summary>Runs the command with the given identifier.</summary>
    public CommandResult Execute(string identifier)
    {
        if (!Enabled)
            return new(false, "Commands are disabled.");

        if (!items.TryGetValue(identifier, out Command? command))
            return new(false, $"There is no '{identifier}' command.");

        Framework?.Log.Write($"Executing the '{identifier}' command.", LogSeverity.Debug);
        return ExecuteInContext(command);
    }

    protected virtual CommandResult ExecuteInContext(Command command)
        => command.Action?.Invoke() ?? new(false, $"The '{command.Identifier}' command has no action.");
}
