using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using NAudio.Wave;
using PelnoVo.HttpdNG;
using PelnoVo.MediaResume;

namespace PelnoVo.HDEncoder
{
	/// <summary>
	/// The program's encoder controller. The video is encoded by the dvrENC_instance it is given
	/// (null in multi-channel mode, where each channel has its own). Beside it this class records
	/// the audio input as .wav files, one each for the record, the clip and the black box, meters
	/// that input, runs the transcoder on finished files one job at a time, and answers the HTTP
	/// server's image requests with the encoder's current still.
	/// </summary>
	public class PelnoVoEncoder
	{
		#region Public Data Definitions

		/// <summary>
		/// Raised with a status text when the audio input stops on an error.
		/// </summary>
		public event PelnoVoGuiStatusUpdate updateGui;

		/// <summary>
		/// false turns the transcode queue off for the GUI: transcodeQlength then returns -1.
		/// </summary>
		public bool   transcodeEnable { get { return m_transcodeEnable; } set { m_transcodeEnable = value; } }
		/// <summary>
		/// Folder and program name of the transcoder ("" folder: found on the path).
		/// </summary>
		public string transcodePath { get { return m_transcodePath; } set { m_transcodePath = value; } }
		public string transcoderName { get { return m_transcoderName; } set { m_transcoderName = value; } }
		/// <summary>
		/// false: recordStart, clipStart and bboxStart write no .wav files.
		/// </summary>
		public bool   enableAudioRecording { get { return m_enableAudioRecording; } set { m_enableAudioRecording = value; } }
		/// <summary>
		/// true: the meter shows the peak of each audio buffer; false: its RMS level.
		/// </summary>
		public bool   peakAudioMetering { get { return m_peakAudioMetering; } set { m_peakAudioMetering = value; } }
		/// <summary>
		/// Folder of the HTTP server's files, where its no_image.jpg is.
		/// </summary>
		public string httpd_basePath { get { return m_httpdBasePath; } set { m_httpdBasePath = value; } }
		/// <summary>
		/// true while the audio input delivers data.
		/// </summary>
		public bool   isAudioActive { get { return m_audioActive; } }
		/// <summary>
		/// Audio level as attenuation in dB below full scale, 1 (loud) to 127 (silence); 0 while
		/// there is no audio input.
		/// </summary>
		public int    VUmeterValue { get { return m_vuValue; } }

		#endregion Public Data Definitions

		#region Private Data Definitions

		private dvrENC_instance m_encoder;
		private bool   m_transcodeEnable;
		private string m_transcodePath = "";
		private string m_transcoderName = "";
		private bool   m_enableAudioRecording;
		private bool   m_peakAudioMetering;
		private string m_httpdBasePath = "";
		private bool   m_audioActive;
		private int    m_vuValue;

		// audio: 48kHz 16 bit stereo, held back by the audio delay before it is written
		private WaveFormat         m_waveFormat = new WaveFormat( 48000, 16, 2 );
		private WaveInEvent        m_waveIn;
		private ZenbetecAudioQueue m_audioQueue = new ZenbetecAudioQueue();
		private object             m_audioLock = new object();
		private WaveFileWriter     m_recordWriter;
		private WaveFileWriter     m_clipWriter;
		private WaveFileWriter     m_bboxWriter;

		// video files of a multi-channel stop, waiting for the last channel (they share one audio file)
		private List<string> m_recordPending = new List<string>();
		private List<string> m_clipPending = new List<string>();
		private List<string> m_bboxPending = new List<string>();

		// transcoder jobs (command line arguments), run one at a time
		private Queue<string> m_transcodeQueue = new Queue<string>();
		private Process       m_transcoder;

		#endregion Private Data Definitions

		#region Win32

		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();

		#endregion Win32

		#region Public Interface

		/// <summary>
		/// The installed image encoder for format, or null.
		/// </summary>
		public static ImageCodecInfo GetEncoder( ImageFormat format )
		{
			foreach( ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders() )
			{
				if( codec.FormatID == format.Guid )
					return codec;
			}
			return null;
		}

		/// <summary>
		/// encoder may be null (multi-channel mode): there is then no still to serve.
		/// </summary>
		public PelnoVoEncoder( ref dvrENC_instance encoder )
		{
			m_encoder = encoder;
		}

