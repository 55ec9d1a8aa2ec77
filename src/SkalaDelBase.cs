#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// De indstillinger, som en skaladel kan dele med sin skala.
	/// </summary>
	[Serializable()]
	public abstract class SkalaDelBase
	{
		/// <summary>
		/// Skalatypen: ligelig eller logaritmisk inddeling.
		/// </summary>
		public enum Skalatype { Ligelig, Logaritmisk }

		// Linie:
		private int linieStart;
		private Color linieFarve;

		// Vinkel:
		private float startVinkel;
		private float åbningsVinkel;

		// Origo og type:
		private Point origo;
		private Skalatype type;

		// Fælles:
		private bool fællesLinie;
		private bool fællesVinkel;
		private bool fællesOrigo;
		private bool fællesType;

		/// <summary>
		/// Initialiserer et nyt objekt ved hjælp af standardværdier (i millimeter).
		/// </summary>
		protected SkalaDelBase()
		{
			this.linieStart = 18;
			this.linieFarve = Color.Black;
			this.startVinkel = -135;
			this.åbningsVinkel = 270;
			this.origo = new Point(35, 35);
			this.type = Skalatype.Ligelig;
		}

		#region Egenskaber:

		/// <summary>
		/// Afstanden fra origo til stregernes start.
		/// </summary>
		[Description("Afstanden fra origo til stregernes start."),
		Category("Linie")]
		public int LinieStart
		{
			get { return this.linieStart; }
			set { this.linieStart = value; }
		}

		/// <summary>
		/// Stregernes farve.
		/// </summary>
		[Description("Stregernes farve."),
		Category("Linie")]
		public Color LinieFarve
		{
			get { return this.linieFarve; }
			set { this.linieFarve = value; }
		}

		/// <summary>
		/// Vinklen til første streg, med uret fra kl. 12.
		/// </summary>
		[Description("Vinklen til første streg, med uret fra kl. 12."),
		Category("Vinkel")]
		public float StartVinkel
		{
			get { return this.startVinkel; }
			set { this.startVinkel = value; }
		}

		/// <summary>
		/// Vinklen fra første til sidste streg.
		/// </summary>
		[Description("Vinklen fra første til sidste streg."),
		Category("Vinkel")]
		public float ÅbningsVinkel
		{
			get { return this.åbningsVinkel; }
			set { this.åbningsVinkel = value; }
		}

		/// <summary>
		/// Skalaens centrum.
		/// </summary>
		[Description("Skalaens centrum."),
		Category("Placering")]
		public Point Origo
		{
			get { return this.origo; }
			set { this.origo = value; }
		}

		/// <summary>
		/// Ligelig eller logaritmisk inddeling.
		/// </summary>
		[Description("Ligelig eller logaritmisk inddeling."),
		Category("Inddeling")]
		public Skalatype Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		/// <summary>
		/// True = skaladelene benytter skalaens LinieStart og LinieFarve.
		/// </summary>
		[Description("True = skaladelene benytter skalaens LinieStart og LinieFarve."),
		Category("Linie")]
		public virtual bool FællesLinie
		{
			get { return this.fællesLinie; }
			set { this.fællesLinie = value; }
		}

		/// <summary>
		/// True = skaladelene benytter skalaens StartVinkel og ÅbningsVinkel.
		/// </summary>
		[Description("True = skaladelene benytter skalaens StartVinkel og ÅbningsVinkel."),
		Category("Vinkel")]
		public virtual bool FællesVinkel
		{
			get { return this.fællesVinkel; }
			set { this.fællesVinkel = value; }
		}

		/// <summary>
		/// True = skaladelene benytter skalaens Origo.
		/// </summary>
		[Description("True = skaladelene benytter skalaens Origo."),
		Category("Placering")]
		public virtual bool FællesOrigo
		{
			get { return this.fællesOrigo; }
			set { this.fællesOrigo = value; }
		}

		/// <summary>
		/// True = skaladelene benytter skalaens Type.
		/// </summary>
		[Description("True = skaladelene benytter skalaens Type."),
		Category("Inddeling")]
		public virtual bool FællesType
		{
			get { return this.fællesType; }
			set { this.fællesType = value; }
		}
		#endregion
	}
}
