#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// Programmets start.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Programmets indgang.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new HovedForm());
		}
	}
}
