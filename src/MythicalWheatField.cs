/*
 * Gives a wheat field one of three random looks at start: partly cut, untouched or fully cut.
 * Cutting a stalk hides its wheat object and spawns the cut-wheat prefab at its position, parented
 * to the field.
 */
using System;
using UnityEngine;

public class MythicalWheatField : MonoBehaviour
{
    [SerializeField] GameObject[] _wheat;
    [SerializeField] GameObject _wheatCutPrefab;

    void Start()
    {
        // Int Range excludes 3, so type is 0, 1 or 2 with equal chance.
        int type = UnityEngine.Random.Range(0, 3);
        switch (type)
        {
            case 0:
                SetWheatSemiCut();
                break;
            case 1:
                SetWheatNormal();
                break;
            case 2:
                SetWheatCut();
                break;
            default:
                SetWheatCut();
                break;
        }

        if (UnityEngine.Random.value > 0.5f)
        {
        }
    }

    void SetWheatSemiCut()
    {
        // Stalks before the random index are cut. With 5 stalks, index 3 cuts stalks 0 to 2, and
        // index 0 cuts none.
        int index = UnityEngine.Random.Range(0, _wheat.Length);
        for (int i = 0; i < _wheat.Length; i++)
        {
            if(i < index)
            {
                _wheat[i].SetActive(false);
                GameObject wheatCut = Instantiate(_wheatCutPrefab, _wheat[i].transform.position, Quaternion.identity) as GameObject;
                wheatCut.transform.parent = transform;
            }
        }
    }
    void SetWheatNormal()
    {
        //no need to edit
    }

    void SetWheatCut()
    {
        int index = UnityEngine.Random.Range(0, _wheat.Length);
        for (int i = 0; i < _wheat.Length; i++)
        {
          
                // Every stalk is replaced, whatever the random index.
                _wheat[i].SetActive(false);
                GameObject wheatCut = Instantiate(_wheatCutPrefab, _wheat[i].transform.position, Quaternion.identity) as GameObject;
                wheatCut.transform.parent = transform;
           
        }
    }
}
