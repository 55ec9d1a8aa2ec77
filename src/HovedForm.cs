/*
 * Builds the main MDI window with a PropertyGrid docked on the right, and on Load opens one
 * SkalaForm child that shows a two-part Skala with every shared setting on. When a child is
 * activated, it hands its Skala to the grid. An edit in the grid raises OpdaterSkala, and every
 * child subscribed to it invalidates and repaints. Children subscribe only in Load, so that event
 * has no listeners before then.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// Hovedvinduet: en MDI-container med et PropertyGrid til det aktive vindues Skala.
	/// </summary>
	public class HovedForm : Form
	{
		private PropertyGrid propertyGrid;

		/// <summary>
		/// Rejses, når en værdi er ændret i PropertyGrid.
		/// </summary>
		public event OpdaterSkalaHandler OpdaterSkala;

		/// <summary>
		/// Initialiserer et nyt HovedForm-objekt.
		/// </summary>
		public HovedForm()
		{
			this.Text = "SkalaDesign";
			this.ClientSize = new Size(900, 600);
			this.IsMdiContainer = true;

			this.propertyGrid = new PropertyGrid();
			this.propertyGrid.Dock = DockStyle.Right;
			this.propertyGrid.Width = 300;
			this.propertyGrid.PropertyValueChanged += this.propertyGrid_PropertyValueChanged;
			this.Controls.Add(this.propertyGrid);

			this.Load += this.HovedForm_Load;
		}

		private void HovedForm_Load(object sender, EventArgs e)
		{
			Skala skala = new Skala();
			skala.FællesLinie = true;
			skala.FællesVinkel = true;
			skala.FællesOrigo = true;
			skala.FællesType = true;
			skala.Dele.Add(new SkalaDel(0, 10, 100, 18, 2, 0.2f, Color.Black, -135, 270, true, false));
			skala.Dele.Add(new SkalaDel(0, 2, 100, 18, 1, 0.1f, Color.Black, -135, 270, false, false));

			SkalaForm skalaForm = new SkalaForm(skala);
			skalaForm.MdiParent = this;
			skalaForm.FormAktiveretEvent += this.skalaForm_FormAktiveretEvent;
			// Every child added here stays subscribed, so a grid edit repaints all of them, not
			// only the active one.
			this.OpdaterSkala += skalaForm.OpdaterSkala;
			skalaForm.Show();
		}

		private void skalaForm_FormAktiveretEvent(object sender, EventArgs e, Skala skala)
		{
			// The grid edits this very Skala instance, so the child paints the changed values
			// without any copying back.
			this.propertyGrid.SelectedObject = skala;
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// This check is needed because before Load has run nothing has subscribed, and raising
			// the event would throw.
			if (this.OpdaterSkala != null)
				this.OpdaterSkala(this, e);
		}
	}
}
