/*
 * Tests MelmeviaClientService against the MelmeviaClientServer stub, and against a raw Loopback
 * peer where the exact bytes matter. Every service event is added to one BlockingCollection in the
 * order it is raised. Next takes the next event with a five-second timeout and asserts its type,
 * so a test fails on a missing, extra or out-of-order event. Connect expects "connected" as the
 * first event and then waits until the stub has seen the client.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using MelmeviaClient;
using NorviVan.NortaVo;
using NorviVan.NortaVo.Messages;
using Xunit;

namespace NorviVan.Tests
{
    /// <summary>
    /// MelmeviaClientService's jobs against the Melmevia client replacement on 127.0.0.1.
    /// </summary>
    public class MelmeviaClientServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test starts with an empty
        /// queue.
        /// </summary>
        private readonly BlockingCollection<object> m_events = new BlockingCollection<object>();

        private MelmeviaClientService NewService()
        {
            MelmeviaClientService service = new MelmeviaClientService();
            service.OnServiceConnected += () => m_events.Add("connected");
            service.OnAgentData += m => m_events.Add(m);
            service.OnUpdatePauseReasons += m => m_events.Add(m);
            service.OnUpdateAgentStatus += m => m_events.Add(m);
            service.OnContactInformation += m => m_events.Add(m);
            service.OnStartWrapUp += m => m_events.Add(m);
            service.OnStopWrapUp += m => m_events.Add(m);
            return service;
        }

        private void Connect(MelmeviaClientService service, MelmeviaClientServer stub)
        {
            service.Connect("127.0.0.1", stub.Port, 0);
            Assert.Equal("connected", Next<string>());
            Assert.True(Loopback.WaitFor(() => stub.Connected));
        }

        private T Next<T>()
        {
            object item;
            Assert.True(m_events.TryTake(out item, 5000));
            // An unexpected event, such as a stray status update, fails here because its type does
            // not match.
            return Assert.IsType<T>(item);
        }

        private void AssertStatus(MelmeviaClientServer stub, EAgentStatus status, string strDetails)
        {
            UpdateAgentStatusMessage message = Next<UpdateAgentStatusMessage>();
            // The message carries the status as its enum name, and its details as the pause reason
            // id, or "0" for FREE and LOGGEDOFF. The stub's own recorded status is checked as
            // well.
            Assert.Equal(status.ToString(), message.AgentStatus);
            Assert.Equal(strDetails, message.StatusDetails);
            Assert.Equal(status, stub.AgentStatus);
        }

        [Fact]
        public void ConnectAndGetAgentData_RaiseTheReasonsAndTheDefault()
        {
            // Reasons are given as "id=name". The asserts show the first one, 4, reported as the
            // default.
            using (MelmeviaClientServer stub = new MelmeviaClientServer(0, "4=Lunch", "7=Meeting"))
            {
                MelmeviaClientService service = NewService();
                Connect(service, stub);

                service.GetAgentData("1");
                AgentDataMessage data = Next<AgentDataMessage>();
                Assert.Equal(4, data.DefaultPauseReasonId);
                // AgentDataMessage names its fields ID and Name, while UpdatePauseReasonsMessage
                // uses PauseReasonId and PauseReasonName.
                Assert.Equal(new[] { "4 Lunch", "7 Meeting" }, data.PauseReasons.Select(r => r.ID + " " + r.Name));

                stub.Execute("reasons");
                UpdatePauseReasonsMessage reasons = Next<UpdatePauseReasonsMessage>();
                Assert.Equal(4, reasons.DefaultPauseReasonId);
                Assert.Equal(new[] { "4 Lunch", "7 Meeting" }, reasons.PauseReasons.Select(r => r.PauseReasonId + " " + r.PauseReasonName));
                service.Disconnect();
            }
        }

        [Fact]
        public void PauseResumeAndLogout_ChangeTheAgentStatus()
        {
            using (MelmeviaClientServer stub = new MelmeviaClientServer(0, "4=Lunch", "7=Meeting"))
            {
                MelmeviaClientService service = NewService();
                // Before Connect, Resume returns false without throwing, while Pause throws.
                Assert.False(service.Resume("1"));
                // A failed send stores no reason, so the same pause is sent once connected.
                Assert.Throws<NortaVoException>(() => service.Pause("2", 7));
                Connect(service, stub);

                Assert.True(service.Pause("3", 7));
                AssertStatus(stub, EAgentStatus.PAUSE, "7");
                // A second Pause with the same reason while already paused returns false and
                // raises no event, so the next status event is the FREE from Resume. Resume
                // behaves the same way.
                Assert.False(service.Pause("4", 7));
                Assert.True(service.Resume("5"));
                AssertStatus(stub, EAgentStatus.FREE, "0");
                Assert.False(service.Resume("6"));

                service.Logout("7");
                AssertStatus(stub, EAgentStatus.LOGGEDOFF, "0");
                // Logout raises exactly one status event, and no other event is left in the queue.
                Assert.Empty(m_events);
                service.Disconnect();
            }
        }

        [Fact]
        public void CommandWithAnAccentedLetter_ReachesThePeerAsWritten()
        {
            using (Loopback peer = new Loopback())
            {
                MelmeviaClientService service = NewService();
                service.Connect("127.0.0.1", peer.Port, 0);
                service.GetAgentData("José");

                // The peer decodes with the platform's default encoding, as the replacement does.
                int nLength = BitConverter.ToInt32(peer.Receive(7), 3);
                XmlDocument document = new XmlDocument();
                // Trailing zero bytes are trimmed before the XML is parsed. The checksum byte
                // after the payload is left unread.
                document.LoadXml(Encoding.Default.GetString(peer.Receive(nLength)).TrimEnd('\0'));
                Assert.Equal("José", document.SelectSingleNode("/EXECUTECOMMAND/CommandId").InnerText);
                service.Disconnect();
            }
        }

        [Fact]
        public void ReceivedMessages_SkipAMalformedOneAndRaiseContactAndWrapUp()
        {
            using (MelmeviaClientServer stub = new MelmeviaClientServer(0))
            {
                MelmeviaClientService service = NewService();
                Connect(service, stub);

                // The unclosed element makes this message malformed. It raises nothing, so the
                // next event taken is the contact from the command that follows.
                stub.Send("<CONTACTINFORMATION><ContactId>9</CONTACTINFORMATION>");
                stub.Execute("contact 12 CCINEXTERN RINGING");
                ContactInformationMessage contact = Next<ContactInformationMessage>();
                Assert.Equal(new[] { "12", "CCINEXTERN", "RINGING" }, new[] { contact.ContactId, contact.ContactType, contact.Status });

                stub.Execute("wrapup 12");
                Assert.Equal("12", Next<VCStartWrapUpMessage>().ContactId);
                stub.Execute("stopwrapup 12");
                Assert.Equal("12", Next<StopWrapUpMessage>().ContactId);
                service.Disconnect();
            }
        }

        [Fact]
        public void ConnectToAClosedPort_ThrowsAndLeavesTheServiceUnconnected()
        {
            // A port is taken from a listener that is stopped at once, so nothing listens on it.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int nPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            MelmeviaClientService service = NewService();
            Assert.Throws<NortaVoException>(() => service.Connect("127.0.0.1", nPort, 0));
            // After the failed Connect, commands throw as well, and no "connected" event was
            // raised.
            Assert.Throws<NortaVoException>(() => service.GetAgentData("1"));
            Assert.Empty(m_events);
        }
    }
}
