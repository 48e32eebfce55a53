/*
 * Tests the SDK link wrappers apart from the main window. The UDP listener posts a window message
 * when a datagram arrives and replies to its sender. MSTinfo reads back a parameter it set, and
 * GPIO reports its inputs and echoes its outputs. The delete-agent block passes messages looked up
 * by id and direction, and a serial port that cannot open reports failure.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using PelnoVo.DVCiHD;
using Xunit;

namespace PelnoVo.Tests
{
	/// <summary>
	/// The SDK links through the program's own wrappers (the native stand-ins under them).
	/// </summary>
	public class LinkTests
	{
		public LinkTests() { TestEnv.Init(); }

		/// <summary>A form that records the window messages of one id.</summary>
		class MessageForm : Form
		{
			/// <summary>
			/// Counts only messages of id MsgId and still passes every message to base.WndProc, so
			/// the form keeps working.
			/// </summary>
			public int MsgId, Received;
			protected override void WndProc(ref Message m)
			{
				if (m.Msg == MsgId) Received++;
				base.WndProc(ref m);
			}
		}

		[Fact]
		public void Mnet_ListenerPostsTheMessageAndTheReplyReachesTheSender()
		{
			using (MessageForm form = new MessageForm { MsgId = 1093 })
			using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				form.Show();
				int port = FreeUdpPort();
				PelnoVoMNET mnet = new PelnoVoMNET(form.Handle, 1093);
				Assert.True(mnet.OpenListener(port));
				try
				{
					byte[] line = Encoding.ASCII.GetBytes("status");
					client.Send(line, line.Length, new IPEndPoint(IPAddress.Loopback, port));
					DateTime until = DateTime.Now.AddSeconds(5);
					// The posted message reaches WndProc only while messages are dispatched, so
					// the loop pumps them for up to five seconds.
					while (form.Received == 0 && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
					Assert.Equal(1, form.Received);

					// The message text is read after the notification, and the reply goes back to
					// the datagram's sender.
					Assert.Equal("status", mnet.GetListenerMessage());
					Assert.True(mnet.ListenerReply("CINSP: OK"));
					client.Client.ReceiveTimeout = 5000;
					IPEndPoint from = null;
					// The reply can carry trailing NUL bytes, which are trimmed before comparing.
					Assert.Equal("CINSP: OK", Encoding.ASCII.GetString(client.Receive(ref from)).TrimEnd('\0'));
				}
				finally
				{
					mnet.CloseListener();
				}
			}
		}

		[Fact]
		public void MstInfo_ReadsBackWhatItSets()
		{
			MSTinfo mst = new MSTinfo();
			Assert.True(mst.open("TESTSHM", true, IntPtr.Zero, 1085, 0));
			try
			{
				mst.setParamValue("DVR", "ovlText", "DECK 3 PORT");
				Assert.Equal("DECK 3 PORT", mst.getParamValue("DVR", "ovlText"));
			}
			finally
			{
				mst.close();
			}
		}

		[Fact]
		public void Gpio_NoSwitchPressedAndOutputsReadBack()
		{
			PelnoVo.DVCiHD.GPIO.gpioInterface gpio = new PelnoVo.DVCiHD.GPIO.gpioInterface(0, 0, 0);
			Assert.True(gpio.gpioIsAvailable());
			Assert.Equal(0, gpio.pollInputs() & 1);
			gpio.setOutputs(true, true, false, true, false);
			// The five flags map to bits 0 to 4 in order: true, true, false, true, false gives 1 +
			// 2 + 8 = 11.
			Assert.Equal(1 + 2 + 8, gpio.getOutputs() & 0x1F);
		}

		[Fact]
		public void DeleteAgentLink_PassesAMessageThroughItsSharedMemory()
		{
			bbdaSHM shm = new bbdaSHM((IntPtr)4242);
			Assert.True(shm.sendMessage(false, 7, "path='/tmp/store' extn='mp4'", ""));
			// A read takes the message out: a second read for id 7 gets the fallback "none".
			Assert.Equal("path='/tmp/store' extn='mp4'", shm.getString(7, false, "none"));
			Assert.Equal("none", shm.getString(7, false, "none"));

			// the cleared block holds no message, and one for another request waits for it
			bool toDvr = false; int id = -1; string arg1 = "", arg2 = "";
			Assert.False(shm.receiveMessage(ref toDvr, ref id, ref arg1, ref arg2));
			// Sent with the flag true and id 8, the message is not returned for id 7 but is
			// returned to a read with id 8 and the same flag.
			Assert.True(shm.sendMessage(true, 8, "deleted 2", ""));
			Assert.Equal("none", shm.getString(7, false, "none"));
			Assert.Equal("deleted 2", shm.getString(8, true, "none"));
		}

		[Fact]
		public void OverlaySerialOutput_ReportsAPortThatCannotOpen()
		{
			serialOutput port = new serialOutput("/dev/pelnovo-no-such-port", "9600", "8", "1", "N", "None");
			// Any result other than Success counts, and the port must not be left marked open.
			Assert.NotEqual(serialOutput.serialResult.Success, port.Open());
			Assert.False(port.isOpen);
		}

		internal static int FreeUdpPort()
		{
			// Binds port 0 for a free loopback UDP port and frees it on dispose before returning
			// its number.
			using (UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				return ((IPEndPoint)u.Client.LocalEndPoint).Port;
			}
		}
	}
}
