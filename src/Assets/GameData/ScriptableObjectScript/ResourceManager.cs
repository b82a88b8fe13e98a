/*
 * Builds the game's content catalogue as ordered lists: clothing, bike and board parts, levels,
 * trophies, challenges, tricks, rotations and achievements. The constructor fills only levels,
 * trophies and the four trick lists. The clothing, parts, challenges and achievements lists stay
 * null until StartMale or StartFemale runs; each of those calls StartGeneric first and then
 * appends its own clothing. Along the way, list sizes are written into static counters on Global,
 * so those counters only hold meaningful values after one of the two gender methods has run.
 * Entries are addressed by position, so inserting or reordering one shifts every later index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ScriptableObject holding the catalogue as public list fields. Each builder assigns a new list
/// instead of appending to an existing one, so calling a builder again replaces the old contents.
/// For example, calling StartFemale after StartMale discards the male clothing and rebuilds
/// resources with 49 entries. It also overwrites the Global counters with the female values.
/// </summary>
public class ResourceManager : ScriptableObject {

    /// <summary>
    /// Wearable items, null until StartMale or StartFemale runs. After either call the layout is:
    /// indices [0, Global.NUMGEN) hold the 20 shared items, the next Global.NUMSPEC hold
    /// gender-specific items, and Global.NUMADDSPEC1 extra items follow. For the male set that is
    /// 0–19, 20–51 and 52. For the female set it is 0–19, 20–47 and 48.
    /// </summary>
    public List<ResourceClothing> resources;
    /// <summary>
    /// Bike and board parts: 42 entries in six groups of seven, each group sharing its first
    /// string. BMX_frame fills 0–6, BMX_hubs 7–13, BMX_wheels 14–20, Skate_grip 21–27, Skate_board
    /// 28–34 and Skate_wheels 35–41. Null until StartGeneric runs.
    /// </summary>
    public List<ResourceClothing> parts;
    /// <summary>
    /// Ten maps, built by the constructor. Their order matches the order of the challenge blocks,
    /// so level index i owns challenges i*20 to i*20+19. For example, zurich is level 3 and owns
    /// 60–79.
    /// </summary>
    public List<ResourceLevel> levels;
    /// <summary>
    /// 24 entries built by the constructor: BMX trophies at 0–10, skate trophies at 11–21, the
    /// overall all-challenges trophy at 22 and the last special trophy at 23. Positions inside each
    /// discipline block do not follow the level order; StartTrophies shows where they differ.
    /// </summary>
    public List<ResourceTrophies> trophies;
    /// <summary>
    /// 200 entries, 20 per level: ten skate challenges, then ten BMX challenges. The index is
    /// levelIndex*20 + (BMX ? 10 : 0) + challenge number. For example, zurich is level 3, so
    /// zurich_bmx_05 sits at 3*20 + 10 + 5 = 75, and the final china_bmx_09 sits at 9*20 + 10 + 9 =
    /// 199.
    /// </summary>
    public List<ResourceChallenge> challenges;
    /// <summary>
    /// Skate tricks: 39 named entries in non-decreasing order of their integer argument, from Ollie
    /// at 0 to Frontflip at 1875.
    /// </summary>
    public List<ResourceTrick> tricksSkate;
    /// <summary>
    /// BMX tricks: 23 named entries in strictly increasing order of their integer argument, from
    /// X-Up at 25 to Double Frontflip at 2050.
    /// </summary>
    public List<ResourceTrick> tricksBMX;
    /// <summary>
    /// Six rotation entries built from an integer angle instead of a name: 180 to 1080 in steps of
    /// 180, at indices 0 to 5. The angle is therefore index*180 + 180.
    /// </summary>
    public List<ResourceTrick> rotationSkate;
    /// <summary>
    /// The same six angles as rotationSkate, but the values differ from 360 through 900. For
    /// example, 720 carries 1450 for skate and 825 for BMX. Only 180 (50) and 1080 (1950) match
    /// between the two lists.
    /// </summary>
    public List<ResourceTrick> rotationBMX;
    /// <summary>
    /// 55 entries, null until StartGeneric runs. Indices 0–14 are three five-entry skate medal
    /// groups, 15–29 the same three groups for BMX, and 30–54 single achievements. Every entry
    /// starts with its flag false.
    /// </summary>
    public List<ResourceAchievement> achievements;
    /// <summary>
    /// Trophy size, passed only through the four-argument ResourceTrophies overload. Trophies built
    /// with the three-argument overload receive no value from this enum.
    /// </summary>
    public enum ETROPHY {
        Small, Medium, Large
    }

    /// <summary>
    /// Runs the three builders that need no gender choice. They write disjoint lists and none reads
    /// another's output, so their order does not matter. resources, parts, challenges and
    /// achievements are not created here. Code reading them straight after construction finds null
    /// until StartMale or StartFemale is called.
    /// </summary>
    public ResourceManager(){
        StartLevels();
        StartTrophies();
        StartTricks();
    }


    /// <summary>
    /// Builds the shared part of the catalogue: the 20 gender-neutral clothing items, all parts,
    /// all challenges and all achievements. It also records their counts in Global. It is private
    /// and is reached only through StartMale and StartFemale. Both rely on it creating a fresh
    /// resources list before they append; without this call their Add calls would hit a null list.
    /// </summary>
    void StartGeneric(){ 
        // Created anew on every call, so repeated StartMale or StartFemale calls never stack a
        // second copy of the shared items.
        resources = new List<ResourceClothing>();
        //Shoes
        resources.Add(new ResourceClothing("shoes_01", "shoes_01A", false, true, 7200));    //0
        // Of all resources entries in this file, only shoes_01A, the entry just above, sets the
        // second flag true. Across the file, an entry's first flag is true exactly when its
        // integer is 0 or omitted. The D variant of every clothing group takes that form, while
        // A–C carry descending nonzero values such as 7200, 4800 and 2400.
        resources.Add(new ResourceClothing("shoes_01", "shoes_01B", false, false, 4800));
        resources.Add(new ResourceClothing("shoes_01", "shoes_01C", false, false, 2400));
        resources.Add(new ResourceClothing("shoes_01", "shoes_01D", true, false, 0));
        // All eight shoe entries share the key shoes_01, so shoes_01A–D and shoes_02A–D form two
        // four-variant runs under one group key. The key alone cannot tell them apart; the texture
        // name can.
        resources.Add(new ResourceClothing("shoes_01", "shoes_02A", false, false, 5700));
        resources.Add(new ResourceClothing("shoes_01", "shoes_02B", false, false, 3300));
        resources.Add(new ResourceClothing("shoes_01", "shoes_02C", false, false, 900));
        resources.Add(new ResourceClothing("shoes_01", "shoes_02D", true, false, 0));
        //Helmet
        resources.Add(new ResourceClothing("helmet_01", "helmet_01A", false, false, 4000));    //8
        // helmet_01 and helmet_02 carry identical values: 4000, 3000, 2000 and 0. Their trailing
        // index comments, 8 and 12, mark where each group starts. Adding a shoe entry shifts both
        // groups and makes those comments stale.
        resources.Add(new ResourceClothing("helmet_01", "helmet_01B", false, false, 3000));
        resources.Add(new ResourceClothing("helmet_01", "helmet_01C", false, false, 2000));
        resources.Add(new ResourceClothing("helmet_01", "helmet_01D", true, false, 0));
        //Helmet2
        resources.Add(new ResourceClothing("helmet_02", "helmet_02A", false, false, 4000));    //12
        resources.Add(new ResourceClothing("helmet_02", "helmet_02B", false, false, 3000));
        resources.Add(new ResourceClothing("helmet_02", "helmet_02C", false, false, 2000));
        resources.Add(new ResourceClothing("helmet_02", "helmet_02D", true, false, 0));
        //PAds
        resources.Add(new ResourceClothing("pads_01", "pads_01A", false, false, 6300));      //16
        // pads_01 closes the shared clothing block: its D variant lands at index 19, the last
        // position counted into NUMGEN below.
        resources.Add(new ResourceClothing("pads_01", "pads_01B", false, false, 3900));
        resources.Add(new ResourceClothing("pads_01", "pads_01C", false, false, 1500));
        resources.Add(new ResourceClothing("pads_01", "pads_01D", true, false, 0));

        // Captured before any gender-specific clothing exists, so the value is 20. StartMale and
        // StartFemale later subtract it from the grown count to get NUMSPEC. Adding a shared item
        // here raises it to 21 and shifts every gender-specific index up by one.
        Global.NUMGEN = resources.Count; //Número de elementos en la lista
        //parts
        parts = new List<ResourceClothing>();
        //FRAME
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_sony", true, false, 0));
        // Every part group opens with its first texture at (true, false, 0). bike_texture_a here
        // is one of four parts entries whose second flag is true. The others are bike_texture_a
        // under BMX_hubs, skateboard_d under Skate_board and skateboard_a under Skate_wheels.
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_a", false , true, 3950));
        // This four-argument form passes no integer. In this file it appears only with the first
        // flag true, once in each group: slot 2 in the three BMX groups, slot 6 in Skate_grip and
        // Skate_wheels, and slot 5 in Skate_board.
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_b", true, false));
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_c", false, false, 2700));
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_d", false, false, 3300));
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_e", false, false, 850));
        parts.Add(new ResourceClothing("BMX_frame", "bike_texture_f", false, false, 2000));
        //HUB
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_sony", true, false, 0));
        // With seven entries per group, hubs start at 7, wheels at 14, grip at 21, board at 28 and
        // skate wheels at 35. An index built as group*7 + slot only holds while every group keeps
        // exactly seven entries in this order.
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_a", false, true, 3750));
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_b", true, false));
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_c", false, false, 2500));
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_d", false, false, 3100));
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_e", false, false, 400));
        parts.Add(new ResourceClothing("BMX_hubs", "bike_texture_f", false, false, 1800));
        //WHEELS
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_sony", true, false, 0));
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_a", false, false, 3500));
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_b", true, false));
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_c", false, false, 2250));
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_d", false, false, 2900));
        // bike_texture_e under BMX_wheels carries 75, the smallest nonzero value among the parts.
        // skateboard_e under Skate_grip shares that value.
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_e", false, false, 75));
        parts.Add(new ResourceClothing("BMX_wheels", "bike_texture_f", false, false, 1350));
        //SKATE GRIP
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_sony", true, false, 0));
        // The board groups name skateboard_* textures instead of bike_texture_*, so a texture name
        // repeats across the three skate groups. It also repeats across the three bike groups, and
        // only the first string distinguishes which part an entry belongs to.
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_a", false, false, 3500));
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_b", false, false, 2900));
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_c", false, false, 2250));
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_d", false, false, 1350));
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_e", false, false, 75));
        parts.Add(new ResourceClothing("Skate_grip", "skateboard_f", true, false));
        //SKATE board
        parts.Add(new ResourceClothing("Skate_board", "skateboard_sony", true, false, 0));
        // Skate_board values rise from skateboard_a to skateboard_d (2000, 2700, 3300, 3950).
        // Skate_grip values fall over the same letters (3500 down to 75), so the same texture
        // letter does not imply the same value in different groups.
        parts.Add(new ResourceClothing("Skate_board", "skateboard_a", false, false, 2000));
        parts.Add(new ResourceClothing("Skate_board", "skateboard_b", false, false, 2700));
        parts.Add(new ResourceClothing("Skate_board", "skateboard_c", false, false, 3300));
        parts.Add(new ResourceClothing("Skate_board", "skateboard_d", false, true, 3950));
        parts.Add(new ResourceClothing("Skate_board", "skateboard_e", true, false));
        parts.Add(new ResourceClothing("Skate_board", "skateboard_f", false, false, 850));
        //SKATE wheels
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_sony", true, false, 0));
        // Skate_wheels ends the parts list; its last entry, skateboard_f, is index 41.
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_a", false, true, 3750));
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_b", false, false, 3100));
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_c", false, false, 2500));
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_d", false, false, 1800));
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_e", false, false, 400));
        parts.Add(new ResourceClothing("Skate_wheels", "skateboard_f", true, false));

        // Evaluates to 42: six groups of seven. Unlike NUMGEN, nothing is appended to parts
        // afterwards, so this is the list's final size.
        Global.NUMPARTS = parts.Count; //Numero de elementos en la lista
        /************ CHALLENGES ************/
        //WEST
        challenges = new List<ResourceChallenge>();
        //SKATE
        challenges.Add(new ResourceChallenge("woodward_west_skate_00", true, GameprayData.E_MEDAR_TYPE.NONE, ResourceChallenge.CType.FreeRun));    //0
        // Only the _00 FreeRun and _01 challenges of level 0's two disciplines start with the flag
        // true and medal NONE. Every other challenge starts with false and LOCKED, so a fresh
        // catalogue has exactly four of its 200 challenges open.
        challenges.Add(new ResourceChallenge("woodward_west_skate_01", true, GameprayData.E_MEDAR_TYPE.NONE, ResourceChallenge.CType.Easy));
        // From here on, each locked entry pairs false with LOCKED; no entry in the list mixes
        // false with NONE or true with LOCKED.
        challenges.Add(new ResourceChallenge("woodward_west_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        // Within every block, difficulty never decreases from _01 to _09: a run of Easy, then
        // Medium, then Hard in later levels. The switch point varies by block. Level 0 turns
        // Medium at _07, level 1 at _08, and mexico at _05.
        challenges.Add(new ResourceChallenge("woodward_west_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_west_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_west_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        //BMX
        challenges.Add(new ResourceChallenge("woodward_west_bmx_00", true, GameprayData.E_MEDAR_TYPE.NONE, ResourceChallenge.CType.FreeRun));
        // Level 0's BMX block occupies 10–19. In every level the ten skate challenges come before
        // the ten BMX ones, which the index formula on the challenges field depends on.
        challenges.Add(new ResourceChallenge("woodward_west_bmx_01", true, GameprayData.E_MEDAR_TYPE.NONE, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_west_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));

        //WODWARD EAST
        //SKATE
        challenges.Add(new ResourceChallenge("woodward_east_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        // Level 1's _00 FreeRun is locked, unlike level 0's. Every level after the first therefore
        // starts fully closed. This block begins at index 20.
        challenges.Add(new ResourceChallenge("woodward_east_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_east_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        //BMX
        challenges.Add(new ResourceChallenge("woodward_east_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("woodward_east_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));

        //NYC
        //SKATE
        challenges.Add(new ResourceChallenge("times_square_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        // times_square skate occupies 40–49 and its BMX block 50–59, following levelIndex*20 with
        // times_square as level 2.
        challenges.Add(new ResourceChallenge("times_square_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("times_square_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("times_square_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        //BMX
        challenges.Add(new ResourceChallenge("times_square_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("times_square_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("times_square_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("times_square_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("times_square_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));

        //ZURICH
        //SKATE
        challenges.Add(new ResourceChallenge("zurich_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("zurich_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("zurich_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("zurich_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        //BMX
        challenges.Add(new ResourceChallenge("zurich_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("zurich_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("zurich_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("zurich_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("zurich_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));

        //MEXICO
        //SKATE
        challenges.Add(new ResourceChallenge("mexico_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("mexico_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        // mexico is the first block with a Hard challenge. From mexico through santiago (levels 4
        // to 6), Hard appears only in slot _09 of each discipline.
        challenges.Add(new ResourceChallenge("mexico_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        //BMX
        challenges.Add(new ResourceChallenge("mexico_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("mexico_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("mexico_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("mexico_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        //BRASIL
        //SKATE
        challenges.Add(new ResourceChallenge("brasil_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("brasil_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        //BMX
        challenges.Add(new ResourceChallenge("brasil_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("brasil_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("brasil_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("brasil_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        //SANTIAGO
        //SKATE
        challenges.Add(new ResourceChallenge("santiago_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("santiago_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        //BMX
        challenges.Add(new ResourceChallenge("santiago_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("santiago_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("santiago_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("santiago_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        //LA
        //SKATE
        challenges.Add(new ResourceChallenge("staples_center_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("staples_center_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        // Level 7's skate block has no Medium or Hard entries at all. Its BMX block ends with two
        // Hard ones at _08 and _09, so the difficulty layout can differ between disciplines within
        // one level.
        challenges.Add(new ResourceChallenge("staples_center_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        //BMX
        challenges.Add(new ResourceChallenge("staples_center_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("staples_center_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("staples_center_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("staples_center_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("staples_center_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        challenges.Add(new ResourceChallenge("staples_center_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        //ECO
        //SKATE
        challenges.Add(new ResourceChallenge("eco_cup_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("eco_cup_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("eco_cup_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        // eco_cup skate ends with two Hard slots (_08, _09), while eco_cup BMX has only one (_09),
        // another case where disciplines of the same level diverge.
        challenges.Add(new ResourceChallenge("eco_cup_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        challenges.Add(new ResourceChallenge("eco_cup_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        //BMX 
        challenges.Add(new ResourceChallenge("eco_cup_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("eco_cup_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        //CHINA
        //SKATE
        challenges.Add(new ResourceChallenge("china_skate_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("china_skate_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_skate_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_skate_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_skate_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_skate_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_skate_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("china_skate_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("china_skate_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        challenges.Add(new ResourceChallenge("china_skate_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        //BMX
        challenges.Add(new ResourceChallenge("china_bmx_00", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.FreeRun));
        challenges.Add(new ResourceChallenge("china_bmx_01", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_bmx_02", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_bmx_03", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_bmx_04", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_bmx_05", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Easy));
        challenges.Add(new ResourceChallenge("china_bmx_06", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("china_bmx_07", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Medium));
        challenges.Add(new ResourceChallenge("china_bmx_08", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));
        // Last entry, index 199. The list always ends here with 200 entries, since no later code
        // appends to challenges.
        challenges.Add(new ResourceChallenge("china_bmx_09", false, GameprayData.E_MEDAR_TYPE.LOCKED, ResourceChallenge.CType.Hard));

        /********** ACHIEVEMENTS **********/
        achievements = new List<ResourceAchievement>();
        //BRONZER
        //SKATE
        achievements.Add(new ResourceAchievement("Bronzer 5 (Skate)", false));     //0
        // Each medal group holds five entries whose names end in 5, 15, 35, 50 and Master. The
        // trailing comments mark the skate group boundaries at 0–4, 5–9 and 10–14.
        achievements.Add(new ResourceAchievement("Bronzer 15 (Skate)", false));
        achievements.Add(new ResourceAchievement("Bronzer 35 (Skate)", false));
        achievements.Add(new ResourceAchievement("Bronzer 50 (Skate)", false));
        achievements.Add(new ResourceAchievement("Bronzer Master (Skate)", false));     //4
        //SILVERWARE
        achievements.Add(new ResourceAchievement("Silverware 5 (Skate)", false));  //5
        achievements.Add(new ResourceAchievement("Silverware 15 (Skate)", false));
        achievements.Add(new ResourceAchievement("Silverware 35 (Skate)", false));
        achievements.Add(new ResourceAchievement("Silverware 50 (Skate)", false));
        achievements.Add(new ResourceAchievement("Silverware Master (Skate)", false));    //9
        //MIDAS
        achievements.Add(new ResourceAchievement("Midas 5 (Skate)", false));   //10
        achievements.Add(new ResourceAchievement("Midas 15 (Skate)", false));
        achievements.Add(new ResourceAchievement("Midas 35 (Skate)", false));
        achievements.Add(new ResourceAchievement("Midas 50 (Skate)", false));
        achievements.Add(new ResourceAchievement("Midas Master (Skate)", false));     //14
        //BMX
        //BRONZER
        achievements.Add(new ResourceAchievement("Bronzer 5 (BMX)", false));       //15
        // The BMX groups repeat the skate layout shifted by 15. A skate medal achievement at index
        // k has its BMX counterpart at k + 15. For example, Silverware 35 (Skate) at 7 pairs with
        // Silverware 35 (BMX) at 22.
        achievements.Add(new ResourceAchievement("Bronzer 15 (BMX)", false));
        achievements.Add(new ResourceAchievement("Bronzer 35 (BMX)", false));
        achievements.Add(new ResourceAchievement("Bronzer 50 (BMX)", false));
        achievements.Add(new ResourceAchievement("Bronzer Master (BMX)", false));     //19
        //SILVERWARE
        achievements.Add(new ResourceAchievement("Silverware 5 (BMX)", false));    //20
        achievements.Add(new ResourceAchievement("Silverware 15 (BMX)", false));
        achievements.Add(new ResourceAchievement("Silverware 35 (BMX)", false));
        achievements.Add(new ResourceAchievement("Silverware 50 (BMX)", false));
        achievements.Add(new ResourceAchievement("Silverware Master (BMX)", false));    //24
        //MIDAS
        achievements.Add(new ResourceAchievement("Midas 5 (BMX)", false));     //25
        achievements.Add(new ResourceAchievement("Midas 15 (BMX)", false));
        achievements.Add(new ResourceAchievement("Midas 35 (BMX)", false));
        achievements.Add(new ResourceAchievement("Midas 50 (BMX)", false));
        achievements.Add(new ResourceAchievement("Midas Master (BMX)", false));   //29
        // From 30 on, every entry is a single achievement with its index in a trailing comment.
        // Those comments are the only index map in this file, so they go stale if an entry is
        // inserted or moved.
        achievements.Add(new ResourceAchievement("Ph.D. In Skateology", false));   //30
        achievements.Add(new ResourceAchievement("Ph.D. In BMXology", false));     //31
        achievements.Add(new ResourceAchievement("Spin Doctor", false));           //32
        achievements.Add(new ResourceAchievement("Decked Out", false));            //33
        achievements.Add(new ResourceAchievement("Full Frame", false));            //34
        achievements.Add(new ResourceAchievement("Well-Worn", false));             //35
        achievements.Add(new ResourceAchievement("Enter the Bailiff", false));     //36
        // The Score! entries fill 37–43 with names rising from 10k to 65k. The last step is 5k
        // rather than 10k.
        achievements.Add(new ResourceAchievement("Score! 10k", false));            //37
        achievements.Add(new ResourceAchievement("Score! 20k", false));            //38
        achievements.Add(new ResourceAchievement("Score! 30k", false));            //39
        achievements.Add(new ResourceAchievement("Score! 40k", false));            //40
        achievements.Add(new ResourceAchievement("Score! 50k", false));            //41
        achievements.Add(new ResourceAchievement("Score! 60k", false));            //42
        achievements.Add(new ResourceAchievement("Score! 65k", false));            //43
        achievements.Add(new ResourceAchievement("Icarus", false));                //44
        achievements.Add(new ResourceAchievement("Travel the world", false));      //45
        achievements.Add(new ResourceAchievement("Mind the Gap", false));          //46
        achievements.Add(new ResourceAchievement("Hands On", false));              //47
        achievements.Add(new ResourceAchievement("Tweaked", false));               //48
        achievements.Add(new ResourceAchievement("Tricky", false));                //49
        achievements.Add(new ResourceAchievement("Look Ma, No Hands", false));     //50
        achievements.Add(new ResourceAchievement("Go for Pro", false));            //51
        achievements.Add(new ResourceAchievement("Dress to Impress", false));      //52
        achievements.Add(new ResourceAchievement("Extra Credit", false));          //53
        achievements.Add(new ResourceAchievement("Mad Skills", false));            //54

        // Set after the final Add, so it equals 55, one past the last index, 54.
        Global.NUMACHIEV = achievements.Count;
    }

    /// <summary>
    /// Fills four lists from literals and sets no Global counter, unlike StartGeneric. Trick
    /// entries use the name overload of ResourceTrick; rotation entries use the integer-angle
    /// overload. Every entry passes false as its flag.
    /// </summary>
    private void StartTricks(){
        /******* TRICKS *******/
        /** SKATE TRICKS **/
        tricksSkate = new List<ResourceTrick>();
        // Ollie is the only trick whose value is 0. The list is kept in non-decreasing order of
        // this value. Ties, such as the four entries at 275 and the three at 1500, stay in
        // insertion order.
        tricksSkate.Add(new ResourceTrick("Ollie", false, 0));
        tricksSkate.Add(new ResourceTrick("Indy", false, 100));
        tricksSkate.Add(new ResourceTrick("Indy Nosebone", false, 125));
        tricksSkate.Add(new ResourceTrick("Indy Tuck Knee", false, 125));
        tricksSkate.Add(new ResourceTrick("Kickflip", false, 175));
        tricksSkate.Add(new ResourceTrick("Mute", false, 200));
        tricksSkate.Add(new ResourceTrick("Heelflip", false, 225));
        tricksSkate.Add(new ResourceTrick("Nollie", false, 250));
        tricksSkate.Add(new ResourceTrick("Mute Body Varial", false, 275));
        tricksSkate.Add(new ResourceTrick("Japan", false, 275));
        tricksSkate.Add(new ResourceTrick("Mute Stiffy", false, 275));
        tricksSkate.Add(new ResourceTrick("Mute Nosebone", false, 275));
        tricksSkate.Add(new ResourceTrick("Stalefish", false, 350));
        tricksSkate.Add(new ResourceTrick("Nollie Kickflip", false, 400));
        tricksSkate.Add(new ResourceTrick("Nollie Heelflip", false, 425));
        tricksSkate.Add(new ResourceTrick("Stalefish Tuck Knee", false, 450));
        tricksSkate.Add(new ResourceTrick("Stalefish Nosebone", false, 450));
        tricksSkate.Add(new ResourceTrick("Pop Shove It", false, 525));
        tricksSkate.Add(new ResourceTrick("FS Pop Shove It", false, 575));
        tricksSkate.Add(new ResourceTrick("Tail Grab", false, 600));
        tricksSkate.Add(new ResourceTrick("Nollie Pop Shove It", false, 725));
        tricksSkate.Add(new ResourceTrick("Tail Grab Nosebone", false, 800));
        tricksSkate.Add(new ResourceTrick("Nollie FS Pop Shove It", false, 875));
        tricksSkate.Add(new ResourceTrick("Tre Flip", false, 975));
        tricksSkate.Add(new ResourceTrick("Nose Grab", false, 1000));
        tricksSkate.Add(new ResourceTrick("Kickflip Varial", false, 1075));
        tricksSkate.Add(new ResourceTrick("Heelflip Varial", false, 1175));
        tricksSkate.Add(new ResourceTrick("Judo", false, 1200));
        tricksSkate.Add(new ResourceTrick("Frigid", false, 1300));
        tricksSkate.Add(new ResourceTrick("Rocket", false, 1375));
        tricksSkate.Add(new ResourceTrick("Christ Air", false, 1425));
        tricksSkate.Add(new ResourceTrick("Backside Air", false, 1475));
        tricksSkate.Add(new ResourceTrick("Melon", false, 1500));
        tricksSkate.Add(new ResourceTrick("Method", false, 1500));
        tricksSkate.Add(new ResourceTrick("Crossbone", false, 1500));
        tricksSkate.Add(new ResourceTrick("Nollie Kickflip Varial", false, 1550));
        tricksSkate.Add(new ResourceTrick("Nollie Heelflip Varial", false, 1625));
        tricksSkate.Add(new ResourceTrick("Backflip", false, 1775));
        tricksSkate.Add(new ResourceTrick("Frontflip", false, 1875));

        /** SKATE ROTATION **/
        rotationSkate = new List<ResourceTrick>();
        // Angle 180 has the value 50 in both rotation lists. From 360 on, skate values rise faster
        // at 540 and 720 (675 and 1450 against 550 and 825).
        rotationSkate.Add(new ResourceTrick(180, false, 50));
        rotationSkate.Add(new ResourceTrick(360, false, 300));
        rotationSkate.Add(new ResourceTrick(540, false, 675));
        rotationSkate.Add(new ResourceTrick(720, false, 1450));
        rotationSkate.Add(new ResourceTrick(900, false, 1700));
        rotationSkate.Add(new ResourceTrick(1080, false, 1950));

        /** BMX TRICKS **/
        tricksBMX = new List<ResourceTrick>();
        // The BMX list has no 0-valued entry; its lowest value is 25.
        tricksBMX.Add(new ResourceTrick("X-Up", false, 25));
        tricksBMX.Add(new ResourceTrick("One Hander Tweak", false, 75));
        tricksBMX.Add(new ResourceTrick("One Footer Tweak", false, 125));
        tricksBMX.Add(new ResourceTrick("No Footer", false, 150));
        tricksBMX.Add(new ResourceTrick("Can-Can", false, 250));
        tricksBMX.Add(new ResourceTrick("Turn Down", false, 425));
        tricksBMX.Add(new ResourceTrick("Look Back", false, 450));
        tricksBMX.Add(new ResourceTrick("Toboggan", false, 500));
        tricksBMX.Add(new ResourceTrick("Nac-Nac Seat Grab", false, 600));
        tricksBMX.Add(new ResourceTrick("Barspin", false, 650));
        // Backflip also appears in tricksSkate with 1775, and Frontflip appears in both lists too.
        // A name alone therefore does not identify a trick without knowing which list it came
        // from.
        tricksBMX.Add(new ResourceTrick("Backflip", false, 750));
        tricksBMX.Add(new ResourceTrick("Tuck No Hander", false, 900));
        tricksBMX.Add(new ResourceTrick("Superman", false, 1025));
        tricksBMX.Add(new ResourceTrick("Superman Seat Grab", false, 1075));
        tricksBMX.Add(new ResourceTrick("Front Peg Grab", false, 1150));
        tricksBMX.Add(new ResourceTrick("Suicide No Hander", false, 1225));
        tricksBMX.Add(new ResourceTrick("Frontflip", false, 1400));
        tricksBMX.Add(new ResourceTrick("Tailwhip", false, 1475));
        tricksBMX.Add(new ResourceTrick("Nothing", false, 1550));
        tricksBMX.Add(new ResourceTrick("Flair", false, 1725));
        tricksBMX.Add(new ResourceTrick("Frontflip Flair", false, 1800));
        tricksBMX.Add(new ResourceTrick("Double Backflip", false, 2000));
        tricksBMX.Add(new ResourceTrick("Double Frontflip", false, 2050));

        /** BMX ROTATION **/
        rotationBMX = new List<ResourceTrick>();
        // Same six angles as rotationSkate, so both rotation lists can share the index*180 + 180
        // mapping even though their values differ.
        rotationBMX.Add(new ResourceTrick(180, false, 50));
        rotationBMX.Add(new ResourceTrick(360, false, 350));
        rotationBMX.Add(new ResourceTrick(540, false, 550));
        rotationBMX.Add(new ResourceTrick(720, false, 825));
        rotationBMX.Add(new ResourceTrick(900, false, 1650));
        rotationBMX.Add(new ResourceTrick(1080, false, 1950));

    }

    /// <summary>
    /// Builds the ten maps in the same order as the challenge blocks in StartGeneric. Reordering
    /// one list without the other breaks the levelIndex*20 mapping between them.
    /// </summary>
    private void StartLevels(){
        /*************** MAP ***************/
        levels = new List<ResourceLevel>();
        // Only level 0 has its first two flags true; the other nine start with all three flags
        // false. This matches the challenges, where only level 0's entries start open.
        levels.Add(new ResourceLevel("woodward_west", true, true, false));
        levels.Add(new ResourceLevel("woodward_east", false, false, false));
        levels.Add(new ResourceLevel("times_square", false, false, false));
        levels.Add(new ResourceLevel("zurich", false, false, false));
        levels.Add(new ResourceLevel("mexico", false, false, false));
        levels.Add(new ResourceLevel("brasil", false, false, false));
        levels.Add(new ResourceLevel("santiago", false, false, false));
        levels.Add(new ResourceLevel("staples_center", false, false, false));
        levels.Add(new ResourceLevel("eco_cup", false, false, false));
        levels.Add(new ResourceLevel("china", false, false, false));
    }

    /// <summary>
    /// Builds the 24 trophies. Only the last one, at index 23, starts with its flag true; every
    /// other trophy starts false.
    /// </summary>
    private void StartTrophies(){
        /************ TROPHIES ************/
        trophies = new List<ResourceTrophies>();
        //BMX TROPHIES
        trophies.Add(new ResourceTrophies("mount_bmx_woodward_west", false, "Completed all the Woodward West\nBMX Challenges"));//0
        // Entries passing an ETROPHY use the four-argument overload. Level 1 and mexico are Small,
        // brasil and level 7 are Medium, the same in both disciplines. The rest omit the size.
        // Descriptions embed \n, so each splits onto two lines wherever displayed.
        trophies.Add(new ResourceTrophies("mount_bmx_woodward_east", false, ResourceManager.ETROPHY.Small, "Completed all the Woodward East\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_times_square", false, "Completed all the Times Square\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_zurich", false, "Completed all the Zurich\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_brasil", false, ResourceManager.ETROPHY.Medium, "Completed all the São Paulo\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_santiago", false, "Completed all the Santiago\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_staples_center", false, ResourceManager.ETROPHY.Medium, "Completed all the L.A. Arena\nBMX Challenges"));
        trophies.Add(new ResourceTrophies("mount_bmx_eco_cup", false, "Completed all the Santa Rosa\nBMX Challenges"));
        // In the BMX block, eco_cup (7) comes before mexico (8). In the skate block, mexico (18)
        // comes before eco_cup (19). Neither follows the level order, where mexico is level 4. A
        // trophy index can therefore not be derived from a level index.
        trophies.Add(new ResourceTrophies("mount_bmx_mexico", false, ResourceManager.ETROPHY.Small, "Completed all the Mexico City\nBMX Challenges "));
        trophies.Add(new ResourceTrophies("mount_bmx_china", false, "Completed all China Wall\nBMX Challenges"));
        // Each discipline block ends with its own all-challenges trophy: BMX at 10, skate at 21.
        // The skate block is the BMX block shifted by 11, except for the swapped mexico and
        // eco_cup pair.
        trophies.Add(new ResourceTrophies("mount_bmx_all_challenges", false, "Completed all BMX Challenges"));//10
        //SKATE TROPHIES
        trophies.Add(new ResourceTrophies("mount_skate_woodward_west", false, "Completed all the Woodward West\nSkate Challenges"));//11
        // Skate trophies start at 11. Adding a BMX trophy above would shift every skate index, the
        // overall trophy and the final special trophy.
        trophies.Add(new ResourceTrophies("mount_skate_woodward_east", false, ResourceManager.ETROPHY.Small, "Completed all the Woodward East\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_times_square", false, "Completed all the Times Square\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_zurich", false, "Completed all the Zurich Ramp\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_brasil", false, ResourceManager.ETROPHY.Medium, "Completed all the São Paulo\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_santiago", false, "Completed all the Santiago Skate\nChallenges"));
        trophies.Add(new ResourceTrophies("mount_skate_staples_center", false, ResourceManager.ETROPHY.Medium, "Completed all the L.A. Arena\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_mexico", false, ResourceManager.ETROPHY.Small, "Completed all the Mexico City\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_eco_cup", false, "Completed all the Santa Rosa\nSkate Challenges"));
        trophies.Add(new ResourceTrophies("mount_skate_china", false, "Completed all the China Wall\nSkate Challenges"));
        // Index 21. The overall all-challenges trophy follows at 22 and the special trophy at 23.
        trophies.Add(new ResourceTrophies("mount_skate_all_challenges", false, "Completed all Skate challenges"));
        //ALL CHALLENGES
        trophies.Add(new ResourceTrophies("mount_all_challenges", false, "Completed All Challenges"));
        //SONY TROPHY
        trophies.Add(new ResourceTrophies("mount_sony", true, "Proud owner of Sony XPeria"));

    }

    /// <summary>
    /// Builds the shared items, then appends 32 male items (12 legs, 20 torso) and one extra shirt.
    /// Call this or StartFemale before anything reads resources, parts, challenges, achievements or
    /// the Global counters they set, because the constructor leaves them null.
    /// </summary>
    public void StartMale(){
        //GENERIC OBJECTS
        StartGeneric();
        //PANTS
        resources.Add(new ResourceClothing("legs_01", "pants_01A", false, false, 6900));
        // The male leg keys are legs_01 for the first group but legs02 and legs03 afterwards,
        // while the female set uses legs01. Code that matches on a key string must use each set's
        // exact spelling.
        resources.Add(new ResourceClothing("legs_01", "pants_01B", false, false, 4500));
        resources.Add(new ResourceClothing("legs_01", "pants_01C", false, false, 2100));
        resources.Add(new ResourceClothing("legs_01", "pants_01D", true, false,  0));
        resources.Add(new ResourceClothing("legs02", "pants_02A", false, false, 5400));
        resources.Add(new ResourceClothing("legs02", "pants_02B", false, false, 3000));
        resources.Add(new ResourceClothing("legs02", "pants_02C", false, false, 600));
        resources.Add(new ResourceClothing("legs02", "pants_02D", true, false, 0));
        // legs03 repeats the pants_02 texture names and values of legs02 under a different key. A
        // texture name therefore appears twice in the list, and only the key separates the two
        // runs.
        resources.Add(new ResourceClothing("legs03", "pants_02A", false, false, 5400));
        resources.Add(new ResourceClothing("legs03", "pants_02B", false, false, 3000));
        resources.Add(new ResourceClothing("legs03", "pants_02C", false, false, 600));
        resources.Add(new ResourceClothing("legs03", "pants_02D", true, false, 0));
        //TORSO
        resources.Add(new ResourceClothing("torso01", "Shirt_01A", false, false, 5100));
        resources.Add(new ResourceClothing("torso01", "Shirt_01B", false, false, 2700));   
        resources.Add(new ResourceClothing("torso01", "Shirt_01C", false, false, 300));
        resources.Add(new ResourceClothing("torso01", "Shirt_01D", true, false,  0));              
        resources.Add(new ResourceClothing("torso02", "Shirt_02A", false, false, 6000));
        resources.Add(new ResourceClothing("torso02", "Shirt_02B", false, false, 3300));
        resources.Add(new ResourceClothing("torso02", "Shirt_02C", false, false, 1200));
        resources.Add(new ResourceClothing("torso02", "Shirt_02D", true,  false, 0));      
        // torso03 repeats torso02's Shirt_02 textures and values, and torso05 below repeats
        // torso04's Shirt_03 ones. The male set thus holds five torso keys but only three distinct
        // shirt textures.
        resources.Add(new ResourceClothing("torso03", "Shirt_02A", false, false, 6000));
        resources.Add(new ResourceClothing("torso03", "Shirt_02B", false, false, 3300));
        resources.Add(new ResourceClothing("torso03", "Shirt_02C", false, false, 1200));
        resources.Add(new ResourceClothing("torso03", "Shirt_02D", true,  false, 0));
        resources.Add(new ResourceClothing("torso04", "Shirt_03A", false, false, 6600));
        resources.Add(new ResourceClothing("torso04", "Shirt_03B", false, false, 4200));
        resources.Add(new ResourceClothing("torso04", "Shirt_03C", false, false, 1800));
        resources.Add(new ResourceClothing("torso04", "Shirt_03D", true,  false, 0));
        resources.Add(new ResourceClothing("torso05", "Shirt_03A", false, false, 6600));
        resources.Add(new ResourceClothing("torso05", "Shirt_03B", false, false, 4200));
        resources.Add(new ResourceClothing("torso05", "Shirt_03C", false, false, 1800));
        resources.Add(new ResourceClothing("torso05", "Shirt_03D", true,  false, 0));
        // Counts only the gender-specific items: 52 − 20 = 32 for the male set. It is taken before
        // the extra shirt is added, so that shirt lies outside [NUMGEN, NUMGEN + NUMSPEC) and is
        // counted by NUMADDSPEC1 instead.
        Global.NUMSPEC = resources.Count - Global.NUMGEN; //Numero de elementos en la lista
        //Sony Shirt
        resources.Add(new ResourceClothing("torso01", "Shirt_01S", true, false, 0));
        // Set to 1 for the single shirt appended after NUMSPEC, which lands at index 20 + 32 = 52.
        // That shirt reuses the torso01 key, so the key alone no longer singles out the four
        // Shirt_01 variants.
        Global.NUMADDSPEC1 = 1; 

    }

    /// <summary>
    /// Same sequence as StartMale, using the female set: 12 legs and 16 torso items, with no
    /// torso05 group. NUMSPEC therefore comes out as 28 rather than 32, and the extra shirt sits at
    /// 48 under torso04. Lookups past index 19 must read the Global counters rather than assume the
    /// male layout.
    /// </summary>
    public void StartFemale(){
        //GENERIC OBJECTS
        StartGeneric();
        //PANTS
        resources.Add(new ResourceClothing("legs01", "girlpants_01A", false, false, 6900));
        resources.Add(new ResourceClothing("legs01", "girlpants_01B", false, false, 4500));
        resources.Add(new ResourceClothing("legs01", "girlpants_01C", false, false, 2100));
        resources.Add(new ResourceClothing("legs01", "girlpants_01D", true, false, 0));
        resources.Add(new ResourceClothing("legs02", "girlpants_02A", false, false, 5400));
        resources.Add(new ResourceClothing("legs02", "girlpants_02B", false, false, 3000));
        resources.Add(new ResourceClothing("legs02", "girlpants_02C", false, false, 600));
        resources.Add(new ResourceClothing("legs02", "girlpants_02D", true, false, 0));
        // As in the male set, legs03 repeats the textures and values of legs02, here the
        // girlpants_02 variants.
        resources.Add(new ResourceClothing("legs03", "girlpants_02A", false, false, 5400));
        resources.Add(new ResourceClothing("legs03", "girlpants_02B", false, false, 3000));
        resources.Add(new ResourceClothing("legs03", "girlpants_02C", false, false, 600));
        resources.Add(new ResourceClothing("legs03", "girlpants_02D", true, false, 0));
        //TORSO
        resources.Add(new ResourceClothing("torso01", "girlshirt_01A", false, false, 5100));
        resources.Add(new ResourceClothing("torso01", "girlshirt_01B", false, false, 2700));
        resources.Add(new ResourceClothing("torso01", "girlshirt_01C", false, false, 300));
        resources.Add(new ResourceClothing("torso01", "girlshirt_01D", true, false, 0));
        resources.Add(new ResourceClothing("torso02", "girlshirt_02A", false, false, 6000));
        resources.Add(new ResourceClothing("torso02", "girlshirt_02B", false, false, 3300));
        resources.Add(new ResourceClothing("torso02", "girlshirt_02C", false, false, 1200));
        resources.Add(new ResourceClothing("torso02", "girlshirt_02D", true, false, 0));
        // torso03 repeats torso02's girlshirt_02 textures and values. torso04 is the last female
        // torso group, so the values match the male set group for group up to torso04.
        resources.Add(new ResourceClothing("torso03", "girlshirt_02A", false, false, 6000));
        resources.Add(new ResourceClothing("torso03", "girlshirt_02B", false, false, 3300));
        resources.Add(new ResourceClothing("torso03", "girlshirt_02C", false, false, 1200));
        resources.Add(new ResourceClothing("torso03", "girlshirt_02D", true, false, 0));
        resources.Add(new ResourceClothing("torso04", "girlshirt_03A", false, false, 6600));
        resources.Add(new ResourceClothing("torso04", "girlshirt_03B", false, false, 4200));
        resources.Add(new ResourceClothing("torso04", "girlshirt_03C", false, false, 1800));
        resources.Add(new ResourceClothing("torso04", "girlshirt_03D", true, false, 0));
        // Evaluates to 48 − 20 = 28. It is taken before the extra shirt, which therefore falls
        // outside the gender-specific range, as in StartMale.
        Global.NUMSPEC = resources.Count - Global.NUMGEN; //Numero de elementos en la lista
        //Sony Shirt
        resources.Add(new ResourceClothing("torso04", "girlshirt_03S", true, false, 0));            //48
        // Set to 1 for the extra shirt at index 48, which reuses the torso04 key rather than
        // torso01 as in the male set. The slot an extra item joins differs between the two sets.
        Global.NUMADDSPEC1 = 1;
    }
}
