/*
 * Orders byte-array records through Hug.ASCIICompare, passing 15 and 6 as its fixed arguments.
 */
using System;
using System.Collections;


public class SUZ_SortBinComparer : System.Collections.IComparer
{
	public virtual int Compare(System.Object x, System.Object y)
	{
		// Non-byte-array arguments fail this cast with InvalidCastException.
		byte[] xbin = (byte[])x;
		byte[] ybin = (byte[])y;
		return(Hug.ASCIICompare(xbin,ybin,15,6));
	}

}
