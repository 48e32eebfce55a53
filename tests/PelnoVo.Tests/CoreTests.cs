/*
 * Tests the core parts without a main window: options round-tripped through the registry, the
 * licence loader and checker, file names built from a template, the bounded queues, and the HTTP
 * listener serving a handler and a ranged video file. The HTTP test takes a free loopback port
 * from FreeTcpPort and stops the listener in finally, so the port is released even when an
 * assertion fails.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PelnoVo.HttpdNG;
using Xunit;

namespace PelnoVo.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so TestEnv.Init runs before every test.
		/// </summary>
		public CoreTests() { TestEnv.Init(); }

		[Fact]
		public void DvrOptions_SaveThenLoadInAFreshInstance_GivesBackTheChangedValues()
		{
			dvrOptions saved = new dvrOptions();
			saved.loadREG();
			saved.gs_file_base = "/tmp/pelnovo-store";
			saved.gx_encoder_dvcihd.recordFileTemplate = "TRIP-${fileno}";
			saved.gx_encoder_rtsp1.url = "rtsp://127.0.0.1/stream1";
			saved.saveREG();

			// A separate instance that reads back the values proves they went through storage, not
			// through the object that saved them.
			dvrOptions loaded = new dvrOptions();
			loaded.loadREG();
			Assert.Equal("/tmp/pelnovo-store", loaded.gs_file_base);
			Assert.Equal("TRIP-${fileno}", loaded.gx_encoder_dvcihd.recordFileTemplate);
			Assert.Equal("rtsp://127.0.0.1/stream1", loaded.gx_encoder_rtsp1.url);
			// a channel past the loaded names gets a generated name
			Assert.Equal("CH5", loaded.channelName(4));

			// the remote set keeps each software source under its own key
			dvrOptions remote = new dvrOptions("REMOTE");
			remote.loadREG();
			remote.gx_encoder_sw1.url = "rtsp://127.0.0.1/sw1";
			remote.gx_encoder_sw2.url = "rtsp://127.0.0.1/sw2";
			remote.saveREG();
			// A fresh REMOTE instance shows that each software source is read back from its own
			// key.
			dvrOptions remoteLoaded = new dvrOptions("REMOTE");
			remoteLoaded.loadREG();
			Assert.Equal("rtsp://127.0.0.1/sw1", remoteLoaded.gx_encoder_sw1.url);
		}

		[Fact]
		public void License_WrongKeyIsRefusedAndAMissingFeatureIsUnknown()
		{
			string file = Path.Combine(TestEnv.Dir, "license.xml");
			File.WriteAllText(file,
				"<Licenses><Unit><OptionList><Option name=\"RECORD\" requires=\"BASE\" installed=\"YES\" /></OptionList>" +
				"<Licenses><Feature name=\"RECORD\" startDate=\"\" endDate=\"\" featureKey=\"NOT-A-KEY\" /></Licenses></Unit></Licenses>");
			PelnoVoLicense lic = new PelnoVoLicense();
			PelnoVoLicenseInfo info = new PelnoVoLicenseInfo();
			// The file loads (1) although its key is not valid. cf_checkLicense then gives 0 for
			// the listed feature with the bad key and -1 for a feature the file does not name.
			Assert.Equal(1, lic.cf_loadLicenseFromFile(file, ref info, 2, file));

			Assert.Equal(0, lic.cf_checkLicense(ref info, "RECORD", false));
			Assert.Equal(-1, lic.cf_checkLicense(ref info, "OVERLAY", false));
		}

		[Fact]
		public void FentaVex_BuildsAFileNameFromATemplate()
		{
			qsrPropertyBag bag = new qsrPropertyBag();
			bag.add("fileno", "007");
			bag.add("fileDateFormat", "yyyy");
			string name = fentaVex.parseTemplateEx("REC-${fileno}-${date}-${nothing}.mp4", bag);
			// ${nothing} has no bag entry and becomes empty, and ${date} uses the bag's
			// fileDateFormat "yyyy". The result is REC-007-<current year>-.mp4.
			Assert.Equal("REC-007-" + DateTime.Now.Year + "-.mp4", name);
		}

		[Fact]
		public void ZenbetecQueues_KeepTheirLimit()
		{
			// With limit 2 the FIFO accepts a, b and c and refuses d, one item past the limit. Get
			// returns the oldest item.
			ZenbetecFifoQueue fifo = new ZenbetecFifoQueue(2);
			Assert.True(fifo.Add("a"));
			Assert.True(fifo.Add("b"));
			Assert.True(fifo.Add("c"));
			Assert.False(fifo.Add("d"));
			Assert.Equal("a", fifo.Get());

			// The audio queue with limit 1 likewise takes two packets and refuses the third.
			ZenbetecAudioQueue audio = new ZenbetecAudioQueue(1);
			Assert.True(audio.Add(new ZenbetecPacket(0, 0, 0, null), 10));
			Assert.True(audio.Add(new ZenbetecPacket(0, 0, 0, null), 10));
			Assert.False(audio.Add(new ZenbetecPacket(0, 0, 0, null), 10));
		}

		/// <summary>
		/// Serves a registered handler to a logged-in user. (The listener's Basic password check
		/// runs only where HttpListenerRequest.IsAuthenticated is true for a Basic login; Mono
		/// reports false, so a wrong password is not refused under Mono.)
		/// </summary>
		[Fact]
		public void HttpListener_ServesARegisteredHandler()
		{
			int port = FreeTcpPort();
			PelnoVoHTTPListener httpd = new PelnoVoHTTPListener("http://127.0.0.1:" + port + "/", true);
			httpd.authenticateLocal = true;
			httpd.addUser("operator", "secret");
			// The handler fills body, and the test expects that text in the response.
			httpd.addWorker("hello.html", (PelnoVoHTTPListener.WebRequestInfo r, ref string body, HttpListenerRequest q, HttpListenerResponse s) => { body = "hello"; return false; });
			httpd.ix_options = new dvrOptions();
			httpd.ix_options.gs_file_base = TestEnv.Dir;
			// The video handler is given gs_file_base as TestEnv.Dir, so a 100-byte clip.mp4 is
			// written there before the request.
			File.WriteAllBytes(Path.Combine(TestEnv.Dir, "clip.mp4"), new byte[100]);
			httpd.addWorker("media/getvideo", new PelnoVoHttpCallback(httpd.httpdListenerVideoRequestHandler));
			Assert.True(httpd.httpdStart());
			try
			{
				using (WebClient ok = new WebClient())
				{
					ok.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("operator:secret"));
					Assert.Contains("hello", ok.DownloadString("http://127.0.0.1:" + port + "/hello.html"));

					// a player's open range gets a Content-Range that it can parse
					HttpWebRequest video = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/media/getvideo?clip.mp4");
					video.Headers[HttpRequestHeader.Authorization] = ok.Headers[HttpRequestHeader.Authorization];
					// AddRange(0) sends the open range "bytes=0-". The answer must be 206 with the
					// full extent, bytes 0-99/100 for the 100-byte file.
					video.AddRange(0);
					using (HttpWebResponse response = (HttpWebResponse)video.GetResponse())
					{
						Assert.Equal(HttpStatusCode.PartialContent, response.StatusCode);
						Assert.Equal("bytes 0-99/100", response.Headers["Content-Range"]);
					}
				}
			}
			finally
			{
				httpd.httpdStop();
			}
		}

		internal static int FreeTcpPort()
		{
			// Port 0 lets the system pick a free loopback port. It is read from the bound endpoint
			// and released before the listener takes it.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}
	}
}
