/*
 * Drives CTIProtobufService against the CtiServer stub on 127.0.0.1. Each test connects through
 * the Connect helper. After that, the test either makes the server push a message with
 * server.Command or server.Send, or has the adapter send one and reads server.Received. Adapter
 * events arrive on another thread, so the tests poll with Loopback.WaitFor, which gives up after
 * five seconds. Every connected test calls Disconnect before the using block disposes the server.
 */
using System;
using System.Linq;
using AlbezaPbCTIProtocol;
using CtiService;
using IxneNia;
using NorviVan.CTIServiceAdapter;
using Xunit;

namespace NorviVan.Tests
{
    /// <summary>
    /// The adapter's jobs against the CTI service replacement (stubs/CtiService) on 127.0.0.1.
    /// </summary>
    public class CTIServiceAdapterTests
    {
        /// <summary>Connects as CommunicationWorkflow does and waits for the service's answer.</summary>
        private static CTIProtobufService Connect(CtiServer server, out ConnectionResponse msgResponse, out bool bConnected)
        {
            // These locals are set by handlers that run on the adapter's thread. They are read
            // only after WaitFor has seen the response arrive.
            ConnectionResponse msgReceived = null;
            bool bRaised = false;
            CTIProtobufService adapter = new CTIProtobufService();
            // Handlers are attached before Connect so that an event raised during connecting is
            // not missed.
            adapter.OnServiceConnected += () => bRaised = true;
            adapter.OnConnectionResponseReceived += r => msgReceived = r;
            adapter.Connect("127.0.0.1", server.Port, 0);
            // The checks below show what the server derives from these arguments: the extension
            // "sip:4711" comes from the last one, and the id "PC01-jdoe" from the first two joined
            // by a hyphen.
            adapter.SendConnectionRequest("PC01", "jdoe", "1.0.0.0", "4711");
            Assert.True(Loopback.WaitFor(() => msgReceived != null));
            msgResponse = msgReceived;
            // This records whether OnServiceConnected had fired by the time the connection
            // response arrived.
            bConnected = bRaised;
            return adapter;
        }

        private static T[] ReceivedBy<T>(CtiServer server)
        {
            // OfType keeps the order in which the server recorded messages, so index 0 is the
            // first message of that type.
            return server.Received.OfType<T>().ToArray();
        }

