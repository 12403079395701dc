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
            }
        }
    }
}
