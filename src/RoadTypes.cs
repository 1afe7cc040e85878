/*
 * Lists road kinds with implicit numbers from Empty at 0 to Dungeon0 at 29, so adding names only
 * at the end keeps existing values unchanged.
 */
using UnityEngine;

public enum RoadTypes { Empty, Normal, ManyCars, ManyCarsNBarricades, SpaceManyCars, Forest, Test, ManyCarsNDumpsters, Port, CityPark, Industrial, MythicalWheatFieldRoad, MythicalCornFieldRoad, MythicalTownRoad, ManyCarsNPostBoxes, ManyCarsNObelisks, SciFi, PostApoc, PostApoc2, PostApoc3, PostApocObelisks, SciFi2, SciFiCars, PostApocManyObelisks, JapanRoad, JapanRoadColor, ForestNFlags, ForestNEvilPillars, ForestNOrbs, Dungeon0 }
