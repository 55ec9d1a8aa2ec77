#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// Et MDI-vindue, der viser en Skala.
	/// </summary>
	public class SkalaForm : Form
	{
		private Skala skala;

		/// <summary>
		/// Rejses, når vinduet aktiveres, med vinduets Skala.
		/// </summary>
		public event FormAktiveretHandler FormAktiveretEvent;

		/// <summary>
		/// Initialiserer et nyt SkalaForm-objekt, der viser den angivne skala.
		/// </summary>
		/// <param name="skala"></param>
		public SkalaForm(Skala skala)
		{
			this.skala = skala;
			this.Text = "Skala";
			this.BackColor = Color.White;
			this.ClientSize = new Size(300, 300);
			this.Paint += this.skala.OnPaint;
			this.Activated += this.SkalaForm_Activated;
		}

		private void SkalaForm_Activated(object sender, EventArgs e)
		{
			if (this.FormAktiveretEvent != null)
				this.FormAktiveretEvent(this, e, this.skala);
		}

		/// <summary>
		/// Tegner skalaen igen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OpdaterSkala(object sender, EventArgs e)
		{
			this.Invalidate();
		}
	}
}
