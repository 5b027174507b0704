namespace Cremation
{
	public class Form1 : System.Windows.Forms.Form
	{
		[System.STAThread]
		static void Main() { }
	}
}
