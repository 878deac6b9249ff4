using System.IO;
using System.IO.Pipes;

namespace Velberex;

/// <summary>
/// Lets a second copy of the application send messages to the running one. The running copy listens on a named pipe
/// named after the application and runs each message it receives as a <see cref="Commands"/> identifier.
/// </summary>
public class Channels : FrameworkSubObject
{
    private NamedPipeServerStream? server;

    /// <summary>Whether the channels are opened. Default: False</summary>
    [DefaultValue(false)]
    public bool Enabled { get; set; }

    [DefaultValue(typeof(FrameworkChannelMode), "NamedPipes")]
    public FrameworkChannelMode Mode { get; set; } = FrameworkChannelMode.NamedPipes;

    /// <summary>The name of the pipe: the same for every copy of the application.</summary>
    private string PipeName => $"{Framework!.Information.Company ?? Framework.Information.Identifier}_{Framework.Information.Product}".SanitiseKernalName();

    /// <summary>Prepares this copy to send messages; the pipe is connected for each message.</summary>
    public void CreateFrameworkClientChannel()
        => Framework!.Log.Write($"Framework client channel ready for the '{PipeName}' pipe.", LogSeverity.Debug);

    /// <summary>Starts listening for messages from other copies.</summary>
    public void CreateFrameworkServerChannel()
    {
        string name = PipeName;
        new Thread(() => Listen(name)) { IsBackground = true, Name = "Velberex.Channels" }.Start();
        Framework!.Log.Write($"Framework server channel listening on the '{name}' pipe.", LogSeverity.Debug);
    }

    /// <summary>Sends a message to the running copy; false when no copy is listening.</summary>
    public bool WriteFrameworkMessage(string message)
    {
        try
        {
            using NamedPipeClientStream client = new(".", PipeName, PipeDirection.Out);
            client.Connect(1000);
            using StreamWriter writer = new(client);
            writer.WriteLine(message);
            return true;
        }
        catch (Exception ex)
        {
            Framework?.Log.Write($"Couldn't write the '{message}' framework message: {ex.Message}", LogSeverity.Warning);
            return false;
        }
    }

    public override void Shutdown()
    {
        server?.Dispose();
        server = null;
    }

    private void Listen(string name)
    {
        try
        {
            while (true)
            {
                using (server = new NamedPipeServerStream(name, PipeDirection.In, 1))
                {
                    server.WaitForConnection();
                    using StreamReader reader = new(server);
                    for (string? line = reader.ReadLine(); line != null; line = reader.ReadLine())
                        Framework!.Commands.Execute(line);
                }
            }
        }
        catch (Exception ex) when (ex is ObjectDisposedException or IOException or InvalidOperationException)
        {
            // The pipe was closed by Shutdown.
        }
    }
}
