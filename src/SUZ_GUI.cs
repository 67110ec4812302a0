/*
 * Handles the menu, list and move events of the main parts form. Most report handlers follow one
 * pattern: they show "Working..." in the part number box and rebuild the three header rows (column
 * template, blank row, menu item text). They then fetch an ArrayList from mySUZ under a wait
 * cursor, pass it to displayVector, hide the picture windows and clear and refocus the entry box.
 * The first header row also acts as shared state: the list double-click handler reads it to find
 * where the part number sits in each line, and whether to edit a backorder or look up the part.
 * The reorder and bin-sort reports are split across two methods, and the list display is done by a
 * separate public method.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using System.Security.Permissions;

public partial class SUZ_GUI : System.Windows.Forms.Form
{
	/// <summary>
	/// Double-click on a report line: pulls a part number out of the fixed-width line, optionally
	/// opens picture windows for it, then either looks the part up or edits its backorder.
	/// </summary>
	private void DataDisplayListbox_doubleClick(Object source, EventArgs e)
	{
		// Paired with Xref_MGF.closeFile at the end; both the rejected-line branch and the
		// accepted-line branch reach that close call.
		Xref_MGF.openFile();
		if (DataDisplayListbox.SelectedIndex != -1)
		{
			string line = DataDisplayListbox.SelectedItem.ToString();
			// Rejects lines shorter than 20 characters, lines starting with one of the listed
			// prefixes, lines with "SEE" at columns 17-19, and any list whose first header row
			// lacks "PART-NUMBER". The length test comes first and short-circuits the rest, so
			// Substring(17, 3) only runs on lines of at least 20 characters.
			if (line.Length < 20 || line.Substring(0, 3).Equals("INF") | line.Substring(0, 3).Equals("Y1:") | line.Substring(0, 3).Equals("SUZ") | line.Substring(0, 3).Equals("QUA") | line.Substring(0, 3).Equals("MIN") | line.Substring(17, 3).Equals("SEE") | line.Substring(0, 3).Equals("Buy") | HeaderListbox.Items[0].ToString().IndexOf("PART-NUMBER") < 0)
			{
				MessageBox.Show("Select a line with a SUZUKI part number", "Click Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				string partNumber;
				// For "Rev" lines the part number is the 15 characters ending two characters
				// before the first '>'. With '>' at index 40 the slice is 23..37. The line must
				// have '>' at index 17 or later for the start to be non-negative.
				if (line.Substring(0, 3).Equals("Rev"))
				{
					int index = line.IndexOf('>');
					EnterPartnumberEdit.Focus();
					partNumber = line.Substring(index - 17, 15);
				}
				else
				{
					// Report lines are laid out in the same columns as the first header row, so
					// the offset of "PART-NUMBER" there is the part number's offset in the line.
					// With the header "F4## PART-NUMBER....", that offset is 5 and the slice is
					// characters 5..19; with "F4## QTY PART-NUMBER" it is 9.
					int start = HeaderListbox.Items[0].ToString().IndexOf("PART-NUMBER");
					EnterPartnumberEdit.Focus();
					try
					{
						partNumber = line.Substring(start, 15);
					}
					catch (System.ArgumentOutOfRangeException)
					{
						// A line too short to hold 15 characters from that offset gets this
						// placeholder part number, so the later lookup still runs.
						partNumber = "0000-00000-00";
					}

				}

				if (menuItemViewPictures.Checked)
				{
					// The picture lookup key is the trimmed part number with "SUZ" in front.
					string fullPartNumber = "SUZ" + partNumber.Trim();
					ArrayList Lookup = mySUZ.lookupMGF(fullPartNumber);
					// Starts at -1 so the first increment lands on slot 0; after the loop it holds
					// the last slot that shows an image.
					windowCount = -1;
					if (Lookup != null)
					{
                        for (int i = 0; i < Lookup.Count; i++)
						{
							windowCount++;
							// Slots are clamped to windowMax - 1, so surplus images all reuse the
							// last window. With windowMax 4 and six images, the slots used are 0,
							// 1, 2, 3, 3, 3, and the last image wins.
							if (windowCount == windowMax)
							{
								windowCount = windowMax - 1;
							}
							// Picture windows are created on first use and kept in myPicture for
							// later double-clicks.
							if (myPicture[windowCount] == null)
							{
								myPicture[windowCount] = new Xref_Picture(windowCount, SUZ_Files.MyRegStr);
							}
					
							try
							{
								string imageName = ((string) Lookup[i]).Trim();
								// The default image path is passed alongside the looked-up image.
								myPicture[windowCount].setImage(SUZ_Files.Directory + imageName, SUZ_Files.Directory + defaultImage);
								myPicture[windowCount].Text = fullPartNumber;
								myPicture[windowCount].Show();
								myPicture[windowCount].Focus();
								myPicture[windowCount].sizeImage(menuItemViewCropPictureWindows.Checked);
							}
							catch (IOException)
							{
								// An image that fails with IOException gives its slot back, so the
								// next image reuses it and the cleanup loop below treats it as
								// unused.
								windowCount--;
							}
						}
					}

					// Disposes every window past the last slot used. When the lookup returns null,
					// windowCount stays -1, so all open picture windows are disposed.
					for (int i = windowCount + 1; i < windowMax; i++)
					{
						if (myPicture[i] != null)
						{
							myPicture[i].Dispose();
							myPicture[i] = null;
						}
					}
				}
				// "PO##" in the first header row appears only after POEditBackorders_click. In
				// that view the line's backorder is edited and the returned list replaces the
				// display. Otherwise the part goes to F1 and the selected row index is saved.
				if (HeaderListbox.Items[0].ToString().IndexOf("PO##") == - 1)
				{
					mySUZ.F1(partNumber);
					mySavedSelectedIndex = DataDisplayListbox.SelectedIndex;
				}
				else
				{
					displayVector(mySUZ.EditBackorder(partNumber));
				}
			}
		}
		Xref_MGF.closeFile();
	}

	/// <summary>
	/// Low-stock report, built with the common header, wait cursor and display steps.
	/// </summary>
	private void POLowStockReport_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		// The position of "PART-NUMBER" in this row is what the double-click handler uses to cut
		// part numbers from the report lines, so the row must stay aligned with the report's
		// columns.
		HeaderListbox.Items.Add("F4## PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE NOTES.........");
		HeaderListbox.Items.Add("");
		// The third header row repeats the menu item's text as the report title.
		HeaderListbox.Items.Add(POLowStockReport.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.POLowStockReport();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void POSuggestReorderReport_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		// "QTY" comes before "PART-NUMBER" here, so the part number offset read by the
		// double-click handler is 9 rather than 5.
		HeaderListbox.Items.Add("F4## QTY PART-NUMBER.... BIN#.. QTY  MIN  MAX  ORD PO#..... ORD_DATE     COST");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(POSuggestReorderReport.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.POSuggestReorderReport();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Only calls mySUZ.POReorderReport and shows nothing here; the list display for this report is
	/// done by POReorderReport_return.
	/// </summary>
	private void POReorderReport_click(Object source, EventArgs e)
	{
		mySUZ.POReorderReport();
	}

	/// <summary>
	/// Shows a reorder list passed in by the caller, using the reorder column layout and the
	/// POBuildSUZPO menu text as its title. No wait cursor or "Working..." text is set here.
	/// </summary>
	public virtual void POReorderReport_return(ArrayList myVector)
	{
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("F4## QTY PART-NUMBER.... BIN#.. QTY  MIN  MAX  ORD PO#..... ORD_DATE     COST");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(POBuildSUZPO.Text);
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Lets the user pick a purchase order file and loads it for backorder editing. The Checkin
	/// dialog is shared with batch check-in and delete, so its folder and filter are set again on
	/// each use.
	/// </summary>
	public virtual void POEditBackorders_click(Object source, EventArgs e)
	{
		Checkin.InitialDirectory = SUZ_Files.Directory;
		Checkin.Filter = "Ixvovo purchase order files (*.SUZ)|*.SUZ|All files (*.*)|*.*";
		// FilterIndex is 1-based, so 1 selects the *.SUZ entry of the filter.
		Checkin.FilterIndex = 1;
		DialogResult result = Checkin.ShowDialog();
		if (result == DialogResult.OK)
		{
			myVector = mySUZ.POEditBackorders(Checkin.FileName);
			HeaderListbox.Items.Clear();
			// Starting this header with "PO##" switches the double-click handler into backorder
			// editing for this list.
			HeaderListbox.Items.Add("PO## QTY PART-NUMBER.... BIN#.. QTY  MIN  MAX ORD  PO#..... ORD_DATE     COST");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(POEditPO.Text);
			displayVector(myVector);
			hidePictures();
			EnterPartnumberEdit.Text = "";
			EnterPartnumberEdit.Focus();
			MessageBox.Show("Double click on the lines that have backordered amounts and enter the amount you actually received.", "Edit Purchase Order to Remove Backorders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	/// <summary>
	/// Same file picker as backorder editing. The chosen purchase order is checked in by
	/// mySUZ.POBatchCheckin and its result list is shown.
	/// </summary>
	public virtual void POBatchCheckin_click(Object source, EventArgs e)
	{
		Checkin.InitialDirectory = SUZ_Files.Directory;
		Checkin.Filter = "Ixvovo purchase order files (*.SUZ)|*.SUZ|All files (*.*)|*.*";
		Checkin.FilterIndex = 1;
		DialogResult result = Checkin.ShowDialog();
		if (result == DialogResult.OK)
		{
			myVector = mySUZ.POBatchCheckin(Checkin.FileName);
			HeaderListbox.Items.Clear();
			// This header starts with "####", not "PO##", so double-clicks on the check-in result
			// look parts up rather than edit backorders.
			HeaderListbox.Items.Add("#### QTY PART-NUMBER.... BIN#.. QTY  MIN  MAX ORD PO#..... ORD_DATE    COST");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(POCheckInPO.Text);
			displayVector(myVector);
			hidePictures();
			EnterPartnumberEdit.Text = "";
			EnterPartnumberEdit.Focus();
		}
	}

	/// <summary>
	/// Deletes a chosen purchase order file after asking whether its quantities on order should be
	/// undone.
	/// </summary>
	public virtual void POBatchDelete_click(Object source, EventArgs e)
	{
		bool forceReturn = false;
		Checkin.InitialDirectory = SUZ_Files.Directory;
		Checkin.Filter = "Ixvovo purchase order files (*.SUZ)|*.SUZ|All files (*.*)|*.*";
		Checkin.FilterIndex = 1;
		DialogResult result = Checkin.ShowDialog();
		if (result == DialogResult.OK)
		{
			// The question box offers only Yes and No: Yes passes forceReturn true to
			// POBatchDelete, No leaves it false so the parts stay on order.
			DialogResult msgBoxResult = MessageBox.Show("Do you want to undo the quantity on order for each of the parts included in this Purchase Order?  If you click YES, the order will be undone and the parts will still need to be ordered.  If you click NO, the parts will stay on order and can not be re-ordered until this order is checked in by hand.", "Delete Purchase Order", MessageBoxButtons.YesNo);
			if (msgBoxResult == DialogResult.Yes)
			{
				forceReturn = true;
			}
			myVector = mySUZ.POBatchDelete(Checkin.FileName,forceReturn);
			HeaderListbox.Items.Clear();
			HeaderListbox.Items.Add("#### QTY PART-NUMBER.... BIN#.. QTY  MIN  MAX ORD  PO#..... ORD_DATE    COST");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(PODeletePO.Text);
			displayVector(myVector);
			hidePictures();
			EnterPartnumberEdit.Text = "";
			EnterPartnumberEdit.Focus();
		}
	}

	/// <summary>
	/// Lists parts currently on order; same pattern as the other reports.
	/// </summary>
	private void POPartsOnOrder_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE ");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(POPartsOnOrder.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.POPartsOnOrder();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// The six QTY/YTD reports below share one header and differ only in the mySUZ query they call.
	/// </summary>
	private void QTYYTDZeroQTY_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDZeroQTY.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDZeroQTY();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDQTY_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDQTY.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDQTY();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDZeroYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDZeroYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDZeroYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDZeroQTYZeroYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDZeroQTYZeroYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDZeroQTYZeroYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDZeroQTYNonZeroYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDZeroQTYNonZeroYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDZeroQTYNonZeroYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDNonZeroQTYZeroYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDNonZeroQTYZeroYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDNonZeroQTYZeroYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void QTYYTDNonZeroQTYNonZeroYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(QTYYTDNonZeroQTYNonZeroYTD.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.QTYYTDNonZeroQTYNonZeroYTD();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Stock listings use a header with "PART-NUMBER" at offset 0, so double-clicked part numbers
	/// are cut from the start of the line.
	/// </summary>
	private void StockAll_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN    QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockAll.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockAll();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void StockAllDetails_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN... QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockAllDetails.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockAllDetails();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void StockAllAvgCost_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........  AVGCOST BIN...  QTY    YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockAllAvgCost.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockAllAvgCost();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void StockAllRepCost_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........     COST BIN...  QTY    YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockAllRepCost.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockAllRepCost();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Stock value report; its first header row has no "PART-NUMBER", so double-clicks on it are
	/// rejected with the help message.
	/// </summary>
	private void StockAllCalValue_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("Stock Value Report");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockAllCalValue.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockAllCalValue();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Year-end close: after confirmation it shows the stock value report, rotates the YTD figures,
	/// then offers an export.
	/// </summary>
	private void StockEOY_click(Object source, EventArgs e)
	{
		DialogResult msgBoxResult = MessageBox.Show("Are you sure you want to close out the year?", "End of Year Report", MessageBoxButtons.YesNo);
		if (msgBoxResult == DialogResult.Yes)
		{
			EnterPartnumberEdit.Text = "Working...";
			HeaderListbox.Items.Clear();
			HeaderListbox.Items.Add("End Of Year Report");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(StockEOY.Text);
			this.Cursor = Cursors.WaitCursor;
			// The value list is fetched and shown before StockRotateYTD runs, so the displayed
			// figures are the ones from before the rotation.
			myVector = mySUZ.StockAllCalValue();
			displayVector(myVector);
			hidePictures();
			EnterPartnumberEdit.Text = "";
			EnterPartnumberEdit.Focus();

			// The wait cursor set above stays on through the rotation and is only reset after it.
			mySUZ.StockRotateYTD();
			this.Cursor = Cursors.Default;
			msgBoxResult = MessageBox.Show("Do you want to export these important End Of Year numbers?", "End of Year Export", MessageBoxButtons.YesNo);
			if (msgBoxResult == DialogResult.Yes)
			{
				// Yes runs the File Export handler with the same source and event arguments.
				menuItemFileExport_click(source, e);
			}
		}
	}

	private void StockPriced_Click(Object sender, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN... QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockPriced.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockPriced();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void StockSuperseded_Click(Object sender, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN... QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockSS.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.StockSS();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void StockNLA_Click(Object sender, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN... QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockNLA.Text);
		this.Cursor = Cursors.WaitCursor;
		// The No Longer Available menu item is served by mySUZ.StockObsolete.
		myVector = mySUZ.StockObsolete();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Sets the bin-sort header rows and opens SUZ_SortBinGUI with this form. No report is built
	/// here; StockSortBin_callback builds it.
	/// </summary>
	private void StockSortBin_click(Object source, EventArgs e)
	{
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("PART-NUMBER.... DESCRIPTION.........   PRICE BIN... QTY NOTES............... YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(StockSortBin.Text);
		SUZ_SortBinGUI SortBin = new SUZ_SortBinGUI(this);

		SortBin.Visible = true;
	}

	/// <summary>
	/// Builds and shows the bin-sorted stock list from the given quantity and justification flags
	/// and the bin range MinBin..MaxBin, then applies the usual display steps.
	/// </summary>
	public void StockSortBin_callback(bool showQty, bool rightJustify, string MinBin, string MaxBin)
	{
		myVector = mySUZ.StockSortBin(showQty, rightJustify, MinBin, MaxBin);
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void UtilitiesMinMax_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(UtilitiesMinMax.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.UtilitiesMinMax();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Both average-cost utilities use a header whose last columns are "AVGCOST YTD" with a single
	/// space between them.
	/// </summary>
	private void UtilitiesAvgToCurCost_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(UtilitiesAvgToCurCost.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.UtilitiesAvgToCurCost();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void UtilitiesAvg0ToCurCost_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(UtilitiesAvg0ToCurCost.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.UtilitiesAvg0ToCurCost();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void UtilitiesAvg0To01_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		HeaderListbox.Items.Clear();
		HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST  YTD");
		HeaderListbox.Items.Add("");
		HeaderListbox.Items.Add(UtilitiesAvg0To01.Text);
		this.Cursor = Cursors.WaitCursor;
		myVector = mySUZ.UtilitiesAvg0To01();
		this.Cursor = Cursors.Default;
		displayVector(myVector);
		hidePictures();
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// "Working..." is shown before the confirmation and cleared after it whether the user answers
	/// Yes or No; the header and list change only on Yes.
	/// </summary>
	private void UtilitiesRotateYTD_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		DialogResult msgBoxResult = MessageBox.Show("Are you sure that you want to rotate the YTD fields back one year?", "Utilities, Rotate YTD, Y-1, Y-2, etc. backwards", MessageBoxButtons.YesNo);
		if (msgBoxResult == DialogResult.Yes)
		{
			HeaderListbox.Items.Clear();
			// Columns run from YTD back through Y-9, showing the per-year fields after rotation.
			HeaderListbox.Items.Add("#### PART-NUMBER....   YTD   Y-1   Y-2   Y-3   Y-4   Y-5   Y-6   Y-7   Y-8   Y-9");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(UtilitiesRotateYTD.Text);
			this.Cursor = Cursors.WaitCursor;
			myVector = mySUZ.UtilitiesRotateYTD();
			this.Cursor = Cursors.Default;
			displayVector(myVector);
			hidePictures();
		}
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Resets every quantity to zero only after a Yes answer, then shows the result list; No leaves
	/// the list and header as they were.
	/// </summary>
	private void UtilitiesQTYTo0_click(Object source, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		DialogResult msgBoxResult = MessageBox.Show("Are you sure that you want the quantities reset to 0?", "Utilities, Set all QTY fields back to zero", MessageBoxButtons.YesNo);
		if (msgBoxResult == DialogResult.Yes)
		{
			HeaderListbox.Items.Clear();
			HeaderListbox.Items.Add("#### PART-NUMBER.... BIN#..  QTY  MIN  MAX  ORD PO#..... ORD_DATE  AVGCOST YTD");
			HeaderListbox.Items.Add("");
			HeaderListbox.Items.Add(UtilitiesQTYTo0.Text);
			this.Cursor = Cursors.WaitCursor;
			myVector = mySUZ.UtilitiesQTYTo0();
			this.Cursor = Cursors.Default;
			displayVector(myVector);
			hidePictures();
		}
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	private void UtilitiesPrefixes_click(Object source, EventArgs e)
	{
	}

	/// <summary>
	/// Runs mySUZ.UtilitiesReverseSS after a Yes answer. No list is shown, so the current header
	/// and list stay in place.
	/// </summary>
	private void menuItemUtilitiesReverseSS_Click(Object sender, EventArgs e)
	{
		EnterPartnumberEdit.Text = "Working...";
		DialogResult msgBoxResult = MessageBox.Show("Are you sure that you want to update the Reverse Supersede database?", "Utilities, Update SUZUKI Prefixes", MessageBoxButtons.YesNo);
		if (msgBoxResult == DialogResult.Yes)
		{
			mySUZ.UtilitiesReverseSS();
		}
		EnterPartnumberEdit.Text = "";
		EnterPartnumberEdit.Focus();
	}

	/// <summary>
	/// Hides the picture windows before handing off to the same handler as F9.
	/// </summary>
	private void menuItemFileSetup_click(Object source, EventArgs e)
	{
		hidePictures();
		myF9Method(source, e);
	}

	/// <summary>
	/// Delegates to the same handler as F1.
	/// </summary>
	private void menuItemFileEdit_click(Object source, EventArgs e)
	{
		myF1Method(source, e);
	}

	/// <summary>
	/// Form move handler: the first move event places and sizes the form from the stored SUZ_Files
	/// values, and later moves store the new location.
	/// </summary>
	private void SUZ_GUI_move(Object source, EventArgs e)
	{
        // ProgramMoveCount counts move events; only the first one restores bounds, so later moves,
        // including the one SetDesktopBounds itself raises, save the location instead.
        ++ProgramMoveCount;
        if (ProgramMoveCount != 1)
        {
            // The location is saved only in the normal window state. It is saved only when the
            // form is larger than the stored minimum in both directions; with a 200x150 minimum, a
            // 640x480 form at (100, 50) saves (100, 50), while a maximized or minimized form saves
            // nothing.
            if ((!(WindowState == FormWindowState.Maximized)) && (!(WindowState == FormWindowState.Minimized)))
            {
                if ((DesktopBounds.Width > SUZ_Files.getRegMinSizeX()) && (DesktopBounds.Height > SUZ_Files.getRegMinSizeY()))
                {
                    SUZ_Files.setRegLocation(DesktopLocation.X, DesktopLocation.Y);
                }
            }
        }
        else
        {
            SetDesktopBounds(SUZ_Files.getRegLocationX(), SUZ_Files.getRegLocationY(), SUZ_Files.getRegSizeX(), SUZ_Files.getRegSizeY());
        }
	}

}
