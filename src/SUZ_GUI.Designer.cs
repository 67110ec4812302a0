using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic;

public partial class SUZ_GUI : System.Windows.Forms.Form
{
	private SUZ mySUZ;
	private ArrayList myVector;
	private Xref_Picture[] myPicture;
	private int windowMax = 4;
	private int windowCount;
	private string defaultImage = "default.jpg";
	private int mySavedSelectedIndex;
	private int ProgramMoveCount;

	private ListBox HeaderListbox = new ListBox();
	private ListBox DataDisplayListbox = new ListBox();
	private TextBox EnterPartnumberEdit = new TextBox();
	private OpenFileDialog Checkin = new OpenFileDialog();

	private MenuItem menuItemViewPictures, menuItemViewCropPictureWindows;
	private MenuItem POLowStockReport, POSuggestReorderReport, POBuildSUZPO, POEditPO, POCheckInPO, PODeletePO, POPartsOnOrder;
	private MenuItem QTYYTDZeroQTY, QTYYTDQTY, QTYYTDZeroYTD, QTYYTDYTD, QTYYTDZeroQTYZeroYTD, QTYYTDZeroQTYNonZeroYTD, QTYYTDNonZeroQTYZeroYTD, QTYYTDNonZeroQTYNonZeroYTD;
	private MenuItem StockAll, StockAllDetails, StockAllAvgCost, StockAllRepCost, StockAllCalValue, StockEOY, StockPriced, StockSS, StockNLA, StockSortBin;
	private MenuItem UtilitiesMinMax, UtilitiesAvgToCurCost, UtilitiesAvg0ToCurCost, UtilitiesAvg0To01, UtilitiesRotateYTD, UtilitiesQTYTo0, menuItemUtilitiesReverseSS;

	[STAThread]
	static void Main()
	{
		Application.Run(new SUZ_GUI());
	}

