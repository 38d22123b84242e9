// Stand-in for Chilkat's mail classes, which no registry serves: the members this project calls,
// building and sending the message through MailKit.
using MimeKit;
using MimeKit.Text;

namespace Chilkat
{
    public class Email
    {
        private readonly InternetAddressList _to = new InternetAddressList();
        private readonly InternetAddressList _cc = new InternetAddressList();
        private readonly InternetAddressList _bcc = new InternetAddressList();

        public string Charset { get; set; } = "utf-8";

        public string FromName { get; set; }

        public string FromAddress { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// The HTML given to SetHtmlBody
        /// </summary>
        public string Body { get; private set; }

        public void SetHtmlBody(string html)
        {
            Body = html;
        }

        /// <summary>
        /// False, and nothing is added, when emailAddress is not an e-mail address
        /// </summary>
        public bool AddTo(string friendlyName, string emailAddress)
        {
            return Add(_to, friendlyName, emailAddress);
        }

        public bool AddCC(string friendlyName, string emailAddress)
        {
            return Add(_cc, friendlyName, emailAddress);
        }

        public bool AddBcc(string friendlyName, string emailAddress)
        {
            return Add(_bcc, friendlyName, emailAddress);
        }

        private static bool Add(InternetAddressList list, string friendlyName, string emailAddress)
        {
            MailboxAddress mailbox;
            if (!MailboxAddress.TryParse(emailAddress, out mailbox) || !mailbox.Address.Contains("@"))
            {
                return false;
            }
            mailbox.Name = friendlyName;
            list.Add(mailbox);
            return true;
        }

        internal MimeMessage ToMimeMessage()
        {
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress(FromName, FromAddress));
            message.To.AddRange(_to);
            message.Cc.AddRange(_cc);
            message.Bcc.AddRange(_bcc);
            message.Subject = Subject ?? "";

            var body = new TextPart(TextFormat.Html);
            body.SetText(Charset, Body ?? "");
            message.Body = body;
            return message;
        }
    }
}
