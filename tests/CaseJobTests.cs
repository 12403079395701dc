/*
 * Checks that opening a case loads it and enables the ribbon, and that a failed second open is
 * reported while the first case stays loaded.
 */
using System.Linq;
using Xunit;

namespace PriraRix.Tests
{
    public class CaseJobTests
    {
        [Fact]
        public void Job01_OpenCase_OpensTheCaseAndEnablesTheRibbon()
        {
            using (var session = new Session())
            {
                Assert.True(Ui.Run(() => Session.Helper.IsValid));
                Assert.Equal(session.Case, Ui.Run(() => Session.Helper.Path));
                Assert.True(Ui.Run(() => Session.Ribbon.CloseCase.Enabled && Session.Ribbon.RunSimulation.Enabled));
                Assert.Contains("Boiler1", Ui.Run(() => Session.Helper.Blocks));
                // profile.sql is offered to Open Case here, and the asserts below require a "could
                // not be opened" message with Boiler1.FuelFlow still at 10.
                Dialogs.File(System.IO.Path.Combine(session.Folder, "profile.sql"));
                Session.Click(Session.Ribbon.OpenCase);
                Assert.Contains(Dialogs.Shown, t => t.Contains("could not be opened"));
                Assert.Equal(session.Case, Ui.Run(() => Session.Helper.Path));
                Assert.Equal(10.0, Ui.Run(() => (double)Session.Helper.Resolve("Boiler1.FuelFlow").Value));
            }
        }
    }
}