	public SUZ_GUI()
	{
		Text = "SUZUKI Parts";
		Font fixedFont = new Font(FontFamily.GenericMonospace, 9);
		HeaderListbox.Font = fixedFont;
		HeaderListbox.Height = 50;
		HeaderListbox.Dock = DockStyle.Top;
		DataDisplayListbox.Font = fixedFont;
		DataDisplayListbox.Dock = DockStyle.Fill;
		DataDisplayListbox.DoubleClick += new EventHandler(DataDisplayListbox_doubleClick);
		EnterPartnumberEdit.Dock = DockStyle.Top;
		Controls.Add(DataDisplayListbox);
		Controls.Add(HeaderListbox);
		Controls.Add(EnterPartnumberEdit);
		Move += new EventHandler(SUZ_GUI_move);

		Menu = new MainMenu();
		MenuItem menu = item(Menu, "&File", null);
		item(menu, "Edit", new EventHandler(menuItemFileEdit_click)).Shortcut = Shortcut.F1;
		item(menu, "Setup", new EventHandler(menuItemFileSetup_click)).Shortcut = Shortcut.F9;
		item(menu, "Export", new EventHandler(menuItemFileExport_click));
		menu = item(Menu, "&View", null);
		menuItemViewPictures = item(menu, "Pictures", new EventHandler(toggle_click));
		menuItemViewCropPictureWindows = item(menu, "Crop Picture Windows", new EventHandler(toggle_click));
		menu = item(Menu, "&PO", null);
		POLowStockReport = item(menu, "Low Stock Report", new EventHandler(POLowStockReport_click));
		POSuggestReorderReport = item(menu, "Suggest Reorder", new EventHandler(POSuggestReorderReport_click));
		POBuildSUZPO = item(menu, "Build PO", new EventHandler(POReorderReport_click));
		POEditPO = item(menu, "Edit PO", new EventHandler(POEditBackorders_click));
		POCheckInPO = item(menu, "Check In PO", new EventHandler(POBatchCheckin_click));
		PODeletePO = item(menu, "Delete PO", new EventHandler(POBatchDelete_click));
		POPartsOnOrder = item(menu, "Parts On Order", new EventHandler(POPartsOnOrder_click));
		menu = item(Menu, "&QTY/YTD", null);
		QTYYTDZeroQTY = item(menu, "QTY is 0", new EventHandler(QTYYTDZeroQTY_click));
		QTYYTDQTY = item(menu, "QTY is not 0", new EventHandler(QTYYTDQTY_click));
		QTYYTDZeroYTD = item(menu, "YTD is 0", new EventHandler(QTYYTDZeroYTD_click));
		QTYYTDYTD = item(menu, "YTD is not 0", new EventHandler(QTYYTDYTD_click));
		QTYYTDZeroQTYZeroYTD = item(menu, "QTY is 0, YTD is 0", new EventHandler(QTYYTDZeroQTYZeroYTD_click));
		QTYYTDZeroQTYNonZeroYTD = item(menu, "QTY is 0, YTD is not 0", new EventHandler(QTYYTDZeroQTYNonZeroYTD_click));
		QTYYTDNonZeroQTYZeroYTD = item(menu, "QTY is not 0, YTD is 0", new EventHandler(QTYYTDNonZeroQTYZeroYTD_click));
		QTYYTDNonZeroQTYNonZeroYTD = item(menu, "QTY is not 0, YTD is not 0", new EventHandler(QTYYTDNonZeroQTYNonZeroYTD_click));
		menu = item(Menu, "&Stock", null);
		StockAll = item(menu, "All", new EventHandler(StockAll_click));
		StockAllDetails = item(menu, "All Details", new EventHandler(StockAllDetails_click));
		StockAllAvgCost = item(menu, "All at Average Cost", new EventHandler(StockAllAvgCost_click));
		StockAllRepCost = item(menu, "All at Replacement Cost", new EventHandler(StockAllRepCost_click));
		StockAllCalValue = item(menu, "Stock Value", new EventHandler(StockAllCalValue_click));
		StockEOY = item(menu, "End of Year", new EventHandler(StockEOY_click));
		StockPriced = item(menu, "Priced", new EventHandler(StockPriced_Click));
		StockSS = item(menu, "Superseded", new EventHandler(StockSuperseded_Click));
		StockNLA = item(menu, "No Longer Available", new EventHandler(StockNLA_Click));
		StockSortBin = item(menu, "Sort by Bin", new EventHandler(StockSortBin_click));
		menu = item(Menu, "&Utilities", null);
		UtilitiesMinMax = item(menu, "MAX below MIN to MIN", new EventHandler(UtilitiesMinMax_click));
		UtilitiesAvgToCurCost = item(menu, "Average Cost to Current Cost", new EventHandler(UtilitiesAvgToCurCost_click));
		UtilitiesAvg0ToCurCost = item(menu, "Average Cost of 0 to Current Cost", new EventHandler(UtilitiesAvg0ToCurCost_click));
		UtilitiesAvg0To01 = item(menu, "Average Cost of 0 to 0.01", new EventHandler(UtilitiesAvg0To01_click));
		UtilitiesRotateYTD = item(menu, "Rotate YTD", new EventHandler(UtilitiesRotateYTD_click));
		UtilitiesQTYTo0 = item(menu, "QTY to 0", new EventHandler(UtilitiesQTYTo0_click));
		menuItemUtilitiesReverseSS = item(menu, "Reverse SS", new EventHandler(menuItemUtilitiesReverseSS_Click));

		mySUZ = new SUZ(this);
		myPicture = new Xref_Picture[windowMax];
	}

	private MenuItem item(Menu parent, string text, EventHandler handler)
	{
		MenuItem menuItem = new MenuItem(text, handler);
		parent.MenuItems.Add(menuItem);
		return (menuItem);
	}

	private void toggle_click(Object source, EventArgs e)
	{
		((MenuItem) source).Checked = !((MenuItem) source).Checked;
	}

	private void displayVector(ArrayList lines)
	{
		DataDisplayListbox.Items.Clear();
		DataDisplayListbox.Items.AddRange(lines.ToArray());
	}

	private void hidePictures()
	{
		for (int i = 0; i < windowMax; i++)
		{
			if (myPicture[i] != null)
			{
				myPicture[i].Hide();
			}
		}
	}

	private void myF1Method(Object source, EventArgs e)
	{
		mySUZ.F1(EnterPartnumberEdit.Text);
	}

	private void myF9Method(Object source, EventArgs e)
	{
		string folder = Interaction.InputBox("Data folder", "Setup", SUZ_Files.Directory).Trim();
		if (folder != "")
		{
			SUZ_Files.Directory = folder;
		}
	}

	private void menuItemFileExport_click(Object source, EventArgs e)
	{
		SaveFileDialog export = new SaveFileDialog();
		export.InitialDirectory = SUZ_Files.Directory;
		if (export.ShowDialog() == DialogResult.OK)
		{
			StreamWriter writer = new StreamWriter(export.FileName);
			foreach (object line in HeaderListbox.Items)
			{
				writer.WriteLine(line);
			}
			foreach (object line in DataDisplayListbox.Items)
			{
				writer.WriteLine(line);
			}
			writer.Close();
		}
	}

}
