/*
 * Checks the hover and details panels that ItemJob.ShowPanels builds for an item shown against
 * what a new hero is wearing. Show equips the worn item first, so the panels have something to
 * compare with. It returns the hover panel first and the details panel second. Texts collects
 * every TextMeshProUGUI under a panel, inactive ones included, keyed by object name, and the tests
 * compare them as exact rich-text strings.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ItemPanelTests
{
    private static GameObject[] Show(string itemId, string wornId, bool buy = false)
    {
        Valkyrie hero = GearJob.NewHero();
        hero.EquippedGear.EquipItem(DynamicDataManager.Instance.LootManager.GetCopyOfItem(wornId) as Equipment);
        return ItemJob.ShowPanels(DynamicDataManager.Instance.LootManager.GetCopyOfItem(itemId), hero, buy);
    }

    private static Dictionary<string, string> Texts(GameObject panel)
    {
        // ToDictionary throws on a repeated key, so every text object under a panel needs its own
        // name.
        return panel.GetComponentsInChildren<TextMeshProUGUI>(true).ToDictionary(t => t.name, t => t.text);
    }

    [Fact]
    public void BothPanelsShowAnArmourAgainstTheWornOne()
    {
        TestGame.Start();
        GameObject[] panels = Show("ChainHauberk", "LeatherJerkin");
        Dictionary<string, string> hover = Texts(panels[0]);
        Dictionary<string, string> details = Texts(panels[1]);

        Assert.Equal("<color=#0070dd>Chain Hauberk</color>", hover["EquippedItemName"]);
        // The hover value line puts the number between a stat sprite and the durability, which is
        // 40/40 for a new copy.
        Assert.Equal("<sprite name=\"defIcon\"> <color=#4a9db5>9</color>    <sprite name=\"durabilityIcon\"> 40/40", hover["EquippedValueText"]);
        Assert.Equal("<color=#cc0000>-1 Evasion</color>\n<color=#4a9db5>Resists Slashing</color>", details["EquippedItemDetails"]);
        Assert.Equal("Average Selling Price: 75 c\nGear Value: 75 c", hover["EquippedItemCost"]);
        Assert.Equal("75 c", details["CostText"]);
        // ItemIconDef is active on the details panel for an armour.
        Assert.True(panels[1].transform.Find("ItemIconDef").gameObject.activeSelf);
    }

    /// <summary>
    /// A value better than the worn item's is coloured #4a9db5, a worse one #cc0000, and an equal
    /// pair is left plain, for armour, weapons and shields alike.
    /// </summary>
    [Theory]
    [InlineData("ChainHauberk", "LeatherJerkin", "<color=#4a9db5>9</color>")]
    [InlineData("LeatherJerkin", "ChainHauberk", "<color=#cc0000>5</color>")]
    [InlineData("LeatherJerkin", "LeatherJerkin", "5")]
    [InlineData("WingedSpear", "TrainingSpear", "<color=#4a9db5>9</color>")]
    [InlineData("TrainingSpear", "WingedSpear", "<color=#cc0000>4</color>")]
    [InlineData("TrainingSpear", "TrainingSpear", "4")]
    [InlineData("IronBuckler", "OakShield", "<color=#4a9db5>6</color>")]
    [InlineData("OakShield", "IronBuckler", "<color=#cc0000>4</color>")]
    [InlineData("OakShield", "OakShield", "4")]
    public void ValuesAreColouredAgainstTheWornItem(string itemId, string wornId, string value)
    {
        TestGame.Start();
        GameObject[] panels = Show(itemId, wornId);
        // In the hover text the value sits after a sprite tag's closing > and before four spaces
        // and the next tag, so this wrapping matches both plain and coloured values.
        Assert.Contains("> " + value + "    <", Texts(panels[0])["EquippedValueText"]);
        Assert.Equal(value, Texts(panels[1])["EquippedValueText"]);
    }

    [Fact]
    public void SellingPaysLessThanBuyingAndWearLowersTheValue()
    {
        TestGame.Start();
        Equipment spear = DynamicDataManager.Instance.LootManager.GetCopyOfItem("WingedSpear") as Equipment;
        spear.TakeDamage(15f);
        // After 15 damage the base cost stays 60 to sell and 120 to buy, while the cost with wear
        // halves to 30 and 60.
        Assert.Equal(new[] { 60, 120, 30, 60 }, new[] { spear.GetBaseCost(true), spear.GetBaseCost(false), spear.GetCost(true, true), spear.GetCost(false, true) });
        // With buy set, the labels switch to Average Price and Item Cost, and the panel shows the
        // buying price of an undamaged copy.
        Assert.Equal("Average Price: 120 c\nItem Cost: 120 c", Texts(Show("WingedSpear", "TrainingSpear", true)[0])["EquippedItemCost"]);
    }

    [Fact]
    public void ANullItemBlanksTheDetailsPanel()
    {
        TestGame.Start();
        GameObject panel = Show("WingedSpear", "TrainingSpear")[1];
        panel.GetComponent<ItemDescriptionDetailsComponent>().SetItem(null, null);
        foreach (KeyValuePair<string, string> text in Texts(panel))
        {
            // Every text is cleared except the header, which keeps Description.
            Assert.Equal(text.Key == "DescriptionHeader" ? "Description" : "", text.Value);
        }
        Assert.False(panel.transform.Find("ItemIconAtk").gameObject.activeSelf);
        Assert.False(panel.transform.Find("ItemGraphic").Find("Icon").gameObject.activeSelf);
    }
}
