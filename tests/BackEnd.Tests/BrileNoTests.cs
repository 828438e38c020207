using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    public class BrileNoTests
    {
        [Fact]
        public void ParametersThatIsCorrectRefusesGiveCode1()
        {
            var lines = StandIn.RunBrileNo(StandIn.NewFolder(), "http://127.0.0.1:9/", "/CI:" + StandIn.ClientKey + " /DT:KONTOPLAN");

            Assert.Contains("PARM|DataType|KONTOPLAN", lines);
            Assert.Contains("PARM|GoClientId|" + new string('*', 36), lines);
            Assert.Contains("PARM|NoOfDates|0", lines);
            Assert.Contains("ERROR|Ugyldige parametre.", lines);
            Assert.Equal("CODE|1", lines.Single(line => line.StartsWith("CODE|")));
        }
    }
}
