using System.Linq;
using System.Windows.Forms;
using PriraRix.Controls;
using Xunit;

namespace PriraRix.Tests
{
    public class OnlineJobTests
    {
        private const string Dictionary = "Tag Dictionary Data";

        /// <summary>Maps the boiler's fuel flow to a tag in the Variable-Tag Mapping pane and adds it to the dictionary.</summary>
        internal static void MapFuelFlow()
        {
            Session.Click(Session.Ribbon.LoadTagDictionary);
            Ui.Run(() =>
            {
                Session.InPane<VariableSelector>("variableSelector1").AddVariablePaths(new[] { "Boiler1.FuelFlow" });
                Session.InPane<TextBox>("TagName").Text = "B1_FUEL";
                Session.InPane<Button>("AddVariables").PerformClick();
            });
        }

        [Fact]
        public void Job18_LoadTagDictionary_MappingPaneAddsOneRowAVariable()
        {
            using (new Session())
            {
                MapFuelFlow();
                Assert.Equal("Variable-Tag Mapping", Ui.Run(() => Globals.ThisAddIn.ActiveCustomTaskPane.Title));
                Assert.Equal("Boiler1.FuelFlow", Session.Cell(Dictionary, "A2"));
                Assert.Equal("B1_FUEL", Session.Cell(Dictionary, "C2"));
                Assert.Null(Session.Cell(Dictionary, "A3"));
            }
        }
    }
}
