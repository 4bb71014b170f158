/*
 * Tests the card scene through one shared Scene. They drive it with the same commands the console
 * uses and read back the objects its scripts fill in. The scene, the card database and the card
 * events live in statics for the whole run, so tests run one at a time, and several end by showing
 * card 0 again. Show reaches a card by a relative change and Opponent by repeated random pulls.
 * Part and Contents turn an ability container's children into one short string to compare. Send
 * calls a private message directly where no command reaches it.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    // The scene's statics last for the whole run, as in one play session, so it is built once.
    static readonly Scene scene = new Scene();

    void Show(int id)
    {
        // The command moves by an offset, so the difference is sent: from card 5, Show(2) runs
        // "change -3". The assert fails the test if the command is rejected.
        Assert.True(scene.Run("change " + (id - scene.Player.displayID)));
    }

    // The opponent's card can only be pulled at random, as its button does.
    void Opponent(int id)
    {
        // Each pull lands on a random card, so the number of clicks varies. It returns at once
        // when the opponent already shows id.
        while (scene.Enemy.displayID != id)
            Assert.True(scene.Run("random"));
    }

    GameObject Part(int ability, string name)
    {
        // ability counts from 1, and Find looks only at the container's direct children.
        return scene.Player.abilityContainers[ability - 1].transform.Find(name).gameObject;
    }

    // Calls a script's private message, as the engine does.
    static void Send(object script, string message)
    {
        // Looks only at non-public instance methods; when none matches, GetMethod gives null and
        // the call throws, failing the test.
        script.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(script, null);
    }

    static IEnumerable<Transform> Children(GameObject o)
    {
        // GetComponentsInChildren returns the whole subtree, inactive objects included. Keeping
        // only transforms whose parent is o leaves the direct children in order.
        return o.GetComponentsInChildren<Transform>(true).Where(t => t.parent == o.transform);
    }

    // What an object's children show, one word each: name, sprite or text, and their own children.
    static string Contents(GameObject o)
    {
        // Each child gives its name, then ":sprite" when it has one, ":text" when the text is not
        // empty, ":hidden" when switched off, then its own children in brackets. For example, a
        // Boost reads "Boost[Sign Icon:icon_minus_large Stat Icon:50 Effect
        // Icon:icon_stats_vitality_large]".
        return string.Join(" ", Children(o).Select(t =>
        {
            var shows = t.gameObject.name + (t.GetComponent<SpriteRenderer>()?.sprite is Sprite s ? ":" + s.name : "");
            shows += t.GetComponent<TextMeshPro>()?.text is string text && text != "" ? ":" + text : "";
            shows += t.gameObject.activeSelf ? "" : ":hidden";
            return shows + (Children(t.gameObject).Any() ? "[" + Contents(t.gameObject) + "]" : "");
        }));
    }

    [Fact]
    public void DatabaseHoldsThe34Cards()
    {
        // Card IDs must run 0 to 33 in list order, so cardList[id] is the card with that ID.
        Assert.Equal(Enumerable.Range(0, 34), CharacterCardDatabase.cardList.Select(c => (int)c.cardID));
        var card = CharacterCardDatabase.cardList[33];
        Assert.Equal("Acidil", card.cardName);
        Assert.Equal(Card.Color.Xenno, card.cardColor);
        Assert.Equal("Acidil_Hal Briar", card.cardImage.name);
        Assert.Equal(new uint[] { 6, 81, 87, 8 }, new[] { card.cardDanger, card.cardIntellect, card.cardVitality, card.cardKarma });
        // The last card's first ability holds exactly one condition effect, a ForEachTrick, and
        // its third ability has no resolution list.
        Assert.IsType<ForEachTrick>(card.cardAbility_1.conditionAbilities.Single());
        Assert.True(card.cardAbility_2.passiveORactive);
        Assert.Null(card.cardAbility_3.resolutionAbilities);

        // A second database waking, as when its scene loads again, keeps one copy of each card.
        var again = new GameObject("Card Database").AddComponent<CharacterCardDatabase>();
        Send(again, "Awake");
        Assert.Equal(Enumerable.Range(0, 34), CharacterCardDatabase.cardList.Select(c => (int)c.cardID));
    }

    [Fact]
    public void CardShowsItsFieldsAndRaisesTheSubtypeEventThenCardLoaded()
    {
        // The handlers record the event order and the karma text seen when cardLoaded fires, which
        // shows the stats are written before it. They are removed before asserting so later tests
        // do not add to the list.
        var raised = new List<string>();
        System.Action on = () => raised.Add("subtypeOn"), off = () => raised.Add("subtypeOff");
        System.Action loaded = () => raised.Add("cardLoaded " + scene.Player.karmaText.text);
        DisplayCharacterCard.subtypeOn += on;
        DisplayCharacterCard.subtypeOff += off;
        DisplayCharacterCard.cardLoaded += loaded;
        Show(0);
        Show(2);
        DisplayCharacterCard.subtypeOn -= on;
        DisplayCharacterCard.subtypeOff -= off;
        DisplayCharacterCard.cardLoaded -= loaded;
        Assert.Equal(new[] { "subtypeOn", "cardLoaded 12", "subtypeOff", "cardLoaded 12" }, raised);

        Show(0);
        var p = scene.Player;
        Assert.Equal(new[] { "Agent Lubro", "None", "1", "7", "142", "51%", "12", "Orbitala" },
            new[] { p.nameText, p.subtypeText, p.pointsText, p.dangerText, p.intellectText, p.vitalityText, p.karmaText, p.setText }.Select(t => t.text));
        Assert.Equal("Agent Lubro_Jon Arden", p.spriteRenderer.sprite.name);
        // Color32 converts to Color by dividing each byte by 255, the form the frame's color is
        // compared in.
        Assert.Equal((Color)new Color32(30, 184, 253, 255), p.recoloredObjects[0].GetComponent<SpriteRenderer>().color);
        var card = CharacterCardDatabase.cardList[0];
        // Each container's AbilityObject is given the matching ability of card 0, in order.
        Assert.Equal(new[] { card.cardAbility_1, card.cardAbility_2, card.cardAbility_3, card.cardAbility_4 },
            p.abilityContainers.Select(a => a.GetComponent<AbilityObject>().Container));
    }

    [Fact]
    public void ChangeSteppingBackFromTheFirstCardShowsTheLastWithoutTheOldIcons()
    {
        Show(0);
        // From card 0, a step of -1 wraps to the last card, 33.
        Assert.True(scene.Run("change -1"));
        Assert.Equal(33, scene.Player.displayID);
        Assert.Equal("Acidil", scene.Player.nameText.text);
        Assert.Equal("Arrow:arrows_ALL Arrow:arrows_ME", Contents(Part(1, "Arrows")));
        // Card 33's first ability draws nothing in its Large Panel, so an empty result shows that
        // card 0's icons were removed.
        Assert.Equal("", Contents(Part(1, "Large Panel")));
    }

    [Fact]
    public void ChangeSteppingOnFromTheLastCardWrapsToTheFirst()
    {
        Show(33);
        Assert.True(scene.Run("change 1"));
        Assert.Equal(0, scene.Player.displayID);
        Assert.Equal("Agent Lubro", scene.Player.nameText.text);
    }

    [Fact]
    public void RandomPullsAnOpponentCardAndClearsItsOldIcons()
    {
        for (var i = 0; i < 5; i++)
        {
            Assert.True(scene.Run("random"));
            var enemy = scene.Enemy;
            var card = CharacterCardDatabase.cardList[enemy.displayID];
            Assert.InRange(enemy.displayID, 0, 33);
            Assert.Equal(card.cardName, enemy.nameText.text);
            var lists = new[] { card.cardAbility_1, card.cardAbility_2, card.cardAbility_3, card.cardAbility_4 }
                .Sum(a => (a.conditionAbilities != null ? 1 : 0) + (a.resolutionAbilities != null ? 1 : 0));
            // One Arrow is expected per non-null list across the four abilities. The count
            // includes inactive objects, so arrows that were only hidden from an earlier card
            // would still be counted.
            Assert.Equal(lists, enemy.gameObject.GetComponentsInChildren<Transform>(true).Count(t => t.gameObject.name == "Arrow"));
        }
    }

    [Fact]
    public void AbilityPanelShowsItsKindArrowsIconsSignsAndNumbers()
    {
        Show(33);
        Assert.Equal("active_panel", Part(2, "Panel").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("active_panel_top", Part(2, "Panel Top").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Arrow:arrows_ME Arrow:arrows_OPP", Contents(Part(2, "Arrows")));
        Assert.Equal("Icon:icon_prophet_Any_small", Contents(Part(2, "Upper Panel")));
        Assert.Equal("Boost[Sign Icon:icon_minus_large Stat Icon:50 Effect Icon:icon_stats_vitality_large]", Contents(Part(2, "Lower Panel")));
    }

    /// <summary>
    /// Each row names a card and ability, the expected panel and top sprites, the arrows, and
    /// whether the Upper Panel aligns its icons to the left.
    /// </summary>
    [Theory]
    [InlineData(0, 2, "empty_panel", "empty_panel_top", "", false)]
    [InlineData(0, 1, "passive_panel", "passive_panel_top", "Arrow:arrows_OPP", false)]
    [InlineData(6, 1, "modifier_panel", "modifier_panel_top", "Arrow:arrows_ME Arrow:arrows_ME", true)]
    [InlineData(14, 2, "flash_panel", "flash_panel_top", "Arrow:arrows_OPP Arrow:arrows_ME", false)]
    [InlineData(27, 2, "multi_panel", "whenever_panel_top", "Arrow:arrows_ME Arrow:arrows_ME", false)]
    [InlineData(9, 1, "active_panel", "condition_panel_top", "Arrow:arrows_ME Arrow:arrows_ME", false)]
    [InlineData(8, 1, "single_panel", "single_panel_top", "Arrow:arrows_ME", false)]
    public void PanelKindFollowsTheAbilityLists(int id, int ability, string panel, string top, string arrows, bool leftAligned)
    {
        Show(id);
        Assert.Equal(panel, Part(ability, "Panel").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(top, Part(ability, "Panel Top").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(arrows, Contents(Part(ability, "Arrows")));
        Assert.Equal(leftAligned ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter, Part(ability, "Upper Panel").GetComponent<HorizontalLayoutGroup>().childAlignment);
    }

    [Fact]
    public void PanelWithAMissingListDrawsOnlyTheArrowsOfTheListItHas()
    {
        // Hand-built containers, each missing a list, drawn straight into the player's second
        // ability without a click.
        var containers = new[]
        {
            new CardAbilityContainer { conditionAbilities = new List<AbilityEffect> { new Win() } },
            new CardAbilityContainer { conditionAbilities = new List<AbilityEffect> { new HaveCard() } },
            new CardAbilityContainer { passiveORactive = true },
            new CardAbilityContainer { passiveORactive = true, conditionAbilities = new List<AbilityEffect> { new Win() } },
        };
        foreach (var container in containers)
        {
            // Show(0) first puts card 0's own drawing back, so each container starts from the same
            // state; the Show(0) after the loop does the same for later tests.
            Show(0);
            var ability = scene.Player.abilityContainers[1].GetComponent<AbilityObject>();
            ability.Container = container;
            ability.DrawAbilityContainer();
            // An arrow appears only for a condition list, since no container here holds a
            // resolution list, and no effect icon is expected in any panel.
            Assert.Equal(container.conditionAbilities == null ? "" : "Arrow:arrows_ME", Contents(Part(2, "Arrows")));
            Assert.Equal("", Contents(Part(2, "Large Panel")) + Contents(Part(2, "Upper Panel")) + Contents(Part(2, "Lower Panel")));
        }
        Show(0);
    }

    /// <summary>
    /// Each row picks a card, an ability and one of its three panels, and gives the Contents string
    /// that panel must show.
    /// </summary>
    [Theory]
    [InlineData(24, 1, "Lower Panel", "Boost[Sign Icon:icon_plus_large Stat Icon:40 Effect Icon:icon_stats_intellect_large]")]
    [InlineData(31, 3, "Upper Panel", "Icon:icon_minus_large NSubtype[Number Icon:2 Subtype Icon:Bot Background:icon_bg_subtype]")]
    [InlineData(2, 2, "Upper Panel", "Icon:icon_minus_large Subtype:Kop[Background:icon_bg_subtype]")]
    [InlineData(16, 2, "Large Panel", "SummonSubtype[Stat Icon:Kop]")]
    [InlineData(31, 1, "Upper Panel", "ForEachChampion[Subtype Text:Bot]")]
    [InlineData(19, 1, "Upper Panel", "Boost[Sign Icon:icon_x Stat Icon:hidden Effect Icon:icon_champion_guardian_small]")]
    [InlineData(33, 1, "Upper Panel", "Boost[Sign Icon:icon_x Stat Icon:hidden Effect Icon:icon_card_trick_small]")]
    [InlineData(12, 1, "Upper Panel", "Icon:icon_minus_large Icon:icon_champion_any_small")]
    [InlineData(27, 2, "Upper Panel", "Icon:icon_card_trick_small")]
    [InlineData(0, 1, "Large Panel", "Icon:icon_isolation_large")]
    public void EffectDrawsItsIcons(int id, int ability, string panel, string contents)
    {
        Show(id);
        Assert.Equal(contents, Contents(Part(ability, panel)));
    }

    [Fact]
    public void EveryCardDrawsWithEverySpriteItLoads()
    {
        for (var id = 0; id < 34; id++)
        {
            Show(id);
            // Only active objects count, since hidden icons and badges may have no sprite. Art and
            // Rarity Badge are the renderers checked outside the ability containers.
            var renderers = scene.Player.abilityContainers.SelectMany(a => a.GetComponentsInChildren<SpriteRenderer>(false))
                .Concat(scene.Player.gameObject.GetComponentsInChildren<SpriteRenderer>(false).Where(r => r.gameObject.name == "Art" || r.gameObject.name == "Rarity Badge"));
            Assert.All(renderers, r => Assert.NotNull(r.sprite));
        }
    }

    [Fact]
    public void StatBadgesShowTheCardsRarityBands()
    {
        Show(0);
        var badges = new[] { scene.Player.dangerText, scene.Player.intellectText, scene.Player.vitalityText, scene.Player.karmaText }
            .Select(t => t.transform.Find("Rarity Badge").gameObject);
        // Card 0 shows 7, 142, 51% and 12. By the band edges tested below, 51% is under the 68%
        // where vitality's first band starts, so its badge is hidden, while the other three each
        // reach their first band.
        Assert.Equal(new[] { "rarity1", "rarity1", "hidden", "rarity1" },
            badges.Select(b => b.activeSelf ? b.GetComponent<SpriteRenderer>().sprite.name : "hidden"));
    }

    [Fact]
    public void DestroyedStatBadgeNoLongerAnswersCardLoaded()
    {
        // Built outside the scene and woken by hand, so it is the only badge involved. After
        // Destroy sends OnDestroy, loading a card must leave its sprite unset.
        var stat = new GameObject("Danger");
        var rarity = stat.AddComponent<ShowStatsRarity>();
        rarity.statsText = stat.AddComponent<TextMeshPro>();
        rarity.statsText.text = "7";
        rarity.targetObject = stat;
        rarity.targetRenderer = stat.AddComponent<SpriteRenderer>();
        Send(rarity, "Awake");
        Object.Destroy(stat);
        Show(0);
        Assert.Null(rarity.targetRenderer.sprite);
    }

    [Theory]
    [InlineData("Danger", "5", "hidden", "6", "rarity1")]
    [InlineData("Danger", "8", "rarity1", "9", "rarity2")]
    [InlineData("Danger", "14", "rarity2", "15", "rarity3")]
    [InlineData("Intellect", "119", "hidden", "120", "rarity1")]
    [InlineData("Intellect", "159", "rarity1", "160", "rarity2")]
    [InlineData("Intellect", "299", "rarity2", "300", "rarity3")]
    [InlineData("Vitality", "67%", "hidden", "68%", "rarity1")]
    [InlineData("Vitality", "88%", "rarity1", "89%", "rarity2")]
    [InlineData("Vitality", "99%", "rarity2", "100%", "rarity3")]
    [InlineData("Karma", "11", "hidden", "12", "rarity1")]
    [InlineData("Karma", "16", "rarity1", "17", "rarity2")]
    [InlineData("Karma", "29", "rarity2", "30", "rarity3")]
    public void StatBandEdges(string stat, string below, string belowShows, string edge, string edgeShows)
    {
        // The text is set directly and the check sent by hand, without loading a card. Each row
        // tries the value just under a band edge and the edge itself, e.g. danger 8 shows rarity1
        // and 9 shows rarity2.
        var text = scene.Player.transform.Find(stat).GetComponent<TextMeshPro>();
        var badge = text.transform.Find("Rarity Badge").gameObject;
        foreach (var (value, shows) in new[] { (below, belowShows), (edge, edgeShows) })
        {
            text.text = value;
            Send(text.GetComponent<ShowStatsRarity>(), "CheckValueRange");
            Assert.Equal(shows, badge.activeSelf ? badge.GetComponent<SpriteRenderer>().sprite.name : "hidden");
        }
        // Loading card 0 again replaces the stat texts this test wrote.
        Show(0);
    }

    [Fact]
    public void CommonCardShowsTwoRarityPins()
    {
        Show(5);
        Assert.Equal(2, Children(scene.Player.transform.Find("Rarity").Find("Pins").gameObject).Count());
    }

    [Fact]
    public void SurplusRarityPinsGoOneAFrame()
    {
        var pins = scene.Player.transform.Find("Rarity").Find("Pins");
        var pin = Children(pins.gameObject).First().gameObject;
        // The pins already shown plus two copies make four, and each Frame removes one surplus pin
        // until two remain.
        Object.Instantiate(pin, pins);
        Object.Instantiate(pin, pins);
        Assert.Equal(4, Children(pins.gameObject).Count());
        scene.Frame();
        Assert.Equal(3, Children(pins.gameObject).Count());
        scene.Frame();
        Assert.Equal(2, Children(pins.gameObject).Count());
    }

    [Fact]
    public void SubtypeBadgeIsScaledToZeroWithoutASubtype()
    {
        // Card 0 has no subtype, so its badge is scaled to zero; card 2 has one, and the badge
        // returns to full scale.
        var badge = scene.Player.subtypeText.transform.Find("Subtype Badge");
        Show(0);
        Assert.Equal(new Vector3(0, 0, 0), badge.localScale);
        Show(2);
        Assert.Equal(new Vector3(1, 1, 1), badge.localScale);
    }

    [Fact]
    public void CompareShowsWhoWinsTheStat()
    {
        Show(0);
        Opponent(1);
        // Select runs lazily, so the four commands are carried out in order while Assert.Equal
        // reads the results; a rejected command would show as "unknown".
        var results = new[] { "compare 1", "compare 2", "compare 3", "compare 4" }
            .Select(c => scene.Run(c) ? scene.Comparison.ResultTextfield.text : "unknown");
        Assert.Equal(new[] { "Draw!", "You Lose!", "You Lose!", "You Win!" }, results);
    }

    [Fact]
    public void CompareAnyRepeatsTheLastComparison()
    {
        Show(0);
        Opponent(1);
        scene.Run("compare 4");
        scene.Run("change 1");
        // compare 0 repeats the last stat, 4, against the player's new card, and the expected
        // result is still a win.
        scene.Run("compare 0");
        Assert.Equal("You Win!", scene.Comparison.ResultTextfield.text);
    }

    [Fact]
    public void AbilityTextBackgroundFollowsTheLabelWidth()
    {
        var label = scene.Player.transform.Find("Ability Label");
        ((RectTransform)label).rect = new Rect(0, 0, 2, 0.5f);
        scene.Frame();
        Assert.Equal(new Vector2(2.25f, 0.5f), label.Find("Background").GetComponent<SpriteRenderer>().size);
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAsksForASelection()
    {
        var text = scene.Dropdown.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        // "select 1 2" sets the dropdown without a placeholder to 1 and the one with it to 2. A -1
        // on the placeholder dropdown means nothing is chosen.
        Assert.True(scene.Run("select 1 2"));
        Assert.Equal("Selected values:\n1 - 2", text.text);
        Assert.True(scene.Run("select 0 -1"));
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
