/*
 * Sends one email over SMTP through the Chilkat library: a MailMan object holds the connection
 * settings and a Chilkat Email object holds the message. Callers set the server properties, call
 * SetFrom and the Add methods for recipients, set Subject and Body, then call Send. Each property
 * reads and writes straight through to one of the two Chilkat objects, and setting Body stores the
 * text as an HTML body. Failures in construction or sending surface as exceptions carrying
 * Chilkat's LastErrorText.
 */
using System;
using Chilkat;

namespace SendEmailTest
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("CalneLix.Email")]
    [System.Runtime.InteropServices.Guid("8954FA35-3A06-4EE4-8745-E1AA8CE7F084")]
    public class Email
    {
        private const string ChilkatEmailSerialNumber = "YOUR-CHILKAT-UNLOCK-CODE";

        private readonly MailMan _smtpClient;
        /// <summary>
        /// The single message that every SetFrom, Add and Send call works on; nothing clears
        /// recipients, so a second Send goes to the same list plus any added since.
        /// </summary>
        private readonly Chilkat.Email _smtpMessage;

        public Email()
        {
            _smtpClient = new MailMan();
            _smtpMessage = new Chilkat.Email();

            // Every message this object sends declares UTF-8 as its charset.
            _smtpMessage.Charset = "utf-8";
            // A false result aborts construction with the library's error text, so no instance
            // exists whose component failed to unlock.
            if (_smtpClient.UnlockComponent(ChilkatEmailSerialNumber) == false)
            {
                throw new Exception(_smtpClient.LastErrorText);
            }
        }

        /// <summary>
        /// Runs on the finalizer thread at a time the garbage collector picks, so the connection is
        /// closed here rather than after each Send.
        /// </summary>
        ~Email()
        {
            _smtpClient.CloseSmtpConnection();
        }

        // Host
        public string Host { get => _smtpClient.SmtpHost; set => _smtpClient.SmtpHost = value; }

        // Port
        public int Port { get => _smtpClient.SmtpPort; set => _smtpClient.SmtpPort = value; }

        // Timeout
        public int Timeout { get => _smtpClient.ConnectTimeout; set => _smtpClient.ConnectTimeout = value; }

        // EnableSsl
        public bool EnableSsl { get => _smtpClient.SmtpSsl; set => _smtpClient.SmtpSsl = value; }

        // EnableStartTls
        public bool EnableStartTls { get => _smtpClient.StartTLS; set => _smtpClient.StartTLS = value; }

        // Username
        public string Username { get => _smtpClient.SmtpUsername; set => _smtpClient.SmtpUsername = value; }

        // Password
        public string Password { get => _smtpClient.SmtpPassword; set => _smtpClient.SmtpPassword = value; }

        // Address
        public bool SetFrom(string friendlyName, string emailAddress)
        {
            _smtpMessage.FromName = friendlyName;
            _smtpMessage.FromAddress = emailAddress;
            // Always reports success, unlike the three Add methods, which return the library's own
            // result.
            return true;
        }

        public bool AddTo(string friendlyName, string emailAddress)
        {
            return _smtpMessage.AddTo(friendlyName, emailAddress);
        }

        public bool AddCc(string friendlyName, string emailAddress)
        {
            return _smtpMessage.AddCC(friendlyName, emailAddress);
        }

        public bool AddBcc(string friendlyName, string emailAddress)
        {
            return _smtpMessage.AddBcc(friendlyName, emailAddress);
        }

        // Subject
        public string Subject { get => _smtpMessage.Subject; set => _smtpMessage.Subject = value; }

        // Body
        public string Body { get => _smtpMessage.Body; set => _smtpMessage.SetHtmlBody(value); }

        // Send
        public void Send()
        {
            // SendEmail uses the current Host, Port, SSL, StartTLS and credential settings; a
            // false result becomes an exception, so callers detect failure only by catching.
            if (_smtpClient.SendEmail(_smtpMessage) == false)
            {
                throw new Exception(_smtpClient.LastErrorText);
            }
        }
    }
}
