/*
 * Reads the whole stock file SUZ.DAT into a list of 187-byte records on each call, filters or
 * changes them, and returns report lines for the main window. Calls that change records write the
 * whole list back. Fields are read and written at fixed offsets through get, num, money, put and
 * set, and line lays a record out with one of the format strings. Purchase-order files hold
 * 27-byte lines: a 4-digit quantity, a 15-byte part number and an 8-byte cost. Building a PO
 * raises ORD on its parts; checking in, editing or deleting one can lower ORD through unorder.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using Microsoft.VisualBasic;


/// <summary>
/// The stock file SUZ.DAT and the purchase-order files of the data folder, and the reports made of them.
/// A part is a fixed-width record of 187 bytes; the layout is in README.md.
/// </summary>
public class SUZ
{
	/// <summary>
	/// Indices follow the argument order of line: 0 count, 1 order quantity, 2 part number, 3 BIN,
	/// 4 QTY, 5 MIN, 6 MAX, 7 ORD, 8 PO#, 9 ORD_DATE, 10 AVGCOST, 11 YTD, 12 NOTES, 13 the caller's
	/// cost, 14 DESCRIPTION, 15 PRICE, 16 the ten sales columns.
	/// </summary>
	private const string STOCK = "{2,-15} {14,-20}{15,8} {3,-6}{4,4} {12,-20}{11,4}";
	private const string COSTS = "{2,-15} {14,-20}{13,9} {3,-6}{4,5}{11,7}";
	private const string PARTS = "{0,4} {2,-15} {3,-6}{4,5}{5,5}{6,5}{7,5} {8,-8} {9,-8}";
	private const string QTYYTD = PARTS + "{10,9}{11,5}";
	private const string PO = "{0,4} {1,3} {2,-15} {3,-6}{4,4}{5,5}{6,5}";

	private SUZ_GUI gui;
	/// <summary>
	/// The PO file last listed by POEditBackorders; EditBackorder reads and rewrites this file, so
	/// it must follow such a listing.
	/// </summary>
	private string myPOFile;

	public SUZ(SUZ_GUI gui)
	{
		this.gui = gui;
	}

	/// <summary>
	/// Trims both ends, so a blank field reads as an empty string and padding never takes part in
	/// comparisons.
	/// </summary>
	public static string get(byte[] r, int offset, int length)
	{
		return (Encoding.ASCII.GetString(r, offset, length).Trim());
	}

	/// <summary>
	/// Reads a 5-byte number; text that does not parse, blank included, gives 0 because TryParse
	/// leaves the out value at 0.
	/// </summary>
	private static int num(byte[] r, int offset)
	{
		int value;
		int.TryParse(get(r, offset, 5), out value);
		return (value);
	}

	/// <summary>
	/// Works like num for an 8-byte amount such as PRICE, COST or AVGCOST.
	/// </summary>
	private static decimal money(byte[] r, int offset)
	{
		decimal value;
		decimal.TryParse(get(r, offset, 8), out value);
		return (value);
	}

	/// <summary>
	/// Pads value with spaces to length and copies exactly length characters, so longer text keeps
	/// only its first length characters and the rest of the record is untouched.
	/// </summary>
	public static void put(byte[] r, int offset, int length, string value)
	{
		Encoding.ASCII.GetBytes(value.PadRight(length), 0, length, r, offset);
	}

	/// <summary>
	/// Right-aligns the number in 5 bytes, for example 42 becomes three spaces then 42.
	/// </summary>
	public static void set(byte[] r, int offset, int value)
	{
		put(r, offset, 5, value.ToString().PadLeft(5));
	}

	/// <summary>
	/// Writes two decimals right-aligned in 8 bytes, for example 6.5 becomes four spaces then 6.50.
	/// </summary>
	public static void set(byte[] r, int offset, decimal value)
	{
		put(r, offset, 8, value.ToString("0.00").PadLeft(8));
	}

	/// <summary>
	/// A missing file gives an empty list and blank lines are dropped; shorter lines are padded to
	/// width so fixed offsets stay in range, while longer lines keep their full length.
	/// </summary>
	private static ArrayList read(string file, int width)
	{
		ArrayList records = new ArrayList();
		if (File.Exists(file))
		{
			foreach (string s in File.ReadAllLines(file))
			{
				if (s.Trim() != "")
				{
					records.Add(Encoding.ASCII.GetBytes(s.PadRight(width)));
				}
			}
		}
		return (records);
	}

	/// <summary>
	/// Writes each record as one line in list order, replacing the file.
	/// </summary>
	private static void write(string file, ArrayList records)
	{
		StreamWriter writer = new StreamWriter(file);
		foreach (byte[] r in records)
		{
			writer.WriteLine(Encoding.ASCII.GetString(r));
		}
		writer.Close();
	}

	private static ArrayList load()
	{
		return (read(SUZ_Files.Directory + "SUZ.DAT", 187));
	}

	private static void save(ArrayList records)
	{
		write(SUZ_Files.Directory + "SUZ.DAT", records);
	}

	// The part's record, or a new blank one carrying its number that is not in records.
	private static byte[] find(ArrayList records, string partNumber)
	{
		foreach (byte[] r in records)
		{
			if (get(r, 0, 15) == partNumber)
			{
				return (r);
			}
		}
		// The blank record is not added to records, so a lookup by reference, as in F1Save, does
		// not find it.
		byte[] part = Encoding.ASCII.GetBytes(new string(' ', 187));
		put(part, 0, 15, partNumber);
		return (part);
	}

	/// <summary>
	/// quantity fills argument 1 and cost argument 13; the format string picks which arguments
	/// appear.
	/// </summary>
	private static string line(string format, int count, int quantity, byte[] r, string cost)
	{
		string sales = "";
		// YTD and Y-1 to Y-9 sit in ten 5-byte fields from offset 137; each is trimmed and
		// right-aligned to 6 characters.
		for (int k = 0; k < 10; k++)
		{
			sales += get(r, 137 + 5 * k, 5).PadLeft(6);
		}
		return (String.Format(format, count, quantity, get(r, 0, 15), get(r, 15, 6), get(r, 49, 5), get(r, 54, 5), get(r, 59, 5), get(r, 64, 5), get(r, 69, 8), get(r, 77, 8), get(r, 93, 8), get(r, 137, 5), get(r, 101, 20), cost, get(r, 21, 20), get(r, 41, 8), sales));
	}

	/// <summary>
	/// Rules test the parsed QTY at 49 and YTD at 137; a rule not named here, such as All, Details
	/// or Avg, falls through to true and selects every record.
	/// </summary>
	private static bool match(string rule, byte[] r)
	{
		int qty = num(r, 49);
		int ytd = num(r, 137);
		switch (rule)
		{
			case "ZeroQTY": return (qty == 0);
			case "QTY": return (qty != 0);
			case "ZeroYTD": return (ytd == 0);
			case "YTD": return (ytd != 0);
			case "ZeroQTYZeroYTD": return (qty == 0 && ytd == 0);
			case "ZeroQTYNonZeroYTD": return (qty == 0 && ytd != 0);
			case "NonZeroQTYZeroYTD": return (qty != 0 && ytd == 0);
			case "NonZeroQTYNonZeroYTD": return (qty != 0 && ytd != 0);
			case "Priced": return (money(r, 41) != 0);
			case "SS": return (get(r, 121, 15) != "");
			case "NLA": return (get(r, 136, 1) == "Y");
			case "Low": return (qty < num(r, 54));
			case "OnOrder": return (num(r, 64) != 0);
			// Reorder counts stock already on order: QTY 1, ORD 1 and MIN 2 give 2, which is not
			// below 2, so the part is not reordered.
			case "Reorder": return (qty + num(r, 64) < num(r, 54));
		}
		return (true);
	}

	/// <summary>
	/// Gives one line per matching record, in the order of records, and for the Details and SS
	/// rules extra lines after a record's own line.
	/// </summary>
	private static ArrayList report(string rule, string format, ArrayList records)
	{
		ArrayList lines = new ArrayList();
		// Only Details reads REVSS.DAT, whose records hold the replacing part number first and the
		// replaced one second; for other rules the list is empty and the loop at the end does
		// nothing.
		ArrayList reverse = rule == "Details" ? read(SUZ_Files.Directory + "REVSS.DAT", 30) : new ArrayList();
		foreach (byte[] r in records)
		{
			if (match(rule, r))
			{
				string part = get(r, 0, 15);
				// The count is lines.Count + 1, so it numbers every line added so far, extra lines
				// included; the Avg rule passes AVGCOST as the cost argument, and every other rule
				// passes COST.
				lines.Add(line(format, lines.Count + 1, 0, r, rule == "Avg" ? get(r, 93, 8) : get(r, 85, 8)));
				if (rule == "Details")
				{
					// The raw 50 bytes of YTD through Y-9, untrimmed.
					lines.Add("Y1:" + Encoding.ASCII.GetString(r, 137, 50));
				}
				if ((rule == "Details" || rule == "SS") && get(r, 121, 15) != "")
				{
					lines.Add(part.PadRight(15) + "  SEE " + get(r, 121, 15));
				}
				// Each reverse record whose first field is this part adds a Rev line naming the
				// part it replaces, for example Rev OLD -> NEW under NEW.
				for (int i = 0; i < reverse.Count; i++)
				{
					if (get((byte[]) reverse[i], 0, 15) == part)
					{
						lines.Add("Rev  " + get((byte[]) reverse[i], 15, 15).PadRight(15) + " -> " + part);
					}
				}
			}
		}
		return (lines);
	}

	public ArrayList StockAll()
	{
		return (report("All", STOCK, load()));
	}

	public ArrayList StockAllDetails()
	{
		return (report("Details", STOCK, load()));
	}

	public ArrayList StockAllAvgCost()
	{
		return (report("Avg", COSTS, load()));
	}

	public ArrayList StockAllRepCost()
	{
		return (report("All", COSTS, load()));
	}

	public ArrayList StockPriced()
	{
		return (report("Priced", STOCK, load()));
	}

	public ArrayList StockSS()
	{
		return (report("SS", STOCK, load()));
	}

	public ArrayList StockObsolete()
	{
		return (report("NLA", STOCK, load()));
	}

	/// <summary>
	/// Sums over every record with no filter: parts is the record count, pieces the total QTY, and
	/// each value adds QTY times that record's AVGCOST, COST or PRICE; QTY 2 and 3 at COST 6.00
	/// give 30.00.
	/// </summary>
	public ArrayList StockAllCalValue()
	{
		int parts = 0;
		int pieces = 0;
		decimal avgCost = 0;
		decimal cost = 0;
		decimal price = 0;
		foreach (byte[] r in load())
		{
			int qty = num(r, 49);
			parts++;
			pieces += qty;
			avgCost += qty * money(r, 93);
			cost += qty * money(r, 85);
			price += qty * money(r, 41);
		}
		ArrayList lines = new ArrayList();
		lines.Add(String.Format("{0,-20}{1,14}", "Parts", parts));
		lines.Add(String.Format("{0,-20}{1,14}", "Pieces on hand", pieces));
		lines.Add(String.Format("{0,-20}{1,14:0.00}", "Value at AVGCOST", avgCost));
		lines.Add(String.Format("{0,-20}{1,14:0.00}", "Value at COST", cost));
		lines.Add(String.Format("{0,-20}{1,14:0.00}", "Value at PRICE", price));
		return (lines);
	}

	public void StockRotateYTD()
	{
		// Runs the same rotation as UtilitiesRotateYTD, which saves the file, and drops its list
		// of changed lines.
		UtilitiesRotateYTD();
	}

	public ArrayList StockSortBin(bool showQty, bool rightJustify, string MinBin, string MaxBin)
	{
		// Bounds are padded the same way the bins will be: right-justified, 9 becomes five spaces
		// and 9, which sorts before four spaces and 10; left-justified, 9 sorts after 10.
		string min = rightJustify ? MinBin.Trim().PadLeft(6) : MinBin.Trim().PadRight(6);
		string max = rightJustify ? MaxBin.Trim().PadLeft(6) : MaxBin.Trim().PadRight(6);
		ArrayList records = new ArrayList();
		foreach (byte[] r in load())
		{
			if (rightJustify)
			{
				// Right-justifies the bin only in the loaded copy; nothing is saved, so SUZ.DAT
				// keeps its bins as they were.
				put(r, 15, 6, get(r, 15, 6).PadLeft(6));
			}
			string bin = Encoding.ASCII.GetString(r, 15, 6);
			// An empty bound leaves that side of the range open; bins are compared ordinally as
			// 6-character strings.
			if ((MinBin.Trim() == "" || String.CompareOrdinal(bin, min) >= 0) && (MaxBin.Trim() == "" || String.CompareOrdinal(bin, max) <= 0))
			{
				records.Add(r);
			}
		}
		records.Sort(new SUZ_SortBinComparer());
		// Without quantities the QTY column {4,4} is replaced by four spaces, so the other columns
		// keep their places.
		return (report("All", showQty ? STOCK : STOCK.Replace("{4,4}", "    "), records));
	}

	public ArrayList QTYYTDZeroQTY()
	{
		return (report("ZeroQTY", QTYYTD, load()));
	}

	public ArrayList QTYYTDQTY()
	{
		return (report("QTY", QTYYTD, load()));
	}

	public ArrayList QTYYTDZeroYTD()
	{
		return (report("ZeroYTD", QTYYTD, load()));
	}

	public ArrayList QTYYTDYTD()
	{
		return (report("YTD", QTYYTD, load()));
	}

	public ArrayList QTYYTDZeroQTYZeroYTD()
	{
		return (report("ZeroQTYZeroYTD", QTYYTD, load()));
	}

	public ArrayList QTYYTDZeroQTYNonZeroYTD()
	{
		return (report("ZeroQTYNonZeroYTD", QTYYTD, load()));
	}

	public ArrayList QTYYTDNonZeroQTYZeroYTD()
	{
		return (report("NonZeroQTYZeroYTD", QTYYTD, load()));
	}

	public ArrayList QTYYTDNonZeroQTYNonZeroYTD()
	{
		return (report("NonZeroQTYNonZeroYTD", QTYYTD, load()));
	}

	// Changes the stock file by the rule and lists the parts it changed.
	private static ArrayList update(string rule, string format)
	{
		ArrayList records = load();
		ArrayList lines = new ArrayList();
		foreach (byte[] r in records)
		{
			bool changed = true;
			switch (rule)
			{
				case "MinMax":
					// Only parts whose MIN is above MAX count as changed; MAX is raised to MIN, so
					// MIN 5 and MAX 2 become MAX 5.
					changed = num(r, 54) > num(r, 59);
					if (changed)
					{
						set(r, 59, num(r, 54));
					}
					break;
				// changed stays true, so every part gets AVGCOST = COST and is listed.
				case "AvgToCur":
					set(r, 93, money(r, 85));
					break;
				case "Avg0ToCur":
				case "Avg0To01":
					// Only a zero AVGCOST is changed, to 0.01 for Avg0To01 or to COST for
					// Avg0ToCur.
					changed = money(r, 93) == 0;
					if (changed)
					{
						set(r, 93, rule == "Avg0To01" ? 0.01m : money(r, 85));
					}
					break;
				// Copies YTD through Y-8 one field later, dropping Y-9, then zeroes YTD;
				// Array.Copy handles the overlap within one array, so YTD 3 and Y-1 7 become YTD
				// 0, Y-1 3 and Y-2 7.
				case "Rotate":
					Array.Copy(r, 137, r, 142, 45);
					set(r, 137, 0);
					break;
				case "QTYTo0":
					set(r, 49, 0);
					break;
			}
			if (changed)
			{
				lines.Add(line(format, lines.Count + 1, 0, r, ""));
			}
		}
		// The whole file is written even when no part changed.
		save(records);
		return (lines);
	}

	public ArrayList UtilitiesMinMax()
	{
		return (update("MinMax", QTYYTD));
	}

	public ArrayList UtilitiesAvgToCurCost()
	{
		return (update("AvgToCur", PARTS + "{10,9}{11,4}"));
	}

	public ArrayList UtilitiesAvg0ToCurCost()
	{
		return (update("Avg0ToCur", PARTS + "{10,9}{11,4}"));
	}

	public ArrayList UtilitiesAvg0To01()
	{
		return (update("Avg0To01", QTYYTD));
	}

	public ArrayList UtilitiesRotateYTD()
	{
		return (update("Rotate", "{0,4} {2,-15}{16}"));
	}

	public ArrayList UtilitiesQTYTo0()
	{
		return (update("QTYTo0", PARTS + "{10,9}{11,4}"));
	}

	public void UtilitiesReverseSS()
	{
		ArrayList reverse = new ArrayList();
		foreach (byte[] r in load())
		{
			if (match("SS", r))
			{
				// Each REVSS.DAT record is 30 bytes: the superseded-by number, then the part it
				// replaces, each padded to 15; the file is rewritten from scratch.
				reverse.Add(Encoding.ASCII.GetBytes(get(r, 121, 15).PadRight(15) + get(r, 0, 15).PadRight(15)));
			}
		}
		write(SUZ_Files.Directory + "REVSS.DAT", reverse);
	}

	public ArrayList POLowStockReport()
	{
		return (report("Low", PARTS + " {12}", load()));
	}

	public ArrayList POPartsOnOrder()
	{
		return (report("OnOrder", PARTS, load()));
	}

	// The parts to order and how many; with a PO number they are put on order on it and their PO lines added to order.
	private static ArrayList reorder(ArrayList records, string poNumber, ArrayList order)
	{
		ArrayList lines = new ArrayList();
		foreach (byte[] r in records)
		{
			// Orders up to MAX: QTY 1, MAX 4 and ORD 0 give 3. The amount is worked out for every
			// record but used only where Reorder matches.
			int quantity = num(r, 59) - num(r, 49) - num(r, 64);
			if (match("Reorder", r))
			{
				if (poNumber != null)
				{
					// Each PO line is 27 characters: the quantity right-aligned in 4, the part
					// number in 15 and COST as stored in 8.
					order.Add(Encoding.ASCII.GetBytes(String.Format("{0,4}{1,-15}{2,8}", quantity, get(r, 0, 15), get(r, 85, 8))));
					set(r, 64, num(r, 64) + quantity);
					put(r, 69, 8, poNumber);
					put(r, 77, 8, DateTime.Today.ToString("MM/dd/yy"));
				}
				lines.Add(line(PO + "{7,5} {8,-8} {9,-8}{13,9}", lines.Count + 1, quantity, r, get(r, 85, 8)));
			}
		}
		return (lines);
	}

	public ArrayList POSuggestReorderReport()
	{
		return (reorder(load(), null, null));
	}

	public void POReorderReport()
	{
		// A cancelled or blank answer gives an empty string, and then nothing is built or shown.
		string poNumber = Interaction.InputBox("Purchase order number", "Build PO", "").Trim();
		if (poNumber != "")
		{
			ArrayList records = load();
			ArrayList order = new ArrayList();
			ArrayList lines = reorder(records, poNumber, order);
			// With nothing to reorder, no PO file is written and the stock file is left alone, but
			// the empty report is still handed back.
			if (order.Count > 0)
			{
				// The PO file is sorted by part number, while the report keeps file order.
				order.Sort(new SUZ_PartComparer());
				write(SUZ_Files.Directory + poNumber + ".SUZ", order);
				save(records);
			}
			gui.POReorderReport_return(lines);
		}
	}

	// Takes quantity off the part's ORD, not below 0; at 0 the part is no longer on order.
	private static void unorder(byte[] r, int quantity)
	{
		set(r, 64, Math.Max(0, num(r, 64) - quantity));
		if (num(r, 64) == 0)
		{
			// Blanks PO# and ORD_DATE together, the 16 bytes from 69.
			put(r, 69, 16, "");
		}
	}

	// Lists the PO file's lines; checkIn adds them to stock, forceReturn takes them off order.
	private static ArrayList batch(string file, string format, bool checkIn, bool forceReturn)
	{
		ArrayList records = load();
		ArrayList lines = new ArrayList();
		foreach (byte[] p in read(file, 27))
		{
			// int.Parse throws on a PO line whose first 4 characters are not a number.
			int quantity = int.Parse(get(p, 0, 4));
			// A part not in SUZ.DAT gets a blank record that is not in records, so changes to it
			// are not saved.
			byte[] r = find(records, get(p, 4, 15));
			if (checkIn)
			{
				// AVGCOST becomes the weighted mean of stock on hand and received cost: QTY 2 at
				// 5.00 plus 2 received at 8.00 give 26 / 4 = 6.50, and QTY becomes 4.
				int qty = num(r, 49);
				set(r, 93, (qty * money(r, 93) + quantity * money(p, 19)) / (qty + quantity));
				set(r, 49, qty + quantity);
			}
			if (forceReturn)
			{
				unorder(r, quantity);
			}
			lines.Add(line(format, lines.Count + 1, quantity, r, get(p, 19, 8)));
		}
		// Only forceReturn saves; POBatchCheckin always passes it, so its stock changes reach the
		// file.
		if (forceReturn)
		{
			save(records);
		}
		return (lines);
	}

	public ArrayList POEditBackorders(string file)
	{
		// Remembered for EditBackorder, which lists the same file again after each edit.
		myPOFile = file;
		return (batch(file, PO + "{7,4}  {8,-8} {9,-8}{13,9}", false, false));
	}

	public ArrayList EditBackorder(string partNumber)
	{
		ArrayList order = read(myPOFile, 27);
		foreach (byte[] p in order)
		{
			if (get(p, 4, 15) == partNumber.Trim())
			{
				int quantity = int.Parse(get(p, 0, 4));
				int received;
				// Only a number below the PO quantity changes anything; text that is not a number,
				// or an equal or larger count, leaves the PO line and the stock as they were.
				if (int.TryParse(Interaction.InputBox("How many of " + partNumber.Trim() + " did you receive?", "Edit Backorder", quantity.ToString()), out received) && received < quantity)
				{
					ArrayList records = load();
					// Takes the shortfall off ORD: with 5 ordered and 2 received, ORD 5 becomes 2
					// and the PO line then shows 2.
					unorder(find(records, partNumber.Trim()), quantity - received);
					put(p, 0, 4, received.ToString().PadLeft(4));
					write(myPOFile, order);
					save(records);
				}
				// Only the first PO line with this part number is edited.
				break;
			}
		}
		return (POEditBackorders(myPOFile));
	}

	public ArrayList POBatchCheckin(string file)
	{
		return (batch(file, PO + "{7,4} {8,-8} {9,-8}{13,8}", true, true));
	}

	public ArrayList POBatchDelete(string file, bool forceReturn)
	{
		// The file is deleted whether or not forceReturn takes its quantities off order.
		ArrayList lines = batch(file, PO + "{7,4}  {8,-8} {9,-8}{13,8}", false, forceReturn);
		File.Delete(file);
		return (lines);
	}

	public void F1(string partNumber)
	{
		if (partNumber.Trim() == "")
		{
			MessageBox.Show("Type a part number to edit first", "Edit Part", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		else
		{
			// find may return a new blank record carrying the typed number, so the window can also
			// create a part.
			new SUZ_F1GUI(this, find(load(), partNumber.Trim())).Show();
		}
	}

	// Writes the edited record in place of the part's old one, or adds it.
	public void F1Save(string partNumber, byte[] part)
	{
		ArrayList records = load();
		// partNumber is the number the edit window opened with, so a record whose number was
		// changed in the window replaces the old part; a part not in the file is appended.
		int index = records.IndexOf(find(records, partNumber));
		if (index < 0)
		{
			records.Add(part);
		}
		else
		{
			records[index] = part;
		}
		save(records);
	}

	public ArrayList lookupMGF(string key)
	{
		return (Xref_MGF.lookup(key));
	}

}
