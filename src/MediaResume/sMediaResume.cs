using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PelnoVo.MediaResume
{
	/// <summary>
	/// The resume information of a paused recording or clip: the segments recorded so far, each
	/// with its timecode and one media file per source, kept in an info file (.rpi for records,
	/// .cpi for clips) so that a pause survives a restart. The info file is text, one line each:
	///   mediaType=mp4
	///   segment=timecode|info|file1|file2...
	/// with the timecode in seconds (invariant culture) and the files in source order.
	/// </summary>
	public class sMediaResume
	{
		#region Public Data Definitions

		/// <summary>
		/// Extension of the segments' media files, e.g. "mp4". update gives the file names it is
		/// passed this extension.
		/// </summary>
		public string mediaType { get { return m_mediaType; } set { m_mediaType = value; } }

		#endregion Public Data Definitions

		#region Private Data Definitions

		private class segment
		{
			public double   timecode;
			public string   info;
			public string[] files;
		}

		private string        m_infoFilename;
		private string        m_mediaType = "";
		private List<segment> m_segments = new List<segment>();

		#endregion Private Data Definitions

		#region Public Interface

		/// <summary>
		/// An empty resume set with no info file yet (readInfoFile fills it).
		/// </summary>
		public sMediaResume()
		{
			m_infoFilename = "";
		}

		/// <summary>
		/// An empty resume set kept in the info file infoFilename (written by save).
		/// </summary>
		public sMediaResume( string infoFilename )
		{
			m_infoFilename = infoFilename;
		}

		/// <summary>
		/// Read an info file into resume, which then belongs to that file.
		/// </summary>
		/// <returns>true when the file was read and holds at least one segment</returns>
		public static bool readInfoFile( string infoFilename, sMediaResume resume )
		{
			if( !File.Exists( infoFilename ) )
				return false;

			resume.m_infoFilename = infoFilename;
			resume.m_segments.Clear();
			foreach( string line in File.ReadAllLines( infoFilename ) )
			{
				if( line.StartsWith( "mediaType=" ) )
				{
					resume.m_mediaType = line.Substring( 10 );
				}
				else if( line.StartsWith( "segment=" ) )
				{
					string[] fields = line.Substring( 8 ).Split( '|' );
					if( fields.Length < 2 )
						return false;

					segment s = new segment();
					s.timecode = double.Parse( fields[0], CultureInfo.InvariantCulture );
					s.info = fields[1];
					s.files = new string[fields.Length - 2];
					Array.Copy( fields, 2, s.files, 0, s.files.Length );
					resume.m_segments.Add( s );
				}
			}
			return resume.m_segments.Count > 0;
		}

		/// <summary>
		/// Delete an info file (the segments' media files stay).
		/// </summary>
		public static bool deleteInfoFile( string infoFilename, sMediaResume resume )
		{
			if( !File.Exists( infoFilename ) )
				return false;

			File.Delete( infoFilename );
			return true;
		}

		/// <summary>
		/// Add a segment.
		/// </summary>
		/// <param name="nSources">number of sources, the files of which follow</param>
		/// <param name="filenames">one media file per source</param>
		/// <param name="info">free text kept with the segment</param>
		/// <param name="timecode">the segment's timecode in seconds</param>
		public void add( int nSources, string[] filenames, string info, double timecode )
		{
			segment s = new segment();
			s.timecode = timecode;
			s.info = info;
			s.files = new string[nSources];
			Array.Copy( filenames, s.files, nSources );
			m_segments.Add( s );
		}

		/// <summary>
		/// Set the timecode of the last segment.
		/// </summary>
		public void update( double timecode )
		{
			update( timecode, -1 );
		}

		/// <summary>
		/// Set the timecode of a segment: index counts from 0, -1 is the last.
		/// </summary>
		public void update( double timecode, int index )
		{
			if( index < 0 )
				index = m_segments.Count - 1;
			if( index < 0 || index >= m_segments.Count )
				return;

			m_segments[index].timecode = timecode;
		}

		/// <summary>
		/// Set the file of one source in the last segment, and the segment's timecode. The file
		/// name takes mediaType as extension, so the encoder's "x-CH1.ts" is kept as "x-CH1.mp4".
		/// </summary>
		public void update( string filename, double timecode, int source )
		{
			if( m_segments.Count == 0 )
				return;

			segment s = m_segments[m_segments.Count - 1];
			if( source < 0 || source >= s.files.Length )
				return;

			if( m_mediaType != "" )
				filename = Path.ChangeExtension( filename, m_mediaType );
			s.files[source] = filename;
			s.timecode = timecode;
		}

		/// <summary>
		/// Number of segments.
		/// </summary>
		public int count()
		{
			return m_segments.Count;
		}

		/// <summary>
		/// Number of sources (of the first segment).
		/// </summary>
		public int sources()
		{
			if( m_segments.Count == 0 )
				return 0;

			return m_segments[0].files.Length;
		}

		/// <summary>
		/// The media files of one source, one per segment in recording order.
		/// </summary>
		public string[] files( int source )
		{
			List<string> result = new List<string>();

			foreach( segment s in m_segments )
			{
				if( source < s.files.Length )
					result.Add( s.files[source] );
			}
			return result.ToArray();
		}

		/// <summary>
		/// Write the info file.
		/// </summary>
		public bool save()
		{
			return save( "" );
		}

		/// <summary>
		/// Write the info file, as infoFilename when not "" (which it then belongs to).
		/// </summary>
		public bool save( string infoFilename )
		{
			if( infoFilename != "" )
				m_infoFilename = infoFilename;

			List<string> lines = new List<string>();
			lines.Add( "mediaType=" + m_mediaType );
			foreach( segment s in m_segments )
			{
				lines.Add( "segment=" + s.timecode.ToString( "R", CultureInfo.InvariantCulture ) + "|" + s.info + "|" + string.Join( "|", s.files ) );
			}
			File.WriteAllLines( m_infoFilename, lines.ToArray() );
			return true;
		}

		/// <summary>
		/// Delete every segment's media files and the info file: the recording is abandoned.
		/// </summary>
		public void deleteAll()
		{
			foreach( segment s in m_segments )
			{
				foreach( string f in s.files )
				{
					if( File.Exists( f ) )
						File.Delete( f );
				}
			}
			m_segments.Clear();
			deletePauseFile();
		}

		/// <summary>
		/// Delete the info file only: the segments stay as they are, and the pause is over.
		/// </summary>
		public void deletePauseFile()
		{
			if( m_infoFilename != "" && File.Exists( m_infoFilename ) )
				File.Delete( m_infoFilename );
		}

		#endregion Public Interface
	}
}
