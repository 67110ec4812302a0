/*
 * Collects the Sort by Bin choices in two check boxes and two text boxes. On OK it hands them to
 * the main window's StockSortBin_callback and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// The Stock > Sort by Bin dialog: what the count sheet shows and the range of bins; OK hands them back.
/// </summary>
public class SUZ_SortBinGUI : System.Windows.Forms.Form
{
	private SUZ_GUI gui;
	private CheckBox showQty = new CheckBox();
	private CheckBox rightJustify = new CheckBox();
	private TextBox minBin = new TextBox();
	private TextBox maxBin = new TextBox();

	public SUZ_SortBinGUI(SUZ_GUI gui)
	{
		this.gui = gui;
		Text = "Sort by Bin";
		showQty.Text = "Show quantities";
		showQty.SetBounds(10, 10, 200, 20);
		rightJustify.Text = "Right-justify bins";
		rightJustify.SetBounds(10, 35, 200, 20);
		Label from = new Label();
		from.Text = "From bin";
		from.SetBounds(10, 65, 80, 20);
		minBin.SetBounds(100, 62, 100, 20);
		Label to = new Label();
		to.Text = "To bin";
		to.SetBounds(10, 90, 80, 20);
		maxBin.SetBounds(100, 87, 100, 20);
		Button ok = new Button();
		ok.Text = "OK";
		ok.SetBounds(100, 117, 75, 25);
		ok.Click += new EventHandler(ok_click);
		AcceptButton = ok;
		// Added in this order, so rightJustify is control 1, which the Sort by Bin test sets.
		Controls.AddRange(new Control[] { showQty, rightJustify, from, minBin, to, maxBin, ok });
		ClientSize = new Size(220, 155);
	}

	private void ok_click(Object source, EventArgs e)
	{
		// The bin texts are passed as typed, untrimmed.
		gui.StockSortBin_callback(showQty.Checked, rightJustify.Checked, minBin.Text, maxBin.Text);
		Close();
	}

}
