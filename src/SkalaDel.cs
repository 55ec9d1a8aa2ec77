#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion

namespace SkalaDesign
{
	/// <summary>
	/// Repræsenterer en skala opbygget af Skala-objekter.
	/// </summary>
	[Serializable()]
	public class SkalaDel : SkalaDelBase
	{

		/// <summary>
		/// This is the parent scale. While it is null, every "Fælles" property is false and only
		/// this section's own settings are used.
		/// </summary>
		private Skala skala;

		// Inddeling:
		private int minimum;
		private int maximum;
		private int interval;

		// Stregerne:
		private bool visLinie;
		private int linieLængde;
		private float linieTykkelse;

		// Talene:
		private bool visTal;
		private bool roterTal;
		private Font talFont;
		private Color talFarve;

		// Radius:
		private bool indvendig;
		private bool udvendig;

		#region Konstruktører:


		/// <summary>
		/// Initialiserer et nyt SkalaDel-objekt ved hjælp af standardværdier.
		/// </summary>
		public SkalaDel()
		{
			this.minimum = 0;
			this.maximum = 100;
			this.interval = 10;

			this.visLinie = true;
			// LinieStart and LinieFarve are set through properties not declared in this class.
			this.LinieStart = 18;
			this.linieLængde = 2;
			this.linieTykkelse = 0.2f;
			this.LinieFarve = Color.Black;

			this.visTal = false;
			// This is the default for the parameterless constructor. The other constructor sets
			// the field directly.
			this.RoterTal = false;
			this.talFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point);
			this.TalFarve = Color.Black;
		}
		/// <summary>
		/// Initialiserer et nyt SkalaDel-objekt ved hjælp af specificerede værdier.
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="interval"></param>
		/// <param name="maximum"></param>
		/// <param name="linieStart"></param>
		/// <param name="linieLængde"></param>
		/// <param name="linieTykkelse"></param>
		/// <param name="linieFarve"></param>
		/// <param name="startVinkel"></param>
		/// <param name="åbningsVinkel"></param>
		/// <param name="visTal"></param>
		/// <param name="roterTal"></param>
		public SkalaDel(int minimum, int interval, int maximum,
			int linieStart, int linieLængde, float linieTykkelse, Color linieFarve,
			float startVinkel, float åbningsVinkel,
			bool visTal, bool roterTal)
		{
			this.minimum = minimum;
			this.interval = interval;
			this.maximum = maximum;

			// Lines are always shown at construction. No parameter controls this.
			this.visLinie = true;
			this.LinieStart = linieStart;
			this.linieLængde = linieLængde;
			this.linieTykkelse = linieTykkelse;
			this.LinieFarve = linieFarve;

			this.StartVinkel = startVinkel;
			this.ÅbningsVinkel = åbningsVinkel;

			this.visTal = visTal;
			this.roterTal = roterTal;
			this.talFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point);
			this.TalFarve = Color.Black;
		}


		#endregion
		
		public Skala Skala
		{
			get { return this.skala; }
			set { this.skala = value; }
		}

		#region Egenskaber:


		// Inddeling:

		/// <summary>
		/// Skaladelens startværdi.
		/// </summary>
		[Description("Skaladelens startværdi."),
		Category("Inddeling")]
		public int Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; }
		}

		/// <summary>
		/// Skaladelens slutværdi.
		/// </summary>
		[Description("Skaladelens slutværdi."),
		Category("Inddeling")]
		public int Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; }
		}

		/// <summary>
		/// Skaladelens interval mellem stregerne.
		/// </summary>
		[Description("Skaladelens interval mellem stregerne."),
		Category("Inddeling")]
		public int Interval
		{
			get { return this.interval; }
			set { this.interval = value; }
		}


		// Streger/Linier:

		/// <summary>
		/// True = tegn linier.
		/// </summary>
		[Description("True = tegn linier."),
		Category("Linie")]
		public bool VisLinie
		{
			get { return this.visLinie; }
			set { this.visLinie = value; }
		}

		/// <summary>
		/// Hvorvidt eller ej skaladelen skal benytte de samme definitioner for, hvordan linien skal tegnes.
		/// </summary>
		[ReadOnly(true)]
		public override bool FællesLinie
		{
			get
			{
				// Without a parent there is nothing to share, so the section uses its own values.
				if (this.skala == null)
					return false;
				return this.skala.FællesLinie;
			}
		}

		/// <summary>
		/// Skaladelens linielængde.
		/// </summary>
		[Description("Skaladelens linielængde."),
		Category("Linie")]
		public int LinieLængde
		{
			get { return this.linieLængde; }
			set { this.linieLængde = value; }
		}

		/// <summary>
		/// Skaladelens linietykkelse.
		/// </summary>
		[Description("Skaladelens linietykkelse."),
		Category("Linie")]
		public float LinieTykkelse
		{
			get { return this.linieTykkelse; }
			set { this.linieTykkelse = value; }
		}

		/// <summary>
		/// Hvorvidt eller ej skaladelen skal benytte de samme definitioner for, hvordan vinklen på skalaen skal beregnes.
		/// </summary>
		[ReadOnly(true)]
		public override bool FællesVinkel
		{
			get
			{
				if (this.skala == null)
					return false;
				return this.skala.FællesVinkel;
			}
		}

		/// <summary>
		/// Hvorvidt eller ej skaladelen skal benytte de samme definitioner for, hvordan skalaen skal centreres.
		/// </summary>
		[ReadOnly(true)]
		public override bool FællesOrigo
		{
			get
			{
				if (this.skala == null)
					return false;
				return this.skala.FællesOrigo;
			}
		}

		/// <summary>
		/// Hvorvidt eller ej skaladelen skal benytte de samme definitioner for, hvordan skalatypen defineres.
		/// </summary>
		[ReadOnly(true)]
		public override bool FællesType
		{
			get
			{
				if (this.skala == null)
					return false;
				return this.skala.FællesType;
			}
		}


		// Tal:

		/// <summary>
		/// True = tegn tal.
		/// </summary>
		[Description("True = tegn tal."),
		Category("Tal")]
		public bool VisTal
		{
			get { return this.visTal; }
			set { this.visTal = value; }
		}

		/// <summary>
		/// De viste tal drejes 90 grader, så de kan bruges på en skala der skal dreje rundt.
		/// </summary>
		[Description("De viste tal drejes 90 grader, så de kan bruges på en skala der skal dreje rundt."),
		Category("Tal")]
		public bool RoterTal
		{
			get { return this.roterTal; }
			set { this.roterTal = value; }
		}

		/// <summary>
		/// Skalaens Font til tal.
		/// </summary>
		[Description("Skalaens Font til tal."),
		Category("Tal")]
		public Font TalFont
		{
			get { return this.talFont; }
			set { this.talFont = value; }
		}

		/// <summary>
		/// Skalaens farve til tal.
		/// </summary>
		[Description("Skalaens farve til tal."),
		Category("Tal")]
		public Color TalFarve
		{
			get { return this.talFarve; }
			set { this.talFarve = value; }
		}


		// Radius:
		
		/// <summary>
		/// True = tegn radius ved liniestart.
		/// </summary>
		[Description("True = tegn radius ved liniestart."),
		Category("Radius")]
		public bool Indvendig
		{
			get { return this.indvendig; }
			set { this.indvendig = value; }
		}
		
		/// <summary>
		/// True = tegn radius ved linieslut.
		/// </summary>
		[Description("True = tegn radius ved linieslut."),
		Category("Radius")]
		public bool Udvendig
		{
			get { return this.udvendig; }
			set { this.udvendig = value; }
		}
		#endregion

		#region Metoder:

		/// <summary>
		/// SkalaDel-objektets Paint-event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			float antalIntervaller;

			// The shared flags return false when there is no parent Skala, so this.skala is only
			// read when it is set.
			float betydendeStartVinkel = this.FællesVinkel ? this.skala.StartVinkel : this.StartVinkel;
			float betydendeÅbningsVinkel = this.FællesVinkel ? this.skala.ÅbningsVinkel : this.ÅbningsVinkel;

			// Linie:
			int betydendeLinieStart = this.FællesLinie ? this.skala.LinieStart : this.LinieStart;
			// The tick length is always this section's own, even when the start and colour come
			// from the parent.
			int betydendeLinieSlut = betydendeLinieStart + this.linieLængde;
			Color betydendeLinieFarve = this.FællesLinie ? this.skala.LinieFarve : this.LinieFarve;

			// This is the number of intervals, with the fraction of a last, shorter one: 9.5 for
			// 0..95 in steps of 10, so the tick at 90 lands short of the opening angle. Decimal
			// division, like integer division, throws DivideByZeroException for an Interval of 0.
			antalIntervaller = (float)((decimal)(this.maximum - this.minimum) / this.interval);

			Point origo = this.FællesOrigo ? this.skala.Origo : this.Origo;

			// Husk intervalvinkel for næste interval i logaritmisk skala:
			float intervalVinkel = 0;

			SkalaDelBase.Skalatype betydendeType = this.FællesType ? this.skala.Type : this.Type;

			#region Forberedelse:

			// This discards any transform left by earlier painting, so each section is placed only
			// from its own or the shared origin.
			g.ResetTransform();

			g.TranslateTransform(origo.X, origo.Y);

			this.TegnOrigo(g);

			// GDI+ measures 0 degrees along the positive x-axis and turns clockwise. Rotating by
			// -90 first makes StartVinkel count clockwise from straight up (12 o'clock).
			g.RotateTransform(-90);		// Max
			g.RotateTransform(betydendeStartVinkel);		// Min + start vinkel

			Pen pen = new Pen(betydendeLinieFarve, this.LinieTykkelse);

			// The number colour and font are always this section's own. No shared setting applies
			// to them.
			Brush talBrush = new SolidBrush(this.talFarve);

			StringFormat talFormat = new StringFormat();
			talFormat.FormatFlags = StringFormatFlags.NoClip;
			talFormat.LineAlignment = StringAlignment.Center;
			talFormat.Alignment = StringAlignment.Center;

			// This counts ticks for the even spacing. It is not used by the logarithmic type.
			int lineNo = 0;
			#endregion

			// Radius:
			if (this.Indvendig)
			{
				Rectangle rektangel = new Rectangle(-betydendeLinieStart, -betydendeLinieStart, betydendeLinieStart * 2, betydendeLinieStart * 2);
				// An arc start of 0 here already equals the start angle, because of the rotations
				// applied above.
				g.DrawArc(pen, rektangel, 0, betydendeÅbningsVinkel);
			}
			if (this.Udvendig)
			{
				Rectangle rektangel = new Rectangle(-betydendeLinieSlut, -betydendeLinieSlut, betydendeLinieSlut * 2, betydendeLinieSlut * 2);
				g.DrawArc(pen, rektangel, 0, betydendeÅbningsVinkel);
			}

			// Each tick rotates by its angle and undoes that rotation at the end of the pass. Tick
			// angles are therefore absolute from the start angle, not cumulative. Example: 0..100
			// in steps of 10 with a 270-degree opening puts tick k at 27*k degrees. An Interval of
			// 0 never gets this far, because the division above throws DivideByZeroException. A
			// negative Interval counts away from Maximum, so it stops after the first tick.
			for (int i = this.minimum; i <= this.maximum && i >= this.minimum; i = i + this.interval)
			{
				// With Minimum equal to Maximum there are no intervals, only the tick at the start.
				if (betydendeType == SkalaDelBase.Skalatype.Ligelig)
					intervalVinkel = antalIntervaller == 0 ? 0 : betydendeÅbningsVinkel / antalIntervaller * lineNo++;
				else
					intervalVinkel = i == 0 ? 0 : betydendeÅbningsVinkel * (float)(Math.Log10(i) / Math.Log10(this.Maximum - this.Minimum));

				g.RotateTransform(intervalVinkel);	// Interval vinkel

				if (this.visLinie)
					g.DrawLine(pen, betydendeLinieStart, 0, betydendeLinieSlut, 0);	// Stregen

				// Tallet:
				if (this.VisTal && !(i == this.maximum && betydendeÅbningsVinkel == 360))
				{
					if (!(betydendeType == SkalaDelBase.Skalatype.Logaritmisk && i == 0))
					{	// I den logaritmiske skala må tallet ikke vises på interval 0, da dens værdi er bestemt af Maximum-Minimum.

						if (this.roterTal)
						{
							// The label is placed at the outer end of the tick. After the
							// 90-degree turn it runs along the arc and follows the rotation.
							g.TranslateTransform(betydendeLinieSlut, 0);
							g.RotateTransform(90);
							g.DrawString(i.ToString(), this.talFont, talBrush, 0, -g.MeasureString(i.ToString(), this.TalFont).Height / 2, talFormat);
							g.RotateTransform(-90);
							g.TranslateTransform(-betydendeLinieSlut, 0);
						}
						else
						{
							g.TranslateTransform(betydendeLinieSlut, 0);
							// This moves the centred label half a text height further out, so it
							// does not overlap the end of the tick.
							g.TranslateTransform(g.MeasureString(i.ToString(), this.TalFont).Height / 2, 0);
							// The total rotation at this point is -90 + start + tick angle.
							// Rotating by its negative turns the text back upright, whatever the
							// tick's direction.
							g.RotateTransform(-betydendeStartVinkel - intervalVinkel + 90);
							g.DrawString(i.ToString(), this.talFont, talBrush, 0, 0, talFormat);
							// This undoes the transforms in reverse order of how they were
							// applied, so the next tick starts from the shared start rotation
							// again.
							g.RotateTransform(betydendeStartVinkel + intervalVinkel - 90);
							g.TranslateTransform(-g.MeasureString(i.ToString(), this.TalFont).Height / 2, 0);
							g.TranslateTransform(-betydendeLinieSlut, 0);
						}
					}
				}

				g.RotateTransform(-intervalVinkel);	// Sletter intervalvinklen for denne "streg".
			}

			pen.Dispose();
			talBrush.Dispose();
			talFormat.Dispose();
		}

		/// <summary>
		/// This draws a small cross at the origin, after the translation and before any rotation.
		/// </summary>
		private void TegnOrigo(Graphics g)
		{
			Pen p = new Pen(Color.Black, 0.1f);
			g.DrawLine(p, -1, 0, 1, 0);
			g.DrawLine(p, 0, -1, 0, 1);
			p.Dispose();
		}
		#endregion
	}


	/// <summary>
	/// En delegate til Skala-objektets FormAktiveretEvent.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	/// <param name="skala"></param>
	public delegate void FormAktiveretHandler(object sender, EventArgs e, Skala skala);

	/// <summary>
	/// En delegate til opdatering af et Skala-objekt.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void OpdaterSkalaHandler(object sender, EventArgs e);

}
