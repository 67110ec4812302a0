using System;
using System.IO;
using System.Collections;


/// <summary>
/// The picture cross-reference file XREF.MGF of the data folder: a line per picture, the key
/// (maker prefix and part number), spaces, and the picture's file name.
/// </summary>
public class Xref_MGF
{
	private static Hashtable pictures;

	public static void openFile()
	{
		pictures = new Hashtable();
		string file = SUZ_Files.Directory + "XREF.MGF";
		if (File.Exists(file))
		{
			foreach (string s in File.ReadAllLines(file))
			{
				string line = s.Trim();
				int space = line.IndexOf(' ');
				if (space > 0)
				{
					string key = line.Substring(0, space);
					if (pictures[key] == null)
					{
						pictures[key] = new ArrayList();
					}
					((ArrayList) pictures[key]).Add(line.Substring(space).Trim());
				}
			}
		}
	}

	public static void closeFile()
	{
		pictures = null;
	}

	// The file names of the key's pictures, or null when there are none or the file isn't open.
	public static ArrayList lookup(string key)
	{
		return (pictures == null ? null : (ArrayList) pictures[key]);
	}

}
