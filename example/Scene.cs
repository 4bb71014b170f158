/*
 * The host's part of the card scene: it builds the objects that the scene file would hold, calls
 * Awake, Start and Update on their scripts as the engine does, turns typed commands into the
 * buttons' clicks and prints what the screen shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Owns every scene object it builds and plays the engine's part. The constructor wires the
/// objects, then sends Awake, Start and one Update. Each accepted command is followed by one more
/// Update, so scripts have finished a frame before Screen reads them.
/// </summary>
class Scene
{
    /// <summary>
    /// Each form takes exactly the count of numbers shown. Run matches on the verb together with
    /// that count, so "change" alone or "select 1" is rejected.
    /// </summary>
    public const string Commands = "Commands: change N | random | compare N | select A B";

    public readonly DisplayCharacterCard Player;
    public readonly DisplayCharacterCard Enemy;
    public readonly StatsComparison Comparison;
    public readonly DropdownSample Dropdown;

    /// <summary>
    /// Only objects listed here get messages from Send and appear in Screen. Index 0 is the card
    /// database: it is added first so it receives Awake before any card script, and Screen skips
    /// it.
    /// </summary>
    private readonly List<GameObject> roots = new List<GameObject>();
    private readonly TMP_Dropdown dropdownWithoutPlaceholder;
    private readonly TMP_Dropdown dropdownWithPlaceholder;
    /// <summary>
    /// Loaded once when the Scene is built and shared by the ability containers of both cards; a
    /// null result is handed on as it is.
    /// </summary>
    private readonly SpriteAtlas iconAtlas = Resources.Load<SpriteAtlas>("Graphics/Atlas/Atlas_Effect_Icons");
    private readonly SpriteAtlas arrowAtlas = Resources.Load<SpriteAtlas>("Graphics/Atlas/Atlas_Arrows");
    private readonly SpriteAtlas panelAtlas = Resources.Load<SpriteAtlas>("Graphics/Atlas/Atlas_Panel_Tops");
    /// <summary>
    /// Templates for the icons the ability containers create. They are never added to roots, so
    /// they get no messages and do not appear on screen. Their child names and components are what
    /// each copy carries.
    /// </summary>
    private readonly GameObject arrowPrefab, iconPrefab, subtypePrefab, nSubtypePrefab, boostPrefab;
    private readonly GameObject summonSubtypePrefab, forEachChampionPrefab, pinPrefab;

    public Scene()
    {
        roots.Add(new GameObject("Card Database"));
        roots[0].AddComponent<CharacterCardDatabase>();

        // The child names set here are the ones the tests read back, such as a Boost showing its
        // Sign Icon, Stat Icon and Effect Icon.
        arrowPrefab = Prefab("Arrow", "Card Icon");
        arrowPrefab.AddComponent<SpriteRenderer>();
        iconPrefab = Prefab("Icon", "Card Icon");
        iconPrefab.AddComponent<SpriteRenderer>();
        subtypePrefab = Prefab("Subtype", "Card Icon");
        subtypePrefab.AddComponent<TextMeshPro>();
        Child(subtypePrefab, "Background").AddComponent<SpriteRenderer>();
        nSubtypePrefab = Prefab("NSubtype", "Card Icon");
        Child(nSubtypePrefab, "Number Icon").AddComponent<TextMeshPro>();
        Child(nSubtypePrefab, "Subtype Icon").AddComponent<TextMeshPro>();
        Child(nSubtypePrefab, "Background").AddComponent<SpriteRenderer>();
        boostPrefab = Prefab("Boost", "Card Icon");
        boostPrefab.AddComponent<HorizontalLayoutGroup>();
        Child(boostPrefab, "Sign Icon").AddComponent<SpriteRenderer>();
        Child(boostPrefab, "Stat Icon").AddComponent<TextMeshPro>();
        Child(boostPrefab, "Effect Icon").AddComponent<SpriteRenderer>();
        summonSubtypePrefab = Prefab("SummonSubtype", "Card Icon");
        Child(summonSubtypePrefab, "Stat Icon").AddComponent<TextMeshPro>();
        forEachChampionPrefab = Prefab("ForEachChampion", "Card Icon");
        forEachChampionPrefab.AddComponent<HorizontalLayoutGroup>();
        Child(forEachChampionPrefab, "Subtype Text").AddComponent<TextMeshPro>();
        pinPrefab = Prefab("Pin", "Rarity Pin");

        // The tag and starting displayID differ per card: Player starts on card 0 and Enemy on
        // card 1.
        Player = Card("Player Card", "Player", 0);
        Enemy = Card("Enemy Card", "Enemy Card", 1);

        // The comparison is handed the very text objects the two cards write their stats into, so
        // it compares what the cards currently display.
        var comparison = Root("Stats Comparison");
        Comparison = comparison.AddComponent<StatsComparison>();
        Comparison.MEdangerText = Player.dangerText;
        Comparison.MEintellectText = Player.intellectText;
        Comparison.MEvitalityText = Player.vitalityText;
        Comparison.MEkarmaText = Player.karmaText;
        Comparison.OPPdangerText = Enemy.dangerText;
        Comparison.OPPintellectText = Enemy.intellectText;
        Comparison.OPPvitalityText = Enemy.vitalityText;
        Comparison.OPPkarmaText = Enemy.karmaText;
        Comparison.ResultTextfield = Child(comparison, "Result").AddComponent<TextMeshProUGUI>();

        var sample = Root("Dropdown Sample");
        Dropdown = sample.AddComponent<DropdownSample>();
        dropdownWithoutPlaceholder = Child(sample, "Dropdown").AddComponent<TMP_Dropdown>();
        dropdownWithPlaceholder = Child(sample, "Dropdown With Placeholder").AddComponent<TMP_Dropdown>();
        // Starts with no entry chosen; the tests show that a value of -1 makes the sample ask for
        // a selection instead of printing values.
        dropdownWithPlaceholder.value = -1;
        // These private fields are filled before the Awake below, as a loaded scene would already
        // have them.
        Serialize(Dropdown, "text", Child(sample, "Text").AddComponent<TextMeshProUGUI>());
        Serialize(Dropdown, "dropdownWithoutPlaceholder", dropdownWithoutPlaceholder);
        Serialize(Dropdown, "dropdownWithPlaceholder", dropdownWithPlaceholder);

        // Every Awake finishes before any Start, and both come only after every reference above is
        // set. The first Update then brings the scene to its first shown state.
        Send("Awake");
        Send("Start");
        Frame();
    }

    /// <summary>
    /// Advances one frame. Work spread over frames, such as removing surplus rarity pins one at a
    /// time, needs repeated calls.
    /// </summary>
    public void Frame()
    {
        Send("Update");
    }

    // Carries out one typed command as the click it stands for; false when the command is unknown.
    public bool Run(string command)
    {
        // For example, "change -1" gives the words ["change", "-1"] and the numbers [-1], so the
        // switch key is "change 1". "change x" gives a null number and is rejected, and an empty
        // or blank line gives no words.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var numbers = words.Skip(1).Select(w => int.TryParse(w, out var n) ? n : (int?)null).ToArray();
        if (numbers.Contains(null) || words.Length == 0)
            return false;
        // The key joins the verb and the count of numbers, so an extra or missing number falls to
        // default.
        switch (words[0] + " " + numbers.Length)
        {
            case "change 1":
                // .Value cannot throw here, because every null number was rejected above.
                Player.ChangeCard(numbers[0].Value);
                break;
            case "random 0":
                Enemy.PullRandomCard();
                break;
            case "compare 1":
                Comparison.CompareStat(numbers[0].Value);
                break;
            case "select 2":
                // Both values are set before the click, so the sample reads them as a pair;
                // "select 1 2" shows "Selected values:\n1 - 2".
                dropdownWithoutPlaceholder.value = numbers[0].Value;
                dropdownWithPlaceholder.value = numbers[1].Value;
                Dropdown.OnButtonClick();
                break;
            default:
                return false;
        }
        // Runs Update after the click so that scripts reacting in Update have done so before
        // Screen is read. Unknown commands return before this and cost no frame.
        Frame();
        return true;
    }

    /// <summary>
    /// Prints one line per object under each shown root, inactive ones included, indented two
    /// spaces per parent. Each line lists the object's text, dropdown value, sprite, tint and size,
    /// and marks hidden objects.
    /// </summary>
    public string Screen()
    {
        var lines = new List<string>();
        foreach (var root in roots.Skip(1))
        {
            foreach (var t in root.GetComponentsInChildren<Transform>(true))
            {
                var shows = new List<string>();
                var depth = 0;
                // Depth counts every parent up to the top, so a root sits at 0 and the Panel
                // inside a card's Ability 1 sits at 2.
                for (var p = t.parent; p != null; p = p.parent)
                    depth++;
                // A TextMeshPro text wins over a TextMeshProUGUI on the same object. Line breaks
                // print as \n so each object stays on one line.
                var text = t.GetComponent<TextMeshPro>()?.text ?? t.GetComponent<TextMeshProUGUI>()?.text;
                if (text != null)
                    shows.Add("\"" + text.Replace("\n", "\\n") + "\"");
                if (t.GetComponent<TMP_Dropdown>() != null)
                    shows.Add("value " + t.GetComponent<TMP_Dropdown>().value);
                var renderer = t.GetComponent<SpriteRenderer>();
                if (renderer != null)
                {
                    shows.Add(renderer.sprite != null ? "sprite " + renderer.sprite.name : "no sprite");
                    var c = renderer.color;
                    // White is not reported and alpha is ignored; the Player frame's Color32(30,
                    // 184, 253) prints as "tint 30,184,253".
                    if (c.r < 1 || c.g < 1 || c.b < 1)
                        shows.Add($"tint {Math.Round(c.r * 255)},{Math.Round(c.g * 255)},{Math.Round(c.b * 255)}");
                    // A zero size means none was set, so it is left out.
                    if (renderer.size.x != 0 || renderer.size.y != 0)
                        shows.Add($"size {renderer.size.x} x {renderer.size.y}");
                }
                // Counts as hidden both when switched off and when scaled to zero width, as the
                // subtype badge is for a card without a subtype.
                if (!t.gameObject.activeSelf || t.localScale.x == 0)
                    shows.Add("hidden");
                lines.Add(new string(' ', depth * 2) + t.gameObject.name + (shows.Any() ? ": " + string.Join(", ", shows) : ""));
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// The child names here are the ones the tests look up with Find, so renaming one breaks those
    /// lookups. Most parts are plain children of the card root; each badge sits under the text it
    /// belongs to, and the pins sit under Rarity.
    /// </summary>
    private DisplayCharacterCard Card(string name, string tag, int displayID)
    {
        var root = Root(name);
        root.tag = tag;
        var card = root.AddComponent<DisplayCharacterCard>();
        card.displayID = displayID;
        card.nameText = Child(root, "Name").AddComponent<TextMeshPro>();
        card.subtypeText = Child(root, "Subtype").AddComponent<TextMeshPro>();
        var badge = Child(card.subtypeText.gameObject, "Subtype Badge");
        badge.AddComponent<SpriteRenderer>();
        // The OnOffObject sits on the subtype text and is given the badge under it to switch.
        var onOff = card.subtypeText.gameObject.AddComponent<OnOffObject>();
        onOff.subtypeText = card.subtypeText;
        onOff.targetObject = badge;
        card.pointsText = Child(root, "Points").AddComponent<TextMeshPro>();
        card.setText = Child(root, "Set").AddComponent<TextMeshPro>();
        // Stat texts are created in the order danger, intellect, vitality, karma, each with its
        // own rarity badge.
        card.dangerText = Stat(root, ShowStatsRarity.CardStat.Danger);
        card.intellectText = Stat(root, ShowStatsRarity.CardStat.Intellect);
        card.vitalityText = Stat(root, ShowStatsRarity.CardStat.Vitality);
        card.karmaText = Stat(root, ShowStatsRarity.CardStat.Karma);
        card.spriteRenderer = Child(root, "Art").AddComponent<SpriteRenderer>();
        var frame = Child(root, "Frame");
        frame.AddComponent<SpriteRenderer>();
        card.recoloredObjects = new[] { frame };
        // Four containers, named Ability 1 to Ability 4, one for each ability a card holds.
        card.abilityContainers = Enumerable.Range(1, 4).Select(i => Ability(root, "Ability " + i)).ToArray();

        var label = Child(root, "Ability Label");
        label.AddComponent<TextMeshPro>().text = "Ability";
        ((RectTransform)label.transform).rect = new Rect(0, 0, 1.5f, 0.5f);
        var resize = label.AddComponent<ResizeAbilityText>();
        Serialize(resize, "RectTransform", label.GetComponent<RectTransform>());
        Serialize(resize, "ResizedSpriteRenderer", Child(label, "Background").AddComponent<SpriteRenderer>());
        Serialize(resize, "SelectedTextMesh", label.GetComponent<TextMeshPro>());

        // SetRarityPins holds the template pin; a common card ends with two pins.
        var pins = Child(Child(root, "Rarity"), "Pins").AddComponent<SetRarityPins>();
        pins.pinPrefab = pinPrefab;
        return card;
    }

    private TextMeshPro Stat(GameObject card, ShowStatsRarity.CardStat stat)
    {
        var text = Child(card, stat.ToString()).AddComponent<TextMeshPro>();
        // Vitality is shown as a percentage, so its starting text carries a % sign like the card
        // values, e.g. "51%".
        text.text = stat == ShowStatsRarity.CardStat.Vitality ? "0%" : "0";
        var rarity = text.gameObject.AddComponent<ShowStatsRarity>();
        rarity.statsText = text;
        rarity.selectedStat = stat;
        rarity.targetObject = Child(text.gameObject, "Rarity Badge");
        rarity.targetRenderer = rarity.targetObject.AddComponent<SpriteRenderer>();
        return text;
    }

    /// <summary>
    /// Panel and Panel Top each get a sprite changer that sets their panel sprites. The three
    /// layout panels receive the drawn icons, and the atlases and prefabs are shared by all eight
    /// containers.
    /// </summary>
    private GameObject Ability(GameObject card, string name)
    {
        var container = Child(card, name);
        var ability = container.AddComponent<AbilityObject>();
        ability.AbilitySpriteObject = Child(container, "Panel");
        ability.AbilitySpriteObject.AddComponent<SpriteRenderer>();
        ability.AbilitySpriteObject.AddComponent<AbilitySpriteChanger>();
        ability.AbilityTopSpriteObject = Child(container, "Panel Top");
        ability.AbilityTopSpriteObject.AddComponent<SpriteRenderer>();
        ability.AbilityTopSpriteObject.AddComponent<AbilityTopSpriteChanger>().PanelAtlas = panelAtlas;
        ability.ArrowsPanel = Child(container, "Arrows");
        ability.LargePanel = Child(container, "Large Panel");
        ability.UpperPanel = Child(container, "Upper Panel");
        ability.LowerPanel = Child(container, "Lower Panel");
        foreach (var panel in new[] { ability.LargePanel, ability.UpperPanel, ability.LowerPanel })
            panel.AddComponent<HorizontalLayoutGroup>();
        ability.IconAtlas = iconAtlas;
        ability.ArrowAtlas = arrowAtlas;
        ability.ArrowPrefab = arrowPrefab;
        ability.IconPrefab = iconPrefab;
        ability.SubtypePrefab = subtypePrefab;
        ability.NSubtypePrefab = nSubtypePrefab;
        ability.BoostPrefab = boostPrefab;
        ability.SummonSubtypePrefab = summonSubtypePrefab;
        ability.ForEachChampionPrefab = forEachChampionPrefab;
        return container;
    }

    /// <summary>
    /// Objects made here get messages and are printed; a Child is reached only through its root.
    /// </summary>
    private GameObject Root(string name)
    {
        roots.Add(new GameObject(name));
        return roots.Last();
    }

    /// <summary>
    /// Not added to roots, so a prefab receives no Awake, Start or Update.
    /// </summary>
    private static GameObject Prefab(string name, string tag)
    {
        return new GameObject(name) { tag = tag };
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // Sets a private [SerializeField] field, as the engine's scene loader does.
    private static void Serialize(object target, string field, object value)
    {
        // GetField finds non-public fields declared on the target's own type only, not a base
        // class's private ones. A wrong name gives null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    // Calls the named message on every script of the active objects, as the engine does.
    private void Send(string message)
    {
        // The list is copied first, so scripts that add or destroy objects during the message do
        // not disturb the loop. Inactive objects and everything under them are skipped. GetMethod
        // with no parameter types finds only a parameterless method, and a script without the
        // message is passed over.
        foreach (var script in roots.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(false)).ToArray())
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
        }
    }
}
