/*
 * Drives the program as a user would. Each test writes a SUZ.DAT into a fresh temporary folder and
 * points the data folder setting at it. It then clicks menu items or calls SUZ directly and reads
 * the results back from the list boxes or the file. Prompts are answered by a timer armed before
 * the click, because InputBox blocks until it is closed. Field checks stored values by offset.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class SUZTests
{
	/// <summary>
	/// A new main window for each test instance; by control order, List(0) is the report list,
	/// List(1) the header list and control 2 the part number box.
	/// </summary>
	private SUZ_GUI gui = new SUZ_GUI();
	private SUZ suz;
	private string dir;
	private string answer;

	// A stock record: PRICE 10.00, COST 6.00, AVGCOST 5.00, Y-1 sales 7, Y-8 9; tail holds superseded-by and NLA.
	private static string Part(string pn, string bin, int qty, int min, int max, int ord, int ytd, string tail)
	{
		// The pieces add up to 187: the empty {7,16} blanks PO# and ORD_DATE, the empty {7,20}
		// blanks NOTES, and tail fills superseded-by and NLA, so an NLA of Y needs 15 spaces
		// before it.
		return (String.Format("{0,-15}{1,-6}{2,-20}   10.00{3,5}{4,5}{5,5}{6,5}{7,16}    6.00    5.00{7,20}{8,-16}{9,5}    7    0    0    0    0    0    0    9    0", pn, bin, "PART " + pn, qty, min, max, ord, "", tail, ytd));
	}

	private void Data(params string[] parts)
	{
		dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(dir);
		// Each load reads the folder through this setting, so both suz and the window's own SUZ
		// use the new file.
		SUZ_Files.Directory = dir;
		File.WriteAllLines(dir + "SUZ.DAT", parts);
		suz = new SUZ(gui);
	}

	private string Field(string pn, int offset, int length)
	{
		foreach (string s in File.ReadAllLines(dir + "SUZ.DAT"))
		{
			if (s.StartsWith(pn.PadRight(15)))
			{
				return (s.Substring(offset, length).Trim());
			}
		}
		return (null);
	}

	private ListBox List(int index)
	{
		return ((ListBox) gui.Controls[index]);
	}

	// Clicks the menu item as a user would and returns the report lines shown.
	private string[] Show(string text)
	{
		foreach (MenuItem menu in gui.Menu.MenuItems)
		{
			foreach (MenuItem item in menu.MenuItems)
			{
				// Every submenu item with this text is clicked; an empty text matches none and
				// just returns the list as it stands.
				if (item.Text == text)
				{
					item.PerformClick();
				}
			}
		}
		string[] lines = new string[List(0).Items.Count];
		List(0).Items.CopyTo(lines, 0);
		return (lines);
	}

	// The part numbers of the lines, read under PART-NUMBER as the double-click reads them.
	private string Parts(IEnumerable lines)
	{
		// The column is found in the first header line; each report line must be at least that
		// start plus 15 characters long.
		int start = List(1).Items[0].ToString().IndexOf("PART-NUMBER");
		string parts = "";
		foreach (object s in lines)
		{
			parts += s.ToString().Substring(start, 15).Trim() + " ";
		}
		return (parts.Trim());
	}

	private void DoubleClick(int index)
	{
		List(0).SelectedIndex = index;
		// Calls the private double-click handler by reflection, with the chosen line selected.
		typeof(SUZ_GUI).GetMethod("DataDisplayListbox_doubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, new object[] { null, EventArgs.Empty });
	}

	private Form LastForm()
	{
		return (Application.OpenForms[Application.OpenForms.Count - 1]);
	}

	// Answers the next prompt as a user would: types text in its box and presses its default button.
	private void Answer(string text)
	{
		answer = text;
		// A Forms timer ticks on the UI thread while the modal prompt pumps messages, so Answer
		// must be called before the click that opens the prompt.
		Timer timer = new Timer();
		timer.Interval = 300;
		timer.Tick += new EventHandler(answer_tick);
		timer.Start();
	}

	/// <summary>
	/// Stops its timer first so the prompt is answered only once, then fills every text box of the
	/// newest form and presses its default button.
	/// </summary>
	private void answer_tick(Object source, EventArgs e)
	{
		((Timer) source).Stop();
		Form prompt = LastForm();
		foreach (Control box in prompt.Controls)
		{
			if (box is TextBox)
			{
				box.Text = answer;
			}
		}
		((Button) prompt.AcceptButton).PerformClick();
	}

	[Fact]
	public void ComparersOrderRecordsByTheirSliceAlone()
	{
		// Each record sorts before the other by one slice and after it by the rest: PartComparer
		// puts the 9999 line first by its part number from offset 4, and SortBinComparer puts the
		// 0001 line first by its bin at offset 15.
		ArrayList records = new ArrayList();
		records.Add(Encoding.ASCII.GetBytes("0001222222222zz111111"));
		records.Add(Encoding.ASCII.GetBytes("9999111111111aa222222"));
		records.Sort(new SUZ_PartComparer());
		Assert.Equal("9999111111111aa222222", Encoding.ASCII.GetString((byte[]) records[0]));
		records.Sort(new SUZ_SortBinComparer());
		Assert.Equal("0001222222222zz111111", Encoding.ASCII.GetString((byte[]) records[0]));
	}

	[Fact]
	public void StockListsShowTheirPartsUnderTheHeader()
	{
		// B is unpriced and superseded by A, and C is marked NLA; A lists with PRICE 10.00, BIN
		// B1, QTY 2 and YTD 3.
		Data(Part("A", "B1", 2, 0, 0, 0, 3, ""), Part("B", "B2", 0, 0, 0, 0, 0, "A").Replace("   10.00", "    0.00"), Part("C", "B3", 1, 0, 0, 0, 0, "               Y"));
		string[] all = Show("All");
		Assert.Equal("A B C", Parts(all));
		Assert.Equal("A               PART A                 10.00 B1       2                        3", all[0]);
		Assert.Equal("A B C", Parts(Show("All at Average Cost")));
		Assert.Contains("5.00", Show("All at Average Cost")[0]);
		Assert.Contains("6.00", Show("All at Replacement Cost")[0]);
		Assert.Equal("A C", Parts(Show("Priced")));
		// The Superseded list gives B's own line, then its SEE line.
		Assert.Equal("B               PART B                  0.00 B2       0                        0", Show("Superseded")[0]);
		Assert.Equal("B                SEE A", Show("Superseded")[1]);
		Assert.Equal("C", Parts(Show("No Longer Available")));
	}

	[Fact]
	public void StockValueSumsQuantityTimesEachPrice()
	{
		Data(Part("A", "B1", 2, 0, 0, 0, 0, ""), Part("B", "B2", 3, 0, 0, 0, 0, ""));
		string[] value = Show("Stock Value");
		// QTY 2 and 3 make 5 pieces, valued at 5 times 5.00, 6.00 and 10.00.
		Assert.Equal(new string[] { "Parts                            2", "Pieces on hand                   5", "Value at AVGCOST             25.00", "Value at COST                30.00", "Value at PRICE               50.00" }, value);
	}

	[Fact]
	public void SortByBinKeepsTheRangeAndRightJustifies()
	{
		// Bins B2, 10 and 9 sort as 10, 9, B2 left-justified and as 9, 10, B2 right-justified,
		// where the leading spaces come before digits.
		Data(Part("A", "B2", 1, 0, 0, 0, 0, ""), Part("B", "10", 2, 0, 0, 0, 0, ""), Part("C", "9", 3, 0, 0, 0, 0, ""));
		Show("Sort by Bin");
		Form dialog = LastForm();
		((CheckBox) dialog.Controls[1]).Checked = true;
		((Button) dialog.AcceptButton).PerformClick();
		// The dialog checked only right-justify, so the list is C B A and the QTY column at 51 is
		// blank.
		Assert.Equal("C B A", Parts(Show("")));
		Assert.Equal("     ", Show("")[0].Substring(51, 5));
		Assert.Equal("B C A", Parts(suz.StockSortBin(true, false, "", "")));
		// A From bin of 9 drops 10, which sorts before it left-justified; right-justified, a To
		// bin of 10 drops B2.
		Assert.Equal("C A", Parts(suz.StockSortBin(true, false, "9", "")));
		Assert.Equal("C B", Parts(suz.StockSortBin(true, true, "", "10")));
		Assert.Contains("    3 ", suz.StockSortBin(true, true, "", "9")[0].ToString());
	}

	[Fact]
	public void QtyYtdListsSelectTheirCase()
	{
		// The four parts cover every pairing of QTY and YTD at 0 and 1, one part per case.
		Data(Part("P00", "B", 0, 0, 0, 0, 0, ""), Part("P01", "B", 0, 0, 0, 0, 1, ""), Part("P10", "B", 1, 0, 0, 0, 0, ""), Part("P11", "B", 1, 0, 0, 0, 1, ""));
		string[] items = { "QTY is 0", "QTY is not 0", "YTD is 0", "YTD is not 0", "QTY is 0, YTD is 0", "QTY is 0, YTD is not 0", "QTY is not 0, YTD is 0", "QTY is not 0, YTD is not 0" };
		string[] parts = { "P00 P01", "P10 P11", "P00 P10", "P01 P11", "P00", "P01", "P10", "P11" };
		for (int i = 0; i < items.Length; i++)
		{
			Assert.Equal(parts[i], Parts(Show(items[i])));
		}
		Assert.Equal("   1 P11             B         1    0    0    0                       5.00    1", Show(items[7])[0]);
	}

	[Fact]
	public void UtilitiesChangeTheStockFile()
	{
		// A has MIN 5 above MAX 2 and AVGCOST 0.00; B has MIN 1, MAX 2 and AVGCOST 5.00.
		Data(Part("A", "B", 2, 5, 2, 0, 3, "").Replace("    6.00    5.00", "    6.00    0.00"), Part("B", "B", 1, 1, 2, 0, 0, ""));
		Assert.Equal("A", Parts(Show("MAX below MIN to MIN")));
		Assert.Equal("5", Field("A", 59, 5));
		Assert.Equal("A", Parts(Show("Average Cost of 0 to 0.01")));
		Assert.Equal("0.01", Field("A", 93, 8));
		// After A became 0.01, no AVGCOST is 0, so nothing is listed.
		Assert.Empty(Show("Average Cost of 0 to Current Cost"));
		Assert.Equal("A B", Parts(Show("Average Cost to Current Cost")));
		Assert.Equal("6.00", Field("B", 93, 8));
		suz.StockRotateYTD();
		// Rotation moved YTD 3 to Y-1, Y-1 7 to Y-2 and Y-8 9 to Y-9, and zeroed YTD.
		Assert.Equal("0    3    7    0    0    0    0    0    0    9", Field("A", 137, 50));
		Assert.Equal(2, suz.UtilitiesQTYTo0().Count);
		Assert.Equal("0", Field("B", 49, 5));
	}

	[Fact]
	public void ReverseSSShowsRevLinesThatOpenTheOldPart()
	{
		// OLD is superseded by NEW, so REVSS.DAT holds NEW then OLD.
		Data(Part("OLD", "B", 0, 0, 0, 0, 0, "NEW"), Part("NEW", "B", 1, 0, 0, 0, 0, ""));
		suz.UtilitiesReverseSS();
		string[] details = Show("All Details");
		// Details lines run OLD, its Y1 line and its SEE line, then NEW, its Y1 line and the Rev
		// line at index 5.
		Assert.Equal("Y1:    0    7    0    0    0    0    0    0    9    0", details[1]);
		Assert.Equal("OLD              SEE NEW", details[2]);
		Assert.Equal("Rev  OLD             -> NEW", details[5]);
		// Double-clicking the Rev line opens the edit window of the old part.
		DoubleClick(5);
		Assert.Equal("Edit Part OLD", LastForm().Text);
		LastForm().Close();
		// An empty line is added and double-clicked, with a blank answer armed for any prompt it
		// raises.
		List(0).Items.Add("");
		Answer("");
		DoubleClick(6);
	}

	[Fact]
	public void EditSavesANewPartAndChangesAKnownOne()
	{
		Data(Part("A", "B1", 2, 0, 0, 0, 0, ""));
		// The typed part number is not in the file, so Edit opens a blank record for it; box
		// controls sit at odd indexes, 3 for BIN and 9 for QTY.
		gui.Controls[2].Text = "NEW-1";
		Show("Edit");
		Form edit = LastForm();
		edit.Controls[3].Text = "BIN9";
		edit.Controls[9].Text = "4";
		((Button) edit.AcceptButton).PerformClick();
		Assert.Equal("BIN9", Field("NEW-1", 15, 6));
		Assert.Equal("4", Field("NEW-1", 49, 5));
		Show("All");
		DoubleClick(0);
		// Control 5 is DESCRIPTION; QTY keeps 2 because the boxes were filled from the record.
		LastForm().Controls[5].Text = "CHANGED";
		((Button) LastForm().AcceptButton).PerformClick();
		Assert.Equal("CHANGED", Field("A", 21, 20));
		Assert.Equal("2", Field("A", 49, 5));
	}

	[Fact]
	public void PicturesOpenForTheDoubleClickedPart()
	{
		Data(Part("A", "B1", 2, 0, 0, 0, 0, ""));
		new Bitmap(30, 20).Save(dir + "a.png");
		new Bitmap(150, 100).Save(dir + "default.jpg");
		// SUZA lists two pictures, a.png and gone.png, which does not exist; SUZB's b.png is
		// listed but never written.
		File.WriteAllLines(dir + "XREF.MGF", new string[] { "SUZA   a.png", "SUZA   gone.png", "SUZB   b.png" });
		Show("Pictures");
		Show("Crop Picture Windows");
		Show("All");
		DoubleClick(0);
		LastForm().Close();
		Assert.Equal("SUZA", LastForm().Text);
		// The window left open has the 150 by 100 size of default.jpg, because cropping fits a
		// window to its image.
		Assert.Equal(new Size(150, 100), LastForm().ClientSize);
		Assert.Equal(2, Application.OpenForms.Count);
		Xref_MGF.openFile();
		Assert.Null(suz.lookupMGF("SUZC"));
		Assert.Equal("b.png", suz.lookupMGF("SUZB")[0]);
		File.Delete(dir + "XREF.MGF");
		// Reopening without XREF.MGF leaves an empty table, so every lookup gives null.
		Xref_MGF.openFile();
		Assert.Null(suz.lookupMGF("SUZA"));
		// Neither gone.png nor none.jpg exists, so Image.FromFile throws.
		Assert.Throws<FileNotFoundException>(delegate { new Xref_Picture(0, SUZ_Files.MyRegStr).setImage(dir + "gone.png", dir + "none.jpg"); });
	}

	[Fact]
	public void BuildPOOrdersWhatIsLowAndNoMore()
	{
		// D, C and B are below MIN 2, but C has 1 on order, so QTY plus ORD reaches MIN; only D
		// and B are reordered, up to MAX: 5 for D and 4 - 1 = 3 for B.
		Data(Part("D", "B", 0, 2, 5, 0, 0, ""), Part("C", "B", 1, 2, 5, 1, 0, ""), Part("A", "B", 2, 2, 5, 0, 0, ""), Part("B", "B", 1, 2, 4, 0, 0, ""));
		Assert.Equal("D C B", Parts(Show("Low Stock Report")));
		Assert.Equal("D B", Parts(Show("Suggest Reorder")));
		Assert.Equal("   2   3 B               B        1    2    4    0                       6.00", Show("Suggest Reorder")[1]);
		Answer("PO1");
		Assert.Equal("D B", Parts(Show("Build PO")));
		// The PO file is sorted by part number, B before D, each line with its COST of 6.00.
		Assert.Equal(new string[] { "   3B                  6.00", "   5D                  6.00" }, File.ReadAllLines(dir + "PO1.SUZ"));
		Assert.Equal("3" + DateTime.Today.ToString("MM/dd/yy"), Field("B", 64, 5) + Field("B", 77, 8));
		Assert.Equal("PO1", Field("D", 69, 8));
		Assert.Equal("D C B", Parts(Show("Parts On Order")));
		// Once the parts are on order, QTY plus ORD equals MAX for both, so nothing is suggested.
		Assert.Empty(Show("Suggest Reorder"));
	}

	[Fact]
	public void ReceivingAndDeletingAPOChangeTheStock()
	{
		// A has 5 on order on PO1 and B has 4; Remove and Insert put PO1 into PO# at offset 69.
		Data(Part("A", "B", 2, 0, 0, 5, 0, "").Remove(69, 3).Insert(69, "PO1"), Part("B", "B", 0, 0, 0, 4, 0, ""));
		File.WriteAllLines(dir + "PO1.SUZ", new string[] { "   5A                  8.00", "   4B                  6.00" });
		Assert.Equal(2, suz.POEditBackorders(dir + "PO1.SUZ").Count);
		// x is not a number, so ORD stays 5.
		Answer("x");
		suz.EditBackorder("A              ");
		Assert.Equal("5", Field("A", 64, 5));
		// Receiving 2 of 5 takes 3 off ORD, leaving 2, and the first line of the new listing
		// orders 2.
		Answer("2");
		Assert.Equal("   1   2 A", suz.EditBackorder("A              ")[0].ToString().Substring(0, 10));
		Assert.Equal("2", Field("A", 64, 5));
		// Deleting without forceReturn removes the file but leaves both ORDs.
		suz.POBatchDelete(dir + "PO1.SUZ", false);
		Assert.False(File.Exists(dir + "PO1.SUZ"));
		Assert.Equal("2 4", Field("A", 64, 5) + " " + Field("B", 64, 5));
		File.WriteAllLines(dir + "PO2.SUZ", new string[] { "   1B                  6.00" });
		// With forceReturn, the 1 of B comes off order, so ORD 4 becomes 3.
		suz.POBatchDelete(dir + "PO2.SUZ", true);
		Assert.Equal("3", Field("B", 64, 5));
		File.WriteAllLines(dir + "PO3.SUZ", new string[] { "   2A                  8.00", "   3B                  6.00" });
		// Checking in 2 of A at 8.00 onto QTY 2 at AVGCOST 5.00 gives (10 + 16) / 4 = 6.50; B has
		// no stock, so its 3 at 6.00 give 6.00, and both ORDs fall to 0.
		suz.POBatchCheckin(dir + "PO3.SUZ");
		Assert.Equal("4 0 6.50", Field("A", 49, 5) + " " + Field("A", 64, 5) + " " + Field("A", 93, 8));
		Assert.Equal("3 0 6.00", Field("B", 49, 5) + " " + Field("B", 64, 5) + " " + Field("B", 93, 8));
		// At ORD 0, PO# and ORD_DATE are blanked.
		Assert.Equal("", Field("A", 69, 16));
	}
}