        [Fact]
        public void ConnectionRequestReachesTheServiceAndItsResponseIsRaised()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);
                Assert.True(bConnected);
                Assert.True(adapter.Connected);
                Assert.Equal(0, msgResponse.result);
                Assert.Equal("sip:4711", server.Extension);
                // The connection request is the first common message the server receives from a
                // freshly connected adapter.
                ConnectionRequest msgRequest = ReceivedBy<GenericCommonMessage>(server)[0].connection_request;
                Assert.Equal("PC01-jdoe", ProtoConvert.Bytes2String(msgRequest.cti_specific.id));
                Assert.Equal(eConnectionType.CONNECTION_PRIMARY, msgRequest.client.connection_type);
                adapter.Disconnect();
            }
        }

        [Fact]
        public void RegisterFromTheServiceSetsIsRegisteredAndUnregisterClearsIt()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);
                Register msgRegister = null;
                Unregister msgUnregister = null;
                adapter.OnRegisterReceived += m => msgRegister = m;
                adapter.OnUnregisterReceived += m => msgUnregister = m;

                // The server pushes a Register for the connected extension. IsRegistered is
                // checked only after the handler has run.
                server.Command("register");
                Assert.True(Loopback.WaitFor(() => msgRegister != null));
                Assert.True(adapter.IsRegistered);
                Assert.Equal("sip:4711", ProtoConvert.Bytes2String(msgRegister.extension));

                server.Command("unregister");
                Assert.True(Loopback.WaitFor(() => msgUnregister != null));
                Assert.False(adapter.IsRegistered);
                adapter.Disconnect();
            }
        }

        [Fact]
        public void CallUpdateWithTheFirstCallStateMarksOnlyThatCallAsCreated()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);

                // Only call-1 is reported as created. Its update carries the NEWCALL state, while
                // call-2's first update is already CONNECTED.
                adapter.SendCallUpdate("call-1", eCTICallState.CTICALLSTATE_NEWCALL);
                adapter.SendCallUpdate("call-2", eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_CONNECTED);
                Assert.True(adapter.IsCallCreated("call-1"));
                Assert.False(adapter.IsCallCreated("call-2"));

                // SendCallUpdate returns before the server has read the messages, so the test
                // waits for both to arrive.
                Assert.True(Loopback.WaitFor(() => ReceivedBy<GenericCTIMessage>(server).Length == 2));
                CTICallUpdate msgUpdate = ReceivedBy<GenericCTIMessage>(server)[0].cti_call_update;
                Assert.Equal("sip:4711", ProtoConvert.Bytes2String(msgUpdate.extension));
                Assert.Equal("call-1", ProtoConvert.Bytes2String(msgUpdate.call_handle));
                Assert.Equal(eCTICallState.CTICALLSTATE_NEWCALL, msgUpdate.state);
                adapter.Disconnect();
            }
        }

        [Fact]
        public void CallUpdateForATransferCarriesTheConnectedAndRedirectingParties()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);

                // The last two strings end up as the connected_id and redirecting_id byte fields,
                // which are compared as bytes.
                adapter.SendCallUpdate("call-1", eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_OTHERPARTYTRANSFER, eCTICallReason.CTICALLREASON_TRANSFER, "4712", "4713");
                Assert.True(Loopback.WaitFor(() => ReceivedBy<GenericCTIMessage>(server).Length == 1));
                CTICallUpdate msgUpdate = ReceivedBy<GenericCTIMessage>(server)[0].cti_call_update;
                Assert.Equal(ProtoConvert.String2Bytes("4712"), msgUpdate.connected_id);
                Assert.Equal(ProtoConvert.String2Bytes("4713"), msgUpdate.redirecting_id);
                adapter.Disconnect();
            }
        }

        [Fact]
        public void CTIActionFromTheServiceIsRaisedAndAFailedResponseCarriesTheException()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);
                CTIAction msgAction = null;
                adapter.OnCTIActionReceived += m => msgAction = m;

                // The command's fields after the action name map, in order, to the active call
                // handle, the destination and the held call handle, as the asserts show.
                server.Command("action CTIACTION_BLINDTRANSFER call-1 4712 call-2");
                Assert.True(Loopback.WaitFor(() => msgAction != null));
                Assert.Equal(eCTIAction.CTIACTION_BLINDTRANSFER, msgAction.action);
                Assert.Equal("sip:4711", ProtoConvert.Bytes2String(msgAction.extension));
                Assert.Equal("call-1", ProtoConvert.Bytes2String(msgAction.active_call_handle));
                Assert.Equal("4712", ProtoConvert.Bytes2String(msgAction.destination));
                Assert.Equal("call-2", ProtoConvert.Bytes2String(msgAction.held_call_handle));

                // The failed response carries the exception: its HResult becomes response_code and
                // its Message becomes response_text, while request_id and action are copied from
                // the action being answered.
                Exception e = new InvalidOperationException("Lync is busy");
                adapter.SendCtiActionResponse(msgAction, e);
                Assert.True(Loopback.WaitFor(() => ReceivedBy<GenericCommonMessage>(server).Length == 2));
                // Index 1 is used because index 0 is the connection request sent by Connect.
                CTIActionResponse msgActionResponse = ReceivedBy<GenericCommonMessage>(server)[1].cti_action_response;
                Assert.Equal(e.HResult, msgActionResponse.response_code);
                Assert.Equal("Lync is busy", ProtoConvert.Bytes2String(msgActionResponse.response_text));
                Assert.Equal(msgAction.request_id, msgActionResponse.request_id);
                Assert.Equal(eCTIAction.CTIACTION_BLINDTRANSFER, msgActionResponse.action);
                adapter.Disconnect();
            }
        }

        [Fact]
        public void ProtoToStringPrintsTheEntriesOfARepeatedStringField()
        {
            // Each entry of the list is printed as "names: " followed by the value and a space,
            // which leaves a trailing space at the end.
            Assert.Equal("names: Break names: Lunch ", Debug.ProtoToString(new { names = new System.Collections.Generic.List<string> { "Break", "Lunch" } }));
        }

        [Fact]
        public void SendWhileNotConnectedThrowsAndRecordsNoCall()
        {
            CTIProtobufService adapter = new CTIProtobufService();
            // With no connection the send throws, and call-1 is not recorded as created.
            Assert.Throws<CTIServiceException>(() => adapter.SendCallUpdate("call-1", eCTICallState.CTICALLSTATE_NEWCALL));
            Assert.False(adapter.IsCallCreated("call-1"));
        }

        [Fact]
        public void FrameWithAnUnknownProtocolIdDoesNotStopTheMessagesAfterIt()
        {
            using (CtiServer server = new CtiServer(0))
            {
                ConnectionResponse msgResponse;
                bool bConnected;
                CTIProtobufService adapter = Connect(server, out msgResponse, out bConnected);
                bool bRegistered = false;
                bool bUnregistered = false;
                adapter.OnRegisterReceived += m => bRegistered = true;
                adapter.OnUnregisterReceived += m => bUnregistered = true;

                GenericCTIMessage msgRegister = new GenericCTIMessage { message_type = GenericCTIMessage.MessageType.REGISTER, build = 301, register = new Register { extension = new byte[0] } };
                // The Register is framed with protocol id 99. The adapter raises nothing for it,
                // yet it still handles the Unregister that follows on the same stream.
                server.Send(99, msgRegister);
                server.Command("unregister");
                Assert.True(Loopback.WaitFor(() => bUnregistered));
                // The Unregister arrived after the Register frame, so by now that frame has been
                // read and skipped.
                Assert.False(bRegistered);
                adapter.Disconnect();
            }
        }
    }
}
