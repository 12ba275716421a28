/*
 * Starts the application: sets visual styles, then runs the main form only if SingleInstanceApp
 * reports no running instance; any exception goes to ManageException, which logs it without a
 * message box.
 */
using System;
using System.Windows.Forms;

using NorteNor.WindowsForms;

namespace NorteNor
{
	static class Program
	{
		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				using (SingleInstanceApp sia = new SingleInstanceApp("{5682681285 - WALL - WPAN - AMTZJ}"))
				{
					if (!sia.IsRunning())
					{
						Application.Run(new FRM_Main());
					}
				}
			}
			catch (System.Exception ex)
			{
				Manage_Exception.ManageException.Instance.ShowException(ex);
			}
		}
	}
}
