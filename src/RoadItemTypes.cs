/*
 * Lists road item kinds, with Default as zero, the value an unset field of this type holds.
 */
using UnityEngine;

public enum RoadItemTypes { Default, Car, Trees, Dumpster, PostBox, Hay, Obelisk, NinjaBoat, Flag, EvilPillar, Column }
