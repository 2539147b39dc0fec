/*
 * Checks that the status singleton maps numeric codes to their message text, including negative
 * codes.
 */
using Xunit;

namespace WingSALD_II.JMEUtility.Tests
{
    public class JulaboMEStatusUtilityTests
    {
        [Fact]
        public void GivesTheMessageForAStatusCode()
        {
            var Messages = JulaboMEStatusUtility.Instance.JMELUStatus.StatusMessageDic;

            Assert.Equal("03 REMOTE START", Messages[3]);
            Assert.Equal("-40 LOW LEVEL WARNING", Messages[-40]);
            // A code with no entry is simply absent from the map.
            Assert.False(Messages.ContainsKey(-16));
        }
    }
}
