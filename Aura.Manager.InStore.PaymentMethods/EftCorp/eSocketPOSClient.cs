/*
 * Keeps one TCP connection to a POS payment server. It sends XML-serialized Interface messages
 * behind a length prefix and turns the incoming byte stream back into Interface messages.
 * ConnectAsync starts the connect, and OnSocketConnected starts the receive loop and sends INIT
 * for terminals not yet confirmed. Each successful receive adds bytes to a shared buffer, which
 * GetResponse cuts into whole frames for OnMessageReceived. One semaphore keeps connecting and
 * frame processing apart, since both use the socket, buffer and bufferOffset. Disconnect clears
 * every terminal's flag, so each reconnect initializes all registered terminals again.
 */
using Aura.Manager.InStore.PaymentMethods.EftCorp;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Aura.Manager.Instore.PaymentMethods.EftCorp
{
    class eSocketPOSClient
    {
        ILogger _logger;
        string _serverAddress;

        Socket? socket;
        SemaphoreSlim semaphore;
        /// <summary>
        /// Holds received bytes that have not yet formed a complete frame, with bufferOffset
        /// counting the valid bytes from index 0; it starts at BUFFER_SIZE and is grown or replaced
        /// as frames are consumed.
        /// </summary>
        byte[] buffer;
        int bufferOffset;
        const int BUFFER_SIZE = 32768;
        /// <summary>
        /// The returned task is awaited for each decoded frame before the next one is parsed, so a
        /// slow handler delays later messages while the semaphore is held.
        /// </summary>
        public delegate Task MessageReceivedHandler(
            eSocketPOSClient client,
            Interface message
        );
        
        /// <summary>
        /// Raised when connecting fails or the receive loop ends; the client does not reconnect by
        /// itself, so ConnectAsync must be called again.
        /// </summary>
        public delegate void ErrorHandler(
            eSocketPOSClient client
        );
        
        public event MessageReceivedHandler? OnMessageReceived;
        public event ErrorHandler? OnError;

        // Registered on the caller's thread while the connect and receive callbacks read and mark it.
        ConcurrentDictionary<string, bool> terminalIdsInitialized;

        public eSocketPOSClient(ILogger logger, string serverAddress)
        {
            _logger = logger;
            _serverAddress = serverAddress;
            semaphore = new SemaphoreSlim(1, 1);
            buffer = new byte[BUFFER_SIZE];
            terminalIdsInitialized = new ConcurrentDictionary<string, bool>();
        }

        public bool Connected
        {
            // False when there is no socket, which includes any time after Disconnect.
            get { return socket?.Connected ?? false; }
        }

        public string ServerAddress
        {
            get { return _serverAddress; }
        }

        internal async Task ConnectAsync()
        {
            // Holding the semaphore stops a connect from replacing the socket and buffer while
            // received frames are being parsed.
            await semaphore.WaitAsync();
            try
            {
                // When already connected it returns without touching the buffer, so a partial
                // frame already received is kept.
                if (socket != null && socket.Connected) return;
                
                // Expects an IPv4 literal and a port separated by a colon; a missing port or a
                // host name throws and is handled by the catch below.
                String[] serverNameParts = _serverAddress.Split(':');
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                var eventArgs = new SocketAsyncEventArgs
                {
                    RemoteEndPoint = new IPEndPoint(IPAddress.Parse(serverNameParts[0]), Convert.ToInt32(serverNameParts[1]))
                };
                eventArgs.Completed += OnSocketConnected;
                // ConnectAsync returns false when the connect finished synchronously, and then
                // Completed is not raised, so the handler is called directly.
                if (socket.ConnectAsync(eventArgs) == false) OnSocketConnected(this, eventArgs);

                // Drops any partial frame left over from an earlier connection.
                buffer = new byte[BUFFER_SIZE];
                bufferOffset = 0;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to connect to EFT Corp POS server at {ServerAddress}", _serverAddress);
                OnError?.Invoke(this);
                // Clearing the socket makes Connected false, so a later ConnectAsync creates a new
                // one.
                socket = null;
            }
            finally
            {
                semaphore.Release();
            }
        }

        private void OnSocketConnected(object? sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                _logger.LogError("Failed to connect to EFT Corp POS server: {SocketError}", e.SocketError);
                OnError?.Invoke(this);
                Disconnect();
                return;
            }

            _logger.LogInformation("Connected to EFT Corp POS server at {RemoteEndPoint}", e.RemoteEndPoint);
            StartReceiving();

            // Sends INIT for every terminal registered while the connection was pending.
            foreach(var terminalId in terminalIdsInitialized.Keys)
            {
                if (!terminalIdsInitialized[terminalId]) SendInitCommand(terminalId);
            }
        }

        private void SendInitCommand(string terminalId)
        {
            // Registers a callback and an event for the terminal; its flag stays false until
            // NotifyTerminalInitialized marks it.
            var message = new Interface
            {
                Admin = new InterfaceAdmin
                {
                    TerminalId = terminalId,
                    Action = "INIT",
                    Register = new InterfaceAdminRegister[]
                    {
                        new InterfaceAdminRegister{ Type = "CALLBACK", EventId = "IAN" },
                        new InterfaceAdminRegister{ Type = "EVENT", EventId = "DEBUG_ALL" }
                    }
                }
            };

            SendCommand(message);
        }

        public void SendCommand(Interface command)
        {
            // A command sent while disconnected is logged and dropped, not queued.
            if (socket == null || !socket.Connected)
            {
                _logger.LogError("Can't send command to eSocketPOS - socket is not connected. Command was {@command}", command);
                return;
            }

            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("Esp", "http://www.mosaicsoftware.com/Postilion/eSocket.POS/");
            var serializer = new XmlSerializer(typeof(Interface));
            using var stream = new MemoryStream
            {
                Position = 0
            };
            serializer.Serialize(stream, command, namespaces);

            var commandData = stream.ToArray();
            _logger.LogDebug("Sending command to eSocketPOS: {Command}", Encoding.UTF8.GetString(commandData));

            // A frame is a two-byte big-endian length followed by the XML, so a 300-byte payload
            // is prefixed with 0x01 0x2C; a payload of 65536 bytes or more makes Convert.ToByte
            // throw OverflowException.
            var sendBytes = new byte[commandData.Length + 2];
            sendBytes[0] = Convert.ToByte(commandData.Length / 256);
            sendBytes[1] = Convert.ToByte(commandData.Length % 256);
            Array.Copy(commandData, 0, sendBytes, 2, commandData.Length);

            // Blocks the calling thread until the bytes are handed to the socket.
            socket.Send(sendBytes);
        }

        private void StartReceiving()
        {
            if (socket == null || !socket.Connected)
            {
                _logger.LogError("eSocketPOS socket is not connected.");
                return;
            }

            var eventArgs = new SocketAsyncEventArgs();
            // Each receive reads at most 4096 bytes into this buffer, which is reused for the
            // whole loop; a longer frame arrives over several completions and is joined in buffer.
            eventArgs.SetBuffer(new byte[4096], 0, 4096);
            eventArgs.Completed += OnReceiveCompleted;
            if (socket.ReceiveAsync(eventArgs) == false) OnReceiveCompleted(socket, eventArgs);
        }

        /// <summary>
        /// async void because it is an event handler; the next receive is issued only after this
        /// chunk's frames have been handled, so chunks are processed in order.
        /// </summary>
        private async void OnReceiveCompleted(object? sender, SocketAsyncEventArgs e)
        {
            if(e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                _logger.LogDebug("Received {BytesTransferred} bytes from eSocketPOS", e.BytesTransferred);
                await ProcessReceivedDataAsync(e.Buffer, e.BytesTransferred);

                // Reuses the same event args, and a synchronous completion recurses straight back
                // into this handler.
                if(socket?.Connected == true && socket.ReceiveAsync(e) == false) OnReceiveCompleted(socket, e);
            }
            else
            {
                // Zero bytes with Success means the server closed the connection, which
                // disconnects without logging an error.
                if(e.SocketError != SocketError.Success)
                {
                    _logger.LogError("Error receiving data from eSocketPOS: {SocketError}", e.SocketError);
                }
                Disconnect();
                OnError?.Invoke(this);
            }
        }

        private async Task ProcessReceivedDataAsync(byte[]? incomingBuffer, int bytesTransferred)
        {
            if(bytesTransferred <= 0 || incomingBuffer == null)
            {
                return;
            }

            await semaphore.WaitAsync();
            try
            {
                // Grows to exactly the size needed, so 32760 buffered bytes plus 100 received
                // become a buffer of 32860.
                if (bufferOffset + bytesTransferred > buffer.Length)
                {
                    Array.Resize(ref buffer, bufferOffset + bytesTransferred);
                }
                Array.Copy(incomingBuffer, 0, buffer, bufferOffset, bytesTransferred);
                bufferOffset += bytesTransferred;

                // Drains every complete frame now buffered, and an incomplete tail stays for the
                // next chunk.
                Interface? response = GetResponse();
                while (response != null)
                {
                    await OnMessageReceived?.Invoke(this, response);
                    response = GetResponse();
                }
            }
            catch (Exception ex) 
            {
                _logger.LogError(ex, "Error processing received data from eSocketPOS");
                // A handler or XML failure drops the connection without raising OnError, and the
                // receive loop stops because the socket is gone.
                Disconnect();
            }
            finally
            {
                semaphore.Release();
            }
        }

        private Interface? GetResponse()
        {
            // Waits until at least 10 bytes are buffered before reading a header.
            if (bufferOffset < 10) return null;

            uint msgLength = 0;
            var lengthOffset = 2;
            var msgOffset = 0;

            // A leading 0xFF 0xFF marks the long header, a four-byte big-endian length starting at
            // index 2; otherwise the length is the first two bytes.
            if (buffer[0] == 0xff && buffer[1] == 0xff)
            {
                lengthOffset = 4;
                msgOffset = 2;
            }

            // Reads the length bytes from last to first, weighted by 256^i; for the header 0x01
            // 0x2C, i=0 adds 44 and i=1 adds 1*256, giving 300.
            for (int i = 0; i < lengthOffset; i++)
            {
                byte b = buffer[msgOffset + lengthOffset - (i + 1)];
                msgLength += Convert.ToUInt32(Math.Pow(256, i)) * b;
            }

            // Returns null until the whole frame, header included, is buffered.
            if (msgLength + msgOffset + lengthOffset > bufferOffset) return null;
            // msgOffset now points at the first payload byte: 2 for the short header and 6 for the
            // long one.
            msgOffset += lengthOffset;
            var msgEnd = Convert.ToInt32(msgOffset + msgLength);

            var responseData = Encoding.UTF8.GetString(buffer[msgOffset..msgEnd]);

            // Only the length is logged: the frame may carry the full card number and track data.
            _logger.LogInformation("Received response of {Length} bytes from eSocketPOS", msgLength);
            var serializer = new XmlSerializer(typeof(Interface));
            var response = serializer.Deserialize(new StringReader(responseData)) as Interface;

            byte[] newBuffer;
            // msgOffset already includes the header here, so this checks whether bytes of a
            // following frame sit after msgEnd.
            if (msgLength + msgOffset < bufferOffset)
            {
                var remaining = bufferOffset - msgEnd;
                // Leftover bytes move to the front of a new buffer at least BUFFER_SIZE long, so
                // the next header is read from index 0.
                newBuffer = new byte[Math.Max(BUFFER_SIZE, remaining)];
                Array.Copy(buffer, msgEnd, newBuffer, 0, remaining);
                bufferOffset = remaining;
            }
            else
            {
                newBuffer = new byte[BUFFER_SIZE];
                bufferOffset = 0;
            }
            buffer = newBuffer;

            return response;
        }

        internal void Disconnect()
        {
            if(socket != null)
            {
                try
                {
                    // Shutdown can throw if the socket is not connected; the error is logged and
                    // Close still runs in finally.
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "Error shutting down socket");
                }
                finally
                {
                    // Every registered terminal is kept but marked uninitialized, so a reconnect
                    // sends INIT for each one again.
                    foreach (var terminalId in terminalIdsInitialized.Keys) terminalIdsInitialized[terminalId] = false;
                    socket.Close();
                    socket = null;
                }
            }
        }

        /// <summary>
        /// The first call records the terminal and sends INIT if the client is connected; while
        /// the connection is pending, OnSocketConnected sends it. A repeat call for a terminal
        /// still unconfirmed sends INIT right away.
        /// </summary>
        internal void RegisterTerminalId(string terminalId)
        {
            if(terminalIdsInitialized.ContainsKey(terminalId) == false)
            {
                terminalIdsInitialized[terminalId] = false;
                if (Connected) SendInitCommand(terminalId);
            }
            else if(terminalIdsInitialized[terminalId] == false)
            {
                SendInitCommand(terminalId);
            }
        }

        internal void NotifyTerminalInitialized(string terminalId)
        {
            // Adds the terminal as well if it was never registered.
            terminalIdsInitialized[terminalId] = true;
        }

        internal bool IsTerminalInitialized(string terminalId)
        {
            // An unknown terminal reports false.
            return terminalIdsInitialized.TryGetValue(terminalId, out var isInitialized) && isInitialized;
        }

        internal void RequestTransaction(string terminalId, decimal amountRequested, int transactionId)
        {
            SendCommand(new Interface
            {
                Transaction = new InterfaceTransaction
                {
                    TerminalId = terminalId,
                    TransactionAmount = Convert.ToInt32(amountRequested * 100),
                    TransactionId = (transactionId + 100000).ToString(),
                    Type = "PURCHASE"
                }
            });
        }
    }

}
