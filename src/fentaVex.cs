/*
 * Static helpers for strings, paths, timecodes, argument tokenizing and directory copying, with no
 * shared state between calls. parseTemplateEx adds the current date and time to a qsrPropertyBag
 * and hands it to parseTemplate, which uses getVarSubArg to replace each ${name} with the bag's
 * value. f_getarg1 and f_pop_atrval each take the leading token off a command-style line and hand
 * back the rest, so callers can loop until the text is empty. The timecode pair converts between
 * seconds and HH:MM:SS:FF at 25 frames per second, and DirectoryCopy delegates to the recursive
 * DirectoryCopyEx.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PelnoVo
{
	internal class fentaVex
	{
		/// <summary>
		/// Each UTF-16 char maps to exactly one output char, so the length is kept: ASCII passes
		/// through, en and em dashes become '-', and anything else becomes '?'. For example "café –
		/// ok" gives "caf? - ok", and a surrogate pair gives "??".
		/// </summary>
		public static string stripUnicodeCharacters(string as_source)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string text = as_source;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c <= '\u007f')
				{
					stringBuilder.Append(c);
				}
				else if (c == '–' || c == '—')
				{
					stringBuilder.Append('-');
				}
				else
				{
					stringBuilder.Append('?');
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Only double quotes get a backslash; backslashes already in the text are left as they
		/// are. src must not be null, because Length is read first.
		/// </summary>
		public static string escapeString(string src)
		{
			if (src.Length > 0)
			{
				return src.Replace("\"", "\\\"");
			}
			return "";
		}

		public static string unEscapeString(string src)
		{
			if (src.Length > 0)
			{
				return src.Replace("\\\"", "\"");
			}
			return "";
		}

		/// <summary>
		/// Convert.ToInt32 turns a null string into 0 rather than throwing, so null gives 0, not
		/// defaultValue. Text that fails to parse or overflows, such as "12.5" or "99999999999",
		/// gives defaultValue.
		/// </summary>
		public static int safeStringToInt(string src, int defaultValue)
		{
			int result;
			try
			{
				result = Convert.ToInt32(src);
			}
			catch
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Parsing follows the current culture's decimal separator, so "1.5" can fall back to
		/// defaultValue under a comma culture.
		/// </summary>
		public static double safeStringToDouble(string src, double defaultValue)
		{
			double result;
			try
			{
				result = Convert.ToDouble(src);
			}
			catch
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// a_target starts at the '$'. The return value is the offset of the first '}' in it, or 0
		/// when there is no "{" right after the '$' or no '}' at all. For example "${abc}x" sets
		/// a_variable to "abc" and returns 5, while "${}" sets "" and returns 2.
		/// </summary>
		private static int getVarSubArg(string a_target, ref string a_variable)
		{
			if (a_target.Length < 2 || a_target[1] != '{')
			{
				a_variable = "";
				return 0;
			}
			int closeIndex = a_target.IndexOf('}');
			if (closeIndex == -1)
			{
				a_variable = "";
				return 0;
			}
			a_variable = a_target.Substring(2, closeIndex - 2);
			return closeIndex;
		}

		/// <summary>
		/// Takes a single DateTime.Now so every field agrees, and writes the fields into the
		/// caller's bag before expanding. Only "mon" is zero-padded, and "wday" is the day name.
		/// "date" and "time" use the bag's fileDateFormat and fileTimeFormat keys when set.
		/// </summary>
		public static string parseTemplateEx(string a_template, qsrPropertyBag a_bag)
		{
			DateTime now = DateTime.Now;
			a_bag.add("yday", now.DayOfYear.ToString());
			a_bag.add("day", now.Day.ToString());
			a_bag.add("wday", now.DayOfWeek.ToString());
			a_bag.add("mon", now.Month.ToString().PadLeft(2, '0'));
			a_bag.add("year", now.Year.ToString());
			a_bag.add("hr", now.Hour.ToString());
			a_bag.add("min", now.Minute.ToString());
			a_bag.add("sec", now.Second.ToString());
			a_bag.add("date", now.ToString(a_bag.query("fileDateFormat", "dd-MM-yyyy")));
			a_bag.add("time", now.ToString(a_bag.query("fileTimeFormat", "HH-mm-ss")));
			return fentaVex.parseTemplate(a_template, a_bag);
		}

		/// <summary>
		/// Copies characters one at a time, and a backslash is copied like any other character. At
		/// a '$', a following ${name} is replaced by the bag's value, which is empty when the key
		/// is missing, and ${} vanishes. A '$' without "{...}" after it is kept literally. For
		/// example "a${x}b" with x="1" gives "a1b".
		/// </summary>
		public static string parseTemplate(string a_template, qsrPropertyBag a_bag)
		{
			string variableName = "";
			bool escaped = false;
			bool emit = true;
			string result = "";
			string source = a_template;
			int length = source.Length;
			string piece = "";
			for (int i = 0; i < length; i++)
			{
				char ch = source[i];
				piece = ch.ToString();
				char current = source[i];
				if (current != '$')
				{
					if (current != '\\')
					{
						if (escaped)
						{
							piece = "\\" + source[i];
						}
						escaped = false;
						emit = true;
					}
					else if (escaped)
					{
						emit = true;
						escaped = false;
					}
					else
					{
						emit = true;
						escaped = false;
					}
				}
				else if (escaped)
				{
					escaped = false;
					emit = true;
				}
				else
				{
					emit = false;
					int varSubArg = fentaVex.getVarSubArg(source.Substring(i, length - i), ref variableName);
					if (varSubArg == 0)
					{
						emit = true;
					}
					else if (variableName == "")
					{
						piece = "";
					}
					else
					{
						piece = a_bag.query(variableName, "");
						emit = true;
					}
					// varSubArg is the '}' offset relative to i, so after the loop's i++ scanning
					// resumes just past the '}'.
					i += varSubArg;
				}
				if (emit)
				{
					result += piece;
				}
			}
			return result;
		}

		/// <summary>
		/// Swaps a leading localBasePath for remoteBasePath. The match is an ordinal prefix test
		/// with no separator check, and separators are not converted. For example, with local
		/// "C:\media" and remote "/srv/media", "C:\media\a.mxf" gives "/srv/media\a.mxf". A path no
		/// longer than the base, a non-match or an empty remote base returns filename unchanged.
		/// </summary>
		public static string local2remoteFileName(string localBasePath, string remoteBasePath, string filename)
		{
			int length = localBasePath.Length;
			if (filename.Length <= length || remoteBasePath == "" || !(filename.Substring(0, length) == localBasePath))
			{
				return filename;
			}
			string relative = filename.Substring(length);
			return remoteBasePath + relative;
		}

		/// <summary>
		/// Mirror of local2remoteFileName, matching remoteBasePath as the prefix and putting
		/// localBasePath in its place.
		/// </summary>
		public static string remote2localFileName(string localBasePath, string remoteBasePath, string filename)
		{
			int length = remoteBasePath.Length;
			if (filename.Length <= length || remoteBasePath == "" || !(filename.Substring(0, length) == remoteBasePath))
			{
				return filename;
			}
			return localBasePath + filename.Substring(length);
		}

		/// <summary>
		/// a_list must be a ListBox, and the cast runs before the existence check. Only file names
		/// from the top level that match the search pattern are appended, and existing items are
		/// kept.
		/// </summary>
		public static bool LoadListFromDirectory(string a_path, string a_filter, object a_list)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(a_path);
			ListBox listBox = (ListBox)a_list;
			if (!directoryInfo.Exists)
			{
				return false;
			}
			FileInfo[] files = directoryInfo.GetFiles(a_filter);
			foreach (FileInfo fileInfo in files)
			{
				listBox.Items.Add(fileInfo.Name);
			}
			return true;
		}

		/// <summary>
		/// Truncates at each step. For example 3725.5 gives 1 hour with 125.5 left, then 2 minutes
		/// with 5.5 left, then 5 seconds, and 0.5 × 25 = 12 frames, so "01:02:05:12".
		/// </summary>
		public static string tc2string(double tc)
		{
			int hours = (int)(tc / 3600.0);
			tc -= (double)(hours * 3600);
			int minutes = (int)(tc / 60.0);
			tc -= (double)(minutes * 60);
			int seconds = (int)tc;
			int frames = (int)((tc - (double)seconds) * 25.0);
			return string.Concat(new string[]
			{
				hours.ToString("00"),
				":",
				minutes.ToString("00"),
				":",
				seconds.ToString("00"),
				":",
				frames.ToString("00")
			});
		}

		/// <summary>
		/// Fewer than four ':' fields gives 0, and fields after the fourth are ignored. A
		/// non-numeric field throws. "01:02:05:12" gives 3600 + 120 + 5 + 12/25 = 3725.48.
		/// </summary>
		public static double string2tc(string stc)
		{
			string[] parts = stc.Split(new char[]
			{
				':'
			});
			double total = 0.0;
			if (parts.Length < 4)
			{
				return 0.0;
			}
			int hours = Convert.ToInt32(parts[0]);
			total += (double)(hours * 3600);
			int minutes = Convert.ToInt32(parts[1]);
			total += (double)(minutes * 60);
			int seconds = Convert.ToInt32(parts[2]);
			total += (double)seconds;
			int frames = Convert.ToInt32(parts[3]);
			return total + (double)frames / 25.0;
		}

		/// <summary>
		/// aDateTime is a Windows file time, which FromFileTime converts to local time before
		/// formatting to milliseconds.
		/// </summary>
		public static string date2str(long aDateTime)
		{
			return DateTime.FromFileTime(aDateTime).ToString("dd/MM/yyyy HH:mm:ss.fff");
		}

		/// <summary>
		/// DateTime.Parse uses the current culture, so reading back date2str's dd/MM text depends
		/// on that culture.
		/// </summary>
		public static long str2date(string aDateAsString)
		{
			return DateTime.Parse(aDateAsString).ToFileTime();
		}

		/// <summary>
		/// Splits at whichever of '\' and '/' comes last. For example "a/b\c.txt" gives "c.txt",
		/// and a trailing separator gives "".
		/// </summary>
		public static string basename(string pathname)
		{
			if (pathname == null)
			{
				return "";
			}
			if (pathname == "")
			{
				return "";
			}
			int index = pathname.LastIndexOf('\\');
			if (index == -1)
			{
				index = pathname.LastIndexOf('/');
			}
			else if (pathname.LastIndexOf('/') > index)
			{
				index = pathname.LastIndexOf('/');
			}
			if (index == -1)
			{
				return pathname;
			}
			return pathname.Substring(index + 1);
		}

		/// <summary>
		/// Keeps the file name plus its parent folder, so "C:\media\clips\a.mxf" gives
		/// "clips\a.mxf". With no earlier separator, as in "/b.txt", only the name is returned.
		/// </summary>
		public static string basenameWithLastPath(string pathname)
		{
			if (pathname == null)
			{
				return "";
			}
			if (pathname == "")
			{
				return "";
			}
			int index = pathname.LastIndexOf('\\');
			if (index == -1)
			{
				index = pathname.LastIndexOf('/');
			}
			else if (pathname.LastIndexOf('/') > index)
			{
				index = pathname.LastIndexOf('/');
			}
			if (index == -1)
			{
				return pathname;
			}
			string name = pathname.Substring(index + 1);
			// The search stops one character before the last separator, and the next separator
			// found in that range marks where the parent folder begins.
			string parent = pathname.Substring(0, Math.Max(index - 1, 0));
			index = parent.LastIndexOf('\\');
			if (index == -1)
			{
				index = parent.LastIndexOf('/');
			}
			else if (parent.LastIndexOf('/') > index)
			{
				index = parent.LastIndexOf('/');
			}
			if (index == -1)
			{
				return name;
			}
			return pathname.Substring(index + 1);
		}

		/// <summary>
		/// Path.GetDirectoryName returns null for a root path such as "C:\".
		/// </summary>
		public static string dirname(string pathname)
		{
			if (pathname == "")
			{
				return "";
			}
			return Path.GetDirectoryName(pathname);
		}

		/// <summary>
		/// Takes the first space-delimited argument. When the text starts with a quote, the
		/// argument is what lies between that quote and the next, without the quotes. A quoted part
		/// further inside a word is kept whole with its quotes, so name="a b" rest gives name="a
		/// b". Double quotes are used unless the text has none, in which case single quotes are.
		/// With no space, or an unclosed quote, the whole text is returned. Unless preserveOriginal
		/// is set, a_src becomes the rest with leading whitespace trimmed.
		/// </summary>
		public static string f_getarg1(ref string a_src, bool preserveOriginal)
		{
			string text = a_src;
			char quote = '"';
			int srcLength = text.Length;
			if (srcLength == 0)
			{
				return "";
			}
			int start = 0;
			int end = text.IndexOf(' ');
			int count = end;
			int quotePos = text.IndexOf(quote);
			if (quotePos == -1)
			{
				quote = '\'';
				quotePos = text.IndexOf(quote);
			}
			if (end > quotePos && quotePos != -1)
			{
				if (quotePos != 0)
				{
					int closeQuote = text.IndexOf(quote, quotePos + 1);
					if (closeQuote == -1)
					{
						end = -1;
					}
					else if (closeQuote > end)
					{
						end = text.IndexOf(' ', closeQuote);
						if (end != -1)
						{
							count = end;
						}
						else
						{
							count = srcLength;
						}
					}
				}
				else
				{
					start = 1;
					end = text.IndexOf(quote, 1);
					count = end - 1;
				}
			}
			else if (quotePos == 0 && end == -1)
			{
				start = 1;
				end = text.IndexOf(quote, 1);
				count = end - 1;
			}
			string result;
			if (end >= 0)
			{
				result = text.Substring(start, count);
				text = text.Substring(end + 1, srcLength - (end + 1));
				if (!preserveOriginal)
				{
					a_src = text.TrimStart(null);
				}
			}
			else
			{
				result = text;
				text = "";
				if (!preserveOriginal)
				{
					a_src = text;
				}
			}
			return result;
		}

		public static string f_getarg1(string src)
		{
			return fentaVex.f_getarg1(ref src, true);
		}

		public static string f_getarg1(ref string src)
		{
			return fentaVex.f_getarg1(ref src, false);
		}

		/// <summary>
		/// Positions below are 1-based, so 0 means the character is absent. If '=' comes before the
		/// first space or tab, the text before it becomes attribute. Otherwise attribute is "" and
		/// only a value is read. The return value is the rest of the line with leading spaces and
		/// tabs removed. For example name="a b" size=3 gives "name", "a b" and "size=3".
		/// </summary>
		public static string f_pop_atrval(string line_buffer, ref string attribute, ref string value)
		{
			int spacePos = line_buffer.IndexOf(' ') + 1;
			int tabPos = line_buffer.IndexOf('\t') + 1;
			int equalsPos = line_buffer.IndexOf('=') + 1;
			int doubleQuotePos = line_buffer.IndexOf('"') + 1;
			int singleQuotePos = line_buffer.IndexOf('\'') + 1;
			if (tabPos < spacePos && tabPos > 0)
			{
				spacePos = tabPos;
			}
			string result;
			if ((spacePos > equalsPos && spacePos > 0 && equalsPos > 0) || (spacePos == 0 && equalsPos > 0))
			{
				attribute = line_buffer.Substring(0, equalsPos - 1);
				value = line_buffer.Substring(equalsPos + 1 - 1, line_buffer.Length - equalsPos);
				// After '=', a quoted value ends at the next matching quote, and backslashes are
				// not treated specially here.
				if (value.Length > 0 && (value.Substring(0, 1) == "\"" || value.Substring(0, 1) == "'"))
				{
					if (value.Substring(0, 1) == "'")
					{
						value = value.Substring(1, value.Length - 1);
						spacePos = value.IndexOf("'") + 1;
					}
					else
					{
						value = value.Substring(1, value.Length - 1);
						spacePos = value.IndexOf("\"") + 1;
					}
					string text;
					if (spacePos == 0)
					{
						text = "";
					}
					else
					{
						text = value.Substring(spacePos + 1 - 1, value.Length - spacePos);
						if (spacePos == 1)
						{
							value = "";
						}
						else
						{
							value = value.Substring(0, spacePos - 1);
						}
						if (text != "")
						{
							while (text.Substring(0, 1) == " " || text.Substring(0, 1) == "\t")
							{
								if (text.Length > 1)
								{
									text = text.Substring(1, text.Length - 1);
								}
								else
								{
									text = "";
									break;
								}
							}
						}
					}
					return text;
				}
				spacePos = value.IndexOf(" ") + 1;
				tabPos = value.IndexOf("\t") + 1;
				if (tabPos < spacePos && tabPos > 0)
				{
					spacePos = tabPos;
				}
				if (spacePos == 0)
				{
					result = "";
				}
				else
				{
					result = value.Substring(spacePos + 1 - 1, value.Length - spacePos);
					value = value.Substring(0, spacePos - 1);
					while (result.Length > 0 && (result.Substring(0, 1) == " " || result.Substring(0, 1) == "\t"))
					{
						if (result.Length > 1)
						{
							result = result.Substring(1, result.Length - 1);
						}
						else
						{
							result = "";
							break;
						}
					}
				}
				return result;
			}
			attribute = "";
			if (doubleQuotePos == 1 || singleQuotePos == 1)
			{
				if (doubleQuotePos == 1)
				{
					int closePos;
					// In a bare quoted value, a quote preceded by a backslash does not close it,
					// and the backslash stays in value. closePos is at least 2, so closePos-2 is a
					// valid index.
					for (closePos = line_buffer.IndexOf('"', doubleQuotePos) + 1; closePos != 0; closePos = line_buffer.IndexOf('"', closePos) + 1)
					{
						if (line_buffer.Substring(closePos - 2, 1) != "\\")
						{
							break;
						}
					}
					// With no closing quote, value is the rest of the line after the opening quote
					// and nothing remains.
					if (closePos == 0)
					{
						value = line_buffer.Substring(1);
						result = "";
					}
					else
					{
						value = line_buffer.Substring(1, closePos - 2);
						result = line_buffer.Substring(closePos + 1 - 1, line_buffer.Length - closePos);
						if (result.Length > 0)
						{
							while (result.Substring(0, 1) == " " || result.Substring(0, 1) == "\t")
							{
								if (result.Length > 1)
								{
									result = result.Substring(1, result.Length - 1);
								}
								else
								{
									result = "";
									break;
								}
							}
						}
					}
				}
				else
				{
					int closePos;
					for (closePos = line_buffer.IndexOf('\'', singleQuotePos) + 1; closePos != 0; closePos = line_buffer.IndexOf('\'', closePos) + 1)
					{
						if (line_buffer.Substring(closePos - 2, 1) != "\\")
						{
							break;
						}
					}
					if (closePos == 0)
					{
						value = line_buffer.Substring(1);
						result = "";
					}
					else
					{
						value = line_buffer.Substring(1, closePos - 2);
						result = line_buffer.Substring(closePos + 1 - 1, line_buffer.Length - closePos);
						if (result.Length > 0)
						{
							while (result.Substring(0, 1) == " " || result.Substring(0, 1) == "\t")
							{
								if (result.Length > 1)
								{
									result = result.Substring(1, result.Length - 1);
								}
								else
								{
									result = "";
									break;
								}
							}
						}
					}
				}
			}
			else if (spacePos > 0)
			{
				value = line_buffer.Substring(0, spacePos - 1);
				result = line_buffer.Substring(spacePos + 1 - 1, line_buffer.Length - spacePos);
				if (result.Length > 0)
				{
					while (result.Substring(0, 1) == " " || result.Substring(0, 1) == "\t")
					{
						if (result.Length > 1)
						{
							result = result.Substring(1, result.Length - 1);
						}
						else
						{
							result = "";
							break;
						}
					}
				}
			}
			else
			{
				value = line_buffer;
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Existing destination files are not overwritten.
		/// </summary>
		public static bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
		{
			return fentaVex.DirectoryCopyEx(sourceDirName, destDirName, copySubDirs, false);
		}

		/// <summary>
		/// Returns false only when the top-level source is missing. Files that fail to copy, such
		/// as existing ones when overWriteExisting is false, are skipped silently, and the results
		/// of recursive calls are ignored. Subdirectories are listed before the destination is
		/// created, so a destination made directly inside the source is not copied into itself at
		/// this level.
		/// </summary>
		public static bool DirectoryCopyEx(string sourceDirName, string destDirName, bool copySubDirs, bool overWriteExisting)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirName);
			if (!directoryInfo.Exists)
			{
				return false;
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}
			FileInfo[] files = directoryInfo.GetFiles();
			foreach (FileInfo fileInfo in files)
			{
				string destFileName = Path.Combine(destDirName, fileInfo.Name);
				try
				{
					fileInfo.CopyTo(destFileName, overWriteExisting);
				}
				catch
				{
				}
			}
			if (copySubDirs)
			{
				DirectoryInfo[] array = directories;
				for (int i = 0; i < array.Length; i++)
				{
					DirectoryInfo subDirectory = array[i];
					string subDestDirName = Path.Combine(destDirName, subDirectory.Name);
					fentaVex.DirectoryCopyEx(subDirectory.FullName, subDestDirName, copySubDirs, overWriteExisting);
				}
			}
			return true;
		}
	}
}
