/*
 * Starts the app through the Visual Basic application framework, showing SplashForm while MainForm
 * is created.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace BelvoNor.SplashScreen
{
	public class Splash : WindowsFormsApplicationBase
	{
		protected override void OnCreateSplashScreen()
		{
			SplashScreen = new SplashForm();
		}

		protected override void OnCreateMainForm()
		{
			MainForm = new MainForm();
		}
	}
}
