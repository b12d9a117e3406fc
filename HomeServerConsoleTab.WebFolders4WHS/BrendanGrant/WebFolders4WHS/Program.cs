/*
 * Main is empty. ShowIt shows an icon's name in the Home Server message box, ignoring any failure
 * there, and then always in a standard message box.
 */
namespace BrendanGrant.WebFolders4WHS
{
	class Program
	{
		public static void Main()
		{

		}

		public static void ShowIt(System.Windows.Forms.MessageBoxIcon icon)
		{
			try
			{
				Microsoft.HomeServer.Controls.QMessageBox.Show(icon.ToString(), icon.ToString(), 
					System.Windows.Forms.MessageBoxButtons.OK, icon);
			}
			catch
			{
			}
			System.Windows.Forms.MessageBox.Show(icon.ToString(), "", 
				System.Windows.Forms.MessageBoxButtons.OK, icon);
		}
	}
}
