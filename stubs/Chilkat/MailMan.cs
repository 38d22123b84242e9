// Stand-in for Chilkat's mail classes, which no registry serves: the members this project calls,
// building and sending the message through MailKit.
using System;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace Chilkat
{
    /// <summary>
    /// Sends messages over SMTP. The connection opened by the first send stays open for the next
    /// ones until CloseSmtpConnection.
    /// </summary>
    public class MailMan
    {
        private SmtpClient _client;

        public string SmtpHost { get; set; }

        public int SmtpPort { get; set; } = 25;

        /// <summary>
        /// In seconds
        /// </summary>
        public int ConnectTimeout { get; set; } = 30;

        /// <summary>
        /// TLS from the moment the connection opens
        /// </summary>
        public bool SmtpSsl { get; set; }

        /// <summary>
        /// TLS through the STARTTLS command after a plain connection
        /// </summary>
        public bool StartTLS { get; set; }

        /// <summary>
        /// When set, the client logs in with it and SmtpPassword
        /// </summary>
        public string SmtpUsername { get; set; }

        public string SmtpPassword { get; set; }

        public string LastErrorText { get; private set; } = "";

        /// <summary>
        /// The licence check. This stand-in has no licence to grant, so it refuses every code.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "UnlockComponent: the unlock code '" + unlockCode + "' is not valid.";
            return false;
        }

        public bool SendEmail(Email email)
        {
            try
            {
                if (_client == null || !_client.IsConnected)
                {
                    _client?.Dispose();
                    _client = new SmtpClient { Timeout = ConnectTimeout * 1000 };
                    _client.Connect(SmtpHost, SmtpPort, SmtpSsl ? SecureSocketOptions.SslOnConnect : StartTLS ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                    if (!string.IsNullOrEmpty(SmtpUsername))
                    {
                        _client.Authenticate(SmtpUsername, SmtpPassword);
                    }
                }
                _client.Send(email.ToMimeMessage());
                LastErrorText = "";
                return true;
            }
            catch (Exception exception)
            {
                LastErrorText = "SendEmail: " + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Says goodbye to the server; an error on the way is kept in LastErrorText.
        /// </summary>
        public bool CloseSmtpConnection()
        {
            try
            {
                if (_client != null && _client.IsConnected)
                {
                    _client.Disconnect(true);
                }
                return true;
            }
            catch (Exception exception)
            {
                LastErrorText = "CloseSmtpConnection: " + exception.Message;
                return false;
            }
        }
    }
}
