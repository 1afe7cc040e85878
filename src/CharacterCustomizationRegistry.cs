/*
 * Holds the customization item tables and the player's owned and equipped items. Prices live in
 * static in-memory tables that Init rebuilds. Purchase flags and equipped indices persist through
 * PlayerPrefs under keys built from the slot name and index. The menu's browsed index per slot
 * lives only in MenuSelectedItems, which Init seeds from the equipped items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Price and percent pair for one item index within a slot.
/// </summary>
public class CharacterCustomizationItemInfo
{
    public float Price { get; private set; }
    public float Percent { get; private set; }

    public CharacterCustomizationItemInfo(float price, float percent)
    {
        this.Price = price;
        this.Percent = percent;
    }
}

public class CharacterCustomizationRegistry
{
    /// <summary>
    /// Keys are built from these prefixes plus the enum name, as "ACTIVEHelmet" or, with an index,
    /// "PURCHASEDSword3".
    /// </summary>
    private const string ACTIVE = "ACTIVE";
    private const string PURCHASED = "PURCHASED";
    /// <summary>
    /// Keyed by slot; the array position is the item index used in every other method.
    /// </summary>
    public static Dictionary<CharacterCustomizationTypes, CharacterCustomizationItemInfo[]> ItemsInfo;
    public static Dictionary<CharacterCustomizationTypes, int> MenuSelectedItems;

    public static void Init()
    {
        // A fresh dictionary each call keeps the Add calls below from throwing on a repeated Init.
        ItemsInfo = new Dictionary<CharacterCustomizationTypes, CharacterCustomizationItemInfo[]>();

        // Slot sizes: Helmet 5, Arms 4, Legs 4, Sword 6 items, each with a free first item.
        ItemsInfo.Add(CharacterCustomizationTypes.Helmet, new[]
        {
            new CharacterCustomizationItemInfo(0, 0),
            new CharacterCustomizationItemInfo(7, 15),
            new CharacterCustomizationItemInfo(22, 25),
            new CharacterCustomizationItemInfo(50, 55),
            new CharacterCustomizationItemInfo(110, 100)
        });

        ItemsInfo.Add(CharacterCustomizationTypes.Arms, new[]
        {
            new CharacterCustomizationItemInfo(0, 0),
            new CharacterCustomizationItemInfo(5, 15),
            new CharacterCustomizationItemInfo(27, 25),
            new CharacterCustomizationItemInfo(65, 55),
        });

        ItemsInfo.Add(CharacterCustomizationTypes.Legs, new[]
        {
            new CharacterCustomizationItemInfo(0, 0),
            new CharacterCustomizationItemInfo(9, 15),
            new CharacterCustomizationItemInfo(23, 25),
            new CharacterCustomizationItemInfo(35, 55),
        });

        ItemsInfo.Add(CharacterCustomizationTypes.Sword, new[]
        {
            new CharacterCustomizationItemInfo(0, 0),
            new CharacterCustomizationItemInfo(10, 15),
            new CharacterCustomizationItemInfo(25, 25),
            new CharacterCustomizationItemInfo(50, 55),
            new CharacterCustomizationItemInfo(90, 100),
            new CharacterCustomizationItemInfo(150, 100),
        });

        // Marks the free first item owned on every Init, so the default equipped index 0 always
        // counts as purchased.
        PurchaseItem(CharacterCustomizationTypes.Helmet, 0);
        PurchaseItem(CharacterCustomizationTypes.Legs, 0);
        PurchaseItem(CharacterCustomizationTypes.Arms, 0);
        PurchaseItem(CharacterCustomizationTypes.Sword, 0);

        // Browsing starts on the equipped item of each slot.
        MenuSelectedItems = new Dictionary<CharacterCustomizationTypes, int>();
        MenuSelectedItems.Add(CharacterCustomizationTypes.Arms, GetActiveItemIndex(CharacterCustomizationTypes.Arms));
        MenuSelectedItems.Add(CharacterCustomizationTypes.Helmet, GetActiveItemIndex(CharacterCustomizationTypes.Helmet));
        MenuSelectedItems.Add(CharacterCustomizationTypes.Legs, GetActiveItemIndex(CharacterCustomizationTypes.Legs));
        MenuSelectedItems.Add(CharacterCustomizationTypes.Sword, GetActiveItemIndex(CharacterCustomizationTypes.Sword));
    }

    public static int GetMenuSelectedItemIndex(CharacterCustomizationTypes itemType)
    {
        // Lazy setup for callers that ask before any Init.
        if (MenuSelectedItems == null)
        {
            Init();
        }
        return MenuSelectedItems[itemType];
    }

    /// <summary>
    /// Has no lazy setup, so Init must have run; a slot missing from the dictionary is added
    /// instead of throwing.
    /// </summary>
    public static void SetMenuSelectedIndex(CharacterCustomizationTypes itemType, int index)
    {
        MenuSelectedItems[itemType] = index;
    }

    public static int GetActiveItemIndex(CharacterCustomizationTypes itemType)
    {
        // With no stored value, the slot falls back to item 0.
        return PlayerPrefs.GetInt(ACTIVE + itemType, 0);
    }

    public static void SetActiveItemIndex(CharacterCustomizationTypes itemType, int index)
    {
        PlayerPrefs.SetInt(ACTIVE + itemType, index);
    }

    public static bool GetIsItemPurchased(CharacterCustomizationTypes itemType, int index)
    {
        return PlayerPrefsX.GetBool(PURCHASED + itemType + index, false);
    }

    public static void PurchaseItem(CharacterCustomizationTypes itemType, int index)
    {
        PlayerPrefsX.SetBool(PURCHASED + itemType + index, true);
    }

    public static void SetItemNotPurchased(CharacterCustomizationTypes itemType, int index)
    {
        PlayerPrefsX.SetBool(PURCHASED + itemType + index, false);
    }

    /// <summary>
    /// An index outside the slot's array throws an IndexOutOfRangeException; callers keep indices
    /// within the range from GetItemCount.
    /// </summary>
    public static CharacterCustomizationItemInfo GetItemInfo(CharacterCustomizationTypes itemType, int index)
    {
        return ItemsInfo[itemType][index];
    }

    public static int GetItemCount(CharacterCustomizationTypes itemType)
    {
        return ItemsInfo[itemType].Length;
    }

    /// <summary>
    /// Adds the equipped indices of the three armor slots and leaves out Sword; with Arms 2, Helmet
    /// 4 and Legs 1 the stat is 7, and the highest possible is 4+4+3=11.
    /// </summary>
    public static int GetArmorStat()
    {
        return GetActiveItemIndex(CharacterCustomizationTypes.Arms) +
               GetActiveItemIndex(CharacterCustomizationTypes.Helmet) +
               GetActiveItemIndex(CharacterCustomizationTypes.Legs);
    }
}
