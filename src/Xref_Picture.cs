using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;


/// <summary>
/// A window that shows one part picture; it keeps its location in the settings under its window number.
/// </summary>
public class Xref_Picture : System.Windows.Forms.Form
{
	private PictureBox picture = new PictureBox();
	private RegistryKey settings;

	public Xref_Picture(int windowNumber, string regStr)
	{
		settings = Registry.CurrentUser.CreateSubKey(regStr + "\\Picture" + windowNumber);
		picture.Dock = DockStyle.Fill;
		Controls.Add(picture);
		StartPosition = FormStartPosition.Manual;
		Location = new Point((int) settings.GetValue("X", 100 + 40 * windowNumber), (int) settings.GetValue("Y", 100 + 40 * windowNumber));
		Move += new EventHandler(Xref_Picture_move);
	}

	private void Xref_Picture_move(Object source, EventArgs e)
	{
		settings.SetValue("X", Location.X);
		settings.SetValue("Y", Location.Y);
	}

	// Shows file, or defaultFile where file is missing; throws FileNotFoundException where both are.
	public void setImage(string file, string defaultFile)
	{
		picture.Image = Image.FromFile(File.Exists(file) ? file : defaultFile);
	}

	// crop: the window fits the picture; otherwise the picture is scaled to fit the window.
	public void sizeImage(bool crop)
	{
		if (crop)
		{
			picture.SizeMode = PictureBoxSizeMode.Normal;
			ClientSize = picture.Image.Size;
		}
		else
		{
			picture.SizeMode = PictureBoxSizeMode.Zoom;
		}
	}

}
