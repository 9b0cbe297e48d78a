/*
 * Checks that a paid pack stays locked until a purchase result carrying its own product id
 * arrives. A bought flag with another id leaves both the lock and the flag in place. The id
 * paidpack1 unlocks the pack, clears both flags and lets the pack open level selection in paid
 * mode.
 */
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class PurchaseTests
    {
        [Fact]
        public void BoughtPackUnlocksAndOpens()
        {
            Play.Home();
            Play.Run("click GamePlay_twopicsoneword", "click Pack_paid_general_1");
            Assert.Equal("PackSelectionScene", Play.Scene);
            Assert.True(Play.Find("Pack_paid_general_1").transform.Find("Image").gameObject.activeSelf);

            IAPManager.isPackBought = true;
            IAPManager.inAppId = "buyhintsfor10";
            Play.Run("wait 0.1", "click Pack_paid_general_1");
            Assert.Equal("PackSelectionScene", Play.Scene);
            Assert.True(IAPManager.isPackBought);

            IAPManager.inAppId = "paidpack1";
            Play.Run("wait 0.1");
            Assert.False(Play.Find("Pack_paid_general_1").transform.Find("Image").gameObject.activeSelf);
            Assert.False(IAPManager.isPackBought);
            Assert.Equal(string.Empty, IAPManager.inAppId);
            Play.Run("click Pack_paid_general_1");
            Assert.Equal("LevelSelectionScene", Play.Scene);
            Assert.Equal("paid", UIManager_PackSelection.currentGameModeSelected);
            Assert.True(Play.CanClick("Level_1"));
        }
    }
}
