/*
 * Orders byte-array records by handing each pair to Hug.ASCIICompare with fixed arguments.
 */
using System;
using System.Collections;


public class SUZ_PartComparer : System.Collections.IComparer
{
	public virtual int Compare(System.Object x, System.Object y)
	{
		// A non-null argument that isn't byte[] throws InvalidCastException.
		byte[] xpart = (byte[])x;
		byte[] ypart = (byte[])y;
		return(Hug.ASCIICompare(xpart,ypart,4,9));
	}

}