		/// <summary>
		/// Start the audio input (the default recording device).
		/// </summary>
		/// <param name="bStartAudio">true to start the audio input</param>
		/// <param name="hStatusWindow">the main window's status picture (not used)</param>
		/// <param name="audioDelay">milliseconds by which the audio is held back before it is written</param>
		/// <returns>true when the audio input runs. Without an input device isAudioActive stays false.</returns>
		public bool encoderStart( bool bStartAudio, IntPtr hStatusWindow, int audioDelay )
		{
			if( !bStartAudio || m_waveIn != null )
				return m_waveIn != null;

			m_audioQueue.SetDelay( m_waveFormat.AverageBytesPerSecond / 1000 * audioDelay );
			m_waveIn = new WaveInEvent();
			m_waveIn.WaveFormat = m_waveFormat;
			m_waveIn.DataAvailable += waveIn_DataAvailable;
			m_waveIn.RecordingStopped += waveIn_RecordingStopped;
			try
			{
				m_waveIn.StartRecording();
			}
			catch( Exception e )
			{
				// no audio input device: the GUI shows NO AUDIO INPUT from isAudioActive
				Console.WriteLine( "{0} PelnoVoEncoder: no audio input: {1}", DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff" ), e.Message );
				m_waveIn = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stop the audio input and close the .wav files. The transcoder goes on with its jobs.
		/// </summary>
		/// <param name="bWait">true to wait for the running transcoder job to end</param>
		public void encoderClose( bool bWait )
		{
			if( m_waveIn != null )
			{
				m_waveIn.StopRecording();
				m_waveIn.Dispose();
				m_waveIn = null;
			}
			lock( m_audioLock )
			{
				m_recordWriter = closeWriter( m_recordWriter, null );
				m_clipWriter = closeWriter( m_clipWriter, null );
				m_bboxWriter = closeWriter( m_bboxWriter, null );
				m_audioQueue.Clear();
			}
			m_audioActive = false;
			m_vuValue = 0;

			Process running;
			lock( m_transcodeQueue )
			{
				running = m_transcoder;
			}
			if( bWait && running != null )
				running.WaitForExit();
		}

		/// <summary>
		/// encoderClose, and the transcoder jobs not yet started are dropped.
		/// </summary>
		public void encoderShutdown( bool bWait )
		{
			lock( m_transcodeQueue )
			{
				m_transcodeQueue.Clear();
			}
			encoderClose( bWait );
		}

		/// <summary>
		/// Write the audio to audioFile from now on (a file already being written goes on).
		/// </summary>
		public void recordStart( string audioFile )
		{
			lock( m_audioLock )
			{
				m_recordWriter = openWriter( m_recordWriter, audioFile );
			}
		}

		public void clipStart( string audioFile )
		{
			lock( m_audioLock )
			{
				m_clipWriter = openWriter( m_clipWriter, audioFile );
			}
		}

		public void bboxStart( string audioFile )
		{
			lock( m_audioLock )
			{
				m_bboxWriter = openWriter( m_bboxWriter, audioFile );
			}
		}

		/// <summary>
		/// The record's file is finished: close its audio, and with bTranscode queue the transcoder
		/// job that makes videoFile and audioFile into one file of outputType (e.g. "mp4").
		/// </summary>
		public void recordStop( bool bTranscode, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_recordWriter, m_recordPending, bTranscode, true, true, videoFile, audioFile, outputType );
		}

		public void clipStop( bool bTranscode, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_clipWriter, m_clipPending, bTranscode, true, true, videoFile, audioFile, outputType );
		}

		public void bboxStop( bool bTranscode, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_bboxWriter, m_bboxPending, bTranscode, true, true, videoFile, audioFile, outputType );
		}

		/// <summary>
		/// One channel's record file is finished; the channels share audioFile. The jobs are queued
		/// when the last channel comes, with the audio closed.
		/// </summary>
		/// <param name="bStopAudio">true to close audioFile now</param>
		/// <param name="bLastChannel">true when no other channel writes to audioFile any more</param>
		public void recordMultiStop( bool bTranscode, bool bStopAudio, bool bLastChannel, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_recordWriter, m_recordPending, bTranscode, bStopAudio, bLastChannel, videoFile, audioFile, outputType );
		}

