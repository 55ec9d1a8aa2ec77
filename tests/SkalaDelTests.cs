/*
 * Draws scales onto a 380×380 bitmap through Skala.OnPaint, which switches to millimetre units,
 * and then looks for ink at points computed in millimetres. Punkt turns an angle and a radius into
 * a point, and Blæk turns millimetres into pixels and counts pixels near a colour. HalvTalHøjde
 * gives the radial offset from a stroke's end to a number's centre. Most tests pair places that
 * must hold ink with places that must stay empty, so a shifted stroke fails either way.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SkalaDesign.Tests
{
	/// <summary>
	/// Tegner skalaer på en Bitmap (96 dpi) og ser efter streger og tal; stregerne er 1 mm tykke, så de dækker hele pixel.
	/// </summary>
	public class SkalaDelTests
	{
		private static Bitmap Tegn(Skala skala)
		{
			// At 96 dpi, 380 px is about 100.5 mm, so every probed point lies inside the bitmap.
			Bitmap bitmap = new Bitmap(380, 380);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				skala.OnPaint(null, new PaintEventArgs(g, new Rectangle(0, 0, 380, 380)));
			}
			return bitmap;
		}

		/// <summary>
		/// A new Skala has all Fælles flags false, so each part here draws with its own settings.
		/// </summary>
		private static Bitmap Tegn(params SkalaDel[] dele)
		{
			Skala skala = new Skala();
			skala.Dele.AddRange(dele);
			return Tegn(skala);
		}

		/// <summary>
		/// Punktet radius mm fra origo, vinkel grader med uret fra kl. 12, flyttet dx, dy mm.
		/// </summary>
		private static PointF Punkt(Point origo, double vinkel, double radius, float dx = 0, float dy = 0)
		{
			double v = vinkel * Math.PI / 180;
			// Y is subtracted because screen y grows downward; for example, origo (35,35), angle
			// 90 and radius 19 give (54,35), at 3 o'clock.
			return new PointF((float)(origo.X + radius * Math.Sin(v)) + dx, (float)(origo.Y - radius * Math.Cos(v)) + dy);
		}

		/// <summary>
		/// Tæller pixel i farven i et rektangel om punktet (mm).
		/// </summary>
		private static int Blæk(Bitmap bitmap, PointF punkt, float halvBredde, float halvHøjde, Color farve)
		{
			// This is about 3.78 px per mm.
			float pixelPrMm = 96 / 25.4f;
			int antal = 0;
			// The start is truncated and the bound is inclusive; for example, X = 10 mm with a
			// half width of 0.3 covers 36.7 to 38.9, so x runs over 36, 37 and 38.
			for (int x = (int)((punkt.X - halvBredde) * pixelPrMm); x <= (punkt.X + halvBredde) * pixelPrMm; x++)
				for (int y = (int)((punkt.Y - halvHøjde) * pixelPrMm); y <= (punkt.Y + halvHøjde) * pixelPrMm; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					// Every channel must be within 128, so black, white, red and blue never match
					// each other; only anti-aliased edge pixels fall in between.
					if (Math.Abs(c.R - farve.R) < 128 && Math.Abs(c.G - farve.G) < 128 && Math.Abs(c.B - farve.B) < 128)
						antal++;
				}
			return antal;
		}

		/// <summary>
		/// Afstanden fra stregens ende til tallets midte, målt som SkalaDel måler den.
		/// </summary>
		private static float HalvTalHøjde(SkalaDel del, string tal)
		{
			using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
			{
				g.PageUnit = GraphicsUnit.Millimeter;
				// The height is measured in millimetres with the part's own font, so half of it
				// can be added directly to a radius for Punkt.
				return g.MeasureString(tal, del.TalFont).Height / 2;
			}
		}

		private static int Blæk(Bitmap bitmap, PointF punkt)
		{
			// A box of about 0.6 mm, roughly 3 px on each side, is enough to catch a 1 mm stroke.
			return Blæk(bitmap, punkt, 0.3f, 0.3f, Color.Black);
		}

		[Fact]
		public void LigeligeStregerLiggerVedStartVinkelPlusKGangeIntervalvinkel()
		{
			SkalaDel del = new SkalaDel(0, 25, 100, 18, 2, 1f, Color.Black, -90, 180, false, false);
			Bitmap bitmap = Tegn(del);

			// Five strokes are expected over 180°, at -90, -45, 0, 45 and 90, all probed at a
			// radius of 19 mm.
			for (int k = 0; k <= 4; k++)
				Assert.True(Blæk(bitmap, Punkt(del.Origo, -90 + 45 * k, 19)) > 0, "streg " + k);
			// The midpoints between neighbouring strokes, 22.5° further on, must hold no ink.
			for (int k = 0; k < 4; k++)
				Assert.Equal(0, Blæk(bitmap, Punkt(del.Origo, -90 + 45 * k + 22.5, 19)));
		}

		[Fact]
		public void TalTegnesUdenForStregerneOgSidsteUdelades360Grader()
		{
			SkalaDel del = new SkalaDel(0, 50, 100, 18, 2, 1f, Color.Black, 0, 360, true, false);
			Bitmap bitmap = Tegn(del);
			float talMidte = 20 + HalvTalHøjde(del, "100");

			Assert.True(Blæk(bitmap, Punkt(del.Origo, 0, talMidte), 1.2f, 1.2f, Color.Black) > 0);		// 0
			Assert.True(Blæk(bitmap, Punkt(del.Origo, 180, talMidte), 1.2f, 1.2f, Color.Black) > 0);		// 50
			// Radius 15 lies inside the strokes, where nothing may be drawn.
			Assert.Equal(0, Blæk(bitmap, Punkt(del.Origo, 0, 15), 1, 2, Color.Black));
			// "100" ville stå over "0" og række ud over dets sider.
			Assert.Equal(0, Blæk(bitmap, Punkt(del.Origo, 0, talMidte, 2.6f), 0.8f, 1.2f, Color.Black));
		}

		[Fact]
		public void RoteretTalFølgerBuen()
		{
			SkalaDel del = new SkalaDel(0, 100, 100, 18, 2, 1f, Color.Black, -90, 180, true, true);
			Bitmap bitmap = Tegn(del);
			float halvTalHøjde = HalvTalHøjde(del, "100");

			// "100" kl. 3 læses oppefra og ned lige uden for stregen: det er højt, ikke bredt.
			Assert.True(Blæk(bitmap, Punkt(del.Origo, 90, 20 + halvTalHøjde, 0, 2.6f), halvTalHøjde - 0.3f, 0.8f, Color.Black) > 0);
			del.RoterTal = false;
			// When the numbers are not rotated, the same tall box stays empty.
			Assert.Equal(0, Blæk(Tegn(del), Punkt(del.Origo, 90, 20 + halvTalHøjde, 0, 2.6f), halvTalHøjde - 0.3f, 0.8f, Color.Black));
		}

		[Fact]
		public void LogaritmiskeStregerOgIntetTalVed0()
		{
			SkalaDel del = new SkalaDel(0, 10, 100, 18, 2, 1f, Color.Black, 0, 270, true, false);
			del.Type = SkalaDelBase.Skalatype.Logaritmisk;
			Bitmap bitmap = Tegn(del);
			float talMidte = 20 + HalvTalHøjde(del, "100");

			Assert.True(Blæk(bitmap, Punkt(del.Origo, 0, 19)) > 0);			// 0
			Assert.True(Blæk(bitmap, Punkt(del.Origo, 135, 19)) > 0);		// 10
			// On this log scale, 20 lies at 270·log10(20)/2, about 175.6°, just as 10 lies at
			// 270·1/2 = 135°.
			Assert.True(Blæk(bitmap, Punkt(del.Origo, 270 * Math.Log10(20) / 2, 19)) > 0);
			// On an even 0–100 scale, 10 would lie at 270·10/100 = 27°.
			Assert.Equal(0, Blæk(bitmap, Punkt(del.Origo, 27, 19)));		// ligelig plads for 10
			Assert.True(Blæk(bitmap, Punkt(del.Origo, 135, talMidte), 1.2f, 1.2f, Color.Black) > 0);
			// Zero has no logarithm, so no number may appear at 0°, even though a stroke does.
			Assert.Equal(0, Blæk(bitmap, Punkt(del.Origo, 0, talMidte), 1.5f, 1.5f, Color.Black));
		}

		[Fact]
		public void IndvendigOgUdvendigTegnerBueVedLinieStartOgLinieSlut()
		{
			SkalaDel indvendig = new SkalaDel(0, 100, 100, 10, 2, 1f, Color.Black, -90, 180, false, false);
			indvendig.Indvendig = true;
			SkalaDel udvendig = new SkalaDel(0, 100, 100, 22, 2, 1f, Color.Black, -90, 180, false, false);
			udvendig.Udvendig = true;
			Bitmap bitmap = Tegn(indvendig, udvendig);
			Point origo = indvendig.Origo;

			// The inner arc lies at 10 mm and the outer arc at 24 mm, and the gaps at 12 and 22 mm
			// must stay empty.
			Assert.True(Blæk(bitmap, Punkt(origo, 0, 10)) > 0);
			Assert.True(Blæk(bitmap, Punkt(origo, 0, 24)) > 0);
			Assert.Equal(0, Blæk(bitmap, Punkt(origo, 0, 12)));
			Assert.Equal(0, Blæk(bitmap, Punkt(origo, 0, 22)));
			Assert.Equal(0, Blæk(bitmap, Punkt(origo, 180, 10)));		// uden for åbningsvinklen
		}

		[Fact]
		public void DelTagerSkalaensIndstillingerHvorFællesErSat()
		{
			Skala skala = new Skala();
			skala.Origo = new Point(30, 30);
			skala.StartVinkel = -90;
			skala.ÅbningsVinkel = 180;
			skala.LinieStart = 18;
			skala.LinieFarve = Color.Red;
			SkalaDel del = new SkalaDel(0, 50, 100, 10, 2, 1f, Color.Blue, 0, 90, false, false);
			del.Origo = new Point(40, 40);
			del.Type = SkalaDelBase.Skalatype.Logaritmisk;
			skala.Dele.Add(del);

			skala.FællesLinie = skala.FællesVinkel = skala.FællesOrigo = skala.FællesType = true;
			Bitmap fælles = Tegn(skala);
			Assert.True(Blæk(fælles, Punkt(skala.Origo, 0, 19), 0.3f, 0.3f, Color.Red) > 0);
			// With the shared flags set, the part's blue log stroke at 90·log10(50)/2, about
			// 76.5°, around its own origo must not appear.
			Assert.Equal(0, Blæk(fælles, Punkt(del.Origo, 90 * Math.Log10(50) / 2, 11), 0.3f, 0.3f, Color.Blue));

			skala.FællesLinie = skala.FællesVinkel = skala.FællesOrigo = skala.FællesType = false;
			Bitmap egne = Tegn(skala);
			// With the shared flags cleared, that blue stroke appears, and the red one around the
			// scale's origo is gone.
			Assert.True(Blæk(egne, Punkt(del.Origo, 90 * Math.Log10(50) / 2, 11), 0.3f, 0.3f, Color.Blue) > 0);
			Assert.Equal(0, Blæk(egne, Punkt(skala.Origo, 0, 19), 0.3f, 0.3f, Color.Red));
		}

		[Fact]
		public async Task Interval0KasterDivideByZeroExceptionOgNegativtIntervalHængerIkke()
		{
			SkalaDel del = new SkalaDel();
			del.Interval = 0;
			// An interval of 0 is expected to fail with DivideByZeroException rather than draw.
			Assert.Throws<DivideByZeroException>(() => Tegn(del));
			del.Interval = -10;
			Task tegning = Task.Run(() => Tegn(del));
			// WhenAny returns whichever task finishes first, so this asserts that the drawing
			// ended within 10 seconds; a drawing that hangs keeps running in the background.
			Assert.Same(tegning, await Task.WhenAny(tegning, Task.Delay(10000)));
		}
	}
}
