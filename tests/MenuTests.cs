using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithFirstRunDefaultsTitleButtonsAndMusic()
    {
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
        Assert.Equal(0, Coins);
        Assert.Equal("1000000000000000000000000", PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));

        string output = Run("wait 5");

        Assert.Contains("[sound] MenuMusic plays", output);
        Assert.Equal(1f, Obj("TitleParking").GetComponent<Image>().fillAmount);
        Assert.True(Obj("MenuUI").activeSelf);
        Assert.Equal(1f, Obj("RateUsBtn").transform.localScale.x);
        Assert.Equal(-500f, ((RectTransform)Obj("MoreGamesSideBtn").transform).anchoredPosition.x);
        Assert.True(Obj("PlayBtn").GetComponent<PingPong>().enabled);
    }
}
