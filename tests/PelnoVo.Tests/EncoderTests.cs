/*
 * Drives the encoder classes as the main window does. WithEncoder opens a dvrENC_instance on a
 * shown form's handle and wraps it in a PelnoVoEncoder. One test records to a file, one
 * round-trips a media-resume info file on its own, and one serves a JPEG from the encoder through
 * the HTTP listener. The form is disposed once the check returns. Closing the encoder is left to
 * each check.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using PelnoVo.HDEncoder;
using PelnoVo.HttpdNG;
using PelnoVo.MediaResume;
using Xunit;

namespace PelnoVo.Tests
{
	/// <summary>
	/// The encoder classes as the main window drives them.
	/// </summary>
	public class EncoderTests
	{
		public EncoderTests() { TestEnv.Init(); }

		/// <summary>Opens an encoder of the given frame size on a shown window and runs the check.</summary>
		static void WithEncoder(string size, Action<dvrENC_instance, PelnoVoEncoder> run)
		{
			using (Form form = new Form())
			{
				form.Show();
				dvrENC_instance enc = new dvrENC_instance(form.Handle, 1094);
				// The size argument is put into the open parameters as the frame size, e.g.
				// "1920x1080" or "640x360".
				Assert.True(enc.open("NMC1SHM", false, 0, "V h264_qsv " + size + " 6000000 0 veryfast A disable AAC 192000"));
				run(enc, new PelnoVoEncoder(ref enc));
			}
		}

		[Fact]
		public void RecordTask_StartedAndStopped_LeavesItsFile()
		{
			WithEncoder("1920x1080", (enc, encoder) =>
			{
				string file = Path.Combine(TestEnv.Dir, "REC-001.mp4");

				// add returns a task id above zero on success, and stop takes that same id.
				int task = enc.add("R", 0, 300, 1, 0, -1, file, "");
				Assert.True(task > 0);
				encoder.recordStart(Path.ChangeExtension(file, "wav"));
				// Teardown order: stop the task, end the recording, close the wrapper, then close
				// the instance. The file is checked only after all four.
				Assert.True(enc.stop(task, 0));
				encoder.recordStop(false, file, Path.ChangeExtension(file, "wav"), "mp4");
				encoder.encoderClose(false);
				enc.close(true);

				Assert.True(File.Exists(file));
			});
		}

		[Fact]
		public void MediaResume_SavesAndReadsBackItsInfoFile()
		{
			string info = Path.Combine(TestEnv.Dir, "pause.rpi");
			sMediaResume saved = new sMediaResume(info);
			saved.mediaType = "mp4";
			// Each add makes one entry with two files. files(0) gives the first file of each entry
			// in order, a1.mp4 then a2.mp4.
			saved.add(2, new[] { "a1.mp4", "b1.mp4" }, "first", 12.5);
			saved.add(2, new[] { "a2.mp4", "b2.mp4" }, "second", 3.0);
			saved.update(7.25);
			Assert.True(saved.save());

			sMediaResume read = new sMediaResume();
			Assert.True(sMediaResume.readInfoFile(info, read));
			Assert.Equal(2, read.count());
			Assert.Equal("mp4", read.mediaType);
			Assert.Equal(new[] { "a1.mp4", "a2.mp4" }, read.files(0));

			// Deleting through the helper also removes the file from disk.
			Assert.True(sMediaResume.deleteInfoFile(info, read));
			Assert.False(File.Exists(info));
		}

		[Fact]
		public void ImageServer_AnswersWithAJpeg()
		{
			WithEncoder("640x360", (enc, encoder) =>
			{
				encoder.httpd_basePath = TestEnv.Dir;

				int port = CoreTests.FreeTcpPort();
				PelnoVoHTTPListener httpd = new PelnoVoHTTPListener("http://127.0.0.1:" + port + "/", false);
				httpd.imageServer += new PelnoVoImageServer(encoder.image_SaveToStream);
				httpd.addWorker("jpg/image.jpg", new PelnoVoHttpCallback(httpd.httpdListenerImageRequestHandler));
				Assert.True(httpd.httpdStart());
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/jpg/image.jpg");
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					{
						Assert.Equal("image/jpeg", response.ContentType);
						using (System.Drawing.Image img = System.Drawing.Image.FromStream(response.GetResponseStream()))
						{
							Assert.True(img.Width > 0);
						}
					}
				}
				finally
				{
					httpd.httpdStop();
					// Closed here as well as stopped, because WithEncoder disposes only its form.
					enc.close(true);
				}
			});
		}
	}
}
