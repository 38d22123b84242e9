/*
 * Tests the Email sender end to end against a throwaway SMTP server. Create builds a ready message
 * without running the constructor, and StartServer opens a netDumbster server on loopback. Each
 * test then sends and inspects what arrives or the exception thrown, except one that checks the
 * real constructor refuses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using Chilkat;
using netDumbster.smtp;
using Xunit;
using Email = SendEmailTest.Email;

namespace CalneLix.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// The constructor's licence check refuses here, so the object is made without running it
        /// and its fields are set as the constructor sets them.
        /// </summary>
        private static Email Create(int port)
        {
            // GetUninitializedObject leaves every field at its default, so each field Send needs
            // must be set here; the reflected names must match the private fields exactly, or
            // GetField gives null and SetValue throws.
            var email = (Email)RuntimeHelpers.GetUninitializedObject(typeof(Email));
            typeof(Email).GetField("_smtpClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(email, new MailMan());
            typeof(Email).GetField("_smtpMessage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(email, new Chilkat.Email { Charset = "utf-8" });
            email.Host = "127.0.0.1";
            email.Port = port;
            email.Timeout = 10;
            email.SetFrom("Calne", "calne@example.com");
            email.AddTo("Ana", "ana@example.com");
            email.Subject = "Informe";
            email.Body = "<p>Hola</p>";
            return email;
        }

        private static SimpleSmtpServer StartServer()
        {
            // The port is picked at random, so callers read it back from Configuration.Port and
            // pass it to Create.
            return Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
        }

        [Fact]
        public void TheLicenceCheckRefusesTheUnlockCode()
        {
            var error = Assert.Throws<Exception>(() => new Email());
            Assert.Contains("not valid", error.Message);
        }

        [Fact]
        public void SendsTheHtmlMessageToEveryRecipient()
        {
            using (var server = StartServer())
            {
                var email = Create(server.Configuration.Port);
                email.EnableSsl = false;
                email.EnableStartTls = false;
                email.Username = "calne";
                email.Password = "secreto";
                Assert.True(email.AddTo("Luis", "luis@example.com"));
                Assert.True(email.AddCc("Eva", "eva@example.com"));
                Assert.True(email.AddBcc("", "jefe@example.com"));
                // A malformed address gives false and is not added, so the To list holds only ana,
                // from Create, and luis, in the order they were added.
                Assert.False(email.AddTo("Nadie", "not an address"));

                email.Send();

                var message = server.ReceivedEmail.Single();
                Assert.Equal("Informe", message.Subject);
                Assert.Equal("calne@example.com", message.FromAddress.Address);
                Assert.Equal(new[] { "ana@example.com", "luis@example.com" }, message.ToAddresses.Select(address => address.Address));
                Assert.Equal("eva@example.com", message.CcAddresses.Single().Address);
                Assert.Equal("jefe@example.com", message.BccAddresses.Single().Address);
                // The charset set in Create shows in the raw data as part of the HTML content
                // type.
                Assert.Contains("text/html; charset=utf-8", message.Data);
                Assert.Contains("<p>Hola</p>", message.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public void ASendThatFailsThrowsWithTheErrorText()
        {
            // Port 0 gets a free port from the system, and stopping the listener leaves it closed,
            // so the connection is refused and Send must throw with text starting SendEmail:.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var error = Assert.Throws<Exception>(() => Create(port).Send());
            Assert.StartsWith("SendEmail:", error.Message);
        }
    }
}
