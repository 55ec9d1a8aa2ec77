/*
 * Shows the main window and pumps messages so Load creates the child and Activated fills the grid.
 * It then checks that the grid holds a Skala with the two parts created in Load. Finally it raises
 * the grid's value-changed event through its protected method and checks that the child was
 * invalidated.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SkalaDesign.Tests
{
	public class HovedFormTests
	{
		[Fact]
		public void GitterViserAktivSkalaOgÆndringTegnerSkalaenIgen()
		{
			using (HovedForm hovedForm = new HovedForm())
			{
				hovedForm.Show();
				// Without DoEvents, neither Load nor Activated would have run, and the child or
				// the selected object would still be missing.
				Application.DoEvents();
				SkalaForm skalaForm = (SkalaForm)hovedForm.MdiChildren.Single();
				PropertyGrid grid = hovedForm.Controls.OfType<PropertyGrid>().Single();
				skalaForm.Activate();
				Application.DoEvents();

				Skala skala = Assert.IsType<Skala>(grid.SelectedObject);
				Assert.Equal(2, skala.Dele.Count);

				bool tegnet = false;
				skalaForm.Invalidated += delegate { tegnet = true; };
				// Sådan rejser gitteret PropertyValueChanged, når brugeren har ændret en værdi.
				typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(grid.SelectedGridItem, null) });
				Assert.True(tegnet);
			}
		}
	}
}
