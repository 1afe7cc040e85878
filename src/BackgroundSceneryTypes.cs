/*
 * Lists background scenery kinds; with no explicit values, each name's number is its position,
 * starting with Buildings at zero.
 */
using UnityEngine;

public enum BackgroundSceneryTypes { Buildings, Trees, Cliffs, Empty, SpaceBuildings, City, GrassHills, Port, Industrial, MythicalWheatField, MythicalCornField, MythicalTown, SciFi, SciFi2, SciFi3, PostApoc1, PostApoc2, SciFiA, Japan, Trees1, JapWall, DungeonWall }
