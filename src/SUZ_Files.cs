/*
 * Keeps the data folder and the window position and sizes under the current user's registry key.
 * The key is opened or created on each access, and a default is used where a value is missing.
 */
using System;
using System.IO;
using Microsoft.Win32;


/// <summary>
/// The program's settings, kept in the registry under MyRegStr: the data folder and the main window's place.
/// </summary>
public class SUZ_Files
{
	public static string MyRegStr = "Software\\SUZ";

	public static string Directory
	{
		get
		{
			// Without a stored folder, the program's own base directory is used.
			return ((string) key().GetValue("Directory", AppDomain.CurrentDomain.BaseDirectory));
		}
		set
		{
			// A separator is appended if missing, because callers join file names straight onto
			// the folder.
			key().SetValue("Directory", value.EndsWith(Path.DirectorySeparatorChar.ToString()) ? value : value + Path.DirectorySeparatorChar);
		}
	}

	private static RegistryKey key()
	{
		return (Registry.CurrentUser.CreateSubKey(MyRegStr));
	}

	private static int getInt(string name, int defaultValue)
	{
		return ((int) key().GetValue(name, defaultValue));
	}

	public static int getRegLocationX()
	{
		return (getInt("LocationX", 50));
	}

	public static int getRegLocationY()
	{
		return (getInt("LocationY", 50));
	}

	public static void setRegLocation(int x, int y)
	{
		key().SetValue("LocationX", x);
		key().SetValue("LocationY", y);
	}

	public static int getRegSizeX()
	{
		return (getInt("SizeX", 800));
	}

	public static int getRegSizeY()
	{
		return (getInt("SizeY", 600));
	}

	public static int getRegMinSizeX()
	{
		return (getInt("MinSizeX", 200));
	}

	public static int getRegMinSizeY()
	{
		return (getInt("MinSizeY", 150));
	}

}
