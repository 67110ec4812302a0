using System;


/// <summary>
/// Byte helpers for the fixed-width records.
/// </summary>
public class Hug
{
	public static int ASCIICompare(byte[] a, byte[] b, int offset, int length)
	{
		for (int i = offset; i < offset + length; i++)
		{
			if (a[i] != b[i])
			{
				return (a[i] - b[i]);
			}
		}
		return (0);
	}

}
