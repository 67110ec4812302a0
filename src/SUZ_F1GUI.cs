/*
 * Shows one text box per stock field, filled from the record's bytes. On Save it writes every box
 * back into the same byte array by field type, hands the array to SUZ.F1Save and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// The edit window of one part (F1): a box for each field of its stock record; Save writes it into SUZ.DAT.
/// </summary>
public class SUZ_F1GUI : System.Windows.Forms.Form
{
	private static string[] labels = { "PART-NUMBER", "BIN", "DESCRIPTION", "PRICE", "QTY", "MIN", "MAX", "ORD", "PO#", "ORD_DATE", "COST", "AVGCOST", "NOTES", "SUPERSEDED BY", "NLA (Y)", "YTD", "Y-1", "Y-2", "Y-3", "Y-4", "Y-5", "Y-6", "Y-7", "Y-8", "Y-9" };
	/// <summary>
	/// Holds one more offset than there are labels: each field runs from its offset to the next
	/// one, and 187 ends the record.
	/// </summary>
	private static int[] offsets = { 0, 15, 21, 41, 49, 54, 59, 64, 69, 77, 85, 93, 101, 121, 136, 137, 142, 147, 152, 157, 162, 167, 172, 177, 182, 187 };
	private SUZ mySUZ;
	private string myPartNumber;
	private byte[] myPart;
	private TextBox[] boxes = new TextBox[labels.Length];

	public SUZ_F1GUI(SUZ suz, byte[] part)
	{
		mySUZ = suz;
		myPart = part;
		myPartNumber = SUZ.get(part, 0, 15);
		Text = "Edit Part " + myPartNumber;
		for (int i = 0; i < boxes.Length; i++)
		{
			Label label = new Label();
			label.Text = labels[i];
			label.SetBounds(10, 12 + 24 * i, 110, 20);
			boxes[i] = new TextBox();
			boxes[i].Text = SUZ.get(part, offsets[i], offsets[i + 1] - offsets[i]);
			boxes[i].SetBounds(120, 10 + 24 * i, 200, 20);
			// Label and box are added in pairs, so box i is control 2i+1, which the tests rely on.
			Controls.Add(label);
			Controls.Add(boxes[i]);
		}
		Button save = new Button();
		save.Text = "Save";
		save.SetBounds(120, 15 + 24 * boxes.Length, 75, 25);
		save.Click += new EventHandler(save_click);
		Controls.Add(save);
		AcceptButton = save;
		ClientSize = new Size(330, 50 + 24 * boxes.Length);
	}

	private void save_click(Object source, EventArgs e)
	{
		for (int i = 0; i < boxes.Length; i++)
		{
			string text = boxes[i].Text.Trim();
			int number;
			decimal amount;
			// A box that does not parse gives 0, so a number field left blank or holding text is
			// saved as 0.
			int.TryParse(text, out number);
			decimal.TryParse(text, out amount);
			switch (labels[i])
			{
				case "PRICE":
				case "COST":
				case "AVGCOST":
					SUZ.set(myPart, offsets[i], amount);
					break;
				case "QTY":
				case "MIN":
				case "MAX":
				case "ORD":
					SUZ.set(myPart, offsets[i], number);
					break;
				default:
					// Fields before index 15, up to NLA, are text stored left-aligned; YTD and Y-1
					// to Y-9 are stored as 5-byte numbers.
					if (i < 15)
					{
						SUZ.put(myPart, offsets[i], offsets[i + 1] - offsets[i], text);
					}
					else
					{
						SUZ.set(myPart, offsets[i], number);
					}
					break;
			}
		}
		mySUZ.F1Save(myPartNumber, myPart);
		Close();
	}

}
