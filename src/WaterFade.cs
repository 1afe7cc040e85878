/*
 * Fades a material's alpha up from 0 to 1 and back forever: Update calls whichever step the
 * _action delegate holds, and once alpha leaves 0..1 each step switches the delegate and snaps
 * alpha to the range edge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WaterFade : MonoBehaviour
{
    [SerializeField] Material _material;
    Action _action;
    [SerializeField] float _speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        StartActionIncrease();
    }

    // Update is called once per frame
    void Update()
    {
        _action.Invoke();
    }

    void ActionIncrease()
    {
        // At speed 1 and 60 fps, alpha rises about 0.017 per frame, so each fade lasts about one
        // second.
        _material.color = new Color(1, 1, 1, _material.color.a + Time.deltaTime * _speed);
        if(_material.color.a>1)
        {
            StartActionDecrease();
        }
    }

    void ActionDecrease()
    {
        _material.color = new Color(1, 1, 1, _material.color.a - Time.deltaTime * _speed);
        if (_material.color.a < 0)
        {
            StartActionIncrease();
        }
    }

    void StartActionIncrease()
    {
        _action = ActionIncrease;
        _material.color = new Color(1, 1, 1, 0);
    }

    void StartActionDecrease()
    {
        _action = ActionDecrease;
        _material.color = new Color(1, 1, 1, 1);
    }
}
