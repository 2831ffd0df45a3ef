using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EvlaVia.Helpers.Telnet
{
    /// <summary>
    /// A plain Telnet client: it refuses every option the server offers and exchanges text lines
    /// (the Acclaim ERP's AIX host, the Purolator E-Ship server).
    /// </summary>
    public class TelnetConnection
    {
        private const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251;
        private readonly TcpClient client;

        /// <summary>How long a read waits for more data before it takes the answer as complete.</summary>
        public int TimeOutMs { get; set; } = 100;

        public TelnetConnection(string host, int port)
        {
            client = new TcpClient(host, port);
        }

        public bool IsConnected => client.Connected;

        /// <summary>Answers the login and password prompts and returns what the host then sends (its shell prompt).</summary>
        public string Login(string userName, string password, int loginTimeOutMs)
        {
            int oldTimeOut = TimeOutMs;
            TimeOutMs = loginTimeOutMs;
            try
            {
                string prompt = Read();
                if (!prompt.TrimEnd().EndsWith(":"))
                    throw new Exception("Failed to connect: no login prompt");
                WriteLine(userName);

                prompt += Read();
                if (!prompt.TrimEnd().EndsWith(":"))
                    throw new Exception("Failed to connect: no password prompt");
                WriteLine(password);

                prompt += Read();
                return prompt;
            }
            finally
            {
                TimeOutMs = oldTimeOut;
            }
        }

        public void WriteLine(string command)
        {
            Write(command + "\n");
        }

        public Task WriteLineAsync(string command)
        {
            var bytes = Encoding.ASCII.GetBytes(command + "\n");
            return client.GetStream().WriteAsync(bytes, 0, bytes.Length);
        }

        public void Write(string command)
        {
            if (!client.Connected)
                return;
            var bytes = Encoding.ASCII.GetBytes(command);
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads what the host sends until it stays quiet for <see cref="TimeOutMs"/>.</summary>
        public string Read()
        {
            if (!client.Connected)
                return null;
            var text = new StringBuilder();
            do
            {
                ParseTelnet(text);
                Thread.Sleep(TimeOutMs);
            } while (client.Available > 0);
            return text.ToString();
        }

        public void Disconnect()
        {
            client.Close();
        }

        private void ParseTelnet(StringBuilder text)
        {
            var stream = client.GetStream();
            while (client.Available > 0)
            {
                int input = stream.ReadByte();
                if (input == IAC)
                {
                    int verb = stream.ReadByte();
                    if (verb == IAC)
                    {
                        text.Append((char)verb);
                    }
                    else if (verb == DO || verb == DONT || verb == WILL || verb == WONT)
                    {
                        int option = stream.ReadByte();
                        if (option == -1)
                            break;
                        stream.WriteByte(IAC);
                        stream.WriteByte(verb == DO ? WONT : DONT);
                        stream.WriteByte((byte)option);
                    }
                }
                else if (input != -1)
                {
                    text.Append((char)input);
                }
            }
        }
    }
}
