// Stands in for the EftCorp eSocket.POS server: XML frames over TCP on 127.0.0.1, each preceded by
// a 2-byte big-endian length (or 0xFF 0xFF and a 4-byte length). Answers INIT and PURCHASE.
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace StandIn;

public class ESocketServer(State state, ILogger<ESocketServer> logger) : IHostedService
{
    static readonly XNamespace Esp = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/";
    readonly CancellationTokenSource stopping = new();
    TcpListener listener;

    public Task StartAsync(CancellationToken cancellationToken)
    {
        listener = new TcpListener(IPAddress.Loopback, state.ESocketPort);
        listener.Start();
        state.ESocketPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        logger.LogInformation("eSocket.POS stand-in listening on 127.0.0.1:{Port}", state.ESocketPort);
        _ = AcceptAsync();
        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        stopping.Cancel();
        listener.Stop();
        return Task.CompletedTask;
    }

    async Task AcceptAsync()
    {
        while (!stopping.IsCancellationRequested)
        {
            try { _ = ServeAsync(await listener.AcceptTcpClientAsync(stopping.Token)); }
            catch (Exception) when (stopping.IsCancellationRequested) { return; }
        }
    }

    /// <summary>One POS connection: the terminals it has initialised live as long as it does.</summary>
    async Task ServeAsync(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var initialised = new HashSet<string>();
        try
        {
            while (await ReadAsync(stream, 2) is { } head)
            {
                var length = head[0] == 0xFF && head[1] == 0xFF ? BinaryPrimitives.ReadInt32BigEndian(await ReadAsync(stream, 4)) : head[0] * 256 + head[1];
                var text = Encoding.UTF8.GetString(await ReadAsync(stream, length) ?? throw new EndOfStreamException()).TrimStart('\uFEFF');
                logger.LogInformation("eSocket.POS stand-in received {Message}", text);
                XElement reply;
                lock (state.Gate) reply = Answer(XDocument.Parse(text).Root!, initialised);
                var body = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + reply);
                var frame = new byte[body.Length < 0xFFFF ? 2 : 6];
                if (frame.Length == 2) BinaryPrimitives.WriteUInt16BigEndian(frame, (ushort)body.Length);
                else { frame[0] = frame[1] = 0xFF; BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(2), body.Length); }
                await stream.WriteAsync(frame.Concat(body).ToArray(), stopping.Token);
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            logger.LogWarning(ex, "eSocket.POS stand-in dropped a connection");
        }
    }

    async Task<byte[]?> ReadAsync(NetworkStream stream, int count)
    {
        var buffer = new byte[count];
        for (var read = 0; read < count;)
        {
            var n = await stream.ReadAsync(buffer.AsMemory(read), stopping.Token);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    XElement Answer(XElement request, HashSet<string> initialised)
    {
        var admin = request.Elements().FirstOrDefault(x => x.Name.LocalName == "Admin");
        var purchase = request.Elements().FirstOrDefault(x => x.Name.LocalName == "Transaction");
        var rules = state.Data.ESocket;
        if (admin != null)
        {
            var terminalId = (string?)admin.Attribute("TerminalId") ?? "";
            var action = (string?)admin.Attribute("Action") ?? "";
            if (!rules.Terminals.ContainsKey(terminalId))
                return Error(terminalId, "0", $"Unknown terminal {terminalId}");
            if (action.Equals("INIT", StringComparison.OrdinalIgnoreCase)) initialised.Add(terminalId);
            if (action.Equals("CLOSE", StringComparison.OrdinalIgnoreCase)) initialised.Remove(terminalId);
            return Message(new XElement(Esp + "Admin", new XAttribute("TerminalId", terminalId), new XAttribute("Action", action),
                new XAttribute("ActionCode", action is "INIT" or "CLOSE" ? "APPROVE" : "DECLINE")));
        }
        if (purchase == null)
            return Error("", "0", "The message holds no Admin or Transaction");

        var terminal = (string?)purchase.Attribute("TerminalId") ?? "";
        var transactionId = (string?)purchase.Attribute("TransactionId") ?? "0";
        var cents = int.TryParse((string?)purchase.Attribute("TransactionAmount"), out var c) ? c : 0;
        var amount = cents / 100M;
        if (!rules.Terminals.TryGetValue(terminal, out var merchantId))
            return Error(terminal, transactionId, $"Unknown terminal {terminal}");
        if (!initialised.Contains(terminal))
            return Error(terminal, transactionId, $"Terminal {terminal} is not initialised");
        if (!"PURCHASE".Equals((string?)purchase.Attribute("Type"), StringComparison.OrdinalIgnoreCase))
            return Error(terminal, transactionId, $"Unsupported transaction type {(string?)purchase.Attribute("Type")}");
        if (cents <= 0)
            return Error(terminal, transactionId, "Invalid amount");
        if (rules.Errors.FirstOrDefault(x => x.Amount == amount) is { } error)
            return Error(terminal, transactionId, error.Description);

        var decline = rules.Declines.FirstOrDefault(x => x.Amount == amount);
        var reply = new XElement(Esp + "Transaction",
            new XAttribute("TerminalId", terminal), new XAttribute("TransactionId", transactionId), new XAttribute("Type", "PURCHASE"),
            new XAttribute("TransactionAmount", cents), new XAttribute("ActionCode", decline == null ? "APPROVE" : "DECLINE"),
            new XAttribute("ResponseCode", decline?.Code ?? "00"), new XAttribute("MessageReasonCode", decline?.Description ?? "Approved"),
            new XAttribute("MerchantId", merchantId), new XAttribute("RetrievalRefNr", (200000000000 + ++state.Sequence).ToString(CultureInfo.InvariantCulture)),
            new XAttribute("EmvCryptogram", State.Digest($"{terminal}|{transactionId}|{cents}", 16)));
        foreach (var field in rules.Card)
            reply.SetAttributeValue(field.Key, field.Value);
        return Message(reply);
    }

    static XElement Error(string terminalId, string transactionId, string description) =>
        Message(new XElement(Esp + "Error", new XAttribute("TerminalId", terminalId), new XAttribute("TransactionId", int.TryParse(transactionId, out var id) ? id : 0), new XAttribute("Description", description)));

    static XElement Message(XElement content) => new(Esp + "Interface", new XAttribute(XNamespace.Xmlns + "Esp", Esp), content);
}
