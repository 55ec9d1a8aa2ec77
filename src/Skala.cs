#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// Repræsenterer en hel skala opbygget af SkalaDel-objekter.
	/// </summary>
	[Serializable()]
	public class Skala : SkalaDelBase
	{
		private List<SkalaDel> dele = new List<SkalaDel>();

		/// <summary>
		/// Skalaens dele.
		/// </summary>
		[Description("Skalaens dele."),
		Category("Skala")]
		public List<SkalaDel> Dele
		{
			get { return this.dele; }
			set { this.dele = value; }
		}

		/// <summary>
		/// Skala-objektets Paint-event: tegner alle dele i millimeter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnPaint(object sender, PaintEventArgs e)
		{
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			foreach (SkalaDel del in this.dele)
			{
				del.Skala = this;
				del.OnPaint(sender, e);
			}
		}
	}
}