		public void clipMultiStop( bool bTranscode, bool bLastChannel, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_clipWriter, m_clipPending, bTranscode, false, bLastChannel, videoFile, audioFile, outputType );
		}

		public void bboxMultiStop( bool bTranscode, bool bStopAudio, bool bLastChannel, string videoFile, string audioFile, string outputType )
		{
			multiStop( ref m_bboxWriter, m_bboxPending, bTranscode, bStopAudio, bLastChannel, videoFile, audioFile, outputType );
		}

		/// <summary>
		/// End a paused recording or clip: for each source with more than one segment, queue the
		/// transcoder job that joins its segments, in order, into one file named after the first
		/// ("x.mp4" gives "x_joined.mp4"). The resume info file is deleted.
		/// </summary>
		public void recordPauseStop( sMediaResume resume, string outputType )
		{
			for( int i = 0; i < resume.sources(); i++ )
			{
				string[] segments = resume.files( i );
				if( segments.Length > 1 )
				{
					string output = Path.ChangeExtension( segments[0], null ) + "_joined." + outputType;
					transcode( "\"" + output + "\" \"" + string.Join( "\" \"", segments ) + "\"" );
				}
			}
			resume.deletePauseFile();
		}

		/// <summary>
		/// Transcoder jobs waiting or running, or -1 when transcoding is off.
		/// </summary>
		public int transcodeQlength()
		{
			if( !m_transcodeEnable )
				return -1;

			lock( m_transcodeQueue )
			{
				return m_transcodeQueue.Count + ( m_transcoder != null ? 1 : 0 );
			}
		}

		/// <summary>
		/// PelnoVoImageServer: answer an HTTP image request with the encoder's current still as JPEG
		/// (as base64 text when bUseBase64), width x height or the target size for 0 x 0. Without a
		/// still it answers with the server's no-image picture.
		/// </summary>
		public bool image_SaveToStream( string oImageType, ref PelnoVoHTTPListener.WebRequestInfo iRequestObject, ref HttpListenerResponse oResponseObj, int width, int height, bool bUseBase64 )
		{
			string stillFile = "";
			string tempFile = Path.GetTempFileName();

			if( m_encoder != null && m_encoder.isOpen() == 1 )
				stillFile = m_encoder.stillSaveEx( tempFile, "BMP", 0x800, width, height, 0 );

			if( stillFile == "" )
			{
				File.Delete( tempFile );
				return PelnoVoHTTPListener.httpdListenerImageReturnNoImage( m_httpdBasePath, oImageType, ref iRequestObject, ref oResponseObj, width, height, bUseBase64 );
			}

			byte[] buffer;
			using( Bitmap image = new Bitmap( stillFile ) )
			using( MemoryStream ms = new MemoryStream() )
			{
				image.Save( ms, ImageFormat.Jpeg );
				buffer = ms.ToArray();
			}
			File.Delete( stillFile );

			if( bUseBase64 )
				buffer = Encoding.UTF8.GetBytes( Convert.ToBase64String( buffer ) );
			else
				oResponseObj.ContentType = "image/jpeg";

			oResponseObj.ContentLength64 = buffer.Length;
			oResponseObj.OutputStream.Write( buffer, 0, buffer.Length );
			oResponseObj.OutputStream.Close();
			return true;
		}

		#endregion Public Interface

		#region Private Methods

		private WaveFileWriter openWriter( WaveFileWriter writer, string audioFile )
		{
			if( !m_enableAudioRecording )
				return writer;

			if( writer != null && writer.Filename == audioFile )
				return writer;

			closeWriter( writer, null );
			return new WaveFileWriter( audioFile, m_waveFormat );
		}

		/// <summary>
		/// Close writer if it writes audioFile (any file for null); returns the writer left open.
		/// </summary>
		private WaveFileWriter closeWriter( WaveFileWriter writer, string audioFile )
		{
			if( writer == null || ( audioFile != null && writer.Filename != audioFile ) )
				return writer;

			writer.Dispose();
			return null;
		}

		private void multiStop( ref WaveFileWriter writer, List<string> pending, bool bTranscode, bool bStopAudio, bool bLastChannel, string videoFile, string audioFile, string outputType )
		{
			lock( m_audioLock )
			{
				if( bStopAudio || bLastChannel )
					writer = closeWriter( writer, audioFile );
			}

			pending.Add( videoFile );
			if( !bLastChannel )
				return;

			if( bTranscode )
			{
				foreach( string video in pending )
				{
					string args = "\"" + Path.ChangeExtension( video, outputType ) + "\" \"" + video + "\"";
					if( File.Exists( audioFile ) )
						args += " \"" + audioFile + "\"";
					transcode( args );
				}
			}
			pending.Clear();
		}

		/// <summary>
		/// Queue a transcoder job: the transcoder's command line is "output" "input1" ["input2" ...].
		/// A job already waiting is not queued twice.
		/// </summary>
		private void transcode( string args )
		{
			lock( m_transcodeQueue )
			{
				if( !m_transcodeQueue.Contains( args ) )
					m_transcodeQueue.Enqueue( args );
			}
			transcodeNext();
		}

		private void transcodeNext()
		{
			lock( m_transcodeQueue )
			{
				while( m_transcoder == null && m_transcodeQueue.Count > 0 )
				{
					string args = m_transcodeQueue.Dequeue();
					Process p = new Process();
					p.StartInfo.FileName = Path.Combine( m_transcodePath, m_transcoderName );
					p.StartInfo.Arguments = args;
					p.StartInfo.UseShellExecute = false;
					p.StartInfo.CreateNoWindow = true;
					p.EnableRaisingEvents = true;
					p.Exited += transcoder_Exited;
					try
					{
						p.Start();
						m_transcoder = p;
						Console.WriteLine( "{0} TRANSCODE: {1} {2}", DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff" ), p.StartInfo.FileName, args );
					}
					catch( Exception e )
					{
						// transcoder not installed: the job is dropped
						Console.WriteLine( "{0} TRANSCODE FAILED: {1} {2} : {3}", DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff" ), p.StartInfo.FileName, args, e.Message );
					}
				}
			}
		}

		private void transcoder_Exited( object sender, EventArgs e )
		{
			lock( m_transcodeQueue )
			{
				m_transcoder = null;
			}
			( (Process) sender ).Dispose();
			transcodeNext();
		}

		private void waveIn_DataAvailable( object sender, WaveInEventArgs e )
		{
			byte[] data = new byte[e.BytesRecorded];
			Buffer.BlockCopy( e.Buffer, 0, data, 0, e.BytesRecorded );

			// meter: peak or RMS of the 16 bit samples, as dB below full scale
			double peak = 0;
			double sum = 0;
			int n = data.Length / 2;
			for( int i = 0; i < n; i++ )
			{
				double v = Math.Abs( BitConverter.ToInt16( data, i * 2 ) / 32768.0 );
				if( v > peak )
					peak = v;
				sum += v * v;
			}
			double level = m_peakAudioMetering ? peak : Math.Sqrt( sum / Math.Max( n, 1 ) );
			m_vuValue = level > 0 ? (int) Math.Max( 1, Math.Min( 127, -20 * Math.Log10( level ) ) ) : 127;
			m_audioActive = true;

			lock( m_audioLock )
			{
				m_audioQueue.Add( new ZenbetecPacket( 0, 0, 0, data ), data.Length );
				ZenbetecPacket packet;
				while( ( packet = m_audioQueue.Get() ) != null )
				{
					byte[] b = (byte[]) packet.data;
					if( m_recordWriter != null ) m_recordWriter.Write( b, 0, b.Length );
					if( m_clipWriter != null ) m_clipWriter.Write( b, 0, b.Length );
					if( m_bboxWriter != null ) m_bboxWriter.Write( b, 0, b.Length );
				}
			}
		}

		private void waveIn_RecordingStopped( object sender, StoppedEventArgs e )
		{
			m_audioActive = false;
			m_vuValue = 0;
			if( e.Exception != null && updateGui != null )
				updateGui( "AUDIO: " + e.Exception.Message, m_encoder != null && m_encoder.isOpen() == 1, false, m_recordWriter != null, m_clipWriter != null );
		}

		#endregion Private Methods
	}
}
