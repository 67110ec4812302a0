using System;
using System.Collections;


/// <summary>
/// Orders fixed-width byte records by the slice at offset 4, length 9; non-byte-array items throw
/// on cast.
/// </summary>
public class SUZ_PartComparer : System.Collections.IComparer
{
	public virtual int Compare(System.Object x, System.Object y)
	{
		byte[] xroute = (byte[])x;
		byte[] yroute = (byte[])y;
		return(Hug.ASCIICompare(xroute,yroute,4,9));
	}

}
