/*
 * Tests the app's internal SocketListener, reached by reflection through its Instance,
 * DataReceivedEvent, StartListener and Release members. The test subscribes to its packets and
 * checks, over loopback TCP, that a second client connecting while the first is still open gets
 * its data through. Packets arrive on the listener's side and reach the test through a blocking
 * queue, so each check waits up to five seconds for one packet.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using XFormsNextGeneration;
using Xunit;

namespace Tests.Part003
{
    /// <summary>The loopback listener that carries the app's broker client to a gateway's tunnel (internal to 003).</summary>
    public class SocketListenerTests
    {
        readonly BlockingCollection<string> _received = new BlockingCollection<string>();

        /// <summary>
        /// The event's argument type isn't referenced directly, so its Packet property is read by
        /// reflection and the bytes are decoded as ASCII.
        /// </summary>
        void Packet(object sender, EventArgs e) => _received.Add(Encoding.ASCII.GetString((byte[])e.GetType().GetProperty("Packet").GetValue(e)));

        [Fact]
        public void A_client_connecting_while_an_earlier_one_is_held_is_served()
        {
            var type = typeof(App).Assembly.GetType("XFormsNextGeneration.Models.SocketListener");
            var listener = type.GetProperty("Instance").GetValue(null);
            var dataReceived = type.GetEvent("DataReceivedEvent");
            // CreateDelegate binds Packet to whatever handler type the event declares, with this
            // test as the target.
            dataReceived.AddEventHandler(listener, Delegate.CreateDelegate(dataReceived.EventHandlerType, this, ((EventHandler)Packet).Method));
            // Binding to port 0 lets the system pick a free loopback port; the probe is stopped so
            // the listener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            try
            {
                Assert.True((bool)type.GetMethod("StartListener").Invoke(listener, new object[] { port }));
                using var first = new TcpClient();
                first.Connect(IPAddress.Loopback, port);
                first.GetStream().Write(Encoding.ASCII.GetBytes("first"));
                Assert.True(_received.TryTake(out var packet, 5000));
                Assert.Equal("first", packet);

                using var second = new TcpClient();
                second.Connect(IPAddress.Loopback, port);
                foreach (var message in new[] { "second", "second again" })
                {
                    second.GetStream().Write(Encoding.ASCII.GetBytes(message));
                    Assert.True(_received.TryTake(out packet, 5000), "not received: " + message);
                    Assert.Equal(message, packet);
                }
            }
            finally
            {
                // Release runs even when an assertion fails, so the shared Instance does not keep
                // listening after the test.
                type.GetMethod("Release").Invoke(listener, null);
            }
        }
    }
}
