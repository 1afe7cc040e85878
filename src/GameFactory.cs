/*
 * Loads a prefab from a Resources path and instantiates it at a position, with either identity or
 * a given rotation.
 */
using UnityEngine;

public class GameFactory
{
    public static GameObject CreateGameObject(string path, Vector3 position)
    {
        // The as cast gives null when the asset is missing or is not a GameObject.
        GameObject prefab = Resources.Load(path) as GameObject;

        return Object.Instantiate(prefab, position, Quaternion.identity) as GameObject;
    }

    public static GameObject CreateGameObject(string path, Vector3 position, Quaternion rotation)
    {
        GameObject prefab = Resources.Load(path) as GameObject;

        return Object.Instantiate(prefab, position, rotation) as GameObject;
    }
}
