using UnityEngine;

/// <summary>
/// The hero's preview: for each item type, shows the item selected in the shop menu and hides the
/// others of that type.
/// </summary>
public class CharacterCustomizationVisuals : MonoBehaviour
{
    /// <summary>
    /// Indexed like the registry's tiers of each type.
    /// </summary>
    [SerializeField] private GameObject[] _helmets;
    [SerializeField] private GameObject[] _arms;
    [SerializeField] private GameObject[] _swords;
    [SerializeField] private GameObject[] _legs;

    public void Refresh()
    {
        Show(_helmets, CharacterCustomizationTypes.Helmet);
        Show(_arms, CharacterCustomizationTypes.Arms);
        Show(_swords, CharacterCustomizationTypes.Sword);
        Show(_legs, CharacterCustomizationTypes.Legs);
    }

    private void Show(GameObject[] items, CharacterCustomizationTypes type)
    {
        int index = CharacterCustomizationRegistry.GetMenuSelectedItemIndex(type);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(i == index);
        }
    }
}
